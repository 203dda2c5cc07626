using ZenreNor.Mobile.Core.Models;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <summary>
    /// The overview of a patient's menus on servers with menu phases. The phases are handled by the
    /// patient menu edit view and its input regions, so the overview lists, adds, opens and deletes
    /// the menus of a day as <see cref="PatientMenuHoldersOverviewViewModelV1"/> does.
    /// </summary>
    public class PatientMenuHoldersOverviewViewModel : PatientMenuHoldersOverviewViewModelV1
    {
        /// <summary>
        /// Takes the target group and date from the patient when it carries nutrition selection
        /// data, and today otherwise.
        /// </summary>
        public PatientMenuHoldersOverviewViewModel(IPatientInfo patient) : base(patient)
        {
        }
    }
}
