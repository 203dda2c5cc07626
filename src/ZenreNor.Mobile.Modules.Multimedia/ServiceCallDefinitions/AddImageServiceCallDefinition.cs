/*
 * Uploads a patient image through IMultiMediaServiceAsync, with its category, body part,
 * laterality and configuration references, and reports success as a bool. The constructor copies
 * every value it needs out of an IMultimediaDocument, so reassigning that object's properties
 * afterwards does not change the call. At execution time the server is probed for the newer
 * operation that also takes a document name. Only when the probe answers true is that operation
 * used; otherwise the older one runs and the name is not sent.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    internal class AddImageServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, bool>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _multimediaConfigurationObjectId;
        private readonly HiXImageValue _imageSource;
        private readonly HiXObjectReference _categoryObjectId;
        private readonly HiXObjectReference _bodyPartObjectId;
        private readonly HiXObjectReference _lateralityObjectId;
        private readonly string _documentName;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Store;

        /// <summary>
        /// This property has no initializer; the constructor supplies the class id through
        /// ISupportSetClassId instead.
        /// </summary>
        protected override string ResultClassId { get; }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.AllowOnlineAndOffline;

        public AddImageServiceCallDefinition(IMultimediaDocument multimediaDocument)
        {
            _multimediaConfigurationObjectId = multimediaDocument.MultimediaConfigurationObjectId;
            _imageSource = multimediaDocument.ImageSource;
            _categoryObjectId = multimediaDocument.CategoryObjectId;
            _bodyPartObjectId = multimediaDocument.BodyPartObjectId;
            _lateralityObjectId = multimediaDocument.LateralityObjectId;
            _documentName = multimediaDocument.DocumentName;
            // The new document joins the patient's grouped documents: its commit drops their list from the read cache.
            ((ISupportSetClassId)this).SetClassId("MULTIMED_GROUPEDCOLL");
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            var hasAddPatientImageWithDocumentName = false;
            try
            {
                // Any exception from the probe or from the cast to bool is swallowed below, which
                // leaves the flag false. Example: a server without the newer operation fails the
                // probe, so AddPatientImageAsync runs and _documentName is dropped.
                var availability = await VersionChecker.ServiceOperationsExistsAsync("AddPatientImageWithDocumentNameAsync").ConfigureAwait(false);
                hasAddPatientImageWithDocumentName = (bool)availability;
            }
            catch (System.Exception e)
            {
                var error = e.Message; //geen error throwen. Dit betekend alleen dat de AddPatientImageWithDocumentNameAsync service nog niet bestaat, hierdoor gebruiken we de andere servicecall.
            }
            if (hasAddPatientImageWithDocumentName)
            {
                return await GetService(context).AddPatientImageWithDocumentNameAsync(_multimediaConfigurationObjectId, _imageSource, _categoryObjectId, _bodyPartObjectId, _lateralityObjectId, _documentName).ConfigureAwait(false);
            }
            else
            {
                // This fallback passes the same five values but no document name.
                return await GetService(context).AddPatientImageAsync(_multimediaConfigurationObjectId, _imageSource, _categoryObjectId, _bodyPartObjectId, _lateralityObjectId).ConfigureAwait(false);
            }
        }
    }
}
