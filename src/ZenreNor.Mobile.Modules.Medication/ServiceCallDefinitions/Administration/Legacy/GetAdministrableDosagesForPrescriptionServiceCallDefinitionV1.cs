/*
 * Builds a request for the administrable dosages of one prescription within a start and end time,
 * returned as a collection from the administration service. The constructor stores the reference
 * and window, and ExecuteCallAsync turns the context into query options with embedded data before
 * awaiting the named service operation. The attribute strings repeat the operation and template
 * names used in the body and must be kept in step with them by hand.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrableDosagesForPrescriptionAsync")]
    [RequiresHasDataTemplate("AdministrationDosageOnTimeDataTemplate")]
    public class GetAdministrableDosagesForPrescriptionServiceCallDefinitionV1 : HasCollectionServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// Set only in the constructor, so the prescription queried cannot change after the
        /// definition is created.
        /// </summary>
        private readonly HiXObjectReference _prescriptionId;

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
        /// A fixed class id; it does not vary with the prescription or the window.
        /// </summary>
        protected override string ResultClassId
        {
            [System.Diagnostics.DebuggerHidden]
            get
            {
                return "MEDICAT_DOSISOPTIJD";
            }
        }

        public GetAdministrableDosagesForPrescriptionServiceCallDefinitionV1(HiXObjectReference prescriptionId, DateTime startDateTime, DateTime endDateTime)
        {
            _prescriptionId = prescriptionId;
            _startDateTime = startDateTime;
            _endDateTime = endDateTime;
        }

        [System.Diagnostics.DebuggerHidden]
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Embed is the data option here, while the patient holder request passes None; the
            // template string matches the one named by the attribute above.
            ServiceQueryOptions options = this.CreateQueryOptions(context, "AdministrationDosageOnTimeDataTemplate", ApplicationInfo.ApplicationViewFolder + "AdministrationDosageOnTime", ServiceDataOptions.Embed);
            return await base.GetService(context).GetAdministrableDosagesForPrescriptionAsync(_prescriptionId, _startDateTime, _endDateTime, options);
        }
    }
}
