namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
    using System.Linq;
    using System.Threading.Tasks;
    using ZenreNor.MacAllan;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Extensions;
    using ZenreNor.Mobile.Modules.Nutrition.Controllers;
    using ZenreNor.Mobile.Modules.Nutrition.Models;
    using ZenreNor.Mobile.Modules.Nutrition.Publics.Interfaces;
    using ZenreNor.Mobile.Modules.Nutrition.Repositories;
    using ZenreNor.Mobile.Modules.Nutrition.Resources;
    using ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base;

    /// <summary>
    /// Abstract view model class for menu input regions.
    /// </summary>
    public abstract class PatientMenuInputBaseViewModel : NutritionBaseObjectViewModel<PatientMenu>, ISupportParentViewModel<PatientMenuEditViewModel>
    {
        private Command _addDishQuantityCommand;

        private Command _subtractDishQuantityCommand;

        private Command _showDishDetailsCommand;

        private Command _addInputDishCommand;

        /// <summary>
        /// Gets a <see cref="ActionLink" /> for creating an <see cref="InputDish" /> based on the input mode.
        /// </summary>
        public virtual ActionLink AddInputDishActionLink { get; }

        /// <summary>
        /// Gets the title.
        /// </summary>
        public string Title { get; }

        /// <inheritdoc />
        public PatientMenuEditViewModel Parent { get; }

        /// <summary>
        /// Gets the add dish quantity command.
        /// </summary>
        public Command AddDishQuantityCommand
        {
            get => this._addDishQuantityCommand;
            private set
            {
                this._addDishQuantityCommand = value;
                this.RaisePropertyChanged(nameof(this.AddDishQuantityCommand));
            }
        }

        /// <summary>
        /// Gets the subtract dish quantity command.
        /// </summary>
        public Command SubtractDishQuantityCommand
        {
            get => this._subtractDishQuantityCommand;
            private set
            {
                this._subtractDishQuantityCommand = value;
                this.RaisePropertyChanged(nameof(this.SubtractDishQuantityCommand));
            }
        }

        /// <summary>
        /// Gets the show dish details command.
        /// </summary>
        public Command ShowDishDetailsCommand
        {
            get => this._showDishDetailsCommand;
            private set
            {
                this._showDishDetailsCommand = value;
                this.RaisePropertyChanged(nameof(this.ShowDishDetailsCommand));
            }
        }

        /// <summary>
        /// Gets the add input dish command.
        /// </summary>
        public Command AddInputDishCommand
        {
            get => this._addInputDishCommand;
            private set
            {
                this._addInputDishCommand = value;
                this.RaisePropertyChanged(nameof(this.AddInputDishCommand));
            }
        }

        /// <summary>
        /// Gets the return to patient menu phase command.
        /// </summary>
        public Command ReturnToMenuPhaseCommand { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientMenuInputBaseViewModel" /> class.
        /// </summary>
        /// <param name="patientMenu">The patient menu.</param>
        /// <param name="title">The title.</param>
        /// <param name="parent">The parent view model.</param>
        public PatientMenuInputBaseViewModel(PatientMenu patientMenu, string title, PatientMenuEditViewModel parent)
        {
            this.CurrentObject = patientMenu;
            this.Title = title;
            this.Parent = parent;

            // The command parameter is cast to InputDish, so a non-null parameter of any other
            // type throws InvalidCastException; a null parameter reaches the null checks and
            // disables the command.
            this.AddDishQuantityCommand = new Command(dish => this.AddDishQuantity((InputDish) dish), dish => this.CanAddDishQuantity((InputDish) dish));
            this.SubtractDishQuantityCommand =
                new Command(dish => this.SubtractDishQuantity((InputDish) dish), dish => this.CanSubtractDishQuantity((InputDish) dish));
            // The details command has no can-execute predicate, so it stays enabled even when the
            // parameter is null.
            this.ShowDishDetailsCommand = new AsyncCommand(async dish => await this.ShowDishDetails((InputDish) dish));
            // The add command ignores its parameter when it runs and only passes it to the
            // can-execute check.
            this.AddInputDishCommand = new Command(dish => this.AddInputDish(), dish => this.CanAddInputDish((InputDish) dish));
            this.ReturnToMenuPhaseCommand = new AsyncCommand(this.ReturnToMenuPhase);
        }

        /// <inheritdoc />
        public virtual void SubtractDishQuantity(InputDish dish)
        {
            // Both commands are re-evaluated after any change, since changing an amount can enable
            // or disable either direction.
            this.AddDishQuantityCommand.InvalidateCanExecute();
            this.SubtractDishQuantityCommand.InvalidateCanExecute();
        }

        /// <inheritdoc />
        public virtual bool CanSubtractDishQuantity(InputDish dish)
        {
            if (dish == null)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc />
        public virtual void AddDishQuantity(InputDish dish)
        {
            this.AddDishQuantityCommand.InvalidateCanExecute();
            this.SubtractDishQuantityCommand.InvalidateCanExecute();
        }

        /// <inheritdoc />
        public virtual bool CanAddDishQuantity(InputDish dish)
        {
            if (dish == null)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc />
        public virtual async Task ShowDishDetails(InputDish inputDish)
        {
            // The base details view opens without an activity indicator, unlike the
            // consumed-details override.
            await ActionLink.ExecuteAsync(
                                          ActionController
                                              .CreateUri<PatientMenuDishInputController>(
                                                                                         nameof(PatientMenuDishInputController.ShowDishDetailsForInputDish)),
                                          inputDish);
        }

        /// <summary>
        /// Adds an input dish for the menu selection.
        /// </summary>
        public virtual async void AddInputDish()
        {
            // When the mode-specific action link can run, it handles the whole addition and the
            // generic dish picker below is skipped.
            if (await this.AddInputDishActionLink.CanExecuteAsync())
            {
                await this.AddInputDishActionLink.ExecuteAsync().WithActivityIndicatorAsync(this);
                return;
            }

            InputDish? inputDish = await ActionLink.ExecuteAsync<InputDish>(
                                                                            ActionController
                                                                                .CreateUri<PatientMenuDishInputController>(
                                                                                                                           nameof(PatientMenuDishInputController.AddInputDish)))
                                                              .WithActivityIndicatorAsync(this);

            // A null result means nothing was picked, and the menu stays unchanged.
            if (inputDish == null)
            {
                return;
            }

            // Duplicates are detected with InputDish.Equals against the dishes already on the
            // menu; a match shows a toast and the dish is not added.
            if (this.CurrentObject.AvailableInputDishesForMenuSelection.Any(presentInputDish => presentInputDish.Equals(inputDish)))
            {
                this.ShowInfoToast(Strings.PatientMenu_Dishes_DishAlreadyPresent);
                return;
            }

            this.CurrentObject.AddInputDish(inputDish);
        }

        /// <summary>
        /// Updates the current object.
        /// </summary>
        /// <param name="patientMenu">The patient menu.</param>
        public void UpdateCurrentObject(PatientMenu patientMenu)
        {
            // Replacing the menu can change which dishes are editable, so every command whose
            // state depends on it is re-evaluated.
            this.CurrentObject = patientMenu;

            this.AddDishQuantityCommand.InvalidateCanExecute();
            this.SubtractDishQuantityCommand.InvalidateCanExecute();
            this.AddInputDishCommand.InvalidateCanExecute();
        }

        /// <summary>
        /// Posts the patient menu to the server.
        /// </summary>
        /// <returns>The patient menu.</returns>
        public abstract Task<PatientMenu?> PostPatientMenu();

        /// <summary>
        /// Determines whether [can execute add input dish command] [the specified dish].
        /// </summary>
        /// <param name="inputDish">The input dish.</param>
        /// <returns>
        ///   <c>true</c> if [can execute add input dish command] [the specified dish]; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool CanAddInputDish(InputDish inputDish);

        /// <summary>
        /// Determines whether [can proceed to menu phase].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [can proceed to menu phase]; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool CanProceedToMenuPhase();

        /// <summary>
        /// Proceeds to the next menu phase.
        /// </summary>
        /// <returns>Whether the procedure was completed successfully.</returns>
        public abstract Task<bool> ProceedToMenuPhase();

        /// <summary>
        /// Returns to menu phase.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        public abstract Task ReturnToMenuPhase(object parameter);
    }
}
