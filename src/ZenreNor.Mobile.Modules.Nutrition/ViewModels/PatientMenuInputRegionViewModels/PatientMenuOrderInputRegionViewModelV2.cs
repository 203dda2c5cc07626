/*
 * Drives the order input mode of a patient menu screen, labelled with the
 * OrderedDishesRegistrationStatusIcon entry and the order-mode label. Adding and subtracting
 * follow each dish's FreeInput flag: a free ordered quantity changes for free dishes, a portion
 * step for the rest. Both are gated by the base rule and by CanEditOrderedDishes.
 * ApplyDefaultMenuCommand takes the default menu from a selected fixed patient menu and applies it
 * through the controller's ApplyFixedCalendarMenu action. The returned menu then replaces
 * CurrentObject. PostPatientMenu sends the available dishes as OrderedDish records to one of four
 * repository calls.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
    /// <summary>
    /// A patient menu input region view model.
    /// </summary>
    public class PatientMenuOrderInputRegionViewModelV2 : PatientMenuInputBaseViewModelV1
    {
        /// <summary>
        /// Gets the command to apply the default menu.
        /// </summary>
        public ICommand ApplyDefaultMenuCommand { get; }

        /// <summary>
        /// Creates a patient menu input region.
        /// </summary>
        /// <param name="patientMenu">The patient menu.</param>
        public PatientMenuOrderInputRegionViewModelV2(PatientMenu patientMenu) : base(patientMenu, patientMenu["OrderedDishesRegistrationStatusIcon"], Strings.PatientMenu_InputMode_Order)
        {
            // The command can run only while CanEditOrderedDishes is true on whatever menu is
            // current when it is queried.
            ApplyDefaultMenuCommand = new AsyncCommand(ApplyDefaultMenu, _ => CurrentObject.CanEditOrderedDishes);
        }        

        public override async Task ShowDishDetails(InputDish inputDish)
        {
            // A positive ordered quantity or an existing portion code opens the ordered-details
            // view. Otherwise the base details view is used.
            if (inputDish.OrderedQuantityInput > 0 || inputDish.PortionCodeInput.HasValue)
            {
                await ActionLink.ExecuteAsync(ActionController.CreateUri<PatientMenuDishInputController>(nameof(PatientMenuDishInputController.ShowOrderedInputDishDetails)), inputDish).WithActivityIndicatorAsync(this);
            }
            else
            {
                await base.ShowDishDetails(inputDish);
            }
        }        

        private async Task ApplyDefaultMenu(object? selectedFixedCalendarMenu)
        {
            // The command parameter is cast straight to NutritionFixedPatientMenu, so another type
            // or a null parameter throws. Its DefaultMenu, which may be null, is what gets
            // applied.
            FixedCalendarMenu? fixedCalendarMenu = ((NutritionFixedPatientMenu)selectedFixedCalendarMenu!).DefaultMenu;

            // The current menu and the extracted default menu go to the controller action, with an
            // activity indicator shown meanwhile.
            PatientMenu? updatedPatientMenu = await ActionLink.ExecuteAsync<PatientMenu>("PatientMenuController".ToControllerPrefix() + "/" + nameof(PatientMenuController.ApplyFixedCalendarMenu)
                , CurrentObject, fixedCalendarMenu).WithActivityIndicatorAsync(this);
            // When the controller returns null, the screen keeps its current menu unchanged.
            if (updatedPatientMenu == null)
            {
                return;
            }
            // The menu the controller returns becomes CurrentObject. Its NoMealOrdered flag is
            // cleared, so the next post sends the applied dishes as a real order.
            CurrentObject = updatedPatientMenu;
            CurrentObject.NoMealOrdered = false;
        }

        /// <inheritdoc/>
        public override void AddDishQuantity(InputDish dish)
        {
            // The branch on FreeInput picks quantity or portion stepping, and the base handling
            // runs afterwards in both cases.
            if (dish.FreeInput)
                dish.AddOrderedQuantity();
            else
                dish.AddOrderedPortion();

            base.AddDishQuantity(dish);
        }

        /// <inheritdoc/>
        public override bool CanAddDishQuantity(InputDish dish)
        {
            if (!base.CanAddDishQuantity(dish))
            {
                return false;
            }

            // Ordering must be editable on the whole menu before any dish-level limit is checked.
            if (!CurrentObject.CanEditOrderedDishes)
            {
                return false;
            }

            return base.CanAddDishQuantity(dish) && dish.FreeInput ? dish.CanAddOrderedQuantity() : dish.CanAddOrderedPortion();
        }

        /// <inheritdoc/>
        public override void SubtractDishQuantity(InputDish dish)
        {
            if (dish.FreeInput)
                dish.SubtractOrderedQuantity();
            else
                dish.SubtractOrderedPortion();

            base.SubtractDishQuantity(dish);
        }

        /// <inheritdoc/>
        public override bool CanSubtractDishQuantity(InputDish dish)
        {
            // Subtracting mirrors adding: the base rule, then CanEditOrderedDishes, then the
            // dish's own quantity or portion limit chosen by FreeInput.
            if (!base.CanSubtractDishQuantity(dish))
            {
                return false;
            }

            if (!CurrentObject.CanEditOrderedDishes)
            {
                return false;
            }

            return dish.FreeInput ? dish.CanSubtractOrderedQuantity() : dish.CanSubtractOrderedPortion();
        }

        /// <summary>
        /// No new dishes can be added in this order mode.
        /// </summary>
        public override bool CanAddInputDish(InputDish dish)
        {
            return false;
        }

        public override async Task<PatientMenu> PostPatientMenu()
        {
            List<OrderedDish> orderedDishes = new List<OrderedDish>();

            foreach (var inputDish in CurrentObject.AvailableInputDishesForMenuSelection)
            {
                // Each available dish becomes an OrderedDish. A missing portion code becomes an
                // empty code inside the NUT_PORTION reference, and Dish must be non-null for every
                // dish.
                orderedDishes.Add(new OrderedDish(inputDish.Dish!.ObjectId, inputDish.OrderedQuantityInput , new HiXObjectReference("NUT_PORTION", inputDish.PortionCodeInput.HasValue ? inputDish.PortionCodeInput.ToString() : string.Empty)));
            }

            // A new menu is added with its date and related references, and an existing one is
            // updated by ObjectId.
            if (CurrentObject.ObjectState == ObjectModelState.New)
            {
                // Selection type code "3" goes to ExtraMenuRepository with the charge and conflict
                // flags. Any other code goes to PatientMenuRepository's V1 calls.
                if (CurrentObject.MenuSelectionTypeCode == "3")
                {
                    return await ExtraMenuRepository.Instance.AddOrderedExtraMenu(CurrentObject.DateTime.Date, orderedDishes, CurrentObject.NoMealOrdered, CurrentObject.IsChecked, CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts,
                        CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId, CurrentObject.MenuTemplate?.ObjectId, CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync();
                }
                else
                {
                    return await PatientMenuRepository.Instance.AddOrderedPatientMenuV1(CurrentObject.DateTime.Date, CurrentObject.MenuSelectionTypeCode!, orderedDishes, CurrentObject.NoMealOrdered, CurrentObject.IsChecked,
                        CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId, CurrentObject.MenuTemplate?.ObjectId, CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync();
                }
            }
            else
            {
                if (CurrentObject.MenuSelectionTypeCode == "3")
                {
                    return await ExtraMenuRepository.Instance.UpdateOrderedExtraMenu(CurrentObject.ObjectId, orderedDishes, CurrentObject.NoMealOrdered, CurrentObject.IsChecked, CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts).ExecuteAsync();
                }
                else
                {
                    return await PatientMenuRepository.Instance.UpdateOrderedPatientMenuV1(CurrentObject.ObjectId, orderedDishes, CurrentObject.NoMealOrdered, CurrentObject.IsChecked).ExecuteAsync();
                }
            }
        }
    }
}
