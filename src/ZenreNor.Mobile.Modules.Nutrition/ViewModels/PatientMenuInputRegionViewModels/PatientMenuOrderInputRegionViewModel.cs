/*
 * Drives the ordered-dish phase of a patient menu edit screen. Free-input dishes step their
 * ordered quantity, other dishes step their portion, and every quantity button requires
 * CanEditOrderedDishes. Two extra commands fill the order: one applies a fixed menu's default
 * menu, the other copies the previous day's menu through an action link. Saving adds or updates
 * the ordered dishes. This phase cannot move forward; moving back either resets flags locally or
 * asks the repository to reopen ordered registration.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base;
using ZenreNor.PlatformServices.Nutrition.Contracts;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
    public class PatientMenuOrderInputRegionViewModel : PatientMenuInputBaseViewModel
    {
        /// <summary>
        /// Enabled only while ordered dishes are editable; its parameter must be a
        /// NutritionFixedPatientMenu.
        /// </summary>
        public Command ApplyDefaultMenuCommand { get; }

        public Command SameAsYesterdayCommand { get; }

        public PatientMenuOrderInputRegionViewModel(PatientMenu patientMenu, PatientMenuEditViewModel parent)
            : base(patientMenu, Strings.PatientMenu_InputMode_Order, parent)
        {

            ApplyDefaultMenuCommand = new AsyncCommand(ApplyDefaultMenu,
                _ => CurrentObject.CanEditOrderedDishes);
            SameAsYesterdayCommand = new AsyncCommand(SameAsYesterday, CanExecuteSameAsYesterDay);
        }

        public override async Task ShowDishDetails(InputDish inputDish)
        {
            // A dish with an ordered quantity above zero or a chosen portion code opens the
            // ordered-details screen; any other dish uses the base behaviour.
            if (inputDish.OrderedQuantityInput > 0 || inputDish.PortionCodeInput != null)
            {
                await ActionLink.ExecuteAsync(
                        ActionController.CreateUri<PatientMenuDishInputController>(
                            nameof(PatientMenuDishInputController.ShowOrderedInputDishDetails)), inputDish)
                    .WithActivityIndicatorAsync(this);
                return;
            }

            await base.ShowDishDetails(inputDish);
        }

        /// <summary>
        /// Looks up the copy command paired with the menu's class id. When CanExecuteCommand gives
        /// no answer (null), the command counts as allowed.
        /// </summary>
        private bool CanExecuteSameAsYesterDay(object arg)
        {
            return CurrentObject.CanExecuteCommand(
                    NutritionContractConstants.ClassIdCopyMenuFromPreviousDayCommandPairs[CurrentObject.ObjectId.ClassId])
                .GetValueOrDefault(true);
        }

        private async Task SameAsYesterday(object arg)
        {
            await ActionLink.ExecuteAsync(nameof(PatientMenuController).ToControllerPrefix() + "/CopyMenuFromPreviousDay",
                CurrentObject).WithActivityIndicatorAsync(this);

            // The copy may change quantities, so both quantity buttons re-check whether they can
            // run.
            AddDishQuantityCommand.InvalidateCanExecute();
            SubtractDishQuantityCommand.InvalidateCanExecute();
        }

        private async Task ApplyDefaultMenu(object selectedFixedCalendarMenu)
        {
            // Any non-null parameter that is not a NutritionFixedPatientMenu makes this cast
            // throw.
            FixedCalendarMenu defaultMenu = ((NutritionFixedPatientMenu)selectedFixedCalendarMenu).DefaultMenu;
            PatientMenu result = await ActionLink.ExecuteAsync<PatientMenu>(nameof(PatientMenuController).ToControllerPrefix() + "/ApplyFixedCalendarMenu",
                    CurrentObject, defaultMenu).WithActivityIndicatorAsync(this);

            // With a null result nothing is copied, and the menu keeps its current order.
            if (result == null)
            {
                return;
            }
                
            // Only ordered quantities and portions are taken from the result's dishes. The default
            // menu code and the fixed menus are also copied, and NoMealOrdered is cleared because
            // a menu has now been ordered.
            CurrentObject.CopyOrderedQuantatiesAndPortions(result.AvailableInputDishesForMenuSelection);
            AddDishQuantityCommand.InvalidateCanExecute();
            SubtractDishQuantityCommand.InvalidateCanExecute();

            CurrentObject.DefaultMenuCode = result.DefaultMenuCode;
            CurrentObject.AvailableFixedMenus = result.AvailableFixedMenus;
            CurrentObject.NoMealOrdered = false;
        }

        public override void AddDishQuantity(InputDish dish)
        {
            // A free-input dish steps its quantity; any other dish steps to the next portion.
            if (dish.FreeInput)
            {
                dish.AddOrderedQuantity();
            }
            else
            {
                dish.AddOrderedPortion();
            }

            base.AddDishQuantity(dish);
        }

        /// <summary>
        /// Returns false when the base check fails or ordered editing is locked. Otherwise the
        /// FreeInput flag decides between the quantity check and the portion check.
        /// </summary>
        public override bool CanAddDishQuantity(InputDish dish)
        {
            if (!base.CanAddDishQuantity(dish))
            {
                return false;
            }

            if (!CurrentObject.CanEditOrderedDishes)
            {
                return false;
            }

            return base.CanAddDishQuantity(dish) && dish.FreeInput ? dish.CanAddOrderedQuantity() : dish.CanAddOrderedPortion();
        }

        public override void SubtractDishQuantity(InputDish dish)
        {
            if (dish.FreeInput)
            {
                dish.SubtractOrderedQuantity();
            }
            else
            {
                dish.SubtractOrderedPortion();
            }

            base.SubtractDishQuantity(dish);
        }

        /// <summary>
        /// Mirrors the add check: the base check and ordered editing must both pass, then portion
        /// or quantity rules apply according to FreeInput.
        /// </summary>
        public override bool CanSubtractDishQuantity(InputDish dish)
        {
            if (!base.CanSubtractDishQuantity(dish))
            {
                return false;
            }

            if (!CurrentObject.CanEditOrderedDishes)
            {
                return false;
            }

            return !dish.FreeInput ? dish.CanSubtractOrderedPortion() : dish.CanSubtractOrderedQuantity();
        }

        public override bool CanAddInputDish(InputDish dish)
        {
            // Input dishes can never be added in the ordering phase.
            return false;
        }

        public override async Task<PatientMenu> PostPatientMenu()
        {
            // A new menu is created with its date only, the ordered dishes, NoMealOrdered,
            // IsChecked and the optional related ids; missing related objects become null ids.
            if (CurrentObject.ObjectState == ObjectModelState.New)
            {
                return await PatientMenuRepository.Instance.AddOrderedPatientMenu(
                    CurrentObject.DateTime.Date, CurrentObject.MenuSelectionTypeCode,
                    CurrentObject.CreateOrderedDishes(), CurrentObject.NoMealOrdered, CurrentObject.IsChecked,
                    CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId,
                    CurrentObject.MenuTemplate?.ObjectId, CurrentObject.RecurrencePattern?.ObjectId, CurrentObject.PreparationRound?.ObjectId).ExecuteAsync();
            }

            // An existing menu is updated by id with the ordered dishes, NoMealOrdered, IsChecked
            // and the preparation round.
            return await PatientMenuRepository.Instance.UpdateOrderedPatientMenu(CurrentObject.ObjectId, CurrentObject.CreateOrderedDishes(),
                    CurrentObject.NoMealOrdered, CurrentObject.IsChecked, CurrentObject.PreparationRound?.ObjectId)
                .ExecuteAsync();
        }

        public override bool CanProceedToMenuPhase()
        {
            // Because this always returns false, callers that check it first never reach the throw
            // below.
            return false;
        }

        public override Task<bool> ProceedToMenuPhase()
        {
            throw new Exception("Can't proceed to menu phase.");
        }

        /// <summary>
        /// This reverses the issued-phase flags locally. Ordered editing is unlocked, issued
        /// editing locked and going back disabled. Issued quantities are then cleared, and the
        /// parent re-checks its floating button's visibility.
        /// </summary>
        public void ReturnToMenuPhaseWithoutPost()
        {
            CurrentObject.CanEditOrderedDishes = true;
            CurrentObject.CanEditIssuedDishes = false;
            CurrentObject.CanReturnToOrderedDishesRegistration = false;

            CurrentObject.ClearIssuedQuantities();

            Parent.SetFloatingActionButtonVisiblity();
        }

        public override async Task ReturnToMenuPhase(object parameter)
        {
            if (CurrentObject.ObjectState == ObjectModelState.New)
            {
                // No post needed if nothing was actually filled in, just return to the ordering phase locally
                if (!CurrentObject.AvailableInputDishesForMenuSelection.Any(dish => dish.HasOrderedValue) && !CurrentObject.NoMealOrdered)
                {
                    ReturnToMenuPhaseWithoutPost();
                    return;
                }
            }

            PatientMenu patientMenu = null;
            try
            {
                // The finally block resets the parent's flag even if the repository call throws.
                Parent.ChangingMenuPhase = true;
                patientMenu = await PatientMenuRepository.Instance
                    .ReturnToOrderedDishesRegistration(CurrentObject.ObjectId)
                    .ExecuteAsync().WithActivityIndicatorAsync(Parent);
            }
            finally
            {
                Parent.ChangingMenuPhase = false;
            }

            // A null result means the call failed: an error toast is shown, and the menu and the
            // parent's state are left unchanged.
            if (patientMenu == null)
            {
                // Post failed, drop out here
                NavigationService.ShowToastAsync(Strings.ServiceCall_Error_PatientMenu, true, ToastDuration.Short);
                return;
            }

            NavigationService.ShowToastAsync(Strings.ServiceCall_Message_Updated, true, ToastDuration.Short);

            // On success the parent takes the returned menu and then resets its
            // return-to-previous-phase-on-discard task.
            Parent.UpdateCurrentObject(patientMenu);
            Parent.ResetReturnToPreviousPhaseOnDiscardTask();
        }
    }
}
