/*
 * Asks the report configuration service whether the consult report is enabled and returns that
 * boolean unchanged, at the starting-calls level.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Consult.Contracts;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Report
{
    [RequiresHasOperation(typeof(IConsultReportConfigurationServiceAsync), nameof(IConsultReportConfigurationServiceAsync.IsConsultReportEnabledAsync))]
    public class IsConsultReportEnabledServiceCallDefinition :
        HasServiceCallDefinition<IConsultReportConfigurationServiceAsync, bool>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.StartingCalls;
        protected override string ResultClassId { get; }

        /// <summary>
        /// The service task is returned without await, so its result and any exception pass
        /// straight through to the caller.
        /// </summary>
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            return GetService(context).IsConsultReportEnabledAsync();
        }
    }
}
