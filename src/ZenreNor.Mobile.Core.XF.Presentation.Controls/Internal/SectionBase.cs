using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.AttachedProperties;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.VisualTreeHelper;
using ZenreNor.MacAllan;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal
{
    /// <summary>
    /// A layout that represents a collection of partial screens.
    /// Supported templates: <see cref="RootCollectionView"/>, <see cref="RootWhiteboardView"/>
    /// </summary>
    [ContentProperty(nameof(VisibleChildren))]
    public class SectionBase : TemplatedView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SectionBase"/> class.
        /// </summary>
        public SectionBase()
        {
            // Only the read-only wrappers are public; OnToolbarItemsCollectionChanged alone writes
            // the backing lists.
            PrimaryToolbarItems = new ReadOnlyObservableCollection<ToolbarItem>(_primaryToolbarItems = new ObservableCollection<ToolbarItem>());
            SecondaryToolbarItems = new ReadOnlyObservableCollection<ToolbarItem>(_secondaryToolbarItems = new ObservableCollection<ToolbarItem>());

            var toolbarItems = new ObservableCollection<ToolbarItem>();
            // All changes to ToolbarItems pass through this handler, which splits items into the
            // primary and secondary groups.
            toolbarItems.CollectionChanged += OnToolbarItemsCollectionChanged;
            ToolbarItems = toolbarItems;

            // The secondary items open as an action sheet, as ItemActionButton shows its actions; choosing one
            // activates it as the toolbar would.
            ShowSecondaryToolbarItemsCommand = new AsyncCommand(obj => ServiceLocator.Default.GetService<INavigationService>().ShowActionSheetAsync(EffectiveTitle, null, null,
                SecondaryToolbarItems.Select(item => new ActionSheetItem(item.Text, null, _ => ((IMenuItemController)item).Activate())).ToList(), true));

            VisualTreeHelperXamarinExtension.GetParent(this, (CoreContentPage parent) =>
            {
                ParentContentPage = parent;
                // A page that is already disposed gets no handlers, and its content is not
                // published.
                if (ParentContentPage.IsDisposed)
                {
                    return;
                }

                // Publishing the page content drives the subscriptions made in CoerceContentValue
                // and OnContentChanging.
                ParentPageContentObservable.Value = parent.Content;

                // The page has already appeared, so its Appearing event will not fire for this
                // appearance and the content is told now.
                if (ParentContentPage.HasAppeared)
                {
                    OnAppearing(parent, EventArgs.Empty);
                }

                ParentContentPage.Appearing += OnAppearing;
                ParentContentPage.Disappearing += OnDisappearing;
                ParentContentPage.Disposing += OnDisposing;
            });

            // The multi-binding keeps EffectiveTitle current as any of its four sources changes.
            InitializeEffectiveTitle();
        }

        #region BindableProperties

        [EditorBrowsable(EditorBrowsableState.Never)]
#pragma warning disable CA1805, 618
        private static readonly BindableProperty EffectiveTitleProperty = BindableProperty.Create(nameof(EffectiveTitle), typeof(string), typeof(SectionBase));
#pragma warning restore CA1805, 618
        /// <summary>
        /// Gets the title that is shown for this section.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string EffectiveTitle
        {
            get => (string)GetValue(EffectiveTitleProperty);
            private set => SetValue(EffectiveTitleProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="ShowTitle"/> bindable property
        /// </summary>
        public static readonly BindableProperty ShowTitleProperty = BindableProperty.Create(nameof(ShowTitle), typeof(bool), typeof(SectionBase), true);

        /// <summary>
        /// Gets or sets a value indicating whether the title of the content should be shown.
        /// By default the title is shown.
        /// </summary>
        public bool ShowTitle
        {
            get => (bool)GetValue(ShowTitleProperty);
            set => SetValue(ShowTitleProperty, value);
        }

        private sealed class TitleConverter : IMultiValueConverter
        {
            private static TitleConverter _instance;
            private TitleConverter()
            {
            }

            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The values come in the order InitializeEffectiveTitle adds its bindings:
                // ShowTitle, Title, Content.Title, ActionLink. The section's own Title wins, then
                // the content's title, then the link text, and empty strings are skipped. For
                // example, Title "" with Content.Title "Orders" gives "Orders". When ShowTitle is
                // false the result is always null.
                if ((bool)values[0])
                {
                    if (values[1] is string viewTitle && !string.IsNullOrEmpty(viewTitle))
                    {
                        return viewTitle;
                    }

                    if (values[2] is string contentTitle && !string.IsNullOrEmpty(contentTitle))
                    {
                        return contentTitle;
                    }

                    if (values[3] is ActionLink actionLink && !string.IsNullOrEmpty(actionLink.Text))
                    {
                        return actionLink.Text;
                    }
                }

                return null;
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// One shared instance serves every section because the converter holds no state.
            /// </summary>
            public static TitleConverter Instance => _instance ?? (_instance = new TitleConverter());
        }
        /// <summary>
        /// Identifies the <see cref="ActionLink"/> bindable property
        /// </summary>
        public static readonly BindableProperty ActionLinkProperty = BindableProperty.CreateAttached(nameof(ActionLink), typeof(ActionLink), typeof(SectionBase), default(ActionLink), propertyChanged: OnActionLinkChanged);

        /// <summary>
        /// Gets or sets the action link from which the content is resolved.
        /// </summary>
        public ActionLink ActionLink
        {
            get => (ActionLink)GetValue(ActionLinkProperty);
            set => SetValue(ActionLinkProperty, value);
        }

        /// <summary>
        /// Property-changed callbacks cannot be awaited, so Content is only set once resolution has
        /// finished.
        /// </summary>
        private static async void OnActionLinkChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var actionLinkToEvaluate = newValue as ActionLink;

            // The link runs once the page being built (the section's binding is set while it is built) has been pushed,
            // so a link that shows a page of its own shows it on top of this one.
            await Task.Yield();
            var value = actionLinkToEvaluate == null ? null : await ViewFromActionLinkAsync(actionLinkToEvaluate);

            // The resolved pair, not a View, is stored here; CoerceContentValue turns it into its
            // view, which is why ContentProperty is declared as object. A null link stores null,
            // which coercion turns into VisibleLayout.
            bindable.SetValue(ContentProperty, value);
        }

        private static async Task<IViewViewModelPair> ViewFromActionLinkAsync(ActionLink actionLink)
        {
            // The action is resolved without its Can filters, and the flag is set back once the
            // result is known.
            actionLink.SkipCanFilters = true;
            using (var logger = new ActionLinkExecutionLogger(actionLink))
            {
                logger.BlockLoggingForNextActionWithSameUri();
                var result = await actionLink.ActionResultFromActionAsync();
                actionLink.SkipCanFilters = false;

                // An IShowViewResult is resolved by running a new link built from its view URI and
                // parameters, while a ViewResult already carries the pair. Any other result gives
                // null, so the section falls back to VisibleLayout.
                if (result is IShowViewResult viewResult)
                {
                    var viewActionLink = ActionLinkFactory.Create(viewResult.ViewUri, viewResult.ViewResultParameters);
                    viewActionLink.SkipCanFilters = true;
                    return await viewActionLink.ExecuteAsync<IViewViewModelPair>();
                }

                if (result is ViewResult presetViewResult)
                {
                    return presetViewResult.Execute();
                }
            }

            return null;
        }

        /// <summary>
        /// Identifies the <see cref="Content"/> bindable property
        /// </summary>
#pragma warning disable RCS1035, 618
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(
            nameof(Content),
            typeof(object),
            typeof(SectionBase),
            default(View),
            propertyChanged: (b, o, n) => ((SectionBase) b).OnContentChanged((View) o, (View) n),
            propertyChanging: (b, o, n) => ((SectionBase) b).OnContentChanging((View) o, (View) n),
            coerceValue: (b, v) => ((SectionBase) b).CoerceContentValue(v),
            defaultValueCreator: (b) => ((SectionBase) b).VisibleLayout);

        /// <summary>
        /// Gets or sets the content that is shown in this section.
        /// </summary>
        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        private object CoerceContentValue(object value)
        {
            if (value is IViewViewModelPair viewViewModelPair)
            {
                if (viewViewModelPair.IsViewCreated)
                {
                    View view = (View) viewViewModelPair.View;
                    // Return view if it's already set
                    if (view.Parent == this)
                    {
                        return view;
                    }
                    if (view.Parent != null)
                    {
                        // Create a new ViewViewModelPair based on the given ViewViewModelPair if the view is already set.
                        viewViewModelPair.GenerateNewViewViewModel();
                    }
                }

                var viewModel = (ViewModel) viewViewModelPair.ViewModel;
                // Coercion is synchronous, so initialization is started without awaiting it; the
                // continuation runs only if it faults.
                if (!viewModel.IsInitialized)
                {
                    viewViewModelPair.InitializeViewModelAsync().ContinueWith(tsk =>
                    {
                        ServiceLocator.Default.GetOptionalService<ILogService>()?.LogException(tsk.Exception);
                        // To preserve the exception so that the platform-specific crash reporting can see it
                        // we explicitly throw it again on the main thread.
                        // More info: https://github.com/xamarin/Xamarin.Forms/issues/4813
                        Device.BeginInvokeOnMainThread(() => throw tsk.Exception);
                    }, TaskContinuationOptions.OnlyOnFaulted);
                }

                // The view model's activity indicator follows the page content's view model,
                // concealed. The page content's BindingContext must be a ViewModel for this cast.
                // The observable is null once the page is disposing, so no subscription is made
                // then.
                ParentPageContentObservable
                    ?.Observable
                    .Subscribe(content =>
                    {
                        viewModel.ActivityIndicatorContext = ((ViewModel) content.BindingContext).ActivityIndicatorContext.Concealed();
                    });

                // The view model is attached before the view is returned, so the view already has
                // its context when it becomes Content.
                viewViewModelPair.View.SetViewModel(viewViewModelPair.ViewModel);
                return viewViewModelPair.View;
            }

            // Anything that is neither a pair nor a View, including null, becomes VisibleLayout,
            // so clearing Content shows VisibleChildren again.
            return value as View ?? VisibleLayout;
        }

        /// <summary>
        /// Called when the Content is changed
        /// </summary>
        /// <param name="oldView">The old content value.</param>
        /// <param name="newView">The new content value.</param>
        public virtual void OnContentChanging(View oldView, View newView)
        {
            // The old view's toolbar items and bindings are detached before the new view adds its
            // own, because both feed the same ToolbarItems collection.
            if (oldView is RootTemplatedView oldRootTemplatedView)
            {
                oldRootTemplatedView.Parent = null;
                oldRootTemplatedView.ToolbarItems.ForEach(item => ToolbarItems.Remove(item));
                if (oldRootTemplatedView.ToolbarItems is ObservableCollection<ToolbarItem> observableCollection)
                {
                    observableCollection.CollectionChanged -= OnRootTemplatedViewToolbarItemsChanged;
                }

                RemoveBinding(TitleProperty);
                RemoveBinding(IconImageSourceProperty);
                RemoveBinding(BindableObjectAttachedProperties.ExpanderViewStyleProperty);
                RemoveBinding(IsVisibleProperty);
            }

            if (newView is RootTemplatedView newRootTemplatedView)
            {
                // The icon is taken from the content only when the section has no icon of its own.
                if (IconImageSource == null && !IsSet(IconImageSourceProperty))
                {
                    SetBinding(IconImageSourceProperty, new Binding(IconImageSourceProperty.PropertyName, source: newRootTemplatedView));
                }

                if (newRootTemplatedView is RootCollectionView rootCollectionView)
                {
                    // An explicit value on the section wins. Otherwise the mode follows the page
                    // content whenever that content is a RootCollectionView.
                    if (IsAdvancedModeEnabled != null)
                    {
                        rootCollectionView.IsAdvancedModeEnabled = IsAdvancedModeEnabled.Value;
                    }
                    else
                    {
                        ParentPageContentObservable
                            ?.Observable
                            .Subscribe(content =>
                            {
                                if (content is RootCollectionView parentRootCollectionView)
                                {
                                    rootCollectionView.IsAdvancedModeEnabled = parentRootCollectionView.IsAdvancedModeEnabled;
                                }
                            });
                    }
                }

                newRootTemplatedView.Parent = null;

                ConfigureStyle(newRootTemplatedView);

                // There should be only a single binding context for the toolbar items, but the UI is not updated
                // when the toolbaritems are added to the collection and then the bindingcontext is set
                newRootTemplatedView.ToolbarItems.ForEach(item => ToolbarItems.Add(item));
                // Later additions and removals on the content's toolbar collection are mirrored
                // into ToolbarItems.
                if (newRootTemplatedView.ToolbarItems is ObservableCollection<ToolbarItem> observableCollection)
                {
                    observableCollection.CollectionChanged += OnRootTemplatedViewToolbarItemsChanged;
                }

                newRootTemplatedView.SetParentPageType(GetType());

                // Section visibility follows the data provider's availability unless IsVisible was
                // set explicitly on the section.
                if (newRootTemplatedView.BindingContext is ViewModel viewModel && !IsSet(IsVisibleProperty))
                {
                    SetBinding(IsVisibleProperty, new Binding(nameof(viewModel.DataProvider.IsAvailable), source: viewModel.DataProvider));
                }
            }
        }

        /// <summary>
        /// Only Add and Remove are mirrored from the content's toolbar collection.
        /// </summary>
        private void OnRootTemplatedViewToolbarItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var toolbarItem in e.NewItems.Cast<ToolbarItem>())
                {
                    ToolbarItems.Add(toolbarItem);
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var toolbarItem in e.OldItems.Cast<ToolbarItem>())
                {
                    ToolbarItems.Remove(toolbarItem);
                }
            }
        }

        /// <summary>
        /// Configures style for the given <paramref name="rootTemplatedView"/>.
        /// Can be overwritten to add custom style.
        /// </summary>
        /// <param name="rootTemplatedView">The <see cref="RootTemplatedView"/> for which the styling should be done.</param>
        public virtual void ConfigureStyle(RootTemplatedView rootTemplatedView)
        {
        }

        /// <summary>
        /// Called when the <paramref name="newView"/> is set
        /// </summary>
        /// <param name="oldView">The old content value.</param>
        /// <param name="newView">The new content value.</param>
        private void OnContentChanged(View oldView, View newView)
        {
            (oldView as RootTemplatedView)?.OnDisappearing();
            if (newView is RootTemplatedView view)
            {
                // Content set before the page has appeared is shown later by the page's Appearing
                // handler, so OnAppearing runs only once per appearance.
                if (ParentContentPage?.HasAppeared ?? false)
                {
                    view.OnAppearing();
                }
            }

            // A RootTemplatedView keeps its own binding context; any other content inherits the
            // section's context.
            SetContentBindingContext();
        }

        /// <summary>
        /// Identifies the <see cref="HasBorder"/> bindable property
        /// </summary>
        public static readonly BindableProperty HasBorderProperty = BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(SectionBase), true);

        /// <summary>
        /// Gets or sets a value that defines if the partial screen has a border around it.
        /// Will be <see langword="true"/> by default.
        /// </summary>
        public bool HasBorder
        {
            get => (bool)GetValue(HasBorderProperty);
            set => SetValue(HasBorderProperty, value);
        }

        /// <summary>
        /// Identifies the <see cref="HasPadding"/> bindable property
        /// </summary>
        public static readonly BindableProperty HasPaddingProperty = BindableProperty.Create(nameof(HasPadding), typeof(bool), typeof(SectionBase), false);

        /// <summary>
        /// Gets or sets a value that defines if the partial screen has a padding.
        /// Will be <see langword="false"/> by default.
        /// </summary>
        public bool HasPadding
        {
            get => (bool)GetValue(HasPaddingProperty);
            set => SetValue(HasPaddingProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that defines if the partial screen is in advanced mode or not. By default this will depend on the parent
        /// <see cref="TemplatedView.IsAdvancedModeEnabled"/>.
        /// </summary>
        public bool? IsAdvancedModeEnabled { get; set; }

        /// <summary>
        /// Gets or sets a value that defines if the entire section can use extra space in the UI
        /// </summary>
        public bool ExtraLarge { get; set; }

        #endregion

        #region headerview

        /// <summary>
        /// Gets a collection of <see cref="T:Xamarin.Forms.ToolbarItem" /> instances to be shown.
        /// </summary>
        /// <value>A collection of <see cref="T:Xamarin.Forms.ToolbarItem" />.</value>
        public IList<ToolbarItem> ToolbarItems { get; }

        private readonly ObservableCollection<ToolbarItem> _primaryToolbarItems;

        /// <summary>
        /// Gets a collection of <see cref="T:Xamarin.Forms.ToolbarItem" /> instances to be shown, filtered by Order (Command Bar Primary + Deny).
        /// </summary>
        /// <value>A collection of <see cref="T:Xamarin.Forms.ToolbarItem" />.</value>
        public IReadOnlyCollection<ToolbarItem> PrimaryToolbarItems { get; }

        private readonly ObservableCollection<ToolbarItem> _secondaryToolbarItems;

        /// <summary>
        /// Gets a collection of <see cref="T:Xamarin.Forms.ToolbarItem" /> instances to be shown, filtered by Order (Command Bar Secondary).
        /// </summary>
        /// <value>A collection of <see cref="T:Xamarin.Forms.ToolbarItem" />.</value>
        public IReadOnlyCollection<ToolbarItem> SecondaryToolbarItems { get; }

        /// <summary>
        /// Determines whether this instance has toolbaritems.
        /// </summary>
        /// <returns><c>true</c> if this instance has toolbaritems; otherwise, <c>false</c>.</returns>
        public bool HasToolbarItems => ToolbarItems?.Any() ?? false;

        /// <summary>
        /// Determines whether this instance has secondary toolbaritems.
        /// </summary>
        /// <returns><c>true</c> if this instance has secondary toolbaritems; otherwise, <c>false</c>.</returns>
        public bool HasSecondaryToolbarItems => SecondaryToolbarItems?.Any() ?? false;

        /// <summary>
        /// Gets the command to show secondary toolbar items.
        /// </summary>
        /// <value>The show secondary toolbar items command.</value>
        public ICommand ShowSecondaryToolbarItemsCommand { get; }
        #endregion

        #region child managment

        /// <summary>
        /// At most this many items are shown in the primary group.
        /// </summary>
        private const int MaxPrimaryItems = 3;

        /// <summary>
        /// The layout where the visible child is shown in.
        /// </summary>
        public StackLayout VisibleLayout { get; set; } = new StackLayout { Spacing = 0 };

        /// <summary>
        /// Gets a collection of <see cref="T:Xamarin.Forms.View" /> instances to be shown.
        /// </summary>
        /// <value>A collection of <see cref="T:Xamarin.Forms.View" />.</value>
        public IList<View> VisibleChildren => VisibleLayout.Children;
        #endregion

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SetContentBindingContext();

            // Toolbar items may depend on the section's context, so they are updated whenever it
            // changes.
            ToolbarItems.ForEach(toolbarItem => SetToolbarItemBindingContext(toolbarItem));
        }

        private CoreContentPage ParentContentPage { get; set; }
        /// <summary>
        /// It stays empty until the parent page is found, and it is set to null when the page
        /// disposes.
        /// </summary>
        private ObservableValue<View> ParentPageContentObservable { get; set; } = new ObservableValue<View>();

        private void OnAppearing(object sender, EventArgs e)
        {
            (Content as RootTemplatedView)?.OnAppearing();
        }

        private void OnDisappearing(object sender, EventArgs e)
        {
            (Content as RootTemplatedView)?.OnDisappearing();
        }

        /// <summary>
        /// After this, ParentContentPage and ParentPageContentObservable are null, so handlers that
        /// check them with ?. do nothing.
        /// </summary>
        private void OnDisposing(object sender, EventArgs e)
        {
            (Content as RootTemplatedView)?.Dispose();

            // ToolbarItems is created as an ObservableCollection in the constructor, so this check
            // always matches.
            if (ToolbarItems is ObservableCollection<ToolbarItem> observableCollection)
            {
                observableCollection.CollectionChanged -= OnToolbarItemsCollectionChanged;
            }

            ParentContentPage.Appearing -= OnAppearing;
            ParentContentPage.Disappearing -= OnDisappearing;
            ParentContentPage.Disposing -= OnDisposing;
            ParentContentPage = null;
            ParentPageContentObservable = null;
        }

        private void OnToolbarItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (ToolbarItem item in args.NewItems.Cast<ToolbarItem>())
                {
                    // Items fill the primary group in the order they are added until it holds
                    // MaxPrimaryItems; after that every further item goes to the secondary group,
                    // whatever its Order. For example, five primary items added in turn give three
                    // primary and two secondary. Removing a primary item does not move an item
                    // back from the secondary group.
                    if (item.Order == ToolbarItemOrder.Secondary || PrimaryToolbarItems.Count == MaxPrimaryItems)
                    {
                        _secondaryToolbarItems.Add(item);
                    }
                    else
                    {
                        _primaryToolbarItems.Add(item);
                    }

                    SetToolbarItemBindingContext(item);
                }

                // An empty property name raises change for every property, so HasToolbarItems and
                // HasSecondaryToolbarItems bindings are refreshed too.
                OnPropertyChanged(string.Empty);
            }

            if (args.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (ToolbarItem item in args.OldItems.Cast<ToolbarItem>())
                {
                    // A non-secondary item may have spilled into the secondary group, so if it is
                    // not found in the primary group it is removed from the secondary group
                    // instead.
                    if (item.Order == ToolbarItemOrder.Secondary || !_primaryToolbarItems.Remove(item))
                    {
                        _secondaryToolbarItems.Remove(item);
                    }
                }

                OnPropertyChanged(string.Empty);
            }
        }

        private void InitializeEffectiveTitle()
        {
            var multiBind = new MultiBinding { Converter = TitleConverter.Instance };

            multiBind.Bindings.Add(new Binding(nameof(ShowTitle), source: this));
            multiBind.Bindings.Add(new Binding(nameof(Title), source: this)); //SectionBase.Title
            multiBind.Bindings.Add(new Binding("Content.Title", source: this)); //SectionBase.Content.Title
            multiBind.Bindings.Add(new Binding(nameof(ActionLink), source: this));
            SetBinding(EffectiveTitleProperty, multiBind);
        }

        private void SetContentBindingContext()
        {
            if (Content != null && Content is not RootTemplatedView)
            {
                Content.SetInheritedBindingContext(BindingContext);
            }
        }

        private void SetToolbarItemBindingContext(ToolbarItem toolbarItem)
        {
            // Items that belong to a RootTemplatedView keep any context they already have.
            // Secondary items keep theirs too; other items take the view's context. Items without
            // such a parent are adopted by the section and inherit its context.
            if (toolbarItem.Parent is RootTemplatedView rootTemplatedView)
            {
                if (toolbarItem.BindingContext != null || toolbarItem.Order == ToolbarItemOrder.Secondary)
                {
                    return;
                }

                toolbarItem.SetInheritedBindingContext(rootTemplatedView.BindingContext);
            }
            else
            {
                toolbarItem.Parent = this;
                toolbarItem.SetInheritedBindingContext(BindingContext);
            }
        }
    }
}
