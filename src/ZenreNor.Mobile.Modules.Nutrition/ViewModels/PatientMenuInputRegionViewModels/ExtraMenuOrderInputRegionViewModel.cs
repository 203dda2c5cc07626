/*
 * Builds the extra-menu version of a patient menu order input region. Adding dishes goes to the
 * patient menu controller's order-dish action. Saving goes through the extra menu repository.
 * Stepping back from ordering to the menu phase either happens locally or calls the repository and
 * then hands the returned menu to the parent view model.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
    /// <summary>
    /// <see cref="ObjectInputRegionViewModel"/> for an extra menu order.
    /// </summary>
    internal class ExtraMenuOrderInputRegionViewModel : PatientMenuOrderInputRegionViewModel
    {
        /// <inheritdoc />
        public ExtraMenuOrderInputRegionViewModel(PatientMenu patientMenu, PatientMenuEditViewModel parent) : base(
            patientMenu, parent)
        {
        }

        /// <inheritdoc />
        public override ActionLink AddInputDishActionLink
        {
            get
            {
                // The link targets the AddOrderInputDishes action and carries the current menu as
                // its parameter.
                return ActionLinkFactory.Create(
                    ActionController.CreateUri<PatientMenuController>(nameof(PatientMenuController.AddOrderInputDishes)),
                    CurrentObject);
            }
        }

        /// <inheritdoc />
        public override bool CanAddInputDish(InputDish dish)
        {
            // Whether dishes can be added is decided by the controller from the current menu as a
            // whole.
            return PatientMenuController.CanAddOrderInputDishes(CurrentObject);
        }

        /// <inheritdoc />
        public override async Task<PatientMenu> PostPatientMenu()
        {
            // A New menu is created by date (time part dropped), with optional target group, meal,
            // template and recurrence ids passed as null when unset. Any other state updates the
            // existing menu by ObjectId and sends only the dishes and order flags.
            return CurrentObject.ObjectState ==
                ObjectModelState.New
                    ? await ExtraMenuRepository.Instance.AddOrderedExtraMenu(
                        CurrentObject.DateTime.Date,
                        CurrentObject.CreateOrderedDishes(),
                        CurrentObject.NoMealOrdered,
                        CurrentObject.IsChecked,
                        CurrentObject.ChargePatient,
                        CurrentObject.ResolveMenuConflicts,
                        CurrentObject.MenuTargetGroup?.ObjectId,
                        CurrentObject.Meal?.ObjectId,
                        CurrentObject.MenuTemplate?.ObjectId,
                        CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync()
                    : await ExtraMenuRepository.Instance.UpdateOrderedExtraMenu(
                        CurrentObject.ObjectId,
                        CurrentObject.CreateOrderedDishes(),
                        CurrentObject.NoMealOrdered,
                        CurrentObject.IsChecked,
                        CurrentObject.ChargePatient,
                        CurrentObject.ResolveMenuConflicts).ExecuteAsync();
        }

        /// <inheritdoc />
        public override async Task ReturnToMenuPhase(object parameter)
        {
            // A New order with no dish carrying an ordered value and no NoMealOrdered flag has
            // nothing to send, so the phase changes locally without a service call.
            if (CurrentObject.ObjectState == ObjectModelState.New &&
                !CurrentObject.AvailableInputDishesForMenuSelection.Any(dish => dish.HasOrderedValue) &&
                !CurrentObject.NoMealOrdered)
            {
                ReturnToMenuPhaseWithoutPost();
                return;
            }

            PatientMenu changedPatientMenu = null;
            try
            {
                // The flag is set before the call and cleared in the finally block, so it is reset
                // even if the call throws.
                Parent.ChangingMenuPhase = true;

                changedPatientMenu = await ExtraMenuRepository.Instance
                    .ReturnToOrderedDishesRegistration(CurrentObject.ObjectId, CurrentObject.ChargePatient)
                    .ExecuteAsync().WithActivityIndicatorAsync(Parent);
            }
            finally
            {
                Parent.ChangingMenuPhase = false;
            }

            // A null result shows the error toast and leaves the parent's current menu unchanged.
            if (changedPatientMenu == null)
            {
                NavigationService.ShowToastAsync(Strings.ServiceCall_Error_PatientMenu, true);
                return;
            }
            NavigationService.ShowToastAsync(Strings.ServiceCall_Message_Updated, true);
            // The parent's current object is replaced by the menu the service returned.
            Parent.UpdateCurrentObject(changedPatientMenu);
        }
    }
}
