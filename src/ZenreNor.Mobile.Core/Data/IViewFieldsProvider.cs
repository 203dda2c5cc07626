/*
 * Exposes a read-only sequence of IObjectModelField values, which may be empty, through one
 * property.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Data
{
    internal interface IViewFieldsProvider
    {
        /// <summary>
        /// The view fields.
        /// </summary>
        IEnumerable<IObjectModelField> ViewFields { get; }
    }
}
