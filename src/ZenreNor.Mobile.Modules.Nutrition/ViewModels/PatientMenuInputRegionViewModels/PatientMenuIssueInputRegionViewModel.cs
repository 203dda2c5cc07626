/*
 * Drives the issued-dish phase of a patient menu edit screen. The plus and minus buttons change
 * each dish's issued quantity, and they are enabled only while the menu's CanEditIssuedDishes flag
 * allows it. Saving sends the issued dishes to the repository: a menu in the New state is created,
 * and any other menu is updated by its id. Entering this phase either only flips the menu's flags,
 * for a new menu with nothing filled in, or posts the ordered dishes. Both entering and leaving a
 * phase raise the parent's ChangingMenuPhase flag during the call and hand a returned menu to the
 * parent.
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
    public class PatientMenuIssueInputRegionViewModel : PatientMenuInputBaseViewModel
    {
        /// <summary>
        /// A new link is built on every read and bound to the menu as it is at that moment.
        /// </summary>
        public override ActionLink AddInputDishActionLink => ActionLinkFactory.Create(
            ActionController.CreateUri<PatientMenuController>(nameof(PatientMenuController.AddIssueInputDishes)),
            CurrentObject);

        public PatientMenuIssueInputRegionViewModel(PatientMenu patientMenu, PatientMenuEditViewModel parent)
            : base(patientMenu, Strings.PatientMenu_InputMode_Issue, parent)
        {
        }

        public override async Task ShowDishDetails(InputDish inputDish)
        {
            // Dishes that already have an issued quantity open the issued-details screen; all
            // other dishes fall back to the base behaviour.
            if (inputDish.IssuedQuantityInput != null)
            {
                await ActionLinkFactory.ExecuteAsync(
                        ActionController.CreateUri<PatientMenuDishInputController>(
                            nameof(PatientMenuDishInputController.ShowIssuedInputDishDetails)), inputDish)
                    .WithActivityIndicatorAsync(this);
                return;
            }

            await base.ShowDishDetails(inputDish);
        }

        public override void AddDishQuantity(InputDish dish)
        {
            // The issued quantity is changed before the base call, so the base code sees the new
            // value.
            dish.AddIssuedQuantity();
            base.AddDishQuantity(dish);
        }

        /// <summary>
        /// Enabled only when the base check passes and the menu currently allows editing of issued
        /// dishes.
        /// </summary>
        public override bool CanAddDishQuantity(InputDish dish)
        {
            if (!base.CanAddDishQuantity(dish))
            {
                return false;
            }

            return CurrentObject.CanEditIssuedDishes;
        }

        public override void SubtractDishQuantity(InputDish dish)
        {
            dish.SubtractIssuedQuantity();
            base.SubtractDishQuantity(dish);
        }

        public override bool CanSubtractDishQuantity(InputDish dish)
        {
            if (!base.CanSubtractDishQuantity(dish))
            {
                return false;
            }

            return base.CanSubtractDishQuantity(dish) && CurrentObject.CanEditIssuedDishes;
        }

        /// <summary>
        /// The dish argument is ignored; the controller decides for the whole menu.
        /// </summary>
        public override bool CanAddInputDish(InputDish dish)
        {
            return PatientMenuController.CanAddIssueInputDishes(CurrentObject);
        }

        public override async Task<PatientMenu> PostPatientMenu()
        {
            // A new menu is created with the date part of DateTime only, so the time of day is
            // dropped. A missing target group, meal, template or recurrence pattern is passed as a
            // null id.
            if (CurrentObject.ObjectState == ObjectModelState.New)
            {
                return await PatientMenuRepository.Instance.AddIssuedPatientMenu(
                    CurrentObject.DateTime.Date, CurrentObject.MenuSelectionTypeCode,
                    CurrentObject.CreateIssuedDishes(), CurrentObject.IsIssuedDishesApproved,
                    CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId,
                    CurrentObject.MenuTemplate?.ObjectId, CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync();
            }

            // An existing menu is updated by id, sending only the issued dishes and the approval
            // flag.
            return await PatientMenuRepository.Instance.UpdateIssuedPatientMenu(CurrentObject.ObjectId,
                CurrentObject.CreateIssuedDishes(), CurrentObject.IsIssuedDishesApproved).ExecuteAsync();
        }

        public override bool CanProceedToMenuPhase()
        {
            return CurrentObject.CanProceedToIssuedDishesRegistration;
        }

        /// <summary>
        /// This is a purely local transition. Ordered editing is locked and issued editing
        /// unlocked, going back is allowed, and the consumed phase opens only if it is available.
        /// The add-dish command is then re-evaluated so its button follows the new flags.
        /// </summary>
        public void ProceedToMenuPhaseWithoutPost()
        {
            CurrentObject.CanEditOrderedDishes = false;
            CurrentObject.CanEditIssuedDishes = true;
            CurrentObject.CanReturnToOrderedDishesRegistration = true;
            CurrentObject.CanProceedToConsumedDishesRegistration = CurrentObject.ConsumedDishesRegistrationAvailable;
            AddInputDishCommand.InvalidateCanExecute();
        }

        public override async Task<bool> ProceedToMenuPhase()
        {
            if (CurrentObject.ObjectState == ObjectModelState.New)
            {
                // No post needed if nothing was actually filled in, just proceed to the next phase locally
                if (!CurrentObject.AvailableInputDishesForMenuSelection.Any(dish => dish.HasOrderedValue) &&
                    !CurrentObject.NoMealOrdered)
                {
                    ProceedToMenuPhaseWithoutPost();
                    return true;
                }
            }

            PatientMenu patientMenu = null;
            try
            {
                // The finally block clears the flag even when the repository call throws.
                Parent.ChangingMenuPhase = true;
                if (CurrentObject.ObjectState == ObjectModelState.New)
                {
                    // A new menu is created and moved to issued registration in one call, which
                    // includes the preparation round.
                    patientMenu = await PatientMenuRepository.Instance.ProceedToIssuedDishesRegistrationForNewPatientMenu(
                        CurrentObject.DateTime.Date, CurrentObject.MenuSelectionTypeCode,
                        CurrentObject.CreateOrderedDishes(), CurrentObject.NoMealOrdered,
                        CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId,
                        CurrentObject.MenuTemplate?.ObjectId,
                        CurrentObject.RecurrencePattern?.ObjectId, CurrentObject.PreparationRound?.ObjectId).ExecuteAsync()
                        .WithActivityIndicatorAsync(Parent);
                }
                else
                {
                    patientMenu = await PatientMenuRepository.Instance.ProceedToIssuedDishesRegistration(
                            CurrentObject.ObjectId, CurrentObject.CreateOrderedDishes(), CurrentObject.NoMealOrdered,
                            CurrentObject.PreparationRound?.ObjectId)
                        .ExecuteAsync().WithActivityIndicatorAsync(Parent);
                }
            }
            finally
            {
                Parent.ChangingMenuPhase = false;
            }

            // A null result means the call failed: an error toast is shown, false is returned, and
            // the current menu is left untouched.
            if (patientMenu == null)
            {
                // Post failed, drop out here
                NavigationService.ShowToastAsync(Strings.ServiceCall_Error_PatientMenu, true, ToastDuration.Short);
                return false;
            }

            NavigationService.ShowToastAsync(Strings.ServiceCall_Message_Updated, true, ToastDuration.Short);

            // On success the parent replaces its current menu with the one the server returned.
            Parent.UpdateCurrentObject(patientMenu);

            return true;
        }

        /// <summary>
        /// Unlike entering this phase, returning always calls the repository and has no local
        /// shortcut.
        /// </summary>
        public override async Task ReturnToMenuPhase(object parameter)
        {
            PatientMenu patientMenu;
            try
            {
                Parent.ChangingMenuPhase = true;
                patientMenu = await PatientMenuRepository.Instance
                    .ReturnToIssuedDishesRegistration(CurrentObject.ObjectId)
                    .ExecuteAsync().WithActivityIndicatorAsync(Parent);
            }
            finally
            {
                Parent.ChangingMenuPhase = false;
            }

            if (patientMenu == null)
            {
                // Post failed, drop out here
                NavigationService.ShowToastAsync(Strings.ServiceCall_Error_PatientMenu, true, ToastDuration.Short);
                return;
            }

            NavigationService.ShowToastAsync(Strings.ServiceCall_Message_Updated, true, ToastDuration.Short);

            Parent.UpdateCurrentObject(patientMenu);
            // After the parent takes the new menu, it also resets its
            // return-to-previous-phase-on-discard task.
            Parent.ResetReturnToPreviousPhaseOnDiscardTask();
        }
    }
}
