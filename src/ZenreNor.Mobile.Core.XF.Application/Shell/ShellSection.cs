/*
 * Splits a section's shell actions into tab slots, whose last slot holds the "more" action, plus
 * an overflow MoreCollection, following the user's saved tab order when one exists. The calls must
 * run in the order InstantiateCollectionsAsync, AddMoreShellActionAsync,
 * InitializeCollectionsAsync, as InitializeSection does. When personalization is allowed, the slot
 * count comes from personalization preferences; otherwise it comes from a persisted tab count.
 * After placing the actions, the section removes empty slots, marks itself initialized, sends a
 * ShellSectionInitializedMessage and saves the resulting tabs.
 */
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Shell.Options;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application.Shell
{
    internal class ShellSection : Notifier, IShellSection, IPersonalizable
    {
        private IPersonalizationService _personalizationService = ServiceLocator.Default.GetService<IPersonalizationService>();
        private IPersistencyService _persistencyService = ServiceLocator.Default.GetService<IPersistencyService>();
        /// <summary>
        /// Kept so InitializeSection can put the same more action back when the collections are
        /// rebuilt.
        /// </summary>
        private IShellAction _moreAction;
        /// <summary>
        /// Key prefix. The PersonalizationType name is appended so each type keeps its own tab
        /// count.
        /// </summary>
        private const string NumberOfTabs = nameof(NumberOfTabs);

        public IList<IShellAction> SectionCollection { get; private set; } = new List<IShellAction>();
        public ObservableCollection<ShellActionContainer> TabCollection { get; private set; } = new ObservableCollection<ShellActionContainer>();
        public ObservableCollection<ShellActionContainer> MoreCollection { get; private set; } = new ObservableCollection<ShellActionContainer>();
        public int MaxTabs { get; }
        public int ActiveNumberOfTabs => GetActiveNumberOfTabs();
        public IEnumerable<IShellAction> ShellActions { get; }
        public PersonalizationType PersonalizationType { get; }
        /// <summary>
        /// Every tab except the last one, which holds the more action. A slot that is still empty
        /// gives a null entry.
        /// </summary>
        public IEnumerable<IShellAction> PersonalizableTabs => TabCollection.Select(container => container.ShellAction).Take(TabCollection.Count - 1);
        private bool _canPersonalize;
        private bool _initialized;

        public ShellSection(IEnumerable<IShellAction> shellActions, PersonalizationType personalizationType, int maxTabs)
        {
            ShellActions = shellActions;
            PersonalizationType = personalizationType;
            MaxTabs = maxTabs;
        }

        public bool Initialized
        {
            get => _initialized;
            set
            {
                _initialized = value;
                RaisePropertyChanged(nameof(Initialized));
            }
        }
        public async Task InstantiateCollectionsAsync()
        {
            // This must run first, because ActiveNumberOfTabs depends on _canPersonalize.
            _canPersonalize = await _personalizationService.CanPersonalizeAsync();

            TabCollection = new ObservableCollection<ShellActionContainer>();
            MoreCollection = new ObservableCollection<ShellActionContainer>();

            // Creates one empty slot per active tab, including the more slot. For example, when
            // personalization is allowed, MaxTabs is 4 and there are no saved preferences, this
            // gives 5 slots.
            for (int j = 0, end = ActiveNumberOfTabs; j < end; j++)
            {
                TabCollection.Add(new ShellActionContainer(null));
            }
        }

        public async Task InitializeCollectionsAsync()
        {
            IEnumerable<IShellAction> actionsToInitialize = new List<IShellAction>();
            List<string> persistedPreferences = GetPersistedPreferrences();
            List<string> preferredOrder = persistedPreferences != null ? new List<string>(persistedPreferences) : null;
            bool anyPersistedOrderPreferences = preferredOrder != null;

            // Saved ids come first, followed by the ids of unsaved actions in declared order. For
            // saved [B, A] and actions A, B, C, the order is B, A, C.
            preferredOrder?.AddRange(ShellActions
                .Where(shellAction => !preferredOrder.Contains(shellAction.Id))
                .Select(shellAction => shellAction.Id));

            actionsToInitialize = anyPersistedOrderPreferences ?
                    ShellActions.OrderBy(shellAction => preferredOrder.IndexOf(shellAction.Id))
                    : ShellActions;

            using (ShellTracer.Start("Initialize"))
            {
                foreach (IShellAction shellAction in actionsToInitialize)
                {
                    await shellAction.InitializeAsync();

                    if (await shellAction.IsAvailableAsync())
                    {
                        // With zero slots, an action is placed neither in the tabs nor in
                        // MoreCollection, but it is still prepared.
                        if (ActiveNumberOfTabs != 0)
                        {
                            ShellActionContainer firstAvailableTab = TabCollection.FirstOrDefault(container => container.ShellAction == null);

                            // Slots past index MaxTabs - 1 are never filled here. Once the slots
                            // run out, actions overflow into MoreCollection.
                            if (firstAvailableTab != null && (TabCollection.IndexOf(firstAvailableTab) <= MaxTabs - 1))
                            {
                                firstAvailableTab.SetShellAction(shellAction);
                            }
                            else
                            {
                                MoreCollection.Add(new ShellActionContainer(shellAction));
                            }
                        }

                        shellAction.Prepare();
                    }
                }
            }

            // SectionCollection lists every available action in declared order, regardless of the
            // saved order.
            await InitializeSectionCollectionAsync();

            // If there is no saved order and there are too few tabs for the available actions, the
            // saved count is reset to MaxTabs and the section is rebuilt. The rebuild finishes the
            // work, which is why this returns. For example, a saved count of 0 gives no slots, so
            // the appended more action is the only tab (1 < 4 when MaxTabs is 4), and any
            // available action triggers the rebuild.
            if (!anyPersistedOrderPreferences && TabCollection.Count() < MaxTabs && SectionCollection.Count() > (TabCollection.Count() - 1))
            {
                ResetPersistedTabCount();

                await InitializeSection();

                return;
            }

            // Slots left empty, when fewer actions are available than slots, are dropped. The
            // change notification is raised only when personalization is allowed.
            if (TabCollection.Where(container => container.ShellAction == null).Count() > 0)
            {
                TabCollection = new ObservableCollection<ShellActionContainer>(TabCollection.Where(container => container.ShellAction != null));

                if (_canPersonalize)
                {
                    RaisePropertyChanged(nameof(TabCollection));
                }
            }

            // AddPersonalizeOption adds its option only once this is true.
            Initialized = true;

            ServiceLocator.Default
                .GetService<IMessagingService>()
                .Send(new ShellSectionInitializedMessage(PersonalizationType), this);

            // Saved without upload and not awaited. The tabs before the more slot become the
            // preferred list, and the first MaxTabs available actions become the defaults.
            PersistTabsAsync(PersonalizationType, PersonalizableTabs.Select(shellAction => shellAction?.Id), SectionCollection.Take(MaxTabs).Select(shellAction => shellAction.Id), upload: false).ContinueWith(tsk =>
            {
                // If the save fails, its exception is rethrown on the UI thread.
                ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() => throw tsk.Exception);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }

        private async Task InitializeSectionCollectionAsync()
        {
            SectionCollection.Clear();

            foreach (IShellAction shellAction in ShellActions)
            {
                if (await shellAction.IsAvailableAsync())
                {
                    SectionCollection.Add(shellAction);
                }
            }
        }

        public async Task AddMoreShellActionAsync(IShellAction moreShellAction)
        {
            await moreShellAction.InitializeAsync();

            if (!await moreShellAction.IsAvailableAsync())
            {
                throw new Exception("MoreShellAction not available");
            }

            moreShellAction.Prepare();

            // If the slots were just created, the more action replaces the empty last slot.
            // Otherwise, for example with zero slots, it is added as a new tab.
            if (TabCollection.Count == ActiveNumberOfTabs && ActiveNumberOfTabs != 0)
            {
                TabCollection[ActiveNumberOfTabs - 1].SetShellAction(moreShellAction);
            }
            else
            {
                TabCollection.Add(new ShellActionContainer(moreShellAction));
            }

            _moreAction = moreShellAction;
        }

        private int GetActiveNumberOfTabs()
        {
            if (_canPersonalize)
            {
                List<string> persistedIdentifiers = GetPersistedPreferrences();

                if (persistedIdentifiers == null)
                {
                    // When personalization is allowed, the slot count is the number of saved ids
                    // plus one for the more slot, or MaxTabs + 1 if there are no saved ids. For
                    // example, 3 saved ids give 4 slots.
                    return MaxTabs + 1;
                }
                else
                {
                    return persistedIdentifiers.Count + 1;
                }
            }
            else
            {
                int persistedItem = _persistencyService.GetObjectForCurrentUser<PersistedWrapper, int>(NumberOfTabs + PersonalizationType.ToString());

                // A saved count of 0 means no tab slots. Any other count gets one extra slot for
                // the more action, so 3 gives 4.
                if (persistedItem == 0)
                {
                    return 0;
                }
                else
                {
                    return persistedItem + 1;
                }
            }
        }

        public async Task ApplyPreferrencesAsync(List<IShellAction> preferredTabs)
        {
            await PersistTabsAsync(PersonalizationType, preferredTabs.Select(action => action.Id), upload: true);

            await InitializeSection();
        }

        private async Task InitializeSection()
        {
            await InstantiateCollectionsAsync();

            // This relies on _moreAction having been set by an earlier AddMoreShellActionAsync
            // call.
            await AddMoreShellActionAsync(_moreAction);

            await InitializeCollectionsAsync();

            RaisePropertyChanged(nameof(TabCollection));
        }

        private List<string> GetPersistedPreferrences()
        {
            return _personalizationService.GetPersonalizationPreference(PersonalizationType);
        }

        private Task PersistTabsAsync(PersonalizationType type, IEnumerable<string> preferredTabs, IEnumerable<string> defaultTabs = null, bool upload = true)
        {
            if (_canPersonalize)
            {
                return _personalizationService.SetPersonalizationPreferenceAsync(type, preferredTabs, defaultTabs, upload);
            }
            // Without personalization, only the number of tabs is stored, not their order. For
            // example, 3 preferred tabs store the value 3 under NumberOfTabs plus the type name.
            _persistencyService.PersistForCurrentUser<PersistedWrapper>(new PersistedWrapper(preferredTabs.Count(), NumberOfTabs + type.ToString()));
            return Task.CompletedTask;
        }

        private void ResetPersistedTabCount()
        {
            _persistencyService.PersistForCurrentUser<PersistedWrapper>(new PersistedWrapper(MaxTabs, NumberOfTabs + PersonalizationType.ToString()));
        }
    }
}
