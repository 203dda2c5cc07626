/*
 * Fetches a single administration item for one administration reference and a time window,
 * returning one object rather than a collection. The constructor stores the reference and both
 * times, and ExecuteCallAsync builds query options for the item template and view, then awaits the
 * service operation with those values. The attribute strings must name the same operation and
 * template as the body.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrationItemAsync")]
    [RequiresHasDataTemplate("AdministrationItemDataTemplate")]
    public class GetAdministrationItemServiceCallDefinitionV1 : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// Unlike the dosage requests, these fields are not readonly, though in this class only the
        /// constructor assigns them.
        /// </summary>
        private HiXObjectReference _administration;

        private DateTime _startDateTime;

        private DateTime _stopDateTime;

        protected override string ResultClassId
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                // Constant class id that differs from the dosage collection requests.
                return "MEDICAT_ADMINITEM";
            }
        }

        protected override ClientActionHelperLevel Level
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return ClientActionHelperLevel.BOR;
            }
        }

        /// <summary>
        /// The reference is stored in _administration even though the parameter is named
        /// administrationId.
        /// </summary>
        public GetAdministrationItemServiceCallDefinitionV1(HiXObjectReference administrationId, DateTime startDateTime, DateTime stopDateTime)
        {
            _administration = administrationId;
            _startDateTime = startDateTime;
            _stopDateTime = stopDateTime;
        }

        /// <summary>
        /// DebuggerHidden keeps the debugger from stepping into this method.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Embed is the data option, and the view name is appended with no separator added.
            ServiceQueryOptions options = this.CreateQueryOptions(context, "AdministrationItemDataTemplate", ApplicationInfo.ApplicationViewFolder + "AdministrationItem", ServiceDataOptions.Embed);
            return await base.GetService(context).GetAdministrationItemAsync(_administration, _startDateTime, _stopDateTime, options);
        }
    }
}
