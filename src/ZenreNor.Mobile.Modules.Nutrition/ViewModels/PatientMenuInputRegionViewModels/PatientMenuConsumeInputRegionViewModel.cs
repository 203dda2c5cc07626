/*
 * Drives the consume input region of a patient menu editor. It routes the base region's add,
 * subtract and details commands to each dish's consumed quantity, and only allows those edits when
 * the menu allows editing consumed dishes. PostPatientMenu saves the consumed dishes: it creates
 * the menu on the server while the menu is still new, and otherwise updates it by id.
 * ProceedToMenuPhase sends the issued dishes to move the menu into consumed dish registration and
 * flags the parent as changing phase during the call. On success it hands the returned menu to the
 * parent.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.MacAllan;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Extensions;
    using ZenreNor.Mobile.Modules.Nutrition.Controllers;
    using ZenreNor.Mobile.Modules.Nutrition.Models;
    using ZenreNor.Mobile.Modules.Nutrition.Repositories;
    using ZenreNor.Mobile.Modules.Nutrition.Resources;

    /// <summary>
    /// View model class for the patient menu consume input region.
    /// </summary>
    public class PatientMenuConsumeInputRegionViewModel : PatientMenuInputBaseViewModel
    {
        /// <inheritdoc />
        public override ActionLink AddInputDishActionLink =>
            ActionLinkFactory.Create(ActionController.CreateUri<PatientMenuController>(nameof(PatientMenuController.AddConsumeInputDishes)), this.CurrentObject);

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMenuConsumeInputRegionViewModel" /> class.
        /// </summary>
        /// <param name="patientMenu">The patient menu.</param>
        /// <param name="parent">The parent view model.</param>
        public PatientMenuConsumeInputRegionViewModel(PatientMenu patientMenu, PatientMenuEditViewModel parent)
            : base(patientMenu, Strings.PatientMenu_InputMode_Consume, parent)
        {
        }

        /// <inheritdoc />
        public override Task ShowDishDetails(InputDish inputDish)
        {
            // A dish that already has a consumed quantity entered opens the consumed-details
            // action, and this region shows the activity indicator while it runs.
            if (inputDish.ConsumedQuantityInput.HasValue)
            {
                return ActionLinkFactory
                                      .ExecuteAsync(ActionController
                                                        .CreateUri<PatientMenuDishInputController>(nameof(PatientMenuDishInputController.ShowConsumedInputDishDetails)), inputDish)
                                      .WithActivityIndicatorAsync(this);
            }

            // Every dish without a consumed quantity falls through to the base view of the dish
            // details.
            return base.ShowDishDetails(inputDish);
        }

        /// <inheritdoc />
        public override void AddDishQuantity(InputDish dish)
        {
            // The consumed quantity changes first, so the base call, which re-evaluates CanExecute
            // of the add and subtract commands, sees the new value.
            dish.AddConsumedQuantity();
            base.AddDishQuantity(dish);
        }

        /// <inheritdoc />
        public override bool CanAddDishQuantity(InputDish dish)
        {
            // The base check rejects a null dish before the menu is read, so a missing dish simply
            // disables the command.
            if (!base.CanAddDishQuantity(dish))
            {
                return false;
            }

            // This is a menu-level flag, so every non-null dish gets the same answer.
            return this.CurrentObject.CanEditConsumedDishes;
        }

        /// <inheritdoc />
        public override void SubtractDishQuantity(InputDish dish)
        {
            // As with adding, the quantity changes before the base call refreshes both commands'
            // CanExecute state.
            dish.SubtractConsumedQuantity();
            base.SubtractDishQuantity(dish);
        }

        /// <inheritdoc />
        public override bool CanSubtractDishQuantity(InputDish dish)
        {
            // A null dish yields false. Otherwise subtracting is allowed exactly when the menu
            // allows editing consumed dishes; the dish's current quantity is not consulted here.
            if (!base.CanAddDishQuantity(dish))
            {
                return false;
            }

            return this.CurrentObject.CanEditConsumedDishes;
        }

        /// <inheritdoc />
        public override bool CanAddInputDish(InputDish dish)
        {
            // The dish argument is ignored, and the answer depends only on the current menu as
            // judged by the controller.
            return PatientMenuController.CanAddConsumeInputDishes(this.CurrentObject);
        }

        /// <inheritdoc />
        public override async Task<PatientMenu> PostPatientMenu()
        {
            // A menu still in the New state is created with its date (time part dropped),
            // selection type, consumed dishes and approval flag. Optional references are sent as
            // their ids, or null when unset.
            if (this.CurrentObject.ObjectState == ObjectModelState.New)
            {
                return await PatientMenuRepository
                             .Instance
                             .AddConsumedPatientMenu(
                                                     this.CurrentObject.DateTime.Date,
                                                     this.CurrentObject.MenuSelectionTypeCode,
                                                     this.CurrentObject.CreateConsumedDishes(),
                                                     this.CurrentObject.IsConsumedDishesApproved,
                                                     this.CurrentObject.MenuTargetGroup?.ObjectId,
                                                     this.CurrentObject.Meal?.ObjectId,
                                                     this.CurrentObject.MenuTemplate?.ObjectId,
                                                     this.CurrentObject.RecurrencePattern?.ObjectId)
                             .ExecuteAsync();
            }

            // An existing menu is updated by id with only the consumed dishes and the approval
            // flag; the date, meal, template and recurrence are not sent again.
            return await PatientMenuRepository
                         .Instance
                         .UpdateConsumedPatientMenu(
                                                    this.CurrentObject.ObjectId,
                                                    this.CurrentObject.CreateConsumedDishes(),
                                                    this.CurrentObject.IsConsumedDishesApproved)
                         .ExecuteAsync();
        }

        /// <inheritdoc />
        public override bool CanProceedToMenuPhase() => this.CurrentObject.CanProceedToConsumedDishesRegistration;

        /// <inheritdoc />
        public override async Task<bool> ProceedToMenuPhase()
        {
            PatientMenu? updatedPatientMenu;
            try
            {
                // The flag is set before the repository call and cleared in the finally block, so
                // the parent leaves the phase-changing state even when the call throws.
                this.Parent.ChangingMenuPhase = true;
                // Both branches send the issued dishes rather than the consumed ones. A new menu
                // is created with its date and references in the same call, while an existing one
                // is addressed by its id.
                if (this.CurrentObject.ObjectState == ObjectModelState.New)
                {
                    updatedPatientMenu = await PatientMenuRepository
                                               .Instance
                                               .ProceedToConsumedDishesRegistrationForNewPatientMenu(
                                                                                                     this.CurrentObject.DateTime.Date,
                                                                                                     this.CurrentObject.MenuSelectionTypeCode,
                                                                                                     this.CurrentObject.CreateIssuedDishes(),
                                                                                                     this.CurrentObject.MenuTargetGroup?.ObjectId,
                                                                                                     this.CurrentObject.Meal?.ObjectId,
                                                                                                     this.CurrentObject.MenuTemplate?.ObjectId,
                                                                                                     this.CurrentObject.RecurrencePattern?.ObjectId)
                                               .ExecuteAsync()
                                               .WithActivityIndicatorAsync(this.Parent);
                }
                else
                {
                    updatedPatientMenu = await PatientMenuRepository
                                               .Instance
                                               .ProceedToConsumedDishesRegistration(
                                                                                    this.CurrentObject.ObjectId,
                                                                                    this.CurrentObject.CreateIssuedDishes())
                                               .ExecuteAsync()
                                               .WithActivityIndicatorAsync(this.Parent);
                }
            }
            finally
            {
                this.Parent.ChangingMenuPhase = false;
            }

            // A null result means no updated menu came back. An error toast is shown and false is
            // returned, leaving the parent's current menu as it was.
            if (updatedPatientMenu == null)
            {
                this.NavigationService.ShowToastAsync(Strings.ServiceCall_Error_PatientMenu, true, ToastDuration.Short, ToastType.Info);
                return false;
            }

            this.NavigationService.ShowToastAsync(Strings.ServiceCall_Message_Updated, true, ToastDuration.Short, ToastType.Info);
            // On success the parent takes the server's copy of the menu, so later edits start from
            // the updated state.
            this.Parent.UpdateCurrentObject(updatedPatientMenu);
            return true;
        }

        /// <inheritdoc />
        public override Task ReturnToMenuPhase(object parameter) => throw new Exception("Can't return to menu phase.");
    }
}
