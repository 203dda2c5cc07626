/*
 * Requests the generic-product dosages that can be administered for one medicine within a time
 * window, as a collection from the administration service. The constructor captures the medicine
 * reference and both times, and ExecuteCallAsync creates embedded query options from the context,
 * then forwards everything to the service operation and returns its result as is. Only the
 * operation called differs from the trade-product and prescription-product requests for a
 * medicine; the fields, template and view match.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrableGenericProductDosagesForMedicineAsync")]
    [RequiresHasDataTemplate("AdministrationDosageOnTimeDataTemplate")]
    public class GetAdministrableGenericProductDosagesForMedicineServiceCallDefinitionV1 : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// Readonly together with the window fields, so each call of this instance uses the same
        /// medicine and range.
        /// </summary>
        private readonly HiXObjectReference _medicineId;

        private readonly DateTime _startDateTime;

        private readonly DateTime _endDateTime;

        protected override ClientActionHelperLevel Level
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return ClientActionHelperLevel.BOR;
            }
        }

        /// <summary>
        /// Constant result class id, shared with the other dosage collection requests.
        /// </summary>
        protected override string ResultClassId
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return "MEDICAT_DOSISOPTIJD";
            }
        }

        public GetAdministrableGenericProductDosagesForMedicineServiceCallDefinitionV1(HiXObjectReference medicineId, DateTime startDateTime, DateTime endDateTime)
        {
            _medicineId = medicineId;
            _startDateTime = startDateTime;
            _endDateTime = endDateTime;
        }

        [System.Diagnostics.DebuggerHidden]
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name and view name passed here are the same strings used by every
            // dosage request in this folder.
            ServiceQueryOptions options = this.CreateQueryOptions(context, "AdministrationDosageOnTimeDataTemplate", ApplicationInfo.ApplicationViewFolder + "AdministrationDosageOnTime", ServiceDataOptions.Embed);
            return await base.GetService(context).GetAdministrableGenericProductDosagesForMedicineAsync(_medicineId, _startDateTime, _endDateTime, options);
        }
    }
}
