/*
 * Uploads a byte array as a new patient document through IMultimediaDocumentServiceAsync, together
 * with a multimedia configuration reference. The constructor captures both values and rejects
 * null. ExecuteCallAsync builds view options on the MultiMediaDocument template with
 * SynchronizeObjectHandle and hands the service's task straight back without awaiting it.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMultimediaDocumentServiceAsync), nameof(IMultimediaDocumentServiceAsync.AddDocumentForPatientAsync))]
    public class AddDocumentForPatientServiceCallDefinition : HasServiceCallDefinition<IMultimediaDocumentServiceAsync, ExchangeObject>
    {
        private readonly HiXObjectReference _configId;
        private readonly byte[] _bytes;
        // The new document joins the patient's grouped documents: its commit drops their list from the read cache.
        protected override string ResultClassId => "MULTIMED_GROUPEDCOLL";
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Store;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.AllowOnlineAndOffline;
        public AddDocumentForPatientServiceCallDefinition(HiXObjectReference configId, byte[] bytes)
        {
            // Both arguments are checked here, so a missing configuration or payload fails at
            // construction rather than later inside ExecuteCallAsync.
            _configId = configId ?? throw new ArgumentNullException(nameof(configId));
           _bytes = bytes ?? throw new ArgumentNullException(nameof(bytes));
        }

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "MultiMediaDocument", serviceDataOptions: ServiceDataOptions.SynchronizeObjectHandle);
            // The service task is returned directly, so any fault from the service surfaces to
            // whoever awaits ExecuteCallAsync.
            return GetService(context).AddDocumentForPatientAsync(_configId, _bytes, viewOptions);
        }
    }
}
