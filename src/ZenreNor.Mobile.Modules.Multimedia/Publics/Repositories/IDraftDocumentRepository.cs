using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories
{
    /// <summary>
    /// Uploads photos as draft documents and makes multimedia documents of them.
    /// </summary>
    public interface IDraftDocumentRepository : IRepository
    {
        /// <summary>
        /// Uploads a photo as a draft document for a configuration.
        /// </summary>
        Task<IDraftDocument> UploadDraftDocumentAsync(HiXObjectReference config, PhotoResult draftDocument);

        /// <summary>
        /// Whether the server supports draft documents.
        /// </summary>
        Task<bool> DraftLogicIsAvailableAsync();

        /// <summary>
        /// Reads a draft document.
        /// </summary>
        Task<IDraftDocument> GetDraftDocumentAsync(HiXObjectReference draftDocument);

        /// <summary>
        /// Makes a multimedia document of the draft documents; false when that fails.
        /// </summary>
        Task<bool> FinalizeDraftDocumentsAsync(HiXCollectionReference draftDocuments, HiXObjectReference category, HiXObjectReference bodyPart, HiXObjectReference laterality, string documentName);

        /// <summary>
        /// Removes draft documents.
        /// </summary>
        void RemoveDraftDocumentsAsync(HiXCollectionReference draftDocumentIds);

        /// <summary>
        /// Whether the server supports draft documents for orders and functions.
        /// </summary>
        Task<bool> AddDraftForOrderOrFunctionIsAvailableAsync();

        /// <summary>
        /// Uploads a photo as a draft document for an order or function.
        /// </summary>
        Task<IDraftDocument> AddDraftDocumentForOrderOrFunctionAsync(HiXObjectReference config, HiXObjectReference accession, PhotoResult draftDocument);
    }
}
