/*
 * Fetches one multimedia result for an order or function as an ExchangeObject under result class
 * MULTIMED_RESULT. ExecuteCallAsync builds view options from the MultimediaResult template with
 * Optimize data options. It hands them, together with the accession reference, to
 * GetMultimediaResultForOrderOrFunctionAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions
{
    /// <summary>
    /// Element is <see cref="MultimediaResult"/>
    /// </summary>
    [RequiresHasOperation(typeof(IMultiMediaServiceAsync), nameof(IMultiMediaServiceAsync.GetMultimediaResultForOrderOrFunctionAsync))]
    internal class GetMultimediaResultForOrderOrFunctionServiceCallDefinition : HasServiceCallDefinition<IMultiMediaServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Null when the object is built with the parameterless constructor; passed through
        /// unchanged.
        /// </summary>
        private readonly HiXObjectReference _accessionId;

        protected override sealed ClientActionHelperLevel Level => ClientActionHelperLevel.SessionOpened;

        protected sealed override string ResultClassId => "MULTIMED_RESULT";

        public GetMultimediaResultForOrderOrFunctionServiceCallDefinition()
        {
        }

        public GetMultimediaResultForOrderOrFunctionServiceCallDefinition(HiXObjectReference accessionId)
        {
            _accessionId = accessionId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view name is null here. Unlike sibling definitions, which prefix a view with
            // ApplicationInfo.ApplicationViewFolder, this one supplies no folder-based view name.
            var viewOptions = CreateViewOptions(context, "MultimediaResult", null, ServiceDataOptions.Optimize);

            return await GetService(context).GetMultimediaResultForOrderOrFunctionAsync(_accessionId, viewOptions);
        }
    }
}
