/*
 * Base view model for one prescription and its patient. ShowPrescriptionTextCommand shows a
 * warning's prescription text in an alert, titled with the warning's type description.
 */
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Medication.Models;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    internal class PrescriptionBaseViewModel : ObjectViewModel<PrescriptionModel>
    {
        private IPatientInfo _patient;
        
        public IPatientInfo Patient
        {
            get => _patient;
            set 
            {
                _patient = value;
                RaisePropertyChanged(nameof(Patient));
            }
        }

        public AsyncCommand ShowPrescriptionTextCommand { get; }

        public PrescriptionBaseViewModel(IPatientInfo patient, PrescriptionModel prescription) : base(prescription)
        {
            Patient = patient;

            // The command passes its parameter straight to ShowWarningDetails.
            ShowPrescriptionTextCommand = new AsyncCommand(ShowWarningDetails);
        }

        private async Task ShowWarningDetails(object arg)
        {
            // The command parameter must be a WarningModel. Any other non-null type makes the cast
            // throw.
            var warning = (WarningModel)arg;
            await this.NavigationService.DisplayAlertAsync(warning.WarningTypeDescription, warning.PrescriptionText);
        }
    }
}
