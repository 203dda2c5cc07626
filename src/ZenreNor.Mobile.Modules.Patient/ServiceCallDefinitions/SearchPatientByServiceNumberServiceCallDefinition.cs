using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Patient.Repositories;
using ZenreNor.PlatformServices.Patient.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Patient.ServiceCallDefinitions
{
    /// <summary>
    /// A <see cref="HasServiceCallDefinition{TService}"/> for specifying an action on searching for a patient.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientServiceAsync), "FindPatientBySocialSecurityNumberAsync")]
    internal class SearchPatientByServiceNumberServiceCallDefinition : HasServiceCallDefinition<IPatientServiceAsync, HiXObjectReference>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Passed as given to the service; no format or length check happens here.
        /// </summary>
        private string _serviceNumber;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = PatientRepository.PatientClassId;

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ControlledUnityCall;

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchPatientByServiceNumberServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="serviceNumber">The BSN number of the searched patient.</param>
        public SearchPatientByServiceNumberServiceCallDefinition(string serviceNumber)
        {
            _serviceNumber = serviceNumber;
        }

        /// <summary>
        /// Calls the service method to search a patient by the service number.
        /// </summary>
        /// <returns>A reference to the found patient.</returns>
        protected override async Task<HiXObjectReference> ExecuteCallAsync(ServiceCallContext context)
        {
            // The default criteria are always used, so callers cannot narrow the search through
            // this definition.
            return await GetService(context).FindPatientBySocialSecurityNumberAsync(_serviceNumber, BSNCriteria.Default);
        }
    }
}
