using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading the overview templates
    /// </summary>
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetMyMeasurementOverviewTemplatesAsync))]
    internal class GetOverviewTemplatesServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, ExchangeCollection>, IPerformLiveCallDuringOfflineMode
    {
        private string _dataTemplate;
        private string _view;

        /// <summary>
        /// Should be ClientActionHelperLevel.OfflineOnly, but since we want this information during PolyAnalysis at logon,
        /// which is executed BEFORE Offline mode is enabled, we opt for OfflineUnsupported.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.OfflineUnsupported;

        ///<inheritdoc/>
        protected override string ResultClassId { get; } = "METINGEN_SJABVRZC";

        /// <summary>
        /// We need these static dictionaries, since LoadHub is new for every controller and instantiates
        /// various serviceQueries, which request overview templates. To catch duplicate requests during startup (which
        /// follows a predictable pattern, i.e. always the same serviceQueries) we reach for static.
        /// </summary>
        public static Dictionary<string, (DateTime, ExchangeCollection)> ResultCache = new Dictionary<string, (DateTime, ExchangeCollection)>();

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataTemplate">Nested expansion option; use like '[FDBWJ]' to expand all</param>
        /// <param name="view">WorkstationScope (VRZCVKSCHERM_1/2) &amp; aggregation (VRZCVKSCHERM_GROEP_[type])</param>
        public GetOverviewTemplatesServiceCallDefinition(string dataTemplate, string view)
        {
            _dataTemplate = dataTemplate;
            _view = view;
        }

        /// <summary>
        /// There's a special scenario where we introduce a static cache. The loadHubs used in MeasurementsController are
        /// created for every instance of the view. But a serviceQuery of a loadHub is only sent to Pf if the cache has no match
        /// for it, and therefore, a bunch of ServiceQueries will never be send per loadHub, but once. (Except BMM-71448 kind
        /// of scenarios, that follow later.) We need this static cache to intercept the static overview template
        /// service calls.
        /// </summary>
        /// <param name="context">The context to query.</param>
        /// <returns>The loaded <see cref="ExchangeCollection"/>.</returns>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The key joins the data template and view with a '|'. A null part concatenates as an
            // empty string, so null and empty give the same key.
            var cacheKey = _dataTemplate + '|' + _view;
            if (ResultCache.TryGetValue(cacheKey, out var cachedResultAndTime))
            {
                // A cached entry is used only if it was requested strictly after the last logon.
                // An entry from before a new logon is always reloaded.
                if (cachedResultAndTime.Item1 > MeasurementsModule.LastLogonTime)
                {
                    return cachedResultAndTime.Item2;
                }
            }

            var serviceQueryOptions = CreateQueryOptions(context, _dataTemplate, _view);
            // The time is taken before the await. If a logon happens while the call is in flight,
            // the stored entry already counts as older than that logon.
            var requestTime = DateTime.Now;
            var result = await GetService(context).GetMyMeasurementOverviewTemplatesAsync(serviceQueryOptions);
            // The entry is only stored once the call has succeeded. If the call throws, any
            // earlier entry stays in place unchanged.
            ResultCache[cacheKey] = (requestTime, result);
            return result;
        }
    }
}
