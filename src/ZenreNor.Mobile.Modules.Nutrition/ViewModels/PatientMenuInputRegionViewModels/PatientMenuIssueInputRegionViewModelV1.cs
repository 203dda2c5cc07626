/*
 * Drives the issue input mode of a patient menu screen. It gives the shared base view model the
 * menu's IssuedDishesRegistrationStatusIcon entry and the issue-mode label. Its add and subtract
 * hooks change issued quantities, and the hooks are allowed only while
 * CurrentObject.CanEditIssuedDishes is true. PostPatientMenu turns the available dishes into
 * IssuedDish records, sends them through one of four repository calls, and returns the menu the
 * call yields.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
    public class PatientMenuIssueInputRegionViewModelV1 : PatientMenuInputBaseViewModelV1
    {
        public PatientMenuIssueInputRegionViewModelV1(PatientMenu patientMenu) : base(patientMenu, patientMenu["IssuedDishesRegistrationStatusIcon"], Strings.PatientMenu_InputMode_Issue)
        {
        }        

        /// <summary>
        /// Chooses the view by whether an issued quantity has been entered. A dish with a value
        /// opens the issued-details action of the dish input controller, with an activity indicator
        /// shown meanwhile. A dish with no value falls back to the base details view.
        /// </summary>
        public override async Task ShowDishDetails(InputDish inputDish)
        {
            if (inputDish.IssuedQuantityInput.HasValue)
            {
                await ActionLinkFactory.ExecuteAsync(ActionController.CreateUri<PatientMenuDishInputController>(nameof(PatientMenuDishInputController.ShowIssuedInputDishDetails)), inputDish).WithActivityIndicatorAsync(this);
            }
            else
            {
                await base.ShowDishDetails(inputDish);
            }
        }

        /// <inheritdoc/>
        public override void AddDishQuantity(InputDish dish)
        {
            // The issued quantity is changed first, so the base handling that follows works on the
            // already updated dish.
            dish.AddIssuedQuantity();

            base.AddDishQuantity(dish);
        }

        /// <inheritdoc/>
        public override bool CanAddDishQuantity(InputDish dish)
        {
            if (!base.CanAddDishQuantity(dish))
            {
                return false;
            }

            // The base rule and the menu-wide CanEditIssuedDishes flag must both allow the step;
            // the flag cannot enable a step the base refuses.
            return CurrentObject.CanEditIssuedDishes;
        }

        /// <inheritdoc/>
        public override void SubtractDishQuantity(InputDish dish)
        {
            dish.SubtractIssuedQuantity();

            base.SubtractDishQuantity(dish);
        }

        /// <inheritdoc/>
        public override bool CanSubtractDishQuantity(InputDish dish)
        {
            if (!base.CanSubtractDishQuantity(dish))
            {
                return false;
            }

            return base.CanSubtractDishQuantity(dish) && CurrentObject.CanEditIssuedDishes;
        }

        /// <inheritdoc/>
        public override bool CanAddInputDish(InputDish dish)
        {
            // In issue mode, adding a new dish depends only on CanEditIssuedDishes; the base rule
            // is not consulted here.
            return CurrentObject.CanEditIssuedDishes;
        }

        public override async Task<PatientMenu> PostPatientMenu()
        {
            List<IssuedDish> issuedDishes = new List<IssuedDish>();

            // Every available dish is sent, and IssuedQuantityInput is passed as is, so a dish
            // with no entered value is sent too. Dish and IssuedQuantityUnit are dereferenced with
            // the null-forgiving operator, so each available dish needs both.
            foreach (var inputDish in CurrentObject.AvailableInputDishesForMenuSelection)
            {
                issuedDishes.Add(new IssuedDish(inputDish.Dish!.ObjectId, inputDish.IssuedQuantityInput, inputDish.IssuedQuantityUnit!.ObjectId));
            }

            // A new menu is added with its date and its target group, meal, template and
            // recurrence references. An existing menu is updated by ObjectId with only the dishes
            // and the flags.
            if (CurrentObject.ObjectState == ObjectModelState.New)
            {
                // A selection type code of "3" goes to ExtraMenuRepository, which also takes
                // ChargePatient and ResolveMenuConflicts. Any other code goes to
                // PatientMenuRepository together with the code itself.
                if (CurrentObject.MenuSelectionTypeCode == "3")
                {
                    return await ExtraMenuRepository.Instance.AddIssuedExtraMenu(CurrentObject.DateTime.Date, issuedDishes, CurrentObject.IsIssuedDishesApproved, CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts,
                        CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId, CurrentObject.MenuTemplate?.ObjectId, CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync();
                }
                else
                {
                    return await PatientMenuRepository.Instance.AddIssuedPatientMenu(CurrentObject.DateTime.Date, CurrentObject.MenuSelectionTypeCode!, issuedDishes, CurrentObject.IsIssuedDishesApproved,
                        CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId, CurrentObject.MenuTemplate?.ObjectId, CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync();
                }
            }
            else
            {
                if (CurrentObject.MenuSelectionTypeCode == "3")
                {
                    return await ExtraMenuRepository.Instance.UpdateIssuedExtraMenu(CurrentObject.ObjectId, issuedDishes, CurrentObject.IsIssuedDishesApproved, CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts).ExecuteAsync();
                }
                else
                {
                    return await PatientMenuRepository.Instance.UpdateIssuedPatientMenu(CurrentObject.ObjectId, issuedDishes, CurrentObject.IsIssuedDishesApproved).ExecuteAsync();
                }
            }
        }
    }
}
