/*
 * Passes a draft-document upload from an action link to the draft document repository, which it
 * reaches through the repository service, and wraps the repository's returned document in an
 * ActionResult.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Publics;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.Controllers
{
    /// <summary>
    /// Controller class for Multimedia.Draft logic
    /// </summary>
    [LogicClassId("MULTIMEDIA_DRAFT")]
    internal sealed class MultimediaDraftController : ActionController
    {
        #region Properties

        private IRepositoryService RepositoryService
        {
            // The service is looked up from the service locator again on every access; nothing is
            // cached in the controller.
            get { return ServiceLocator.Default.GetService<IRepositoryService>(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// ActionLink method for uploading a draft document
        /// </summary>
        /// <param name="config"></param>
        /// <param name="draft"></param>
        /// <returns></returns>
        public ActionResult<IDraftDocument> UploadDraftDocument(HiXObjectReference config, PhotoResult draft)
        {
            // Reading Result blocks the caller until the asynchronous upload completes, and a
            // failed upload surfaces as an AggregateException.
            return new ActionResult<IDraftDocument>(RepositoryService.GetRepository<IDraftDocumentRepository>().UploadDraftDocumentAsync(config, draft).Result);
        }

        #endregion
    }
}
