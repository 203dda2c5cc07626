/*
 * Lists emergency reasons for one patient. When the user picks a reason, it requests an emergency
 * security token for that patient and, if the request succeeds, commits and closes. The view model
 * is its own data provider: GetDataProviders yields it, and RetrieveDataProviderAsync loads the
 * reasons from the emergency reason repository. A commit yields true as its result and a discard
 * yields false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Patient.ViewModels
{
    /// <summary>
    /// The viewmodel for procedures for patients known by the hospital during an emergency.
    /// </summary>
    public class EmergencyProcedureViewModel : CollectionViewModel<IPatientInfo>, ISupportsDataProvider
    {
        /// <summary>
        /// The patient from which the emergency procedure was printed.
        /// </summary>
        public IPatientInfo Patient => _patient;
        private readonly IPatientInfo _patient;
        /// <summary>
        /// Creates a new instance of <see cref="EmergencyProcedureViewModel"/>.
        /// </summary>
        public EmergencyProcedureViewModel(IPatientInfo patient)
        {
            _patient = patient;
            // The selected item arrives as an object and is cast to EmergencyReasonObject, so the
            // list must hold that type or the cast throws. The patient used is the constructor
            // argument, and the activity indicator stays up for the whole request.
            SelectionCommand = new AsyncCommand(patientObj => SelectedEmergencyProcedureAsync(patient, (EmergencyReasonObject) patientObj).WithActivityIndicatorAsync(this));
        }

        private IHasCommunicationService HasCommunicationService => ServiceLocator.Default.GetService<IHasCommunicationService>();

        /// <summary>
        /// Handles the selection of a emergency procedure.
        /// </summary>
        private async Task SelectedEmergencyProcedureAsync(IPatientInfo patient, EmergencyReasonObject emergencyReason)
        {
            // The Description column's display value of the chosen reason is sent with the patient
            // number. Only a true result commits and closes, so on false the view stays open for
            // another choice.
            if (await HasCommunicationService.GetEmergencyPatientSecurityTokenAsync(patient.PatientNumber,
                emergencyReason["Description"].DisplayValue))
            {
                await CommitAndCloseAsync();
            }
        }


        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // Yielding itself makes this view model the only data provider, so the list is filled
            // from RetrieveDataProviderAsync below.
            yield return this;
        }

        /// <inheritdoc />
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The reasons service caller gets its live context set before it is wrapped, with its
            // service caller status, into the DataProvider the base class loads from.
            return DataProvider.CreateWithServiceCallerStatus(await RepositoryService.GetRepository<IEmergencyReasonRepository>()
                .EmergencyReasonsServiceCaller().SetLiveContextAsync());
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult() => true;

        /// <inheritdoc />
        protected override object DetermineDiscardResult() => false;
    }
}
