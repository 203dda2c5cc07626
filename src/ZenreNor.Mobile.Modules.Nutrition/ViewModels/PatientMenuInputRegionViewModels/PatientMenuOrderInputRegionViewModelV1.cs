/*
 * Drives the order input mode of a patient menu screen. It gives the shared base view model the
 * menu's OrderedDishesRegistrationStatusIcon entry and the order-mode label. For each dish, the
 * FreeInput flag decides whether add and subtract step a free ordered quantity or a portion. Each
 * step is gated by the base rule, by CanEditOrderedDishes and by the dish's own limit.
 * ApplyFixedCalendarMenuCommand replaces the current menu with the one the controller returns.
 * PostPatientMenu sends the available dishes as OrderedDish records to an add or update repository
 * call and returns the resulting menu.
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
    public class PatientMenuOrderInputRegionViewModelV1 : PatientMenuInputBaseViewModelV1
    {
        public ICommand ApplyFixedCalendarMenuCommand { get; }

        /// <summary>
        /// Creates a patient menu input region.
        /// </summary>
        /// <param name="patientMenu">The patient menu.</param>
        public PatientMenuOrderInputRegionViewModelV1(PatientMenu patientMenu) : base(patientMenu, patientMenu["OrderedDishesRegistrationStatusIcon"], Strings.PatientMenu_InputMode_Order)
        {
            // The command's parameter is the chosen fixed calendar menu. Its can-execute check
            // reads CanEditOrderedDishes on the current menu.
            ApplyFixedCalendarMenuCommand = new AsyncCommand(ApplyFixedCalendarMenu, _ => CurrentObject.CanEditOrderedDishes);
        }        

        public override async Task ShowDishDetails(InputDish inputDish)
        {
            // The ordered-details view opens once a dish has a positive ordered quantity or a
            // portion code. A dish with quantity 0 and no portion code gets the base view instead.
            if (inputDish.OrderedQuantityInput > 0 || inputDish.PortionCodeInput.HasValue)
            {
                await ActionLink.ExecuteAsync(ActionController.CreateUri<PatientMenuDishInputController>(nameof(PatientMenuDishInputController.ShowOrderedInputDishDetails)), inputDish).WithActivityIndicatorAsync(this);
            }
            else
            {
                await base.ShowDishDetails(inputDish);
            }
        }        

        private async Task ApplyFixedCalendarMenu(object? selectedFixedCalendarMenu)
        {
            // The controller action is reached by a route string built from the controller prefix
            // and the action name. The current menu and the selected calendar menu are passed as
            // arguments.
            PatientMenu? updatedPatientMenu = await ActionLink.ExecuteAsync<PatientMenu>("PatientMenuController".ToControllerPrefix() + "/" + nameof(PatientMenuController.ApplyFixedCalendarMenu)
                , CurrentObject, selectedFixedCalendarMenu).WithActivityIndicatorAsync(this);
            // A null result, for example when nothing was applied, leaves the current menu
            // untouched.
            if (updatedPatientMenu == null)
            {
                return;
            }
            // The returned menu replaces CurrentObject wholesale. NoMealOrdered is then cleared on
            // it, so a later PostPatientMenu sends an actual order.
            CurrentObject = updatedPatientMenu;
            CurrentObject.NoMealOrdered = false;
        }

        /// <inheritdoc/>
        public override void AddDishQuantity(InputDish dish)
        {
            // FreeInput dishes step the raw ordered quantity; other dishes step by portion. The
            // base handling runs after either change.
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

            if (!CurrentObject.CanEditOrderedDishes)
            {
                return false;
            }

            // This dish-level check takes the same branch as AddDishQuantity, so the enabled state
            // matches the action it would run.
            return dish.FreeInput ? dish.CanAddOrderedQuantity() : dish.CanAddOrderedPortion();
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
            if (!base.CanSubtractDishQuantity(dish))
            {
                return false;
            }

            if (!CurrentObject.CanEditOrderedDishes)
            {
                return false;
            }

            // This takes the same FreeInput branch as SubtractDishQuantity, so a portion dish is
            // limited by its portion rule and a free dish by its quantity rule.
            return dish.FreeInput ? dish.CanSubtractOrderedQuantity() : dish.CanSubtractOrderedPortion();
        }

        /// <summary>
        /// Order mode never offers adding a new dish, whatever the menu's state.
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
                // A dish without a portion code still gets a NUT_PORTION reference, with an empty
                // code string. OrderedQuantityInput is passed through unchanged.
                orderedDishes.Add(new OrderedDish(inputDish.Dish!.ObjectId, inputDish.OrderedQuantityInput , new HiXObjectReference("NUT_PORTION", inputDish.PortionCodeInput.HasValue ? inputDish.PortionCodeInput.ToString() : string.Empty)));
            }

            // A new menu carries its date and its target group, meal, template and recurrence
            // references. An update goes by ObjectId with only the dishes and flags.
            if (CurrentObject.ObjectState == ObjectModelState.New)
            {
                // A code of "3" routes to ExtraMenuRepository, which also takes ChargePatient and
                // ResolveMenuConflicts. Other codes use PatientMenuRepository's V1 add and update
                // calls.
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
