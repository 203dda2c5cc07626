/*
 * Drives the order mode of a patient menu screen, where users raise or lower ordered amounts per
 * dish, copy yesterday's order or apply a fixed default menu, then post the edited menu. The add
 * and subtract overrides change each dish's ordered quantity for free-input dishes and its ordered
 * portion otherwise, before calling the base hooks. The two commands call controller actions
 * through ActionLink and then re-evaluate the add and subtract commands' enablement, since the
 * copied values change what those commands allow. PostPatientMenu turns every selectable dish into
 * an OrderedDish and picks a create or update call on one of two repositories.
 */
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
    /// <inheritdoc />
    public class PatientMenuOrderInputRegionViewModelV3 : PatientMenuInputBaseViewModelV1
    {
        /// <summary>
        /// Expects a NutritionFixedPatientMenu as its parameter and can run only while the current
        /// menu allows editing ordered dishes.
        /// </summary>
        public Command ApplyDefaultMenuCommand { get; }
        
        /// <summary>
        /// Runs whatever the parameter is, because SameAsYesterday ignores its argument.
        /// </summary>
        public Command SameAsYesterdayCommand { get; }

        /// <inheritdoc />
        public PatientMenuOrderInputRegionViewModelV3(PatientMenu patientMenu) : base(patientMenu,
            patientMenu["OrderedDishesRegistrationStatusIcon"], Strings.PatientMenu_InputMode_Order)
        {
            ApplyDefaultMenuCommand = new AsyncCommand(ApplyDefaultMenu, _ => CurrentObject.CanEditOrderedDishes);
            SameAsYesterdayCommand = new AsyncCommand(SameAsYesterday);
        }

        public override async Task ShowDishDetails(InputDish inputDish)
        {
            // A dish with a positive ordered quantity or any portion code already counts as
            // ordered, so it opens the ordered-dish details action; any other dish falls back to
            // the base view.
            if (inputDish.OrderedQuantityInput > 0 || inputDish.PortionCodeInput.HasValue)
            {
                await ActionLink.ExecuteAsync(
                        ActionController.CreateUri<PatientMenuDishInputController>("ShowOrderedInputDishDetails"),
                        inputDish)
                    .WithActivityIndicatorAsync(this);
            }
            else
            {
                await base.ShowDishDetails(inputDish);
            }
        }

        /// <summary>
        /// After the previous day's menu is copied into CurrentObject, the add and subtract
        /// commands must be re-evaluated because quantities may have changed without going through
        /// those commands.
        /// </summary>
        private async Task SameAsYesterday(object arg)
        {
            await ActionLink.ExecuteAsync(
                    $"{nameof(PatientMenuController).ToControllerPrefix()}/{nameof(PatientMenuController.CopyMenuFromPreviousDay)}",
                    CurrentObject)
                .WithActivityIndicatorAsync(this);
            
            AddDishQuantityCommand.InvalidateCanExecute();
            SubtractDishQuantityCommand.InvalidateCanExecute();
        }

        private async Task ApplyDefaultMenu(object selectedFixedCalendarMenu)
        {
            // A null argument makes the next line throw, and an argument of another type makes
            // this cast throw.
            var fixedMenuSelection = (NutritionFixedPatientMenu) selectedFixedCalendarMenu;
            var defaultMenu = fixedMenuSelection.DefaultMenu;
            var fixedMenu = await ActionLink
                .ExecuteAsync<PatientMenu>(
                    $"{nameof(PatientMenuController).ToControllerPrefix()}/{nameof(PatientMenuController.ApplyFixedCalendarMenu)}",
                    CurrentObject, defaultMenu)
                .WithActivityIndicatorAsync(this);

            // A null result from the controller leaves CurrentObject untouched.
            if (fixedMenu == null)
            {
                return;
            }

            // The ordered amounts come from the returned menu's dishes, and the commands are
            // re-evaluated right after because those amounts decide their enablement.
            CurrentObject.CopyOrderedQuantatiesAndPortions(fixedMenu.AvailableInputDishesForMenuSelection);

            AddDishQuantityCommand.InvalidateCanExecute();
            SubtractDishQuantityCommand.InvalidateCanExecute();

            // The default menu code and fixed menu list are also taken from the returned menu, and
            // NoMealOrdered is cleared because dishes now carry orders.
            CurrentObject.DefaultMenuCode = fixedMenu.DefaultMenuCode;
            CurrentObject.AvailableFixedMenus = fixedMenu.AvailableFixedMenus;
            CurrentObject.NoMealOrdered = false;
        }

        public override void AddDishQuantity(InputDish dish)
        {
            // The dish's FreeInput flag decides the change: free-input dishes step their ordered
            // quantity, other dishes step their ordered portion.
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

        public override bool CanAddDishQuantity(InputDish dish)
        {
            // All three checks must pass, and the base check is repeated inside the conditional.
            // For example, with the base check true and editing allowed, a dish with FreeInput
            // false is judged by CanAddOrderedPortion.
            return base.CanAddDishQuantity(dish) && CurrentObject.CanEditOrderedDishes &&
                   (base.CanAddDishQuantity(dish) && dish.FreeInput ? dish.CanAddOrderedQuantity() : dish.CanAddOrderedPortion());
        }

        public override void SubtractDishQuantity(InputDish dish)
        {
            // The subtract path mirrors AddDishQuantity, stepping the quantity or the portion
            // according to FreeInput.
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

        public override bool CanSubtractDishQuantity(InputDish dish)
        {
            // Here the base check, edit permission and the quantity-or-portion check chosen by
            // FreeInput must all pass.
            return base.CanSubtractDishQuantity(dish) && CurrentObject.CanEditOrderedDishes &&
                   (dish.FreeInput ? dish.CanSubtractOrderedQuantity() : dish.CanSubtractOrderedPortion());
        }

        public override bool CanAddInputDish(InputDish dish)
        {
            // Dishes can never be added in order mode, so only dishes already in the menu can be
            // changed.
            return false;
        }

        /// <inheritdoc />
        public override async Task<PatientMenu> PostPatientMenu()
        {
            // Each selectable dish is sent with its ordered quantity and a NUT_PORTION reference,
            // which carries the portion code as text when one is set and an empty code otherwise.
            var ingredients = CurrentObject.AvailableInputDishesForMenuSelection.Select(r => new OrderedDish(
                    r.Dish.ObjectId, r.OrderedQuantityInput,
                    new HiXObjectReference("NUT_PORTION", r.PortionCodeInput.HasValue ? r.PortionCodeInput.ToString() : string.Empty)))
                .ToList();

            // A menu that is still New is created, and any other state is updated by its ObjectId.
            if (CurrentObject.ObjectState == ObjectModelState.New)
            {
                // Selection type code "3" goes to the extra menu repository, which also takes
                // ChargePatient and ResolveMenuConflicts.
                if (CurrentObject.MenuSelectionTypeCode == "3")
                {
                    return (PatientMenu) await ExtraMenuRepository.Instance.AddOrderedExtraMenu(
                            CurrentObject.DateTime.Date,
                            ingredients,
                            CurrentObject.NoMealOrdered,
                            CurrentObject.IsChecked,
                            CurrentObject.ChargePatient,
                            CurrentObject.ResolveMenuConflicts,
                            CurrentObject.MenuTargetGroup?.ObjectId,
                            CurrentObject.Meal?.ObjectId,
                            CurrentObject.MenuTemplate?.ObjectId,
                            CurrentObject.RecurrencePattern?.ObjectId)
                        .ExecuteAsync();
                }

                // For every other code, a new ordered menu is created with its selection type code
                // and preparation round, but without the charge or conflict flags.
                return (PatientMenu) await PatientMenuRepository.Instance
                    .AddOrderedPatientMenu(
                        CurrentObject.DateTime.Date,
                        CurrentObject.MenuSelectionTypeCode,
                        ingredients,
                        CurrentObject.NoMealOrdered,
                        CurrentObject.IsChecked,
                        CurrentObject.MenuTargetGroup?.ObjectId,
                        CurrentObject.Meal?.ObjectId,
                        CurrentObject.MenuTemplate?.ObjectId,
                        CurrentObject.RecurrencePattern?.ObjectId,
                        CurrentObject.PreparationRound?.ObjectId)
                    .ExecuteAsync();
            }

            // On update the same code "3" split applies, and only the extra menu update sends the
            // charge and conflict flags.
            if (CurrentObject.MenuSelectionTypeCode == "3")
            {
                return (PatientMenu) await ExtraMenuRepository.Instance.UpdateOrderedExtraMenu(
                        CurrentObject.ObjectId,
                        ingredients,
                        CurrentObject.NoMealOrdered,
                        CurrentObject.IsChecked,
                        CurrentObject.ChargePatient,
                        CurrentObject.ResolveMenuConflicts)
                    .ExecuteAsync();
            }

            // The regular update sends the preparation round in place of those flags, and the
            // returned object is cast to PatientMenu as in the other three calls.
            return (PatientMenu) await PatientMenuRepository.Instance
                .UpdateOrderedPatientMenu(
                    CurrentObject.ObjectId,
                    ingredients,
                    CurrentObject.NoMealOrdered,
                    CurrentObject.IsChecked,
                    CurrentObject.PreparationRound?.ObjectId)
                .ExecuteAsync();
        }
    }
}
