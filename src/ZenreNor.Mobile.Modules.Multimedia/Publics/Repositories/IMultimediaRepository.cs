using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories
{
    /// <summary>
    /// The multimedia documents of the patient.
    /// </summary>
    public interface IMultimediaRepository : IRepository
    {
        /// <summary>
        /// Gets the multimedia documents of the patient.
        /// </summary>
        IServiceCaller<IEnumerable<IMultimediaDocument>> MultimediaServiceCaller();

        /// <summary>
        /// Gets the multimedia documents of the patient, grouped on the given fields (none for the default grouping).
        /// </summary>
        IServiceCaller<IEnumerable<IGroupedCollection>> MultimediaGroupedCollectionServiceCaller(params string[] groupByFields);

        /// <summary>
        /// Gets the series of a document.
        /// </summary>
        IServiceCaller<IEnumerable<IMultimediaDocument>> GetSeriesForDocumentServiceCaller(HiXObjectReference documentId);

        /// <summary>
        /// Gets the meta data of a document.
        /// </summary>
        IServiceCaller<IMultimediaDocument> GetMultimediaDocumentMetaDataServiceCallDefinition(HiXObjectReference documentId, string viewName);

        /// <summary>
        /// Gets a document with its full image.
        /// </summary>
        IServiceCaller<IMultimediaDocument> GetMultimediaDocumentFullImageServiceCaller(HiXObjectReference documentId);

        /// <summary>
        /// Gets a document with its thumbnail.
        /// </summary>
        IServiceCaller<IMultimediaDocument> MultimediaDocumentThumbnailDataServiceCaller(HiXObjectReference documentId);

        /// <summary>
        /// Gets a document with its printable images.
        /// </summary>
        IServiceCaller<IMultimediaDocument> GetPrintCollectionForDocumentServiceCaller(HiXObjectReference documentId);

        /// <summary>
        /// Gets the documents that match the parameters.
        /// </summary>
        IServiceCaller<IEnumerable<IMultimediaDocument>> GetFilteredDocuments(IServiceCallDefinitionParameters parameters);

        /// <summary>
        /// Whether the server can give the grouped documents.
        /// </summary>
        Task<bool> IsMultimediaGroupedCollectionServiceCallerAvailable();

        /// <summary>
        /// Uploads a new document; whether it succeeded.
        /// </summary>
        Task<bool> UploadMultimediaDocumentAsync(IMultimediaDocument multimediaDocument);

        /// <summary>
        /// Reads the multimedia result of an order or function.
        /// </summary>
        Task<IMultimediaResult> GetMultimediaResultForOrderOrFunctionAsync(HiXObjectReference accession);

        /// <summary>
        /// Gets the grouped documents of an order or function.
        /// </summary>
        IServiceCaller<IEnumerable<IGroupedCollection>> GroupedCollectionForOrderOrFunctionServiceCaller(HiXObjectReference accession);
    }
}
