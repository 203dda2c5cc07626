using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.Base;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
    /// <summary>
    /// Base class for the <c>PatientMenu</c> input region view models.
    /// </summary>
    public abstract class PatientMenuInputBaseViewModelV1 : NutritionBaseObjectViewModel<PatientMenu>
    {
        #region Properties

        #region Public

        public string Title { get; }

        public IObjectModelField StatusIconField { get; }

        public Command AddDishQuantityCommand
        {
            get => _addDishQuantityCommand;
            private set
            {
                _addDishQuantityCommand = value;
                RaisePropertyChanged(nameof(AddDishQuantityCommand));
            }
        }

        public Command SubtractDishQuantityCommand
        {
            get => _subtractDishQuantityCommand;
            private set
            {
                _subtractDishQuantityCommand = value;
                RaisePropertyChanged(nameof(SubtractDishQuantityCommand));
            }
        }

        public Command ShowDishDetailsCommand
        {
            get => _showDishDetailsCommand;
            private set
            {
                _showDishDetailsCommand = value;
                RaisePropertyChanged(nameof(ShowDishDetailsCommand));
            }
        }

        public Command AddInputDishCommand
        {
            get => _addInputDishCommand;
            private set
            {
                _addInputDishCommand = value;
                RaisePropertyChanged(nameof(AddInputDishCommand));
            }
        }

        public ActionLink AddInputDishActionLink
        {
            get => _addInputDishActionLink;
            private set
            {
                _addInputDishActionLink = value;
                RaisePropertyChanged(nameof(AddInputDishActionLink));
            }
        }

        #endregion

        #endregion

        #region Fields

        private Command _addDishQuantityCommand;
        private Command _subtractDishQuantityCommand;
        private Command _showDishDetailsCommand;
        private Command _addInputDishCommand;
        private ActionLink _addInputDishActionLink;

        #endregion

        #region Constructors

        /// <summary>
        /// The status icon field and title come from the subclass, so one base serves each input
        /// mode.
        /// </summary>
        public PatientMenuInputBaseViewModelV1(PatientMenu patientMenu, IObjectModelField statusIconField, string title)
        {
            CurrentObject = patientMenu;
            StatusIconField = statusIconField;
            Title = title;

            // Command parameters are cast directly to InputDish, so the view must bind an
            // InputDish or null. Any other type throws on cast.
            AddDishQuantityCommand = new Command(dish => AddDishQuantity((InputDish)dish),
                dish => CanAddDishQuantity((InputDish)dish));
            SubtractDishQuantityCommand = new Command(dish => SubtractDishQuantity((InputDish)dish),
                dish => CanSubtractDishQuantity((InputDish)dish));
            // Showing details has no can-execute check. A null parameter reaches ShowDishDetails
            // and fails when it reads dish.Dish.
            ShowDishDetailsCommand = new AsyncCommand(async dish => await ShowDishDetails((InputDish)dish));
            // The lambda ignores the parameter when executing, but the can-execute check still
            // receives it.
            AddInputDishCommand = new AsyncCommand(async dish => await AddInputDish(),
                dish => CanAddInputDish((InputDish)dish));
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// The add-dish link is resolved once during initialization. It stays null when the link is
        /// disabled or cannot execute.
        /// </summary>
        protected override async Task InitializeDataAsync()
        {
            AddInputDishActionLink = await GetAddInputDishActionLink(CurrentObject);
        }

        /// <summary>
        /// Posts the changed <c>PatientMenu</c>.
        /// </summary>
        /// <returns>The <c>PatientMenu</c> that is posted.</returns>
        public abstract Task<PatientMenu> PostPatientMenu();

        /// <summary>
        /// Gets the action link that can be used to add an input dish.
        /// </summary>
        /// <param name="patientMenu">The patient menu where the input dish should be added to.</param>
        /// <returns>The <c>ActionLink</c> for adding an input dish.</returns>
        public async Task<ActionLink> GetAddInputDishActionLink(PatientMenu patientMenu)
        {
            // The route is built from the controller prefix plus "AddInputDish". It must match the
            // action name on PatientMenuDishInputController.
            var actionLink = ActionLinkFactory.Create(
                $"{nameof(PatientMenuDishInputController).ToControllerPrefix()}/AddInputDish");
            // IsEnabled is checked first, so CanExecuteAsync is never awaited for a disabled link.
            var canExecute = actionLink.IsEnabled && await actionLink.CanExecuteAsync();
            return canExecute ? actionLink : null;
        }

        /// <summary>
        /// Subtracts dish quantity of the given <c>Dish</c>.
        /// </summary>
        /// <param name="dish">The dish to subtract the quantity of.</param>
        public virtual void SubtractDishQuantity(InputDish dish)
        {
            // Subclasses change the quantity before calling this. Both commands are refreshed
            // because one change can enable or disable either direction.
            AddDishQuantityCommand.InvalidateCanExecute();
            SubtractDishQuantityCommand.InvalidateCanExecute();
        }

        /// <summary>
        /// Checks whether the quantity of the dish can be subtracted.
        /// </summary>
        /// <param name="dish">The dish to subtract quantity for.</param>
        /// <returns>True when the quantity can be subtracted.</returns>
        public virtual bool CanSubtractDishQuantity(InputDish dish)
        {
            // A null dish, for example an unbound command parameter, disables the command.
            if (dish == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds dish quantity of the given <c>Dish</c>.
        /// </summary>
        /// <param name="dish">The dish to add the quantity of.</param>
        public virtual void AddDishQuantity(InputDish dish)
        {
            // Both commands are refreshed for the same reason as in SubtractDishQuantity.
            AddDishQuantityCommand.InvalidateCanExecute();
            SubtractDishQuantityCommand.InvalidateCanExecute();
        }

        /// <summary>
        /// Checks whether the quantity of the <c>Dish</c> can be added.
        /// </summary>
        /// <param name="dish">The dish to add quantity for.</param>
        /// <returns>True when the quantity can be added.</returns>
        public virtual bool CanAddDishQuantity(InputDish dish)
        {
            // Returns false for null so subclasses can stack their own conditions after this
            // check.
            if (dish == null)
            {
                return false;
            }

            return true;
        }

        public virtual async Task ShowDishDetails(InputDish dish)
        {
            // Opens the generic dish view with the dish's ObjectId only, not the InputDish.
            await ActionLink.ExecuteAsync($"{nameof(MenuController).ToControllerPrefix()}/{nameof(MenuController.ShowDishView)}", dish.Dish.ObjectId);
        }

        public abstract bool CanAddInputDish(InputDish inputDish);

        /// <summary>
        /// This uses the link cached during initialization. It is null when that link was
        /// unavailable.
        /// </summary>
        private async Task AddInputDish()
        {
            var inputDish = await _addInputDishActionLink.ExecuteAsync<InputDish>();

            // A null result means nothing was selected, so the menu stays unchanged.
            if (inputDish == null)
            {
                return;
            }

            // Duplicates are matched by the underlying dish's ObjectId. A second entry for the
            // same dish only shows a toast and is never added.
            if (CurrentObject.AvailableInputDishesForMenuSelection.Any(
                (InputDish dish) => dish.Dish.GetObjectId() == inputDish.Dish.GetObjectId()))
            {
                ShowInfoToast(Strings.PatientMenu_Dishes_DishAlreadyPresent);
                return;
            }

            CurrentObject.AddInputDish(inputDish);
        }
        #endregion
    }
}
