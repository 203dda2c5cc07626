/*
 * Asks the administration service whether administration registration needs a refresh and returns
 * the boolean answer. The question is put in terms of a start/stop window, the current
 * prescription and its mutation time, a group of prescription references and the administration
 * mutation time.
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
    public class IsAdministrationRegistrationRefreshNeededServiceCallDefinition : HasServiceCallDefinition<IAdministrationServiceAsync, bool>
    {
        /// <summary>
        /// These six values are the refresh-context arguments that
        /// GetAdministrationServiceCallDefinition also sends, without the administration reference.
        /// </summary>
        private DateTime _startDateTime;
        private DateTime _stopDateTime;
        private HiXObjectReference _currentPrescriptionId;
        private DateTime _prescriptionMutationDateTime;
        private HiXCollectionReference _groupPrescriptionIds;
        private DateTime _administrationMutationDateTime;

        /// <summary>
        /// ResultClassId returns String.Empty here, whereas
        /// IsAdministrationApprovedServiceCallDefinition returns null for its bool result.
        /// </summary>
        protected override string ResultClassId
        {
            get
            {
                return String.Empty;
            }
        }


        protected override ClientActionHelperLevel Level
        {
            get
            {
                return ClientActionHelperLevel.NonCatchingNonTransactional;
            }
        }

        public IsAdministrationRegistrationRefreshNeededServiceCallDefinition(DateTime startDateTime, DateTime stopDateTime,
                                                                              HiXObjectReference currentPrescriptionId, DateTime prescriptionMutationDateTime,
                                                                              HiXCollectionReference groupPrescriptionIds, DateTime administrationMutationDateTime)
        {
        _startDateTime = startDateTime;
        _stopDateTime = stopDateTime;
        _currentPrescriptionId = currentPrescriptionId;
        _prescriptionMutationDateTime = prescriptionMutationDateTime;
        _groupPrescriptionIds = groupPrescriptionIds;
        _administrationMutationDateTime = administrationMutationDateTime;
        }

        protected override async Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            // The fields are passed in constructor order with no options object. Four of the
            // arguments are DateTime values, so their order must match the service signature
            // exactly; a swap would still compile.
            return await GetService(context).IsAdministrationRegistrationRefreshNeededAsync(_startDateTime, _stopDateTime, _currentPrescriptionId, _prescriptionMutationDateTime, _groupPrescriptionIds, _administrationMutationDateTime);
        }
    }
}
