/*
 * Shows a filter bar for a FilterRoot. It builds the list of primary filter buttons, led by a
 * show-all-filters button, picks an optional extra row view and decides whether the bar itself
 * shows. Assigning Filters detaches the old root's handlers and attaches the new root's, so the
 * bar follows later changes. Buttons without a command, and the show-all button, open a modal
 * filters screen obtained through ActionLink; its apply and discard callbacks report back to the
 * current root.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering;
using ZenreNor.MacAllan;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    public sealed class FilterView : TemplatedView
    {
        public static readonly BindableProperty FiltersProperty = BindableProperty.Create(
            propertyName: nameof(Filters), returnType: typeof(FilterRoot),
            declaringType: typeof(FilterView), defaultValue: null,
            propertyChanged: (b, o, n) => ((FilterView) b).OnFilterChanged(o, n));

        private static readonly BindableProperty PrimaryFilterSourceProperty = BindableProperty.Create(
            propertyName: nameof(PrimaryFilterSource), returnType: typeof(IList<PrimaryFilter>),
            declaringType: typeof(FilterView), defaultValue: null);

        private static readonly BindableProperty ExtraRowViewProperty = BindableProperty.Create(
            propertyName: nameof(ExtraRowView), returnType: typeof(View), declaringType: typeof(FilterView),
            defaultValue: null);

        private static readonly BindableProperty IsFilterBarVisibleProperty = BindableProperty.Create(
            propertyName: nameof(IsFilterBarVisible), returnType: typeof(bool), declaringType: typeof(FilterView),
            defaultValue: true);

        /// <summary>
        /// Created once in the constructor and reused for every FilterRoot; only its
        /// IsAnyFilterActive binding moves between roots.
        /// </summary>
        private PrimaryFilter _showAllFiltersButton;

        public FilterView()
        {
            // Stays hidden until a root with filters is attached.
            IsVisible = false;
            CreateAdditionalButtons();
        }

        public FilterRoot Filters
        {
            get => (FilterRoot) GetValue(FiltersProperty);
            set => SetValue(FiltersProperty, value);
        }

        private void OnFilterChanged(object oldValue, object newValue)
        {
            // These handlers read only instance state, so the delegates removed on detach equal
            // those added when that root was attached.
            void OnPrimaryFiltersGroupCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                UpdatePrimaryFilterSource();
            }

            void OnFilterRootPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == nameof(FilterRoot.HasFilters))
                {
                    // Reads the currently attached root, not the sender.
                    IsVisible = Filters.HasFilters;
                }
            }

            void UpdatePrimaryFilterSource()
            {
                // The show-all button is always the first entry, even when no primary filters
                // exist.
                var primaryFilterSource = new List<PrimaryFilter> {_showAllFiltersButton};

                foreach (var primaryFilter in Filters.PrimaryFiltersGroup.SelectMany(list => list))
                {
                    // Filters without their own command get one that opens the filters screen;
                    // existing commands are kept.
                    if (primaryFilter.Command == null)
                    {
                        primaryFilter.Command = new AsyncCommand(ShowFiltersViewAsync);
                    }

                    primaryFilterSource.Add(primaryFilter);
                }

                PrimaryFilterSource = primaryFilterSource;
                // Takes the first filter across all groups that asks for an extra row and has a
                // view, or null when none does.
                ExtraRowView = Filters.SelectMany(group => group)
                    .FirstOrDefault(filter => filter.ShowAsExtraRow && filter.ExtraRowView != null)?.ExtraRowView;

                // For example, one filter in total with an extra row view hides the bar. One
                // filter without such a view, or two or more filters, keeps it visible.
                IsFilterBarVisible = Filters.SelectMany(filterGroup => filterGroup).Count() >= 2 || ExtraRowView == null;
            }

            // Detach the current view model from this view.
            if (oldValue is FilterRoot oldFilters)
            {
                // Clears everything derived from the old root before the new root, if any,
                // rebuilds it.
                PrimaryFilterSource = null;
                ExtraRowView = null;
                IsVisible = false;
                oldFilters.PrimaryFiltersGroup.CollectionChanged -= OnPrimaryFiltersGroupCollectionChanged;
                oldFilters.PropertyChanged -= OnFilterRootPropertyChanged;
                _showAllFiltersButton.RemoveBinding(PrimaryFilter.IsAnyFilterActiveProperty);
            }

            // Attach the new view model to this view.
            if (newValue is FilterRoot newFilters)
            {
                // Builds the source before subscribing, so the first list reflects the root's
                // current contents; later collection changes rebuild it in full.
                UpdatePrimaryFilterSource();
                IsVisible = newFilters.HasFilters;
                newFilters.PrimaryFiltersGroup.CollectionChanged += OnPrimaryFiltersGroupCollectionChanged;
                newFilters.PropertyChanged += OnFilterRootPropertyChanged;
                // The show-all button's active state follows the root's IsAnyFilterActive.
                _showAllFiltersButton.SetBinding(PrimaryFilter.IsAnyFilterActiveProperty,
                    new Binding(nameof(FilterRoot.IsAnyFilterActive), source: newFilters));
            }
        }

        public IList<PrimaryFilter> PrimaryFilterSource
        {
            get => (IList<PrimaryFilter>) GetValue(PrimaryFilterSourceProperty);
            set => SetValue(PrimaryFilterSourceProperty, value);
        }

        public View ExtraRowView
        {
            get => (View) GetValue(ExtraRowViewProperty);
            set => SetValue(ExtraRowViewProperty, value);
        }

        public bool IsFilterBarVisible
        {
            get => (bool) GetValue(IsFilterBarVisibleProperty);
            set => SetValue(IsFilterBarVisibleProperty, value);
        }

        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
        
        private void CreateAdditionalButtons()
        {
            // Both resources must exist and be OnPlatform image sources, or the constructor fails.
            var activeSource = (OnPlatform<FileImageSource>) Xamarin.Forms.Application.Current.Resources["FilterActiveImageSource"];
            var inactiveSource =
                (OnPlatform<FileImageSource>) Xamarin.Forms.Application.Current.Resources["FilterInactiveImageSource"];

            // Each icon uses the value declared for the running platform, else the resource's
            // default; SingleOrDefault throws if two entries match the same platform.
            _showAllFiltersButton = new PrimaryFilter
            {
                ActiveIcon = (string) (activeSource.Platforms.SingleOrDefault(x => x.Platform.Any(y => y == Device.RuntimePlatform))?.Value ?? activeSource.Default),
                InactiveIcon = (string) (inactiveSource.Platforms.SingleOrDefault(x => x.Platform.Any(y => y == Device.RuntimePlatform))?.Value ?? inactiveSource.Default),
                IsMainFilterButton = true,
                Command = new AsyncCommand(ShowFiltersViewAsync),
                IsVisible = true,
            };
        }

        private async Task ShowFiltersViewAsync(object arg)
        {
            // Without a root there is nothing to show, so the command does nothing.
            if (Filters == null)
            {
                return;
            }

            // Passes the root's title and filter tree plus the apply and discard callbacks. The
            // root is told the screen opened only after the modal push completes.
            await NavigationService.PushModalWithNavigationAsync(await ActionLink.ExecuteAsync<IViewViewModelPair>("Application/GetFiltersView", Filters.Title, Filters.FiltersRoot, new System.Action(ApplyFilters), new System.Action(DiscardFilters)), true);
            Filters.OnFiltersViewOpened();
        }

        private void ApplyFilters()
        {
            // Apply closes with ApplyAndPersist; discard below closes with None.
            Filters.OnFiltersViewClosed(FilterCompletionResult.ApplyAndPersist);
        }

        private void DiscardFilters()
        {
            Filters.OnFiltersViewClosed(FilterCompletionResult.None);
        }
    }
}
