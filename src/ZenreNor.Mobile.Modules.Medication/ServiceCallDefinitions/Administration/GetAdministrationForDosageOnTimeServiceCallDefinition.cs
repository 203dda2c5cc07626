/*
 * Fetches one administration for a dosage-on-time reference from IAdministrationServiceAsync,
 * passing along the time window, the current prescription, a group of prescription references and
 * two mutation timestamps. The constructor captures all seven arguments in read-only fields.
 * ExecuteCallAsync builds view options for AdministrationDataTemplate and the Administration view,
 * turns on field and object validation, and forwards everything in constructor order.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Medication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.ServiceCallDefinitions.Administration
{
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrationForDosageOnTimeAsync")]
    [RequiresHasDataTemplate("AdministrationDataTemplate")]
    public class GetAdministrationForDosageOnTimeServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// These seven fields map one-to-one, in this order, to the first seven parameters of
        /// GetAdministrationForDosageOnTimeAsync. Several share a type (four DateTime values, two
        /// object references), so swapping two of them on either side still compiles.
        /// </summary>
        private readonly HiXObjectReference _dosageOnTimeId;
        private readonly DateTime _startDateTime;
        private readonly DateTime _stopDateTime;
        private readonly HiXObjectReference _currentPrescriptionId;
        private readonly DateTime _prescriptionMutationDateTime;
        private readonly HiXCollectionReference _groupPrescriptionIds;
        private readonly DateTime _administrationMutationDateTime;

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.NonCatchingNonTransactional; }
        }

        protected override string ResultClassId
        {
            get { return "MEDICAT_DEELLST"; }
        }

        public GetAdministrationForDosageOnTimeServiceCallDefinition(HiXObjectReference dosageOnTimeId, DateTime startDateTime, DateTime stopDateTime, HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime)
        {
            _dosageOnTimeId = dosageOnTimeId;
            _startDateTime = startDateTime;
            _stopDateTime = stopDateTime;
            _currentPrescriptionId = currentPrescriptionId;
            _prescriptionMutationDateTime = prescriptionMutationDateTime;
            _groupPrescriptionIds = groupPrescriptionIds;
            _administrationMutationDateTime = administrationMutationDateTime;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var viewOptions = CreateViewOptions(context, "AdministrationDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "Administration", ServiceDataOptions.None);
            // Both validation flags are set after CreateViewOptions returns, so they apply on top
            // of whatever it produced with ServiceDataOptions.None.
            viewOptions.ValidateFields = true;
            viewOptions.ValidateObjects = true;

            // ConfigureAwait(false) lets the continuation run without returning to the captured
            // synchronization context.
            return await GetService(context).GetAdministrationForDosageOnTimeAsync(_dosageOnTimeId, _startDateTime, _stopDateTime, _currentPrescriptionId, _prescriptionMutationDateTime, _groupPrescriptionIds, _administrationMutationDateTime, viewOptions).ConfigureAwait(false);
        }
    }
}
