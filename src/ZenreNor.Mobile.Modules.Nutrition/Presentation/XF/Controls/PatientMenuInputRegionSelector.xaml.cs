using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.FieldBinders;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels;
using Xamarin.Forms;
using Command = ZenreNor.Mobile.Core.Commands.Command;
using Image = Xamarin.Forms.Image;
using Label = ZenreNor.Mobile.Core.XF.Presentation.Controls.Label;

//ReSharper disable once CheckNamespace
namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Controls
{
    /// <summary>
    /// Frame containing <see cref="PatientMenuInputRegionView"/> selector.
    /// </summary>
    public class PatientMenuInputRegionSelectorV1 : Frame
    {
        #region Bindable properties

        /// <summary>
        /// PatientMenu bindable property.
        /// </summary>
        public static readonly BindableProperty PatientMenuProperty =
            BindableProperty.Create(nameof(PatientMenu), typeof(PatientMenu), typeof(PatientMenuInputRegionSelector),
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((PatientMenuInputRegionSelectorV1)bindable).PatientMenuPropertyChanged(bindable, oldValue, newValue));

        /// <summary>
        /// PatientMenu to create the input region selector of.
        /// </summary>
        public PatientMenu PatientMenu
        {
            get => (PatientMenu)GetValue(PatientMenuProperty);
            set => SetValue(PatientMenuProperty, value);
        }

        /// <summary>
        /// InputRegions bindable property.
        /// </summary>
        public static readonly BindableProperty InputRegionsProperty =
            BindableProperty.Create(nameof(InputRegions), typeof(IEnumerable<IViewViewModelPair>), typeof(PatientMenuInputRegionSelector),
                                    defaultBindingMode: BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((PatientMenuInputRegionSelectorV1)bindable).InputRegionsPropertyChanged(bindable, oldValue, newValue));

        /// <summary>
        /// Input regions to display associated to the <see cref="PatientMenu"/>.
        /// </summary>
        public IEnumerable<IViewViewModelPair> InputRegions
        {
            get => (IEnumerable<IViewViewModelPair>)GetValue(InputRegionsProperty);
            set => SetValue(InputRegionsProperty, value);
        }

        /// <summary>
        /// CurrentIndex bindable property.
        /// </summary>
        public static readonly BindableProperty CurrentIndexProperty =
            BindableProperty.Create(nameof(CurrentIndex), typeof(int), typeof(PatientMenuInputRegionSelector), defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// The input label index of the currently selected input label.
        /// </summary>
        public int CurrentIndex
        {
            get => (int)GetValue(CurrentIndexProperty);
            set => SetValue(CurrentIndexProperty, value);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public PatientMenuInputRegionSelectorV1()
        {
            Padding = 0;
            Margin = 0;
            // The resource must be a Color; a brush or missing key throws while the control is
            // constructed.
            BorderColor = (Color)Application.Current.Resources["BaseBorderForegroundBrush"];
            CornerRadius = 15;
            VerticalOptions = LayoutOptions.Center;
            HeightRequest = 30;
        }

        #endregion

        #region Event methods

        /// <summary>
        /// OnPatientMenu property changed event method.
        /// </summary>
        /// <param name="bindable">Changed bindable object</param>
        /// <param name="oldValue">PatientMenu which has been changed from</param>
        /// <param name="newValue">PatientMenu which has been changed to</param>
        private void PatientMenuPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Every change to the menu rebuilds the whole strip.
            CreateContent();
        }

        /// <summary>
        /// OnInputRegions property changed event method.
        /// </summary>
        /// <param name="bindable">Changed bindable object</param>
        /// <param name="oldValue">InputRegions which have been changed from</param>
        /// <param name="newValue">InputRegions which have been changed to</param>
        private void InputRegionsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            CreateContent();
        }

        #endregion

        #region XAML methods

        /// <summary>
        /// Creates the content for the input region selector.
        /// </summary>
        private void CreateContent()
        {
            // Both properties arrive through separate bindings in either order, so the content is
            // built only once both are set. Each later change of either one rebuilds every tab.
            if (null == (PatientMenu) || null == InputRegions)
            {
                return;
            }

            // Replacing Content throws away the old tabs and their triggers. CurrentIndex is kept,
            // so the same position stays selected.
            Content = CreateMainStackLayout(PatientMenu, InputRegions);
        }

        /// <summary>
        /// Creates the main stack for the input region selector.
        /// </summary>
        /// <param name="bindingContext">Binding context for the main stack layout</param>
        /// <param name="inputRegions">Input regions control</param>
        private StackLayout CreateMainStackLayout(object bindingContext, IEnumerable<IViewViewModelPair> inputRegions)
        {
            var mainStackLayout = new StackLayout()
            {
                BindingContext = bindingContext,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
            };

            foreach (var viewViewModelPair in inputRegions)
            {
                // Separators are BoxViews, so subtracting them from the child count gives the tab
                // position. With tabs and separators alternating, the third tab has four children
                // before it (T, B, T, B) and gets index 2.
                var index = mainStackLayout.Children.Count - mainStackLayout.Children.Where(child => child is BoxView)
                                                                            .Count();

                // Every region's view model must be a PatientMenuInputBaseViewModelV1, otherwise
                // this cast throws and no tabs are built.
                var inputRegionViewModel = (PatientMenuInputBaseViewModelV1) viewViewModelPair.ViewModel;

                mainStackLayout.Children.Add(CreateTabGrid(index, inputRegionViewModel.StatusIconField, inputRegionViewModel.Title));

                // Reference comparison with the last item puts separators only between tabs.
                // Last() enumerates the sequence again for each region.
                if (inputRegions.Last() != viewViewModelPair)
                {
                    mainStackLayout.Children.Add(CreateSeparator());
                }
            }

            return mainStackLayout;
        }

        /// <summary>
        /// Creates a separator in the input region selector.
        /// </summary>
        /// <returns>A separator</returns>
        private BoxView CreateSeparator()
        {
            return new BoxView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Color = (Color)Application.Current.Resources["BaseBorderForegroundBrush"],
                WidthRequest = 2
            };
        }

        /// <summary>
        /// Creates the tab grid for an input region on the <see cref="PatientMenuInputRegionSelector"/>.
        /// </summary>
        /// <param name="index">Index corresponding to the input region on the <see cref="PatientMenuInputRegionSelector"/></param>
        /// <param name="imageField">Image to display on tab of the input region</param>
        /// <param name="text">Text to display on tab of the input region</param>
        /// <returns>The tab grid for the input region</returns>
        private Grid CreateTabGrid(int index, IObjectModelField imageField, string text)
        {
            var tabGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(5, 1)
            };

            tabGrid.Children.Add(CreateTabLabel(index, text));

            tabGrid.Children.Add(CreateTabImage(index, imageField));

            // Tapping a tab writes its index to CurrentIndex. That property binds two-way, so the
            // selection also reaches the bound view model.
            tabGrid.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(currentIndex => { CurrentIndex = (int) currentIndex; }),
                CommandParameter = index
            });

            // The tab's background changes only while CurrentIndex equals its index. When no tab
            // matches, every tab keeps the default background.
            tabGrid.Triggers.Add(GetTabGridBackgroundColorTrigger(index));

            return tabGrid;
        }

        /// <summary>
        /// Creates a trigger action to select a specific tab grid with a specific input region index.
        /// </summary>
        /// <param name="index">Index corresponding to the input region on the <see cref="PatientMenuInputRegionSelectorV1"/></param>
        /// <returns>Trigger action of the tab grid</returns>
        private DataTrigger GetTabGridBackgroundColorTrigger(int index)
        {
            // Binding to this control, not the binding context, makes the trigger follow
            // CurrentIndex even though the stack's context is the PatientMenu.
            return new DataTrigger(typeof(Grid))
            {
                Binding = new Binding(nameof(CurrentIndex), source: this), Value = index,
                Setters =
                {
                    new Setter
                    {
                        Property = BackgroundColorProperty,
                        Value = Application.Current.Resources["PrimaryActiveBorderColor"]
                    }
                }
            };
        }

        /// <summary>
        /// Creates the tab label for an input region on the <see cref="PatientMenuInputRegionSelector"/>.
        /// </summary>
        /// <param name="index">Index corresponding to the input region on the <see cref="PatientMenuInputRegionSelector"/></param>
        /// <param name="text">Text to display on tab of the input region</param>
        /// <returns>The tab label for the input region</returns>
        private Label CreateTabLabel(int index, string text)
        {
            // The label starts hidden and the icon visible. The selected tab swaps them, so it
            // shows its title and the others show only their status icon.
            var tabLabel = new Label
            {
                Text = text,
                FontAttributes = FontAttributes.Bold,
                TextColor = (Color)Application.Current.Resources["PrimaryActiveTextColor"],
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Padding = new Thickness(2, 0),
                IsVisible = false
            };

            tabLabel.Triggers.Add(GetTabLabelVisibilityTrigger(index));

            return tabLabel;
        }

        /// <summary>
        /// Creates a trigger action to make a specific tab label visible with a specific input region index.
        /// </summary>
        /// <param name="index">Index corresponding to the input region on the <see cref="PatientMenuInputRegionSelector"/></param>
        /// <returns>Trigger action of the tab label</returns>
        private DataTrigger GetTabLabelVisibilityTrigger(int index)
        {
            // The source is this selector, because the label's inherited binding context is the
            // PatientMenu, which has no CurrentIndex.
            return new DataTrigger(typeof(Label))
            {
                Binding = new Binding(nameof(CurrentIndex), source: this), Value = index,
                Setters =
                {
                    new Setter
                    {
                        Property = IsVisibleProperty,
                        Value = true
                    }
                }
            };
        }

        /// <summary>
        /// Creates the tab image for an input region on the <see cref="PatientMenuInputRegionSelector"/>.
        /// </summary>
        /// <param name="index">Index corresponding to the input region on the <see cref="PatientMenuInputRegionSelector"/></param>
        /// <param name="imageField">Image to display on tab of the input region</param>
        /// <returns>The tab image for the input region</returns>
        private Image CreateTabImage(int index, IObjectModelField imageField)
        {
            var tabImage = new Image
            {
                HeightRequest = 20,
                WidthRequest = 20,
                Margin = 0,
                VerticalOptions = LayoutOptions.Center,
            };

            // The icon comes from the region's status field, so it follows that field rather than
            // a fixed image.
            FieldBinding.SetField(tabImage, imageField);

            tabImage.Triggers.Add(GetTabImageVisibilityTrigger(index));

            return tabImage;
        }

        /// <summary>
        /// Creates a trigger action to make a specific tab image hidden with a specific input region index.
        /// </summary>
        /// <param name="index">Index corresponding to the input region on the <see cref="PatientMenuInputRegionSelector"/></param>
        /// <returns>Trigger action of the tab image</returns>
        private DataTrigger GetTabImageVisibilityTrigger(int index)
        {
            // Hides the icon on the selected tab so its label takes the space; the image is
            // visible again once another tab is chosen.
            return new DataTrigger(typeof(Image))
            {
                Binding = new Binding(nameof(CurrentIndex), source: this), Value = index,
                Setters =
                {
                    new Setter
                    {
                        Property = IsVisibleProperty,
                        Value = false
                    }
                }
            };
        }

        #endregion
    }
}
