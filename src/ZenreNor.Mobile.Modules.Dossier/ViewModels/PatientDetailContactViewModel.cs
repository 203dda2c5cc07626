/*
 * Lists a patient's contacts and, when one is selected, passes its two telephone numbers and its
 * name to the phone-call handler. The rows come from a caller built by the patient contact
 * repository, which is resolved through RepositoryService on every retrieval. A context given to
 * the constructor, when present, is applied to each caller before use.
 */
namespace ZenreNor.Mobile.Modules.Dossier.ViewModels
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Models;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Core.PhoneCall;
    using ZenreNor.Mobile.Modules.Patient.Publics.Models;
    using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;

    public class PatientDetailContactViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider
    {
        /// <summary>
        /// When non-null, this context replaces the default context of every caller built in
        /// GetPatientContactServiceCaller; null keeps the caller's own context.
        /// </summary>
        private readonly ServiceCallContext _contextOverride;
        private IObjectModel _selectedPatientContact;
        public IObjectModel SelectedPatientContact
        {
            get => _selectedPatientContact;
            set
            {
                _selectedPatientContact = value;
            }
        }

        public PatientDetailContactViewModel(IPatientInfo patient, ServiceCallContext contextOverride) 
        {
            _contextOverride = contextOverride;
            // The direct cast requires the selected object to implement IPatientContact; anything
            // else throws InvalidCastException.
            SelectionCommand = new AsyncCommand(async obj => await ConvertNumberAsync((IPatientContact)obj));
        }
        public async Task ConvertNumberAsync(IPatientContact patientContact)
        {
            var telephone1= patientContact.Telephone1;
            var telephone2 = patientContact.Telephone2;
            // Both numbers are passed on unchanged, and the handler decides which one to dial.
            await CallPatientHandler.CallPhoneNumberAsync(telephone1, telephone2, patientContact.Name);

        }

        private IServiceCaller GetPatientContactServiceCaller()
        {
            // A fresh caller is built on each retrieval, so a context override never leaks into
            // another caller.
            IServiceCaller serviceCaller = RepositoryService.GetRepository<IPatientContactRepository>().PatientContactInfoByNumberServiceCaller();
            if (_contextOverride != null)
                serviceCaller.Context = _contextOverride;

            return serviceCaller;
        }

        /// <inheritdoc/>
        protected override System.Collections.Generic.IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <inheritdoc/>
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Completes synchronously; the provider wraps the caller's own status.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(GetPatientContactServiceCaller()));
        }
    }
}
