/*
 * Drives the consume mode of the patient menu input region. The constructor hands the base the
 * menu's consumed-dishes status icon field and the consume title. The quantity overrides change
 * each InputDish's consumed quantity before the base re-evaluates the add and subtract commands.
 * Editing is allowed only while the menu's CanEditConsumedDishes flag is set. PostPatientMenu
 * builds a ConsumedDish for every dish available for menu selection, then chooses add or update
 * from the object's state, and the extra-menu or patient-menu repository from the selection type
 * code.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
    /// <summary>
    /// Input view model for consuming dishes.
    /// </summary>
    public class PatientMenuConsumeInputRegionViewModelV1 : PatientMenuInputBaseViewModelV1
    {
        public PatientMenuConsumeInputRegionViewModelV1(PatientMenu patientMenu) : base(patientMenu,
            patientMenu["ConsumedDishesRegistrationStatusIcon"], Strings.PatientMenu_InputMode_Consume)
        {
        }

        /// <summary>
        /// Dishes that already have a consumed quantity open the consumed-details view, with an
        /// activity indicator while it runs; all other dishes fall back to the base dish view,
        /// opened by dish id.
        /// </summary>
        public override async Task ShowDishDetails(InputDish inputDish)
        {
            if (inputDish.ConsumedQuantityInput.HasValue)
            {
                await ActionLinkFactory.ExecuteAsync(
                    ActionController.CreateUri<PatientMenuDishInputController>(
                        nameof(PatientMenuDishInputController.ShowConsumedInputDishDetails)), inputDish).WithActivityIndicatorAsync(this);
                return;
            }

            await base.ShowDishDetails(inputDish);
        }

        public override void AddDishQuantity(InputDish dish)
        {
            // The quantity changes first so that the base's InvalidateCanExecute calls re-evaluate
            // both commands against the new quantity.
            dish.AddConsumedQuantity();
            base.AddDishQuantity(dish);
        }

        public override bool CanAddDishQuantity(InputDish dish)
        {
            // The base check rejects a null dish before the edit flag is read.
            if (!base.CanAddDishQuantity(dish))
            {
                return false;
            }

            return CurrentObject.CanEditConsumedDishes;
        }

        public override void SubtractDishQuantity(InputDish dish)
        {
            dish.SubtractConsumedQuantity();
            base.SubtractDishQuantity(dish);
        }

        public override bool CanSubtractDishQuantity(InputDish dish)
        {
            // Subtraction goes through the same base null check and the same edit flag as
            // addition.
            if (!base.CanAddDishQuantity(dish))
            {
                return false;
            }

            return CurrentObject.CanEditConsumedDishes;
        }

        public override bool CanAddInputDish(InputDish dish)
        {
            return CurrentObject.CanEditConsumedDishes;
        }

        public override async Task<PatientMenu> PostPatientMenu()
        {
            // Each available dish gets an entry, including dishes without consumed input, whose
            // null quantity is passed through as is.
            List<ConsumedDish> consumedDishes = new List<ConsumedDish>();
            foreach (InputDish inputDish in CurrentObject.AvailableInputDishesForMenuSelection)
            {
                consumedDishes.Add(new ConsumedDish(inputDish.Dish.ObjectId, inputDish.ConsumedQuantityInput,
                    inputDish.ConsumedQuantityUnit.ObjectId));
            }

            // A new menu is created from its date alone (.Date drops the time) plus optional
            // target group, meal, template and recurrence ids, each null when unset; an existing
            // menu is updated by its ObjectId.
            if (CurrentObject.ObjectState == ZenreNor.Mobile.Core.Data.ObjectModelState.New)
            {
                // Only code "3" uses the extra-menu repository, which also receives the
                // ChargePatient and ResolveMenuConflicts flags.
                if (CurrentObject.MenuSelectionTypeCode == "3")
                {
                    return await ExtraMenuRepository.Instance.AddConsumedExtraMenu(CurrentObject.DateTime.Date,
                        consumedDishes, CurrentObject.IsConsumedDishesApproved, CurrentObject.ChargePatient,
                        CurrentObject.ResolveMenuConflicts,
                        CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId, 
                        CurrentObject.MenuTemplate?.ObjectId, CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync();
                }

                return await PatientMenuRepository.Instance.AddConsumedPatientMenu(CurrentObject.DateTime.Date,
                    CurrentObject.MenuSelectionTypeCode, consumedDishes, CurrentObject.IsConsumedDishesApproved,
                    CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId, CurrentObject.MenuTemplate?.ObjectId,
                    CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync();
            }

            if (CurrentObject.MenuSelectionTypeCode == "3")
            {
                return await ExtraMenuRepository.Instance.UpdateConsumedExtraMenu(CurrentObject.ObjectId,
                    consumedDishes, CurrentObject.IsConsumedDishesApproved, CurrentObject.ChargePatient,
                    CurrentObject.ResolveMenuConflicts).ExecuteAsync();
            }

            // The patient-menu update sends only the menu id, the dishes and the approval flag.
            return await PatientMenuRepository.Instance.UpdateConsumedPatientMenu(CurrentObject.ObjectId,
                consumedDishes, CurrentObject.IsConsumedDishesApproved).ExecuteAsync();
        }
    }
}
