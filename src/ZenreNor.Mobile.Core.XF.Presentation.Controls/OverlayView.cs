namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    using System.Threading.Tasks;
    using System.Windows.Input;
    using ZenreNor.Mobile.Core.Commands;
    using ZenreNor.Mobile.Core.Mvvm;
    using ZenreNor.Mobile.Core.Services.Interface;
    using ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering;
    using ZenreNor.MacAllan;
    using Xamarin.Forms;

    /// <summary>
    /// Transparent overlay with a message when there is no content.
    /// </summary>
    /// <seealso cref="Xamarin.Forms.ContentView" />
    public class OverlayView : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OverlayView"/> class.
        /// </summary>
        public OverlayView()
        {
            // Allow touch events to pass through the overlay.
            this.InputTransparent = true;

            // Nested (child) views should be InputTransparent (don't block input to following view).
            // Nested (child) views should be CascadeInputTransparent if the are handling color/gesture recognition (i.e. Button, Label, or any other view that depends on touch events)
            this.CascadeInputTransparent = false;

            // Transparent so the view beneath stays visible. InputTransparent above lets touches
            // reach that view.
            this.BackgroundColor = Color.Transparent;

            // Set content to Label with a text that states there is no data.
            this.Content = new Label
            {
                Text = ServiceLocator.Default.GetService<IResourceService>().GetResource("CoreApplication", "NoDataFound"),
                Style = (Style)Application.Current.Resources["NoDataFoundLabelStyle"]
            };
        }

        #region Filtering

        /// <summary>
        /// Resolved through the service locator on every access rather than cached.
        /// </summary>
        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        /// <summary>
        /// The filter property.
        /// </summary>
        public static readonly BindableProperty FilterProperty =
            BindableProperty.Create(
                nameof(Filter),
                typeof(FilterRoot),
                typeof(OverlayView),
                defaultValue: default(FilterRoot),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: (b, o, n) => ((OverlayView)b).OnFilterChanged((FilterRoot)o, (FilterRoot)n));

        /// <summary>
        /// Gets or sets the filter.
        /// </summary>
        /// <value>
        /// The filter.
        /// </value>
        public FilterRoot Filter
        {
            get => (FilterRoot)this.GetValue(FilterProperty);
            set => this.SetValue(FilterProperty, value);
        }

        private void OnFilterChanged(FilterRoot oldFilter, FilterRoot newFilter)
        {
            // Only a non-null filter sets the command and shows the button. A null filter
            // clears them again.
            if (newFilter != null)
            {
                // The lambda reads this.Filter when it runs, so it uses the filter current at
                // execution time, not newFilter.
                this.OpenFilterCommand = new AsyncCommand(obj => this.NavigateToFilterViewAsync());
                this.IsFilterButtonVisible = true;
            }
            else
            {
                this.OpenFilterCommand = null;
                this.IsFilterButtonVisible = false;
            }
        }

        /// <summary>
        /// The command property.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            nameof(OpenFilterCommand),
            typeof(ICommand),
            typeof(OverlayView),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets the filter command.
        /// </summary>
        /// <value>
        /// The filter command.
        /// </value>
        public ICommand OpenFilterCommand
        {
            get => (ICommand)this.GetValue(CommandProperty);
            set => this.SetValue(CommandProperty, value);
        }

        /// <summary>
        /// The is filter button visible property.
        /// </summary>
        public static readonly BindableProperty IsFilterButtonVisibleProperty =
            BindableProperty.Create(
                nameof(IsFilterButtonVisible),
                typeof(bool),
                typeof(OverlayView),
                defaultValue: false,
                defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets a value indicating whether the filter button should be visible or not.
        /// </summary>
        /// <value>
        /// The property value.
        /// </value>
        public bool IsFilterButtonVisible
        {
            get => (bool)this.GetValue(IsFilterButtonVisibleProperty);
            set => this.SetValue(IsFilterButtonVisibleProperty, value);
        }

        private async Task NavigateToFilterViewAsync()
        {
            var navigationService = this.NavigationService;

            // Title, filters and the two callbacks are passed by position after the route. Apply
            // comes before discard, so swapping them swaps which result the filter is given.
            var pair = await ActionLink.ExecuteAsync<IViewViewModelPair>(
                "Application/GetFiltersView",
                this.Filter.Title,
                this.Filter.FiltersRoot,
                new System.Action(this.ApplyFilters),
                new System.Action(this.DiscardFilters));

            await navigationService.PushModalWithNavigationAsync(pair, true);
            // Called only after the modal push completes. If the push throws, the filter is never
            // told that its view opened.
            this.Filter.OnFiltersViewOpened();
        }

        private void ApplyFilters()
        {
            // Passed as the apply callback. It reports ApplyAndPersist, where DiscardFilters
            // reports None.
            this.Filter.OnFiltersViewClosed(FilterCompletionResult.ApplyAndPersist);
        }

        private void DiscardFilters()
        {
            this.Filter.OnFiltersViewClosed(FilterCompletionResult.None);
        }

        #endregion
    }
}
