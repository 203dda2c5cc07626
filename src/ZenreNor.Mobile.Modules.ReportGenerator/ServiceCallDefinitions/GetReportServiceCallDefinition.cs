/*
 * Defines a service call that loads a report overview object by reference, requesting it with a
 * fixed data template and class definitions. Unlike most report calls here, it does not implement
 * IPerformLiveCallDuringOfflineMode. Its query asks for class definitions but not query
 * configuration.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IReportConfigurationServiceAsync), nameof(IReportConfigurationServiceAsync.GetOverviewAsync))]
    public class GetReportServiceCallDefinition : HasObjectServiceCallDefinition<IReportConfigurationServiceAsync>
    {
        private readonly HiXObjectReference _reportId;

        protected override string ResultClassId
        {
            get
            {
                // Fixed class id used to label the returned object.
                return "OVZGEN_OVZGEN";
            }
        }

        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.None;
            }
        }

        public GetReportServiceCallDefinition(HiXObjectReference reportId)
        {
            _reportId = reportId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name is passed positionally and no view name is given, unlike the
            // report-by-execution-type call.
            var query = CreateViewOptions(context, "OverviewGeneratorObjectTemplate3", serviceDataOptions: ServiceDataOptions.IncludeClassDefinition);
            return await GetService(context).GetOverviewAsync(_reportId, query);
        }
    }
}
