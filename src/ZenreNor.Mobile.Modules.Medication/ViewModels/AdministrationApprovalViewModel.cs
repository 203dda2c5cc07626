/*
 * Shows an administration that is waiting for approval, with the patient taken from the
 * authorization service, and lets the user approve it. Approval goes through the repository under
 * the activity indicator. Only a non-null result commits and closes the view, and
 * DetermineCommitResult hands that result back to the caller.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Medication.Core;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    public class AdministrationApprovalViewModel : ObjectViewModel<Administration>
    {
        private Administration _resultAdministration;

        public IPatientInfo Patient { get; }

        /// <summary>
        /// The patient read by its number (the view names it and its number; see ReadByNumberAsync).
        /// </summary>
        public IPatientInfo PatientRecord { get; private set; }

        public AsyncCommand ApproveAdministrationCommand { get; }

        public AdministrationApprovalViewModel(Administration administration) : base(administration)
        {
            Patient = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;

            // The command is enabled only while the administration's own command list allows the
            // approve command.
            ApproveAdministrationCommand = new AsyncCommand(async _ => await ApproveAdministration().WithActivityIndicatorAsync(this), _ => CurrentObject.CanExecuteCommand("Commands.Administration.ApproveAdministration"));
        }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            // The patient from the authorization service is read again by number when the data
            // loads. The change notification lets bindings pick up the record once it arrives.
            PatientRecord = await Patient.ReadByNumberAsync();
            RaisePropertyChanged(nameof(PatientRecord));
        }

        private async Task ApproveAdministration()
        {
            _resultAdministration = await AdministrationRepository.Instance.ApproveAdministration(CurrentObject.ObjectId).ExecuteAsync();

            // A null result returns without committing, so the view stays open.
            if (_resultAdministration == null)
            {
                return;
            }

            await CommitAndCloseAsync();
        }

        protected override object DetermineCommitResult() => _resultAdministration;
    }
}
