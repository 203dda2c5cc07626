/*
 * Defines a request that fetches, for one preparation reference and a time window, the collection
 * of dosages that can be administered, through an administration service. The constructor fixes
 * the reference and window, and ExecuteCallAsync builds query options naming a data template and
 * view path, then awaits the service operation with the stored values. The attributes name that
 * operation and template as plain strings, so a rename of either is not caught by the compiler.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrableDosagesForPreparationAsync")]
    [RequiresHasDataTemplate("AdministrationDosageOnTimeDataTemplate")]
    public class GetAdministrableDosagesForPreparationServiceCallDefinitionV1 : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// Readonly, like both window fields, so repeated executions of one instance send identical
        /// arguments.
        /// </summary>
        private readonly HiXObjectReference _preparationId;

        private readonly DateTime _startDateTime;

        private readonly DateTime _endDateTime;

        /// <summary>
        /// A constant that ignores the constructor arguments, so every instance reports the same
        /// level.
        /// </summary>
        protected override ClientActionHelperLevel Level
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return ClientActionHelperLevel.BOR;
            }
        }

        protected override string ResultClassId
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return "MEDICAT_DOSISOPTIJD";
            }
        }

        public GetAdministrableDosagesForPreparationServiceCallDefinitionV1(HiXObjectReference preparationId, DateTime startDateTime, DateTime endDateTime)
        {
            _preparationId = preparationId;
            _startDateTime = startDateTime;
            _endDateTime = endDateTime;
        }

        [System.Diagnostics.DebuggerHidden]
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view path is built by appending the view name to ApplicationViewFolder with no
            // separator added in between.
            ServiceQueryOptions options = this.CreateQueryOptions(context, "AdministrationDosageOnTimeDataTemplate", ApplicationInfo.ApplicationViewFolder + "AdministrationDosageOnTime", ServiceDataOptions.Embed);
            return await base.GetService(context).GetAdministrableDosagesForPreparationAsync(_preparationId, _startDateTime, _endDateTime, options);
        }
    }
}
