/*
 * Loads one multimedia configuration object by its reference, using view options built from the
 * "MultiMediaConfigurationTemplate" data template. The reference given to the constructor is
 * forwarded unchanged to GetMultimediaConfigurationAsync, and the service task is returned without
 * being awaited here.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    internal class GetConfigurationServiceCallDefinition : HasObjectServiceCallDefinition<IMultiMediaServiceAsync>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _configObjectHiXReference;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Patient;

        protected override string ResultClassId { get; } = "MULTIMED_MULCONF";

        public GetConfigurationServiceCallDefinition(HiXObjectReference configObjectHiXReference)
        {
            // No null check here; the reference reaches the service call exactly as given.
            _configObjectHiXReference = configObjectHiXReference;
        }

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "MultiMediaConfigurationTemplate");

            return GetService(context).GetMultimediaConfigurationAsync(_configObjectHiXReference, viewOptions);
        }
    }
}
