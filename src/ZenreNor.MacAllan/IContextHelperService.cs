/*
 * Internal service listing which property types may be exported to a context and which may be
 * imported from it.
 */
using System;
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
    interface IContextHelperService
    {
        IEnumerable<Type> GetValidExportPropertyTypes();

        IEnumerable<Type> GetValidImportPropertyTypes();
    }
}
