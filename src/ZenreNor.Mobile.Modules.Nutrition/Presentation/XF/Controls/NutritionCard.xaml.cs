/*
 * Displays one dish taken from the binding context as an IInputDish and lets the user change how
 * much of it is ordered. When the binding context changes, the card picks an editable or read-only
 * template from the application resources and sets the add and delete commands for one of two
 * modes. Free-input mode counts an integer quantity, and portion mode steps through the keys of
 * PossiblePortions. Value holds the text the template shows. Steps that add quantity register the
 * dish with its assortment group maximum, steps that clear it unregister it, and rejected adds
 * shake the card.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using Xamarin.Forms;
using Command = ZenreNor.Mobile.Core.Commands.Command;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Controls
{
    /// <summary>
    /// Control to display a dish
    /// </summary>
    public class NutritionCard : Xamarin.Forms.ContentView
    {
        #region Vars

        /// <summary>
        /// Cached cast of BindingContext. It is cleared in OnBindingContextChanged so that the next
        /// read of InputDish casts the new context.
        /// </summary>
        private IInputDish _inputDish;

        #endregion

        #region Bindable properties

        /// <summary>
        /// The binding context cast as an InputDish.
        /// </summary>
        public IInputDish InputDish
        {
            get
            {
                // A null BindingContext leaves the cache null, so the cast is tried again on each
                // read. A context that is not an IInputDish makes the cast throw
                // InvalidCastException.
                if (null == _inputDish)
                {
                    _inputDish = (IInputDish) BindingContext;
                }
                return _inputDish;
            }
        }

        /// <summary>
        /// Description bindable property
        /// </summary>
        public static readonly BindableProperty DescriptionProperty =
            BindableProperty.Create("Description", typeof(string), typeof(NutritionCard),
                                    defaultBindingMode: BindingMode.OneWay, defaultValue: string.Empty);

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get => (string) GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        /// <summary>
        /// CanInput bindable property
        /// </summary>
        public static readonly BindableProperty CanInputProperty =
            BindableProperty.Create("CanInput", typeof(bool), typeof(NutritionCard),
                                    defaultBindingMode: BindingMode.OneWay, defaultValue: false);

        /// <summary>
        /// True if the user can input the dish
        /// </summary>
        public bool CanInput
        {
            get => (bool) GetValue(CanInputProperty);
            set => SetValue(CanInputProperty, value);
        }

        /// <summary>
        /// Value bindable property
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create("Value", typeof(string), typeof(NutritionCard),
                                    defaultBindingMode: BindingMode.OneWay, defaultValue: string.Empty);

        /// <summary>
        /// Value
        /// </summary>
        public string Value
        {
            get => (string) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// AddCommand bindable property
        /// </summary>
        public static readonly BindableProperty AddCommandProperty =
            BindableProperty.Create("AddCommand", typeof(Command), typeof(NutritionCard),
                                    defaultBindingMode: BindingMode.OneWay, defaultValue: null);

        /// <summary>
        /// Add command
        /// </summary>
        public Command AddCommand
        {
            get => (Command) GetValue(AddCommandProperty);
            set => SetValue(AddCommandProperty, value);
        }

        /// <summary>
        /// DeleteCommand bindable property
        /// </summary>
        public static readonly BindableProperty DeleteCommandProperty =
            BindableProperty.Create("DeleteCommand", typeof(Command), typeof(NutritionCard),
                                    defaultBindingMode: BindingMode.OneWay, defaultValue: null);

        /// <summary>
        /// Delete command
        /// </summary>
        public Command DeleteCommand
        {
            get => (Command) GetValue(DeleteCommandProperty);
            set => SetValue(DeleteCommandProperty, value);
        }

        /// <summary>
        /// ShowDetailsCommand bindable property
        /// </summary>
        public static readonly BindableProperty ShowDetailsProperty =
            BindableProperty.Create("ShowDetailsCommand", typeof(Command), typeof(NutritionCard),
                                    defaultBindingMode: BindingMode.OneWay, defaultValue: null);

        /// <summary>
        /// Show details command
        /// </summary>
        public Command ShowDetailsCommand
        {
            get => (Command) GetValue(ShowDetailsProperty);
            set => SetValue(ShowDetailsProperty, value);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NutritionCard()
        {
            // Fixed card size. The template fills this space.
            HorizontalOptions = LayoutOptions.Center;
            HeightRequest     = 150;
            WidthRequest      = 122;

            // Unlike AddCommand and DeleteCommand, which depend on the bound dish, the details
            // command is created once here.
            ShowDetailsCommand = new AsyncCommand(ShowDetails);
        }

        /// <summary>
        /// Resolves the navigation service and asks the action link for the dish view, passing the
        /// dish's ObjectId. It then navigates to that view, so the dish must implement IObjectModel
        /// or the cast throws.
        /// </summary>
        private async Task ShowDetails(object arg)
        {
            var navigationService = ServiceLocator.Default.GetService<INavigationService>();
            var dishView          = await ActionLink.ExecuteAsync<IViewViewModelPair>("Menu/GetDishView", new object[] { ((IObjectModel) InputDish.Dish).ObjectId });

            await navigationService.NavigateToAsync(dishView, true);
        }

        #endregion

        #region Protected methods

        /// <inheritdoc />
        protected override void OnBindingContextChanged()
        {
            // The cache must be cleared before any InputDish read below; otherwise every step
            // would keep using the previous dish.
            _inputDish = null;
            base.OnBindingContextChanged();

            // Everything below expects the new BindingContext to be an IInputDish.
            Description = InputDish.Description;

            // Both template keys must exist in Application.Current.Resources, or the indexer
            // throws.
            if (InputDish.CanEditOrderedQuantity)
            {
                ControlTemplate = (ControlTemplate) Application.Current.Resources["NutritionCardViewTemplate"];
            }
            else
            {
                ControlTemplate = (ControlTemplate) Application.Current.Resources["ReadOnlyNutritionCardViewTemplate"];
            }

            if (InputDish.FreeInput)
            {
                // Commands are set only for editable dishes. For read-only dishes AddCommand and
                // DeleteCommand keep their earlier values, which start as null.
                if (InputDish.CanEditOrderedQuantity)
                {
                    AddCommand    = new Command(FreeInputAddCommandExecute);
                    DeleteCommand = new Command(FreeInputDeleteCommandExecute);
                }

                if (0 < InputDish.InputQuantity)
                {
                    Value = InputDish.InputQuantity.ToString();
                    // A dish that already has a quantity when bound is registered with its group
                    // at once, so the group's limit accounts for it before any tap.
                    AddDishToAssortmentGroupMaximum();
                }
                else
                {
                    Value = string.Empty;
                }
            }
            else
            {
                if (InputDish.CanEditOrderedQuantity)
                {
                    AddCommand    = new Command(PortionAddCommandExecute);
                    DeleteCommand = new Command(PortionDeleteCommandExecute);
                }

                if (0 < InputDish.InputQuantity)
                {
                    // The displayed text is the portion label looked up by the current
                    // PortionCode, not the numeric quantity.
                    Value = InputDish.PossiblePortions[InputDish.PortionCode];
                    AddDishToAssortmentGroupMaximum();
                }
                else
                {
                    Value = string.Empty;
                }
            }
        }

        private void FreeInputAddCommandExecute(object obj)
        {
            // A MaximumInput of 0 means no per-dish limit. With a maximum of 3, a quantity of 2
            // goes up to 3 and a quantity of 3 shakes. The group check must pass as well.
            if ((0 == InputDish.MaximumInput || InputDish.InputQuantity < InputDish.MaximumInput) &&
                CanAddQuantity)
            {
                AddDishToAssortmentGroupMaximum();

                ++InputDish.InputQuantity;
                Value = InputDish.InputQuantity.ToString();
            }
            else
            {
                Shake();
            }
        }

        private void FreeInputDeleteCommandExecute(object obj)
        {
            // Quantities of 2 or more go down by one. At 1 (for example 1 to 0) the dish is
            // removed from its group, the quantity becomes 0 and Value is emptied.
            if (2 <= InputDish.InputQuantity)
            {
                --InputDish.InputQuantity;
                Value = InputDish.InputQuantity.ToString();
            }
            else
            {
                RemoveDishFromAssortmentGroupMaximum();

                InputDish.InputQuantity = 0;
                Value = string.Empty;
            }
        } //End FreeInputDeleteCommandExecute

        private void PortionAddCommandExecute(object obj)
        {
            // Treats the last key as the largest portion, so the keys are expected in ascending
            // order. A dish already at the last key, or a group that refuses more, makes the card
            // shake.
            if (InputDish.PossiblePortions.Last().Key == InputDish.PortionCode || !CanAddQuantity)
            {
                Shake();
            }
            else
            {
                AddDishToAssortmentGroupMaximum();

                // Takes the first key greater than the current PortionCode. With keys 1, 2, 3 and
                // a current code of 1, the code becomes 2. With a code of -1, it becomes the first
                // key greater than -1.
                foreach (var portion in InputDish.PossiblePortions)
                {
                    if (portion.Key > InputDish.PortionCode)
                    {
                        InputDish.PortionCode = portion.Key;
                        Value = portion.Value;
                        break;
                    }
                }
            }
        }

        private void PortionDeleteCommandExecute(object obj)
        {
            // Deleting at the first portion sets PortionCode to -1 and clears Value. That code
            // then lets a later add land on the first key again.
            if (InputDish.PossiblePortions.First().Key == InputDish.PortionCode)
            {
                RemoveDishFromAssortmentGroupMaximum();

                InputDish.PortionCode = -1;
                Value = string.Empty;
            }
            else
            {
                // Walks the keys backwards to find the nearest lower key. With keys 1, 2, 3 and a
                // current code of 3, the code becomes 2. If no key is lower, nothing changes.
                foreach (var portion in InputDish.PossiblePortions.Reverse())
                {
                    if (portion.Key < InputDish.PortionCode)
                    {
                        InputDish.PortionCode = portion.Key;
                        Value = portion.Value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gives visual feedback for an add that is not allowed.
        /// </summary>
        private void Shake()
        {
            const uint times         = 4;
            const uint millisecounds = 250;

            //Stop current Shake animation
            this.AbortAnimation("Shake");

            // The progress x runs from 0 to 1 over 250 ms. sin(4πx) makes two full swings of 6
            // units, with a frame every 16 × 4 = 64 ms, and the finish callback moves the card
            // back to 0.
            this.Animate("Shake", x =>
                {
                    var value = Math.Sin(times * Math.PI * x);
                    TranslationX = 6 * value;
                }, 16 * times, millisecounds, Easing.Linear, (f, b) =>
                {
                    TranslationX = 0;
                }
            );
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Adds an InputDish to the corresponding AssortmentGroupMaximum
        /// </summary>
        private void AddDishToAssortmentGroupMaximum()
        {
            // With no group set, the null-conditional call does nothing. This mirrors
            // CanAddQuantity, which allows any quantity when there is no group.
            InputDish.AssortmentGroupMaximum?.AddDish(InputDish);
        }

        /// <summary>
        /// Removes an InputDish from the corresponding AssortmentGroupMaximum
        /// </summary>
        private void RemoveDishFromAssortmentGroupMaximum()
        {
            InputDish.AssortmentGroupMaximum?.RemoveDish(InputDish);
        }

        /// <summary>
        /// Returns whether quantity can be added the corresponding AssortmentGroupMaximum
        /// </summary>
        private bool CanAddQuantity => InputDish.AssortmentGroupMaximum == null || InputDish.AssortmentGroupMaximum.CanAddQuantity(InputDish);
        #endregion
    }
}
