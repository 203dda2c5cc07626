using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xamarin.Forms;
using System.ComponentModel;
using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Utils;
using ZenreNor.Mobile.Core.Enums;
using System.Collections;
using ZenreNor.Mobile.Core.Resources;
using Xamarin.Forms.Internals;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties
{
	/// <summary>
	/// Attached properties for the collectionview.
	/// </summary>
	public static class CollectionViewAttachedProperties
    {
        #region Properties

        /// <summary>
        /// Created lazily by the default value creator on the first read, so every list view gets
        /// its own controller, which hooks up the list view's events in its constructor.
        /// </summary>
        private static readonly BindableProperty CollectionViewControllerProperty =
           BindableProperty.CreateAttached(nameof(CollectionViewController), typeof(CollectionViewController),
               typeof(CollectionView), null, BindingMode.OneWay, null, null, null, null,
               b => new CollectionViewController((CollectionView)b));

        /// <summary>
        /// The backing store for the data provider attached property
        /// </summary>
        public static readonly BindableProperty DataProviderProperty =
            BindableProperty.CreateAttached(
                nameof(DataProvider),
                typeof(DataProvider),
                typeof(CollectionView),
                null, BindingMode.OneWay, null, null,
                (b, o, n) =>
                {
                    // Reading the controller here creates it when the property is first set; its
                    // property changed handler then does the real work.
                    var collectionViewPresenter = GetCollectionViewController(b);
                },
                null, null);

        /// <summary>
        /// The backing store for the isradiobuttonvisible attached property
        /// </summary>
        public static readonly BindableProperty IsRadioButtonVisibleProperty =
            BindableProperty.CreateAttached(
                "IsRadioButtonVisible",
                typeof(bool),
                typeof(CollectionView),
                true, BindingMode.OneWay, null, null,
                (b, o, n) =>
                {
                    var collectionViewPresenter = GetCollectionViewController(b);
                }, null, null);

        /// <summary>
        /// The backing store for the itemactions attached property
        /// </summary>
        public static readonly BindableProperty ItemActionsSourceProperty =
            BindableProperty.CreateAttached(
                "ItemActionsSource",
                typeof(IEnumerable<ItemAction>),
                typeof(CollectionView),
                null, BindingMode.OneWay, null, null,
                (b, o, n) =>
                {
                    var collectionViewPresenter = GetCollectionViewController(b);
                }
                , null, null);

        /// <summary>
        /// The backing store for the IsSeparatorVisible attached property
        /// </summary>
        public static readonly BindableProperty IsSeparatorVisibleProperty =
            BindableProperty.CreateAttached(
                "IsSeparatorVisible",
                typeof(bool),
                typeof(CollectionView),
                true, BindingMode.OneWay, null, null,
                (b, o, n) =>
                {
                    var collectionViewPresenter = GetCollectionViewController(b);
                }, null, null);

        /// <summary>
        /// The backing store for the emptyitemssourcetext attached property
        /// </summary>
        public static readonly BindableProperty EmptyItemsSourceTextProperty =
            BindableProperty.CreateAttached(
                "EmptyItemsSourceText",
                typeof(string),
                typeof(CollectionView),
                Strings.NoDataFound, BindingMode.OneWay, null, null,
                (b, o, n) =>
                {
                    var collectionViewPresenter = GetCollectionViewController(b);
                },
                null, null);

        /// <summary>
        /// The backing store for the FooterView attached property
        /// </summary>
        public static readonly BindableProperty FooterViewProperty =
            BindableProperty.CreateAttached(
                "FooterView",
                typeof(View),
                typeof(CollectionView),
                null, BindingMode.OneWay, null, null,
                (b, o, n) =>
                {
                    var collectionViewPresenter = GetCollectionViewController(b);
                }, null, null);

        /// <summary>
        /// The backing store for the ShowFooterView attached property
        /// </summary>
        public static readonly BindableProperty ShowFooterViewProperty =
            BindableProperty.CreateAttached(
                "ShowFooterView",
                typeof(bool),
                typeof(CollectionView),
                true, BindingMode.OneWay, null, null,
                (b, o, n) =>
                {
                    var collectionViewPresenter = GetCollectionViewController(b);
                }, null, null);

        /// <summary>
        /// The backing store for the isattached attached property
        /// </summary>
        public static readonly BindableProperty IsAttachedProperty =
            BindableProperty.CreateAttached(
                "IsAttached",
                typeof(bool),
                typeof(CollectionView),
                false, BindingMode.OneWay, null, null,
                (b, o, n) =>
                {
                    var collectionViewPresenter = GetCollectionViewController(b);
                }, null, null);

        /// <summary>
        /// The first call for a given view creates its controller, together with its empty view,
        /// footer and event handlers.
        /// </summary>
        internal static CollectionViewController GetCollectionViewController(BindableObject bindable)
        {
            return (CollectionViewController)bindable.GetValue(CollectionViewControllerProperty);
        }

        /// <summary>
        /// Gets the attached value for the data provider attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns the <see cref="ZenreNor.Mobile.Core.Data.DataProvider"/> of <paramref name="collectionView"/>.</returns>
        public static DataProvider GetDataProvider(CollectionView collectionView) => (DataProvider)collectionView.GetValue(DataProviderProperty);

        /// <summary>
        /// Sets the attached value for the data provider attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value on.</param>
        /// <param name="value">Value to set the attached property on.</param>
        public static void SetDataProvider(CollectionView collectionView, DataProvider value) => collectionView.SetValue(DataProviderProperty, value);

        /// <summary>
        /// Gets the attached value for the IsRadioButtonVisible attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns true when the radiobutton should be visible; else false.</returns>
        public static bool GetIsRadioButtonVisible(CollectionView collectionView) => (bool)collectionView.GetValue(IsRadioButtonVisibleProperty);
        /// <summary>
        /// Sets the attached value for the IsRadioButtonVisible attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value on.</param>
        /// <param name="value">Value to set the attached property on.</param>
        public static void SetIsRadioButtonVisible(CollectionView collectionView, bool value) => collectionView.SetValue(IsRadioButtonVisibleProperty, value);

        /// <summary>
        /// Gets the attached value for the actions attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns the actions that can be performed on the items.</returns>
        public static IEnumerable<ItemAction> GetItemActionsSource(CollectionView collectionView) => (IEnumerable<ItemAction>)collectionView.GetValue(ItemActionsSourceProperty);
        /// <summary>
        /// Sets the attached value for the actions attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value on.</param>
        /// <param name="value">Value to set the attached property on.</param>
        public static void SetItemActionsSource(CollectionView collectionView, IEnumerable<ItemAction> value) => collectionView.SetValue(ItemActionsSourceProperty, value);

        /// <summary>
        /// Gets the attached value for the IsSeparatorVisible attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns the value of the attached property.</returns>
        public static bool GetIsSeparatorVisible(CollectionView collectionView) => (bool)collectionView.GetValue(IsSeparatorVisibleProperty);
        /// <summary>
        /// Sets the attached value for the IsSeparatorVisible attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value on.</param>
        /// <param name="value">Value to set the attached property on.</param>
        public static void SetIsSeparatorVisible(CollectionView collectionView, bool value) => collectionView.SetValue(IsSeparatorVisibleProperty, value);

        /// <summary>
        /// Gets the attached value for the IsAttached attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns true if the attached property is attached; else false.</returns>
        public static bool GetIsAttached(CollectionView collectionView) => (bool)collectionView.GetValue(IsAttachedProperty);
        /// <summary>
        /// Sets the attached value for the IsAttached attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value on.</param>
        /// <param name="value">Value to set the attached property on.</param>
        public static void SetIsAttached(CollectionView collectionView, bool value) => collectionView.SetValue(IsAttachedProperty, value);

        /// <summary>
        /// The backing store for the lookupprovider attached property
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly BindableProperty LookupProviderProperty =
            BindableProperty.CreateAttached(
                nameof(LookupProvider),
                typeof(LookupProvider),
                typeof(CollectionView),
                null);

        /// <summary>
        /// Gets the attached value for the lookupprovider attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns the <see cref="ZenreNor.Mobile.Core.Data.LookupProvider"/> of <paramref name="collectionView"/>.</returns>
        public static LookupProvider GetLookupProvider(CollectionView collectionView) => (LookupProvider)collectionView.GetValue(LookupProviderProperty);
        /// <summary>
        /// Private, so the lookup provider can only be set through the bindable property itself.
        /// </summary>
        private static void SetLookupProvider(CollectionView collectionView, LookupProvider value) => collectionView.SetValue(LookupProviderProperty, value);

        /// <summary>
        /// Gets the attached value for the EmptyItemsSourceText attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns the value of the attached property.</returns>
        public static string GetEmptyItemsSourceText(CollectionView collectionView) => (string)collectionView.GetValue(EmptyItemsSourceTextProperty);
        /// <summary>
        /// Sets the attached value for the emptyItemsSourceText attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value on.</param>
        /// <param name="value">Value to set the attached property on.</param>
        public static void SetEmptyItemsSourceText(CollectionView collectionView, string value) => collectionView.SetValue(EmptyItemsSourceTextProperty, value);

        /// <summary>
        /// Gets the attached value for the FooterView attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns the View`inside the FooteView</returns>
        public static View GetFooterView(CollectionView collectionView) => (View)collectionView.GetValue(FooterViewProperty);
        /// <summary>
        /// Sets the attached value for the FooterView attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value on.</param>
        /// <param name="value">Value to set the attached property on.</param>
        public static void SetFooterView(CollectionView collectionView, View value) => collectionView.SetValue(FooterViewProperty, value);

        /// <summary>
        /// Gets the attached value for the ShowFooterView attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns the value of the attached property.</returns>
        public static bool GetShowFooterView(CollectionView collectionView) => (bool)collectionView.GetValue(ShowFooterViewProperty);
        /// <summary>
        /// Sets the attached value for the ShowFooterView attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value on.</param>
        /// <param name="value">Value to set the attached property on.</param>
        public static void SetShowFooterView(CollectionView collectionView, bool value) => collectionView.SetValue(ShowFooterViewProperty, value);

        /// <summary>
        /// The backing store for the SimpleItemTemplate attached property
        /// </summary>
        public static readonly BindableProperty SimpleItemTemplateProperty =
            BindableProperty.CreateAttached(
                "SimpleItemTemplate",
                typeof(DataTemplate),
                typeof(CollectionView),
                null, BindingMode.OneWay, null, null,
                (b, o, n) =>
                {
                    var collectionViewPresenter = GetCollectionViewController(b);
                }, null, null);

        /// <summary>
        /// Gets the attached value for the SimpleItemTemplate attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value from.</param>
        /// <returns>Returns the value of the attached property.</returns>
        public static DataTemplate GetSimpleItemTemplate(CollectionView collectionView) => (DataTemplate)collectionView.GetValue(SimpleItemTemplateProperty);
        /// <summary>
        /// Sets the attached value for the SimpleItemTemplate attached property on the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the attached value on.</param>
        /// <param name="value">Value to set the attached property on.</param>
        public static void SetSimpleItemTemplate(CollectionView collectionView, DataTemplate value) => collectionView.SetValue(SimpleItemTemplateProperty, value);

        /// <summary>
        /// Gets whether presentation templates may be generated for the item template of the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to get the value from.</param>
        /// <returns>Returns true if generation is allowed; else false.</returns>
        internal static bool GetAllowPresentationTemplateGeneration(CollectionView collectionView) => GetCollectionViewController(collectionView).AllowPresentationTemplateGeneration;
        /// <summary>
        /// Sets whether presentation templates may be generated for the item template of the passed-in <paramref name="collectionView"/>
        /// </summary>
        /// <param name="collectionView">View where to set the value on.</param>
        /// <param name="value">Value to set.</param>
        internal static bool SetAllowPresentationTemplateGeneration(CollectionView collectionView, bool value) => GetCollectionViewController(collectionView).AllowPresentationTemplateGeneration = value;
        #endregion

        #region Logic

        /// <summary>
        /// All logic of the attached properties
        /// </summary>
        internal class CollectionViewController : Notifier
        {
            CollectionViewStatus _collectionViewStatus;

            readonly Dictionary<string, PresentationTemplate> _retrievedPresentationTemplates = new Dictionary<string, PresentationTemplate>();
            readonly CollectionView _collectionView;
            readonly SemaphoreSlim _fetchMoreDataSemaphoreSlim = new SemaphoreSlim(1);

            DataProvider _oldDataProvider;
            ILookupProvider _oldLookUpProvider;
            bool _isFetchingMoreData;
            DataTemplate _collectionItemViewTemplate;

            /// <summary>
            /// Constructor of CollectionViewAttached property
            /// </summary>
            /// <param name="collectionView">CollectionView element on which to attach</param>
            internal CollectionViewController(CollectionView collectionView)
            {
                _collectionView = collectionView;
                // Ten items before the end, more data is requested, both by the built-in threshold
                // event and by the UWP scroll check.
                _collectionView.RemainingItemsThreshold = 10;

                // The controller is the binding context of the empty view, so its templates can
                // bind to the status and the empty text.
                _collectionView.EmptyView = _collectionView.CreateViewFromDataTemplate(
                Xamarin.Forms.Application.Current.Resources["CollectionViewEmptyViewDataTemplate"] as DataTemplate, this);

                // On UWP no footer is made here; it is made only when ShowFooterView changes or
                // when SetFooter is called.
                if (Device.RuntimePlatform != Device.UWP)
                {
                    // Create new instance so a ScrollTo action will work
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // Assigned later on the main thread, after the constructor has returned.
                        _collectionView.Footer = _collectionView.CreateViewFromDataTemplate(
                            Xamarin.Forms.Application.Current.Resources["CollectionViewFooterDataTemplate"] as DataTemplate, this);
                    });
                }

                // All property changes of the list view, including the attached ones, are handled
                // through this one handler.
                _collectionView.PropertyChanged += OnCollectionViewPropertyChanged;
                _collectionView.ChildRemoved += OnCollectionViewChildRemoved;
            }

            private void OnCollectionViewChildRemoved(object sender, ElementEventArgs e)
            {
                // Children that are removed and are disposable are disposed here, so the list view
                // owns the item views it creates.
                if (e.Element is IDisposable element)
                {
                    element.Dispose();
                }
            }

            /// <summary>
            /// Datasource to use.
            /// </summary>
            public DataProvider DataProvider => CollectionViewAttachedProperties.GetDataProvider(_collectionView);
            /// <summary>
            /// True when there should be RadioButtons on a selectable; else there should be Checkboxes.
            /// </summary>
            public bool IsRadioButtonVisible => CollectionViewAttachedProperties.GetIsRadioButtonVisible(_collectionView);
            /// <summary>
            /// Action you can perform on the items
            /// </summary>
            public IEnumerable<ItemAction> ItemActionsSource => CollectionViewAttachedProperties.GetItemActionsSource(_collectionView);

            /// <summary>
            /// Use this to change the visibility of the separtor between the cells.
            /// </summary>
            public bool IsSeparatorVisible => CollectionViewAttachedProperties.GetIsSeparatorVisible(_collectionView);

            /// <summary>
            /// Text to show to the user when there are no items in the datasource.
            /// </summary>
            public string EmptyItemsSourceText => CollectionViewAttachedProperties.GetEmptyItemsSourceText(_collectionView);

            /// <summary>
            /// View inside the FooterView
            /// </summary>
            public View FooterView => CollectionViewAttachedProperties.GetFooterView(_collectionView);

            /// <summary>
            /// Use this to change whether you want to show the footerview.
            /// </summary>
            public bool ShowFooterView => CollectionViewAttachedProperties.GetShowFooterView(_collectionView);

            /// <summary>
            /// Use this to set a template that will only show an empty grid on a cell.
            /// </summary>
            public DataTemplate SimpleItemTemplate => CollectionViewAttachedProperties.GetSimpleItemTemplate(_collectionView);

            internal bool AllowPresentationTemplateGeneration
            {
                // False when the item template does not support presentation templates.
                get => (_collectionView.ItemTemplate as ISupportsPresentationTemplate)?.AllowGeneration ?? false;
                set
                {
                    // Setting has no effect when the item template does not support presentation
                    // templates.
                    if (_collectionView.ItemTemplate is ISupportsPresentationTemplate supportsGenerationControlledPresentationTemplate)
                    {
                        supportsGenerationControlledPresentationTemplate.AllowGeneration = value;
                    }
                }
            }

            /// <summary>
            /// The CollectionView status.
            /// </summary>
            public CollectionViewStatus CollectionViewStatus
            {
                get => _collectionViewStatus;
                set => SetProperty(ref _collectionViewStatus, value);
            }

            /// <summary>
            /// Should be used to retrieve items from a lookup
            /// </summary>
            public LookupProvider LookupProvider => CollectionViewAttachedProperties.GetLookupProvider(_collectionView);

            /// <summary>
            /// Key is a combination of <see cref="ISupportsPresentationTemplate.ConnectionCharacteristic"/> and the Path of the <see cref="PresentationTemplate"/>
            /// Value is the <see cref="PresentationTemplate"/> retrieved from the server.
            /// </summary>
            internal Dictionary<string, PresentationTemplate> RetrievedPresentationTemplates => _retrievedPresentationTemplates;

            private void SetupLookupProvider(ILookupProvider lookupProvider)
            {
                void OnLookupProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
                {
                    if (e.PropertyName == nameof(LookupProvider.ServiceCaller.RetrievalStatus))
                    {
                        UpdateCollectionViewStatus(LookupProvider.ServiceCaller.RetrievalStatus);
                    }
                }

                void OnScrolled(object sender, ItemsViewScrolledEventArgs e)
                {
                    // Unlike the data provider handler, this one does not check for a fetch
                    // already running; the fetch handler checks that itself. With no ItemsSource
                    // the lifted comparison is false. Example: 30 items and a threshold of 10
                    // fetch from index 19 on.
                    if (e.LastVisibleItemIndex + 1 >= _collectionView.ItemsSource?.Cast<object>().Count() - _collectionView.RemainingItemsThreshold)
                    {
                        OnLookupRemainingItemsThresholdReached(_collectionView, EventArgs.Empty);
                    }
                }

                // Unlike the data provider, the old lookup provider is not disposed here; only the
                // handlers and binding of this controller are removed.
                if (_oldLookUpProvider != null)
                {
                    // The local handler is a new delegate on each call, so this removal does not
                    // detach the handler added in an earlier call.
                    _oldLookUpProvider.ServiceCaller.PropertyChanged -= OnLookupProviderPropertyChanged;

                    //remove the binding from the Data Provider
                    _collectionView.RemoveBinding(CollectionView.ItemsSourceProperty);

                    if (Device.RuntimePlatform == Device.UWP)
                    {
                        _collectionView.Scrolled -= OnScrolled;
                    }
                    else
                    {
                        _collectionView.RemainingItemsThresholdReached -= OnLookupRemainingItemsThresholdReached;
                    }

                    //reset the template
                    if (_collectionView.ItemTemplate is PresentationTemplateSelector presentationTemplateSelector)
                    {
                        // The template selector's service caller is cleared so that it no longer
                        // fetches templates through the old lookup.
                        presentationTemplateSelector.ServiceCaller = null;
                    }
                }

                _oldLookUpProvider = lookupProvider;
                if (lookupProvider != null)
                {
                    lookupProvider.ServiceCaller.PropertyChanged += OnLookupProviderPropertyChanged;

                    if (Device.RuntimePlatform == Device.UWP)
                    {
                        _collectionView.Scrolled += OnScrolled;
                    }
                    else
                    {
                        _collectionView.RemainingItemsThresholdReached += OnLookupRemainingItemsThresholdReached;
                    }

                    if (_collectionView.ItemTemplate is PresentationTemplateSelector presentationTemplateSelector)
                    {
                        presentationTemplateSelector.ServiceCaller = lookupProvider.ServiceCaller;
                    }
                }
            }

            private void OnCollectionViewPropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == DataProviderProperty.PropertyName)
                {
                    SetupDataProvider(DataProvider);
                }
                else if (e.PropertyName == ItemsView.ItemTemplateProperty.PropertyName)
                {
                    DetermineCollectionViewItemTemplate();
                }
                else if (e.PropertyName == SimpleItemTemplateProperty.PropertyName)
                {
                    // Setting the simple template raises ItemTemplate changed, and then the
                    // wrapping step skips it because the simple template is set.
                    _collectionView.ItemTemplate = SimpleItemTemplate;
                }
                else if (e.PropertyName == LookupProviderProperty.PropertyName)
                {
                    SetupLookupProvider(LookupProvider);
                }
                else if (e.PropertyName == ShowFooterViewProperty.PropertyName)
                {
                    if (ShowFooterView)
                    {
                        _collectionView.Footer = _collectionView.CreateViewFromDataTemplate(
                            Xamarin.Forms.Application.Current.Resources["CollectionViewFooterDataTemplate"] as DataTemplate, this);
                    }
                    else
                    {
                        _collectionView.Footer = null;
                    }
                }

                // Passed on so that bindings to the matching controller properties are refreshed.
                RaisePropertyChanged(e.PropertyName);
            }

            private void SetupDataProvider(DataProvider dataProvider)
            {
                void OnDataProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
                {
                    if (e.PropertyName == nameof(DataProvider.RetrievalStatus))
                    {
                        UpdateCollectionViewStatus(DataProvider.RetrievalStatus);
                    }
                }

                void OnScrolled(object sender, ItemsViewScrolledEventArgs e)
                {
                    if (!_isFetchingMoreData)
                    {
                        // The comparison is lifted over a nullable count, so with no ItemsSource
                        // it is false and nothing is fetched. Example: 50 items and a threshold of
                        // 10 fetch once the item at index 39 or later is visible, since 39 + 1 >=
                        // 50 - 10.
                        if (e.LastVisibleItemIndex + 1 >= _collectionView.ItemsSource?.Cast<object>().Count() - _collectionView.RemainingItemsThreshold)
                        {
                            OnCollectionViewRemainingItemsThresholdReached(_collectionView, EventArgs.Empty);
                        }
                    }
                }

                // Before a new provider is attached, the old one is fully detached: the items
                // binding is removed, its handler is unhooked, it is disposed and the scroll or
                // threshold handler is removed. A provider set here is therefore owned by this
                // controller and is disposed when it is replaced.
                if (_oldDataProvider != null)
                {
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // On Android the items source value is cleared before the binding is
                        // removed, so the list no longer holds the old provider's collection.
                        _collectionView.ClearValue(CollectionView.ItemsSourceProperty);
                    }
                    _collectionView.RemoveBinding(CollectionView.ItemsSourceProperty);
                    _oldDataProvider.PropertyChanged -= OnDataProviderPropertyChanged;
                    ((IDisposable)_oldDataProvider).Dispose();

                    // UWP uses the Scrolled event with its own threshold check, while other
                    // platforms use the built-in RemainingItemsThresholdReached event. Attaching
                    // and detaching must take the same branch, or a handler stays subscribed.
                    if (Device.RuntimePlatform == Device.UWP)
                    {
                        // The local OnScrolled is a new delegate on each call, so removing it here
                        // does not remove the one added in an earlier call, and that handler stays
                        // subscribed.
                        _collectionView.Scrolled -= OnScrolled;
                    }
                    else
                    {
                        _collectionView.RemainingItemsThresholdReached -= OnCollectionViewRemainingItemsThresholdReached;
                    }
                }

                _oldDataProvider = dataProvider;
                if (dataProvider != null)
                {
                    // A null DataSource is shown as an empty list, so the empty state is reached
                    // instead of a null items source.
                    _collectionView.SetBinding(CollectionView.ItemsSourceProperty,
                        new Binding(nameof(dataProvider.DataSource))
                        { Source = dataProvider, TargetNullValue = new List<object>() });
                    // The status is taken from the provider's current retrieval status before its
                    // changes are followed, so a provider that has already loaded shows the right
                    // state at once.
                    UpdateCollectionViewStatus(dataProvider.RetrievalStatus);
                    dataProvider.PropertyChanged += OnDataProviderPropertyChanged;

                    if (Device.RuntimePlatform == Device.UWP)
                    {
                        _collectionView.Scrolled += OnScrolled;
                    }
                    else
                    {
                        _collectionView.RemainingItemsThresholdReached += OnCollectionViewRemainingItemsThresholdReached;
                    }
                }

                // Runs even when the provider is null, so the item template is wrapped once any
                // provider has been set.
                DetermineCollectionViewItemTemplate();
            }

            private void DetermineCollectionViewItemTemplate()
            {
                // IsSet tells an item template cleared on purpose apart from one never set, so an
                // explicit null template is left alone.
                bool isItemTemplateSet = _collectionView.IsSet(ItemsView.ItemTemplateProperty);
                var itemTemplate = _collectionView.ItemTemplate;
                // Wrapping is skipped when a simple item template is in use, when the template is
                // already the wrapper this controller made, and when the template was set to null
                // on purpose. The second check stops the wrapper from being wrapped again when its
                // own assignment raises ItemTemplate changed.
                if (SimpleItemTemplate == null && !(_collectionItemViewTemplate != null && itemTemplate == _collectionItemViewTemplate) &&
                    !(isItemTemplateSet && itemTemplate == null))
                {
                    // The current template becomes the content template of a CollectionItemView,
                    // and the wrapper is kept so that it is known again later.
                    _collectionView.ItemTemplate = _collectionItemViewTemplate = new DataTemplate(() => new CollectionItemView { ContentTemplate = itemTemplate });
                }
            }

            /// <summary>
            /// Updates the CollectionViewStatus
            /// </summary>
            protected void UpdateCollectionViewStatus(DataRetrievalStatus dataRetrievalStatus)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    CollectionViewStatus = CollectionViewStatus.Loading;
                    switch (dataRetrievalStatus)
                    {
                        case DataRetrievalStatus.RetrievingData:
                            if (_isFetchingMoreData)
                            {
                                CollectionViewStatus = CollectionViewStatus.LoadingMoreData;
                            }
                            break;
                        case DataRetrievalStatus.DataRetrieved:
                            if (_collectionView.ItemsSource?.Cast<object>().Any() == true)
                            {
                                CollectionViewStatus = CollectionViewStatus.Content;
                            }
                            else
                            {
                                CollectionViewStatus = CollectionViewStatus.Empty;
                            }
                            break;
                        case DataRetrievalStatus.DataRetrievalFaulted:
                            // With items already shown, a failure becomes Exception so that the
                            // items stay visible; with no items it becomes Error.
                            if (_collectionView.ItemsSource?.Cast<object>().Any() == true)
                            {
                                CollectionViewStatus = CollectionViewStatus.Exception;
                            }
                            else
                            {
                                CollectionViewStatus = CollectionViewStatus.Error;
                            }
                            break;
                        case DataRetrievalStatus.DataRetrievalNotInitiated:
                            // A None status counts as empty only once the bound view model is
                            // initialized; before that the list stays at Loading.
                            if (_collectionView.BindingContext is ViewModel viewModel && viewModel.IsInitialized)
                            {
                                CollectionViewStatus = CollectionViewStatus.Empty;
                            }
                            break;
                        case DataRetrievalStatus.DataNotAvailable:
                            CollectionViewStatus = CollectionViewStatus.NoConnection;
                            break;
                        case DataRetrievalStatus.DataRetrievalCanceled:
                            CollectionViewStatus = CollectionViewStatus.OperationCancelled;
                            break;
                        default:
                            // A new value of DataRetrievalStatus must get a case here, or it
                            // throws on the main thread.
                            throw new NotSupportedException("Unknown DataRetrievalStatus");
                    }
                });
            }

            private async void OnLookupRemainingItemsThresholdReached(object sender, EventArgs e)
            {
                // The flag is set before the await so that a second threshold event during the
                // wait returns here and does not queue another fetch. Nothing is fetched unless
                // the lookup service caller is a pager that reports more data.
                if (_isFetchingMoreData || !(LookupProvider?.ServiceCaller is IPager pager && pager.CanFetchMoreData()))
                {
                    return;
                }

                _isFetchingMoreData = true;
                await _fetchMoreDataSemaphoreSlim.WaitAsync();
                try
                {
                    var dataSourceAdditions = await LookupProvider.FetchMoreAsync();
                    if (ServiceLocator.Default.GetService<IDeviceInfo>().DevicePlatform == PlatformType.UWP)
                    {
                        // On UWP the data source is replaced by one new collection that holds old
                        // and new items, so the list sees one reset and not one change per added
                        // item. On other platforms the items are added one by one to the existing
                        // collection.
                        LookupProvider.DataSource = new ObservableCollection<IObjectModel>(LookupProvider.DataSource.Concat(dataSourceAdditions));
                    }
                    else
                    {
                        foreach (var item in dataSourceAdditions)
                        {
                            LookupProvider.DataSource.Add(item);
                        }
                    }
                }
                finally
                {
                    // Release and flag reset sit in finally so that a failed fetch does not block
                    // all later fetches. A thrown exception still escapes this async void handler.
                    _fetchMoreDataSemaphoreSlim.Release();
                    _isFetchingMoreData = false;
                }
            }

            private async void OnCollectionViewRemainingItemsThresholdReached(object sender, EventArgs e)
            {
                if (!_isFetchingMoreData)
                {
                    // The flag is set only after the semaphore is acquired, so two events that
                    // arrive before the first one sets it both pass the check and run one after
                    // the other, not side by side.
                    await _fetchMoreDataSemaphoreSlim.WaitAsync();
                    _isFetchingMoreData = true;
                    try
                    {
                        // DataProvider is read again at this point, so if the provider was
                        // replaced while waiting, the new provider is the one asked for more data.
                        await DataProvider.FetchMoreDataAsync();
                    }
                    finally
                    {
                        _isFetchingMoreData = false;
                        _fetchMoreDataSemaphoreSlim.Release();
                    }
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the FooterView.
        /// Should be called from the codebehind.
        /// </summary>
        /// <param name="collectionView">View where to set the FooterView on.</param>
        public static void SetFooter(CollectionView collectionView)
        {
            // Posted to the main thread, as the constructor does, with the controller as the
            // footer's binding context.
            Device.BeginInvokeOnMainThread(() =>
            {
                collectionView.Footer = collectionView.CreateViewFromDataTemplate(
                    Xamarin.Forms.Application.Current.Resources["CollectionViewFooterDataTemplate"] as DataTemplate, GetCollectionViewController(collectionView));
            });
        }

        /// <summary>
        /// Resource keys for the unchecked and checked images, in that order.
        /// </summary>
        internal static readonly KeyValuePair<string, string> RadioboxIndicatorSourcePair = new KeyValuePair<string, string>("RadioboxUncheckedImageSource", "RadioboxCheckedImageSource");

        internal static readonly KeyValuePair<string, string> CheckboxIndicatorSourcePair = new KeyValuePair<string, string>("CheckboxUncheckedImageSource", "CheckboxCheckedImageSource");

        #endregion
    }
}
