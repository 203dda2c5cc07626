/*
 * Implements IDocumentRepository explicitly, so its members are reached only through that
 * interface. Each one wraps a service call definition, built from its own arguments, in a caller
 * from Factory, choosing a collection, single-object or plain-value caller to match the expected
 * result.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Document.Models;
using ZenreNor.Mobile.Modules.Document.Publics.Models;
using ZenreNor.Mobile.Modules.Document.Publics.Repositories;
using ZenreNor.Mobile.Modules.Document.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using System;
using System.Collections.Generic;


namespace ZenreNor.Mobile.Modules.Document.Repositories
{
    internal class DocumentRepository : Repository, IDocumentRepository
    {
        /// <summary>
        /// The collection caller uses DocumentObject as the concrete type behind each
        /// IDocumentObject result, and view and filter pass straight to the definition.
        /// </summary>
        IServiceCaller<IEnumerable<IDocumentObject>> IDocumentRepository.GetDocumentsServiceCaller(String view,FilterSet filter) =>
            Factory.CreateCollectionServiceCaller<IDocumentObject, DocumentObject>(new GetDocumentsServiceCallDefinition(view, filter));

        IServiceCaller<IDocumentObject> IDocumentRepository.GetDocumentDetailServiceCaller(HiXObjectReference documentReference,string view) =>
            Factory.CreateObjectServiceCaller<IDocumentObject, DocumentObject>(new GetDocumentDetailServiceCallDefinition(documentReference,view));

        /// <summary>
        /// The document comes back as one HTML string, and maxImageWidth is handed to the
        /// definition unchanged.
        /// </summary>
        IServiceCaller<String> IDocumentRepository.GetDocumentAsHtmlServiceCaller(HiXObjectReference documentReference,double maxImageWidth) =>
            Factory.CreateServiceCaller(new GetDocumentAsHtmlServiceCallDefinition(documentReference, maxImageWidth));

        IServiceCaller<DateTime> IDocumentRepository.GetMostRecentDocumentCreatedDateForPatientServiceCaller() =>
            Factory.CreateServiceCaller(new GetMostRecentDocumentCreatedDateForPatientServiceCallDefinition());
    }
}
