/*
 * Draws a rounded frame holding a horizontal strip of tabs, one per input region, each titled from
 * its region's view model. The strip is rebuilt whenever PatientMenu or InputRegions changes, once
 * both are set. Tapping a tab sets CurrentIndex, and a data trigger on every tab gives the active
 * colour only to the tab whose index matches. A tap more than one position away from the current
 * tab is ignored.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Modules.Nutrition.Presentation.XF.Controls
{
	public class PatientMenuInputRegionSelector : Frame
	{
		public static readonly BindableProperty PatientMenuProperty = BindableProperty.Create(nameof(PatientMenu), typeof(PatientMenu), typeof(PatientMenuInputRegionSelector), null, BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((PatientMenuInputRegionSelector) bindable).PatientMenuPropertyChanged(bindable, oldValue, newValue));

		public PatientMenu PatientMenu
		{
			get => (PatientMenu) GetValue(PatientMenuProperty);
			set => SetValue(PatientMenuProperty, value);
		}

		public static readonly BindableProperty InputRegionsProperty = BindableProperty.Create(nameof(InputRegions), typeof(IEnumerable<IViewViewModelPair>), typeof(PatientMenuInputRegionSelector), null, BindingMode.TwoWay,
			propertyChanged: (bindable, oldValue, newValue) => ((PatientMenuInputRegionSelector) bindable).InputRegionsPropertyChanged(bindable, oldValue, newValue));

		public IEnumerable<IViewViewModelPair> InputRegions
		{
			get => (IEnumerable<IViewViewModelPair>) GetValue(InputRegionsProperty);
			set => SetValue(InputRegionsProperty, value);
		}

		/// <summary>
		/// Two-way, so a bound view model sees tab taps and can also move the highlight itself.
		/// </summary>
		public static readonly BindableProperty CurrentIndexProperty = BindableProperty.Create(nameof(CurrentIndex), typeof(int), typeof(PatientMenuInputRegionSelector), null, BindingMode.TwoWay);

		public int CurrentIndex
		{
			get => (int) GetValue(CurrentIndexProperty);
			set => SetValue(CurrentIndexProperty, value);
		}

		public PatientMenuInputRegionSelector()
		{
			Padding = 0;
			Margin = 0;
			// The application resources must define this colour key before the selector is
			// created.
			BorderColor = (Color) Application.Current.Resources["BaseBorderForegroundBrush"];
			CornerRadius = 15;
			VerticalOptions = LayoutOptions.Center;
			HeightRequest = 30;
			HasShadow = false;
		}

		private void PatientMenuPropertyChanged(BindableObject bindable, object oldValue, object newValue) => CreateContent();

		private void InputRegionsPropertyChanged(BindableObject bindable, object oldValue, object newValue) => CreateContent();

		private void CreateContent()
		{
			// Whichever of the two properties arrives second builds the content, so the order in
			// which they are set does not matter.
			if (PatientMenu == null || InputRegions == null)
			{
				return;
			}

			Content = CreateMainStackLayout(PatientMenu, InputRegions);
		}

		private StackLayout CreateMainStackLayout(object bindingContext, IEnumerable<IViewViewModelPair> inputRegions)
		{
			var mainLayout = new StackLayout
			{
				BindingContext = bindingContext,
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0
			};

			// The strip follows the selector's IsEnabled, so disabling the selector also disables
			// its tabs.
			mainLayout.SetBinding(IsEnabledProperty, new Binding(nameof(IsEnabled), source: this));

			foreach (var inputRegion in inputRegions)
			{
				// The tab index is the child count minus the separators, e.g. after tab 0,
				// separator, tab 1 and separator: 4 children minus 2 BoxViews gives index 2.
				var currentTabIndex = mainLayout.Children.Count - mainLayout.Children.Where((child) => child is BoxView).Count();

				// Every region's view model must be a PatientMenuInputBaseViewModel, or this cast
				// throws InvalidCastException.
				var viewModel = (PatientMenuInputBaseViewModel) inputRegion.ViewModel;

				mainLayout.Children.Add(CreateTabGrid(currentTabIndex, viewModel.Title));

				// Separators go only between tabs, so n regions give n tabs and n-1 separators.
				if (inputRegions.Last() != inputRegion)
				{
					mainLayout.Children.Add(CreateSeparator());
				}
			}

			return mainLayout;
		}

		private BoxView CreateSeparator()
		{
			var boxView = new BoxView
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Color = (Color) Application.Current.Resources["BaseBorderForegroundBrush"],
				WidthRequest = 2
			};

			return boxView;
		}

		private Grid CreateTabGrid(int index, string text)
		{
			var tabGrid = new Grid
			{
				Padding = new Thickness(5, 1),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				RowSpacing = 0,
				ColumnSpacing = 0
			};

			tabGrid.Children.Add(CreateTabLabel(index, text));

			tabGrid.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command((indx) =>
				{
					var currentIndex = (int) indx;

					// Example: with CurrentIndex 1, tapping tab 0 or tab 2 moves the selection,
					// and tapping tab 3 (difference 2) does nothing.
					if (System.Math.Abs(CurrentIndex - currentIndex) > 1)
					{
						return;
					}

					CurrentIndex = currentIndex;
				}),
				CommandParameter = index
			});

			tabGrid.Triggers.Add(GetTabGridBackgroundColorTrigger(index));

			return tabGrid;
		}

		/// <summary>
		/// When CurrentIndex equals this tab's index, the tab takes the active colour; when the two
		/// stop matching, the trigger drops the colour again.
		/// </summary>
		private DataTrigger GetTabGridBackgroundColorTrigger(int index) =>
			new DataTrigger(typeof(Grid))
			{
				Binding = new Binding(nameof(CurrentIndex), source: this),
				Value = index,
				Setters =
				{
					new Setter
					{
						Property = VisualElement.BackgroundColorProperty,
						Value = Application.Current.Resources["PrimaryActiveBorderColor"]
					}
				}
			};

		/// <summary>
		/// Long titles are cut off at the end, so narrow tabs keep to one line.
		/// </summary>
		private ZenreNor.Mobile.Core.XF.Presentation.Controls.Label CreateTabLabel(int index, string text) =>
			new ZenreNor.Mobile.Core.XF.Presentation.Controls.Label
			{
				Text = text,
				FontAttributes = FontAttributes.Bold,
				TextColor = (Color) Application.Current.Resources["PrimaryActiveTextColor"],
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				Padding = new Thickness(2, 0),
				LineBreakMode = LineBreakMode.TailTruncation,
				HorizontalOptions = LayoutOptions.Center
			};
	}
}
