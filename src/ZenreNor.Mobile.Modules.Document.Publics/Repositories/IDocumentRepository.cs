/*
 * Declares a repository that returns service callers, not data, for document lists, one document's
 * details, HTML renderings and the newest document creation date for a patient.
 */
using System;
using System.Collections.Generic;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Document.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Document.Publics.Repositories
{
    public interface IDocumentRepository : IRepository
    {
        /// <summary>
        /// View and filter are optional and default to null.
        /// </summary>
        IServiceCaller<IEnumerable<IDocumentObject>> GetDocumentsServiceCaller(string view = null, FilterSet filter = null);
        IServiceCaller<IDocumentObject> GetDocumentDetailServiceCaller(HiXObjectReference documentReference, string view = null);
        IServiceCaller<string> GetDocumentAsHtmlServiceCaller(HiXObjectReference documentReference, double maxImageWidth);
        IServiceCaller<DateTime> GetMostRecentDocumentCreatedDateForPatientServiceCaller();
    }
}
