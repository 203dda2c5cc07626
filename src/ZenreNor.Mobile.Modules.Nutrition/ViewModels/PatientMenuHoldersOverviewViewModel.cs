using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
    /// <summary>
    /// The overview of a patient's menus on servers with menu phases. The phases are handled by the
    /// patient menu edit view and its input regions, so the overview lists, adds, opens and deletes
    /// the menus of a day as <see cref="PatientMenuHoldersOverviewViewModelV1"/> does, except that an
    /// extra menu is added and opened in its own editor (<see cref="ExtraMenuController"/>): the regions
    /// of the patient menu edit view with menu phases post no extra menus.
    /// </summary>
    public class PatientMenuHoldersOverviewViewModel : PatientMenuHoldersOverviewViewModelV1
    {
        /// <summary>
        /// Takes the target group and date from the patient when it carries nutrition selection
        /// data, and today otherwise.
        /// </summary>
        public PatientMenuHoldersOverviewViewModel(IPatientInfo patient) : base(patient)
        {
            AddExtraMenuCommand = new AsyncCommand(async _ => await ExecuteActionLinkWithRefresh(
                $"{nameof(ExtraMenuController).ToControllerPrefix()}/{nameof(ExtraMenuController.AddExtraMenu)}",
                CurrentDate, (patient as IPatientSelectionNutritionData)?.MenuTargetGroup?.ObjectId).WithActivityIndicatorAsync(this));
        }

        /// <summary>
        /// Opens an extra menu's holder (type code "3") in the extra menu's editor, any other as V1 does.
        /// </summary>
        protected override async Task SelectPatientMenuHolder(object holder)
        {
            if (((PatientMenuHolder) holder).PatientMenuTypeCode == "3")
            {
                await ExecuteActionLinkWithRefresh(
                    $"{nameof(ExtraMenuController).ToControllerPrefix()}/{nameof(ExtraMenuController.UpdateExtraMenu)}",
                    holder).WithActivityIndicatorAsync(this);
            }
            else
            {
                await base.SelectPatientMenuHolder(holder);
            }
        }
    }
}
