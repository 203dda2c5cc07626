/*
 * Fetches one administration by reference together with its refresh context: the start/stop
 * window, the current prescription and its mutation time, a group of prescription references and
 * the administration mutation time. All seven arguments are stored read-only at construction.
 * ExecuteCallAsync builds AdministrationDataTemplate view options for the Administration view,
 * enables field and object validation, and passes the fields and options to
 * GetAdministrationAsync.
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
    [RequiresHasOperation(typeof(IAdministrationServiceAsync), "GetAdministrationAsync")]
    [RequiresHasDataTemplate("AdministrationDataTemplate")]
    public class GetAdministrationServiceCallDefinition : HasObjectServiceCallDefinition<IAdministrationServiceAsync>
    {
        /// <summary>
        /// Field order mirrors the service parameter order. The DateTime fields and the two object
        /// references share types, so a swap in either place would still compile.
        /// </summary>
        private readonly HiXObjectReference _administrationId;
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

        public GetAdministrationServiceCallDefinition(HiXObjectReference administrationId, DateTime startDateTime, DateTime stopDateTime, HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime, HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime)
        {
            _administrationId = administrationId;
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
            // Validation is switched on here through the two flags rather than through
            // ServiceDataOptions, which is None.
            viewOptions.ValidateFields = true;
            viewOptions.ValidateObjects = true;

            // The argument list matches the one in
            // GetAdministrationForDosageOnTimeServiceCallDefinition, except that the first
            // reference is an administration rather than a dosage on time.
            return await GetService(context).GetAdministrationAsync(_administrationId, _startDateTime, _stopDateTime, _currentPrescriptionId, _prescriptionMutationDateTime, _groupPrescriptionIds, _administrationMutationDateTime, viewOptions).ConfigureAwait(false);
        }
    }
}
