/*
 * Fetches one patient holder object for a time window from the administration service, with no
 * object reference involved. The constructor stores the start and stop times, and ExecuteCallAsync
 * builds view options rather than query options, with no embedded data, then awaits the service
 * operation. Unlike the other requests here, it sets its result class id through an auto-property
 * initializer and awaits without resuming on the captured context.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration.Legacy
{
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrationPatientHolderAsync")]
    [RequiresHasDataTemplate("AdministrationPatientHolderDataTemplate")]
    public class GetAdministrationPatientHolderServiceCallDefinitionV1 : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        protected override ClientActionHelperLevel Level
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return ClientActionHelperLevel.BOR;
            }
        }

        /// <summary>
        /// Getter-only auto-property, set once at construction by the initializer and never
        /// reassigned.
        /// </summary>
        protected override string ResultClassId
        {
            [System.Diagnostics.DebuggerHidden]
            get;
        } = "MEDICAT_SORTEDPAT";


        private readonly DateTime _startDateTime;

        private readonly DateTime _stopDateTime;

        /// <summary>
        /// Only the two times are taken, so every instance queries the same kind of holder and
        /// differs only by its window.
        /// </summary>
        public GetAdministrationPatientHolderServiceCallDefinitionV1(DateTime startDateTime, DateTime stopDateTime)
        {
            _startDateTime = startDateTime;
            _stopDateTime = stopDateTime;
        }

        [System.Diagnostics.DebuggerHidden]
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // CreateViewOptions with None, where the other requests use CreateQueryOptions with
            // Embed.
            ServiceViewOptions options = this.CreateViewOptions(context, "AdministrationPatientHolderDataTemplate", ApplicationInfo.ApplicationViewFolder + "AdministrationPatientHolder", ServiceDataOptions.None);

            // ConfigureAwait(false) lets the rest of the method resume on any thread instead of
            // the captured synchronization context.
            return await base.GetService(context).GetAdministrationPatientHolderAsync(_startDateTime, _stopDateTime, options).ConfigureAwait(false);
        }
    }
}
