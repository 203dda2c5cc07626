/*
 * Drives the tabbed shell. It awaits the list of available actions, wraps them in a ShellSection
 * capped at maxTabs, and exposes the section's tab collection as Actions. Initialization runs in
 * the background from the constructor, and any failure is rethrown on the UI thread. The selected
 * tab index is persisted per user under a key derived from ViewId, is restored and clamped
 * whenever the section's TabCollection changes, and can be set from outside through SetTabMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Shell;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// ViewModel containing all dynamic shell functionality.
    /// </summary>
    internal class ShellViewModel : ViewModel
    {
        /// <summary>
        /// Type of personalization applied to the shell section.
        /// </summary>
        protected virtual PersonalizationType PersonalizationType => default;

        /// <summary>
        /// ID of the view containing all shell actions.
        /// </summary>
        protected virtual string? ViewId { get; } = "ShellView";

        /// <summary>
        /// Constructor that starts initialization of sections.
        /// </summary>
        /// <param name="availableActionsTask">List of available actions.</param>
        /// <param name="maxTabs">The maximum amount of tabs allowed to be displayed</param>
        public ShellViewModel(Task<IReadOnlyList<IShellAction>> availableActionsTask, int maxTabs)
        {
            if (availableActionsTask == null) throw new ArgumentNullException(nameof(availableActionsTask));
            // A SetTabMessage goes through the CurrentTabIndex setter, so an actual change is also
            // persisted.
            MessagingService.Subscribe<SetTabMessage>(this, msg => CurrentTabIndex = msg.Tab);
            // Initialization is not awaited. If its task faults, the AggregateException is
            // rethrown inside RunOnUIThread, so the failure surfaces on the UI thread rather than
            // staying unobserved in the task.
            InitializeShellSectionAsync(availableActionsTask, maxTabs)
                .ContinueWith(tsk =>
                {
                    ServiceLocator.Default.GetService<IUIThreadService>()
                        .RunOnUIThread((Action) (() =>
                        {
                            throw tsk.Exception;
                        }));
                }, 
                TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// List of actions wrapped within <see cref="OptionsShellActionViewModel"/> instances and grouped by their <see cref="IShellAction.Section"/>.
        /// </summary>
        public IEnumerable<ShellActionContainer>? Actions 
        { 
            get => _actions;
            private set => SetProperty(ref _actions, value);
        }
        /// <summary>
        /// Assigned only after InitializeShellSectionAsync has awaited the actions task, so it is
        /// null until then.
        /// </summary>
        private IShellSection _shellSection;
        private IEnumerable<ShellActionContainer>? _actions;

        private int _currentTabIndex;

        public int CurrentTabIndex
        {
            get => _currentTabIndex;
            // The result of SetProperty gates persistence, so assigning the current value writes
            // nothing.
            set { if (SetProperty(ref _currentTabIndex, value)) OnCurrentTabIndexChanged(value); }
        }

        private void OnShellSectionPropertyChanged(object? sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(ShellSection.TabCollection))
                UpdateTabs();
        }

        private void UpdateTabs()
        {
            Actions = _shellSection.TabCollection;
            // Clamps the persisted index into the valid range. A stored 7 with 4 tabs gives
            // min(max(7,0),3)=3, and a stored -2 gives 0. With an empty TabCollection the result
            // is -1.
            CurrentTabIndex = Math.Min(Math.Max(GetPersistedTabIndex(), 0), _shellSection.TabCollection.Count - 1);
        }

        private void OnCurrentTabIndexChanged(int index)
        {
            SetPersistedTabIndex(index);
        }

        private void SetPersistedTabIndex(int index)
        {
            // A null ViewId disables persistence; with the default ViewId the key is
            // "ShellView_TabIndex".
            if (ViewId != null)
                PersistencyService.PersistForCurrentUser(new PersistedWrapper(index, $"{ViewId}_TabIndex"));
        }

        private int GetPersistedTabIndex()
        {
            // Returns 0 when persistence is disabled, and UpdateTabs then clamps it like any
            // stored value.
            return ViewId != null
                ? PersistencyService.GetObjectForCurrentUser<PersistedWrapper, int>($"{ViewId}_TabIndex")
                : 0;
        }

        /// <summary>
        /// Initializer that creates a <see cref="PersonalizableShellSection"/> instance to wrap the given list of 
        /// <see cref="IShellAction"/> instances within <see cref="ShellActionViewModel"/> instances.
        /// These instances are then asynchronously initialized so they can request data from their underlying entities. 
        /// A personalization of the list is also requested from the user.
        /// </summary>
        private async Task InitializeShellSectionAsync(Task<IReadOnlyList<IShellAction>> availableActionsTask, int maxTabs)
        {
            IReadOnlyList<IShellAction> _availableActions = await availableActionsTask;
            _shellSection = new ShellSection(_availableActions, PersonalizationType, maxTabs);
            // The handler is attached before the collections are built, so any TabCollection
            // change raised during the following steps already triggers UpdateTabs.
            _shellSection.PropertyChanged += OnShellSectionPropertyChanged;
            // The personalization profile download is awaited before the collections are
            // instantiated and the "more" action is appended.
            await ServiceLocator.Default.GetService<IPersonalizationService>().DownloadPersonalizationProfileAsync();
            await _shellSection.InstantiateCollectionsAsync();
            await _shellSection.AddMoreShellActionAsync(GetMoreTargetShellAction(_shellSection));
            // Actions is published here directly; the persisted tab index is restored only through
            // UpdateTabs when TabCollection changes.
            Actions = _shellSection.TabCollection;

            // Further collection initialization runs without being awaited and uses the same
            // rethrow-on-UI-thread handling as the constructor.
            _shellSection.InitializeCollectionsAsync()
                .ContinueWith(tsk =>
                {
                    ServiceLocator.Default.GetService<IUIThreadService>()
                        .RunOnUIThread((Action) (() =>
                        {
                            throw tsk.Exception;
                        }));
                }, 
                TaskContinuationOptions.OnlyOnFaulted);
        }

        protected override void Dispose()
        {
            // The guard covers disposal before initialization has created the section.
            if (_shellSection != null!) _shellSection.PropertyChanged -= OnShellSectionPropertyChanged;
            MessagingService.Unsubscribe<SetTabMessage>(this);
            base.Dispose();
        }

        /// <summary>
        /// Builds the extra action that targets App/ShellMoreView. Its initializer passes the
        /// section as link parameters and sets the icon from the MoreTabbarImagePath resource, and
        /// subclasses can supply a different action.
        /// </summary>
        protected virtual IShellAction GetMoreTargetShellAction(IShellSection shellSection)
        {
            var targetUri = "App/ShellMoreView";
            return new ShellAction(a =>
            {
                a.SetLinkParameters(shellSection);
                a.Icon = GetImageSourceFromResource("MoreTabbarImagePath");
            }, targetUri);
        }
        public Xamarin.Forms.ImageSource GetImageSourceFromResource(string resourceKey)
        {
            var resource = (Xamarin.Forms.OnPlatform<Xamarin.Forms.ImageSource>)Xamarin.Forms.Application.Current.Resources[resourceKey];
            // Looks for an OnPlatform entry whose platform list contains the current
            // Device.RuntimePlatform. Single then requires exactly one such entry, and its value
            // is cast to string and converted to an ImageSource.
            if (resource != null && resource.Platforms.Any(x => x.Platform.Any(y => y == Xamarin.Forms.Device.RuntimePlatform)))
            {
                return (Xamarin.Forms.ImageSource)(string)resource.Platforms.Single(x => x.Platform.Any(y => y == Xamarin.Forms.Device.RuntimePlatform)).Value;
            }
            // When the resource is absent or has no entry for this platform, an image source
            // converted from an empty string is returned.
            return (Xamarin.Forms.ImageSource)string.Empty;
        }
    }
}
