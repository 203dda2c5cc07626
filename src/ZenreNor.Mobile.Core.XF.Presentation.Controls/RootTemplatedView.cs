/*
 * Forms the shared base for views hosted in a page or a section. It binds to view-model properties
 * and owns the toolbar items, floating action button items, overlay, filters, toast and keyboard
 * height, passing its binding context on to the child elements it owns. SetParentPageType must run
 * before the view gets a parent, or OnParentSet throws. Initialize sets up the floating action
 * button command and the minimalized pages once. OnAppearing and OnDisappearing come in pairs for
 * keyboard subscriptions and view-manager notices, and the explicit Dispose detaches collection
 * handlers, disposes the binding context, then calls the virtual Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Filtering;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.VisualTreeHelper;
using Xamarin.Forms;
using Command = ZenreNor.Mobile.Core.Commands.Command;
using ToastView = ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal.ToastView;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    ///     Abstract TemplatedView for Sections (audit & workprocess) and Pages.
    /// </summary>
    public abstract partial class RootTemplatedView : TemplatedView, IView, ISupportsViewManager, ISupportsInitializationViewFunctions, ISupportsFilter, IDisposable
    {
        #region Private members

        /// <summary>
        /// Bound in the constructor to the binding context's CommitCommand path; the property is
        /// private, so only that binding supplies its value.
        /// </summary>
        private static readonly BindableProperty CommitCommandProperty = BindableProperty.Create(nameof(CommitCommand), typeof(ICommand), typeof(RootTemplatedView), default(ICommand));

        /// <summary>
        /// Each value change calls the abstract OnModeChanged, so every subclass reacts to the view
        /// model's mode as the binding delivers it.
        /// </summary>
        private static readonly BindableProperty ModeProperty = BindableProperty.Create(nameof(Mode), typeof(ViewModelMode), typeof(RootTemplatedView), ViewModelMode.NotSet, propertyChanged: (b, o, n) => ((RootTemplatedView)b).OnModeChanged());

        /// <summary>
        /// The default is built per instance by DefaultOverlayView, so views never share one
        /// overlay; a null assignment is replaced by a fresh default in OnOverlayViewChanged.
        /// </summary>
        public static readonly BindableProperty OverlayViewProperty = BindableProperty.Create(
            nameof(OverlayView),
            typeof(OverlayView),
            typeof(RootTemplatedView),
            default(OverlayView),
            validateValue: null,
            propertyChanged: (b, o, n) => ((RootTemplatedView)b).OnOverlayViewChanged(),
            defaultValueCreator: (b) => ((RootTemplatedView)b).DefaultOverlayView());

        /// <summary>
        /// Bound in the constructor to the view model's IsOverlayViewVisible; only the binding sets
        /// it.
        /// </summary>
        private static readonly BindableProperty IsOverlayViewVisibleProperty = BindableProperty.Create(nameof(IsOverlayViewVisible), typeof(bool), typeof(RootTemplatedView), false);

        public static readonly BindableProperty IsSecondaryToolbarItemsVisibleProperty = BindableProperty.Create(nameof(IsSecondaryToolbarItemsVisible), typeof(bool), typeof(RootTemplatedView), true);

        public static readonly BindableProperty BadgeCountProperty = BindableProperty.Create(nameof(BadgeCount), typeof(int), typeof(RootTemplatedView));

        /// <summary>
        /// Each change of this flag shows or clears the connection-error toast through
        /// OnErrorDuringServiceCallChanged.
        /// </summary>
        private static readonly BindableProperty ErrorDuringServiceCallProperty =
            BindableProperty.Create(nameof(ErrorDuringServiceCall), typeof(bool), typeof(RootTemplatedView), propertyChanged: (b, o, n) => ((RootTemplatedView)b).OnErrorDuringServiceCallChanged());

        public static readonly BindableProperty TopViewProperty = BindableProperty.Create(nameof(TopView), typeof(View), typeof(RootTemplatedView));

        public static readonly BindableProperty BottomViewProperty = BindableProperty.Create(nameof(BottomView), typeof(View), typeof(RootTemplatedView));

        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.Create(nameof(HasNavigationBar), typeof(bool), typeof(RootTemplatedView), true);

        /// <summary>
        /// Appended to the type-based ViewId; the empty default leaves ViewId as the bare
        /// identifier.
        /// </summary>
        public static readonly BindableProperty ViewSubIdProperty = BindableProperty.Create(nameof(ViewSubId), typeof(string), typeof(RootTemplatedView), string.Empty);

        /// <summary>
        /// Read-only outside this class; it stays null unless Initialize finds minimalized pages
        /// allowed by both this view and the view manager.
        /// </summary>
        public static readonly BindablePropertyKey MinimalizedPagesPropertyKey = BindableProperty.CreateReadOnly(nameof(MinimalizedPages), typeof(IList), typeof(RootTemplatedView), default(IList));

        /// <summary>
        /// Stays null until SetupFloatingActionButtonCommand creates it; after that the same
        /// command instance is kept.
        /// </summary>
        private static readonly BindableProperty FloatingActionButtonCommandProperty = BindableProperty.Create(
            nameof(FloatingActionButtonCommand),
            typeof(ICommand),
            typeof(RootTemplatedView),
            default(ICommand));

        /// <summary>
        /// Bound two-way in the constructor, so a value set on the view is pushed back to the view
        /// model.
        /// </summary>
        public static readonly BindableProperty HideFloatingActionButtonProperty = BindableProperty.Create(nameof(HideFloatingActionButton), typeof(bool), typeof(RootTemplatedView), false);

        /// <summary>
        /// Filled from the template in OnApplyTemplate; FindNextErrorOrWarningMessageCommand
        /// scrolls it, so the command needs the template applied first.
        /// </summary>
        private ScrollView _scrollView;

        /// <summary>
        /// The sheet opens expanded only when local plus global items exceed this, e.g. 5 local + 4
        /// global = 9 expands, while 4 + 4 = 8 does not.
        /// </summary>
        private const int ItemCountToExpand = 8;

        /// <summary>
        /// Lazily filled with the type's full name by ViewId when empty.
        /// </summary>
        private string _viewId;
        private bool _isDisposed;
        /// <summary>
        /// Null until SetParentPageType runs; OnParentSet throws while it is still null.
        /// </summary>
        private ParentType? _parentType;
        private View _viewToFocusOnAppearing;
        /// <summary>
        /// Created on the first FAB command execution and reused, so later executions show the same
        /// sheet instance.
        /// </summary>
        private IPage _floatingActionButtonSheet;
        private FilterRoot _filters;
        private double _keyboardHeight;
        /// <summary>
        /// Guards OnAppearing and OnDisappearing so keyboard handlers are attached and removed at
        /// most once per appearance.
        /// </summary>
        private bool _hasAppeared;

        /// <summary>
        /// Resolved once per instance at construction; the as-cast yields null when the service
        /// returns anything other than an ObservableCollection, and then Initialize skips global
        /// FAB setup.
        /// </summary>
        private readonly ObservableCollection<IFloatingActionButtonItem> _globalFloatingActionButtonItems = ServiceLocator.Default
                                                                                                                          .GetService<IApplicationService>()
                                                                                                                          .GetGlobalFloatingActionButtonItems() as ObservableCollection<IFloatingActionButtonItem>;

        /// <summary>
        /// Enumeration for all possible types of parent
        /// </summary>
        private protected enum ParentType
        {
            /// <summary>
            /// No parent
            /// </summary>
            None,
            /// <summary>
            /// Page as parent
            /// </summary>
            Page,
            /// <summary>
            /// Section as parent
            /// </summary>
            Section
        }

        /// <summary>
        /// Receives a resource key; SetParentPageType passes a delegate that looks the key up in
        /// the application resources and assigns it as Style.
        /// </summary>
        private protected delegate void SetStyleDelegate(string key);
        #endregion

        #region Constructor

        /// <summary>
        /// The bindings below have no source, so they resolve against whatever BindingContext the
        /// view later gets.
        /// </summary>
        public RootTemplatedView()
        {
            SetBinding(CommitCommandProperty, new Binding("CommitCommand"));
            SetBinding(ModeProperty, new Binding("Mode"));
            SetBinding(ErrorDuringServiceCallProperty, new Binding("ErrorDuringServiceCall"));
            SetBinding(IsOverlayViewVisibleProperty, new Binding("IsOverlayViewVisible"));
            SetBinding(HideFloatingActionButtonProperty, new Binding("HideFloatingActionButton", BindingMode.TwoWay));

            // The handler is attached before the collection is exposed, so every item added
            // through FloatingActionButtonItems is parented and triggers command setup.
            var localFloatingActionbuttons = new ObservableCollection<IFloatingActionButtonItem>();
            localFloatingActionbuttons.CollectionChanged += OnLocalFloatingActionbuttonsCollectionChanged;
            FloatingActionButtonItems = localFloatingActionbuttons;

            var toolbarItems = new ObservableCollection<ToolbarItem>();
            toolbarItems.CollectionChanged += OnToolbarItemsCollectionChanged;
            ToolbarItems = toolbarItems;

            // Walks the presenters in visual order from the last hit and stops at the first one
            // after it that is a FieldPresenter with an error or has a ValidationMessage. On
            // reaching the end without a hit it wraps to index 0, unless no hit was ever made
            // (-1). E.g. five presenters with messages at 1 and 3, current 3: i=3 is skipped, i=4
            // is last so the index resets and i becomes 0, then i=1 matches and scrolls there.
            FindNextErrorOrWarningMessageCommand = new Command(obj =>
            {
                // The list is rebuilt on each execution, so the stored index refers to positions
                // in the current visual tree.
                var visualValuePresenters = this.GetChildren<ValuePresenter>().ToList();

                for (var i = _currentFieldIndex == -1 ? 0 : _currentFieldIndex; i < visualValuePresenters.Count(); i++)
                {
                    if (visualValuePresenters[i] is FieldPresenter field && (field.Field.ValidationResults?.ContainsError ?? false) && _currentFieldIndex < i)
                    {
                        _scrollView.ScrollToAsync(field, ScrollToPosition.Start, true);
                        _currentFieldIndex = i;
                        break;
                    }
                    else if (visualValuePresenters[i].ValidationMessage != null && _currentFieldIndex < i)
                    {
                        _scrollView.ScrollToAsync(visualValuePresenters[i], ScrollToPosition.Start, true);
                        _currentFieldIndex = i;
                        break;
                    }
                    else if (i + 1 >= visualValuePresenters.Count())
                    {
                        // Nothing matched in a full pass from the start, so the command ends
                        // without scrolling.
                        if (_currentFieldIndex == -1)
                            break;

                        _currentFieldIndex = -1;
                        // Set to -1 so the loop increment restarts the scan at 0 with no current
                        // field, allowing earlier presenters to match.
                        i = -1;
                    }
                }
            });
        }
        #endregion

        #region Overrides

        /// <inheritdoc />
        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template without this part leaves _scrollView null; a part of another type makes
            // the cast throw.
            _scrollView = (ScrollView)GetTemplateChild("TemplatedScrollView");
        }

        #endregion

        /// <summary>
        /// Gets or sets the command that is executed when the page needs to find and scroll to the field with an error or warning valdiation.
        /// </summary>
        public ICommand FindNextErrorOrWarningMessageCommand { get; set; }
        public ICommand CommitCommand
        {
            get => (ICommand)GetValue(CommitCommandProperty);
            private set => SetValue(CommitCommandProperty, value);
        }

        public ViewModelMode Mode
        {
            get => (ViewModelMode)GetValue(ModeProperty);
            private set => SetValue(ModeProperty, value);
        }


        public bool CanClose { get; set; } = true;

        /// <summary>
        /// Read only in Initialize, so changing it after initialization has no effect.
        /// </summary>
        public bool AllowFloatingActionButton { get; set; } = true;
        /// <summary>
        /// Like AllowFloatingActionButton, this is only consulted once during Initialize.
        /// </summary>
        public bool AllowMinimalizedPagesBar { get; set; } = true;

        /// <summary>
        /// One toast instance per view, used by ShowToastAsync and the service-error toast.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ToastView ToastView { get; } = new ToastView();

        public OverlayView OverlayView
        {
            get => (OverlayView)GetValue(OverlayViewProperty);
            set => SetValue(OverlayViewProperty, value);
        }

        private OverlayView DefaultOverlayView() =>
            new OverlayView
            {
                InputTransparent = true
            };

        /// <summary>
        /// A null value is replaced by a new default, which re-enters this handler; either way the
        /// overlay ends with the current binding context and filters.
        /// </summary>
        private void OnOverlayViewChanged()
        {
            if (OverlayView != null)
            {
                SetInheritedBindingContext(OverlayView, BindingContext);
            }
            else
            {
                OverlayView = DefaultOverlayView();
            }

            // Assigned on every replacement so a new overlay gets the current filters; setting
            // Filters later does not update it.
            OverlayView.Filter = _filters;
        }        

        public bool IsOverlayViewVisible
        {
            get => (bool)GetValue(IsOverlayViewVisibleProperty);
            private set => SetValue(IsOverlayViewVisibleProperty, value);
        }
        /// <summary>
        /// Indicates if the items in SecondaryToolbarItems should be visible.
        /// </summary>
        public bool IsSecondaryToolbarItemsVisible
        {
            get => (bool)GetValue(IsSecondaryToolbarItemsVisibleProperty);
            set => SetValue(IsSecondaryToolbarItemsVisibleProperty, value);
        }

        /// <summary>
        /// Gets or sets the badge count for this view.
        /// </summary>
        public int BadgeCount
        {
            get => (int)GetValue(BadgeCountProperty);
            set => SetValue(BadgeCountProperty, value);
        }

        private bool ErrorDuringServiceCall
        {
            get => (bool)GetValue(ErrorDuringServiceCallProperty);
            // ReSharper disable once UnusedMember.Local
            set => SetValue(ErrorDuringServiceCallProperty, value);
        }

        /// <summary>
        /// True shows the localized connection error with a duration of 0 (as ShowToastAsync does
        /// for hideToastWhenDone false), so it stays; false sends an empty message. Dispatching to
        /// the main thread lets the flag change arrive from any thread.
        /// </summary>
        private void OnErrorDuringServiceCallChanged()
        {
            Device.InvokeOnMainThreadAsync(() => ToastView.ExecuteToastAsync(ErrorDuringServiceCall
                ? ResourceService.GetResource("Errors", "ConnectionError")
                : string.Empty, ToastType.Error, 0));
        }

        /// <summary>
        /// Gets or sets the view that will be placed above the header.
        /// </summary>
        public View TopView
        {
            get => (View)GetValue(TopViewProperty);
            set => SetValue(TopViewProperty, value);
        }

        /// <summary>
        /// Gets or sets the view that will be placed under the footer.
        /// </summary>
        public View BottomView
        {
            get => (View)GetValue(BottomViewProperty);
            set => SetValue(BottomViewProperty, value);
        }

        public bool HasNavigationBar
        {
            get => (bool)GetValue(HasNavigationBarProperty);
            set => SetValue(HasNavigationBarProperty, value);
        }

        public string ViewSubId
        {
            get => (string)GetValue(ViewSubIdProperty);
            set => SetValue(ViewSubIdProperty, value);
        }

        public IList MinimalizedPages
        {
            get => (IList)GetValue(MinimalizedPagesPropertyKey.BindableProperty);
            private set => SetValue(MinimalizedPagesPropertyKey, value);
        }

        public ICommand FloatingActionButtonCommand
        {
            get => (ICommand)GetValue(FloatingActionButtonCommandProperty);
            private set => SetValue(FloatingActionButtonCommandProperty, value);
        }

        public bool HideFloatingActionButton
        {
            get => (bool)GetValue(HideFloatingActionButtonProperty);
            set => SetValue(HideFloatingActionButtonProperty, value);
        }

        /// <summary>
        /// These service properties resolve through the locator on every access rather than caching
        /// the instance.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
        private IKeyboardService KeyboardService => ServiceLocator.Default.GetService<IKeyboardService>();
        private IApplicationService ApplicationService => ServiceLocator.Default.GetService<IApplicationService>();

        /// <summary>
        /// Gets an identifier for this view.
        /// </summary>
        public string ViewId
        {
            // Falls back to the type's full name when no id was set, then appends ViewSubId, e.g.
            // type A.B.ListPage with sub id "2" gives "A.B.ListPage2"; setting null or empty
            // restores the fallback.
            get
            {
                if (string.IsNullOrEmpty(_viewId))
                {
                    _viewId = GetType().FullName;
                }
                return _viewId + ViewSubId;
            }
            set => _viewId = value;
        }

        /// <summary>
        /// Indicates whether or not a HeaderView should be displayed.
        /// </summary>
        public bool ShowTitle { get; set; }

        /// <summary>
        /// Gets the collection of toolbaritems respective to the view.
        /// </summary>
        public IList<ToolbarItem> ToolbarItems { get; internal set; }

        /// <summary>
        /// Gets the collection of ToolbarItem's that are used in a sheet that is displayed when
        /// the user presses the FloatingActionButton button (FAB) button.
        /// </summary>
        public IList<IFloatingActionButtonItem> FloatingActionButtonItems { get; }

        /// <summary>
        /// Gets the list of ToolbarItems that should be displayed in a few secondary views.
        /// </summary>
        public IList<ToolbarItem> SecondaryToolbarItems { get; } = new ObservableCollection<ToolbarItem>();

        internal bool IsShownAsModal { get; set; }

        /// <summary>
        /// Gets the ViewModel for this view.
        /// </summary>
        public IViewModel ViewModel { get; private set; }

        /// <summary>
        /// A non-null value receives this view's binding context and ViewId as page id, so
        /// ViewSubId should be set before Filters; null just clears it.
        /// </summary>
        public FilterRoot Filters
        {
            get => _filters;
            set
            {
                _filters = value;

                if (Filters != null)
                {
                    SetInheritedBindingContext(Filters, BindingContext);
                    _filters.SetPageId(ViewId);
                }

                OnPropertyChanged(nameof(Filters));
            }
        }

        /// <summary>
        /// Gets the keyboardHeight. Will be 0 if the keyboard is not shown.
        /// </summary>
        public double KeyboardHeight
        {
            get => _keyboardHeight;
            private set
            {
                _keyboardHeight = value;
                OnPropertyChanged(nameof(KeyboardHeight));
            }
        }               

        /// <summary>
        /// Set in Initialize's finally block, so it is true even when initialization threw and is
        /// then not retried.
        /// </summary>
        public bool IsViewFunctionsInitialized { get; private set; }

        /// <summary>
        /// Indicates if the templated view has at least one Filter.
        /// </summary>
        bool ISupportsFilter.HasFilter => Filters != null && Filters.Any();

        /// <summary>
        /// True only when the direct parent is a Page; a view inside a section reports false.
        /// </summary>
        bool ISupportsViewManager.IsMainActiveView => Parent is Page;

        /// <summary>
        /// Runs once; global FAB items get a command and a subscription only when allowed and
        /// present, and the subscription is removed again in Dispose.
        /// </summary>
        void ISupportsInitializationViewFunctions.Initialize()
        {
            if (IsViewFunctionsInitialized) return;
            try
            {
                if (AllowFloatingActionButton && _globalFloatingActionButtonItems != null)
                {
                    SetupFloatingActionButtonCommand();
                    _globalFloatingActionButtonItems.CollectionChanged += OnGlobalFloatingActionButtonItemsCollectionChanged;
                }

                var viewManager = ServiceLocator.Default.GetService<IViewManager>();

                if (AllowMinimalizedPagesBar && viewManager.IsMinimalizedPagesAllowed)
                {
                    MinimalizedPages = viewManager.GetMinimalizedPages();
                }
            }
            finally
            {
                IsViewFunctionsInitialized = true;
            }
        }

        /// <summary>
        /// Only additions matter, because the command reads both collections when it executes, so
        /// removals need no update.
        /// </summary>
        private void OnGlobalFloatingActionButtonItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Add) return;

            SetupFloatingActionButtonCommand();
        }

        /// <summary>
        /// Every added item must be an Element, since the foreach cast throws otherwise; global
        /// items keep their own parent, all others are parented to this view.
        /// </summary>
        private void OnLocalFloatingActionbuttonsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            if (notifyCollectionChangedEventArgs.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Add) return;

            foreach (Element newItem in notifyCollectionChangedEventArgs.NewItems)
            {
                if (newItem is FloatingActionButtonItem floatingActionButtonItem && floatingActionButtonItem.IsGlobal) continue;

                newItem.Parent = this;
            }

            SetupFloatingActionButtonCommand();
        }

        /// <summary>
        /// Creates the command only once; the sheet gets the global items (or an empty collection),
        /// the local items and the title at first execution, and opens expanded when the combined
        /// count exceeds ItemCountToExpand.
        /// </summary>
        private void SetupFloatingActionButtonCommand()
        {
            if (FloatingActionButtonCommand == null)
            {
                FloatingActionButtonCommand = new AsyncCommand(obj =>
                {
                    if (_floatingActionButtonSheet == null)
                    {
                        _floatingActionButtonSheet = new FabSheetContentPage(_globalFloatingActionButtonItems ?? new ObservableCollection<IFloatingActionButtonItem>(), FloatingActionButtonItems, Title as string);
                    }

                    return ServiceLocator.Default.GetService<ISheetService>().ShowPageAsync(_floatingActionButtonSheet, null, FloatingActionButtonItems.Count + (_globalFloatingActionButtonItems?.Count ?? 0) > ItemCountToExpand);
                });
            }
        }

        /// <summary>
        /// Only additions are handled: every new item is parented here, and secondary items are
        /// also mirrored into SecondaryToolbarItems with this view's binding context.
        /// </summary>
        private void OnToolbarItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            if (args.Action != System.Collections.Specialized.NotifyCollectionChangedAction.Add)
                return;

            foreach (ToolbarItem toolbarItem in args.NewItems)
            {
                toolbarItem.Parent = this;

                if (toolbarItem.Order == ToolbarItemOrder.Secondary)
                {
                    SecondaryToolbarItems.Add(toolbarItem);
                    SetInheritedBindingContext(toolbarItem, BindingContext);
                }
            }
        }

        protected abstract void OnModeChanged();

        /// <summary>
        /// With hideToastWhenDone false the duration passed is 0, which is how the service-error
        /// toast is kept on screen.
        /// </summary>
        public Task ShowToastAsync(string message, ToastType toastType = ToastType.Info, bool hideToastWhenDone = true, int toastDuration = 4000) =>
            ToastView.ExecuteToastAsync(message, toastType, hideToastWhenDone ? toastDuration : 0);

        /// <summary>
        /// To call if the view is on visible on the screen.
        /// </summary>
        public virtual void OnAppearing()
        {
            // Repeated calls without an OnDisappearing in between return here, so the keyboard
            // events are not subscribed twice.
            if (_hasAppeared)
                return;

            _hasAppeared = true;
            // Reset because keyboard events fired while the view was hidden were not observed.
            KeyboardHeight = 0;
            KeyboardService.KeyboardIsShown += OnKeyboardIsShown;
            KeyboardService.KeyboardIsHidden += OnKeyboardIsHidden;

            ServiceLocator.Default.GetService<IViewManager>().NotifyViewAppearing(this);

            if (_viewToFocusOnAppearing != null)
            {
                // The focus target is kept, so it is focused again on every later appearance as
                // well.
                Task.Run(async () =>
                {
                    // Focus is not immediately possible because some rendering still has to be done to the view, else an exception is thrown.
                    // The delay can be as small as 100 ms (not verified what the lowest button is) and should be long enough on slower devices as well.
                    await Task.Delay(100);
                    Device.BeginInvokeOnMainThread(() => _viewToFocusOnAppearing.Focus());
                });
            }
        }

        /// <summary>
        /// To call when the view is no longer visible
        /// </summary>
        public virtual void OnDisappearing()
        {
            // Mirrors OnAppearing: only a view that has appeared unsubscribes and notifies the
            // view manager.
            if (!_hasAppeared)
                return;

            _hasAppeared = false;
            KeyboardHeight = 0;
            KeyboardService.KeyboardIsShown -= OnKeyboardIsShown;
            KeyboardService.KeyboardIsHidden -= OnKeyboardIsHidden;
              
            ServiceLocator.Default.GetService<IViewManager>().NotifyViewDisappearing(this);
        }

        private void OnKeyboardIsShown(object sender, double height) => KeyboardHeight = height;

        /// <summary>
        /// Passes on whatever height the hidden event reports, which keeps the documented 0 when
        /// the keyboard is gone.
        /// </summary>
        private void OnKeyboardIsHidden(object sender, double height) => KeyboardHeight = height;

        /// <summary>
        /// This method can focus an view based on the visibility of this <see cref="RootTemplatedView"/>.
        ///
        /// This method will store the given <see cref="View"/>, that should get focus and will only focus this value if:
        /// <see cref="OnAppearing"/> is called.
        ///
        /// This is called in code behind.
        /// </summary>
        public void FocusOnAppearing(View view)
        {
            _viewToFocusOnAppearing = view;
        }

        /// <summary>
        /// Raising the change lets the BindingContext binding set up in OnParentSet, which uses
        /// this view as source and ViewModel as path, pick up the new model.
        /// </summary>
        void IView.SetViewModel(IViewModel viewModel)
        {
            ViewModel = viewModel;
            OnPropertyChanged(nameof(ViewModel));
        }

        /// <summary>
        /// Runs once; a disposable binding context, often the bound view model, is disposed, the
        /// FAB collection handlers are detached, and then the overridable Dispose runs.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (_isDisposed) return;
            _isDisposed = true;

            if (BindingContext is IDisposable disposableBindingContext)
                disposableBindingContext.Dispose();

            if (FloatingActionButtonItems is INotifyCollectionChanged localFabItems)
            {
                localFabItems.CollectionChanged -= OnLocalFloatingActionbuttonsCollectionChanged;
            }

            if (_globalFloatingActionButtonItems != null)
            {
                _globalFloatingActionButtonItems.CollectionChanged -= OnGlobalFloatingActionButtonItemsCollectionChanged;
            }

            // Resolves to the public virtual Dispose, not this explicit implementation, so there
            // is no recursion.
            Dispose();
        }

        /// <summary>
        /// Can be overridden to free up resources (subscriptions etc.) if necessary.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Exact CoreContentPage counts as Page while its subclasses fall to None; any subclass of
        /// SectionBase counts as Section; null gives None. The subclass then picks a style key for
        /// that parent type.
        /// </summary>
        internal void SetParentPageType(Type parentPageType)
        {
            if (parentPageType != null && parentPageType.IsSubclassOf(typeof(Internal.SectionBase)))
            {
                _parentType = ParentType.Section;
            }
            else if (parentPageType != null && parentPageType == typeof(Internal.CoreContentPage))
            {
                _parentType = ParentType.Page;
            }
            else
            {
                _parentType = ParentType.None;
            }

            SetRootTemplatedViewStyle(_parentType.Value, key => Style = (Style)Xamarin.Forms.Application.Current.Resources[key]);
        }

        private protected abstract void SetRootTemplatedViewStyle(ParentType parentType, SetStyleDelegate setStyle);

        /// <summary>
        /// Sealed so these checks always run; they run on every parent change, including removal,
        /// and throw when SetParentPageType was never called or found no Page or Section.
        /// </summary>
        protected sealed override void OnParentSet()
        {
            base.OnParentSet();
            NavigationPage.SetBackButtonTitle(this, string.Empty);

            if (_parentType == null)
            {
                throw new System.NullReferenceException("ParentPageType must be set.");
            }

            if (_parentType == ParentType.None)
            {
                throw new System.Exception(ViewId + " parent page must be type of Page or Section");
            }

            // Only an explicitly set binding context is kept; otherwise the view binds to its own
            // ViewModel property.
            if (!IsSet(BindingContextProperty))
            {
                SetBinding(BindingContextProperty, new Binding("ViewModel", source: this));
            }
        }

        /// <summary>
        /// Pushes the new context to secondary toolbar items, non-global FAB items, the overlay and
        /// the filters, whose page id is reapplied too.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            foreach (var toolbarItem in SecondaryToolbarItems)
            {
                SetInheritedBindingContext(toolbarItem, BindingContext);
            }

            // Iterates a copy of the items; each non-global item must be a BindableObject or the
            // cast throws.
            foreach (var fabItem in FloatingActionButtonItems.ToList())
            {
                if (fabItem is FloatingActionButtonItem floatingActionButtonItem && floatingActionButtonItem.IsGlobal) continue;
                SetInheritedBindingContext((BindableObject)fabItem, BindingContext);
            }

            if (OverlayView != null)
            {
                SetInheritedBindingContext(OverlayView, BindingContext);
            }

            if (Filters != null)
            {
                SetInheritedBindingContext(Filters, BindingContext);
                Filters.SetPageId(ViewId);
            }
        }

        /// <summary>
        /// -1 means no field has been scrolled to yet; otherwise it holds the index of the last
        /// presenter the command scrolled to.
        /// </summary>
        private int _currentFieldIndex = -1;
    }
}
