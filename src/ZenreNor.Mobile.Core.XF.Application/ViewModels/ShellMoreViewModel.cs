/*
 * Builds the grouped list shown on a shell section's More page. The section's MoreCollection
 * entries are sorted by title and split into patient-selection, report and other groups, and a
 * final Options group holds the extra options from CreateOptions that report themselves available.
 * RetrieveDataProviderAsync does this grouping and also loads the persisted mutation user. Once
 * initialized, the list is refreshed by a MoreCollection change or by a
 * ShellSectionInitializedMessage for the same personalization type. A ChangesCommittedMessage
 * refreshes only the actions that listen to its class id, and a user-mode change re-checks option
 * availability on a background task. Selecting an entry either runs it or navigates to the view it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.XF.Application.Services;
using ZenreNor.Mobile.Core.XF.Application.Shell;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// ViewModel ten behoeve van de #ShellMoreView.
    /// </summary>
    class ShellMoreViewModel : CollectionViewModel<IGrouping<string, IShellAction>>, ISupportsDataProvider
    {
        /// <summary>
        /// Starts as an empty read-only list so the first rebuild has nothing to dispose; each
        /// rebuild disposes the previous containers before replacing them.
        /// </summary>
        IReadOnlyList<IShellActionContainer> _options = new ReadOnlyCollection<IShellActionContainer>(new List<IShellActionContainer>());
        /// <summary>
        /// Null until the first grouping pass creates it, which RearangeOptions checks for;
        /// afterwards it is changed only on the UI thread.
        /// </summary>
        ObservableCollection<ShellActionContainer> _availableOptions;
        /// <summary>
        /// Keeps options whose availability check failed so a later user-mode change can move them
        /// back into the available list.
        /// </summary>
        IList<ShellActionContainer> _unavailableOptions;
        /// <summary>
        /// Initial count 1, so at most one RearangeOptions pass runs at a time.
        /// </summary>
        readonly SemaphoreSlim _optionsSemaphore = new SemaphoreSlim(1);
        string _mutationUser;

        /// <summary>
        /// Maakt een nieuwe instantie van de <see cref="ShellMoreViewModel"/> klasse.
        /// </summary>
        /// <param name="shellSection"></param>
        public ShellMoreViewModel(IShellSection shellSection)
        {
            IsGrouped = true;
            SelectionCommand = new AsyncCommand(SelectionChangedAsync);

            ShellSection = shellSection ?? throw new ArgumentNullException(nameof(shellSection));
            // Any add, remove or reset on the section's MoreCollection refreshes this view model
            // once it is initialized; DiscardAsync removes this handler.
            ShellSection.MoreCollection.CollectionChanged += OnMoreCollectionChanged;
            MessagingService.Subscribe<ChangesCommittedMessage>(this, (sender, message) =>
            {
                UpdateDataSourceForClassId(message.ClassId);
            });
            MessagingService.Subscribe<ApplicationUserModeChangedMessage>(this, (sender, message) =>
            {
                RearangeOptions();
            });
            MessagingService.Subscribe<ShellSectionInitializedMessage>(this, (sender, message) =>
            {
                // Reacts only when a section with this section's personalization type is
                // initialized; the cast requires the section to implement IPersonalizable.
                if (message.PersonalizationType == ((IPersonalizable)shellSection).PersonalizationType)
                {
                    // Passes null event args, which OnMoreCollectionChanged does not read.
                    OnMoreCollectionChanged(sender, null);
                }
            });
        }

        /// <summary>
        /// Geeft de ShellSection terug.
        /// </summary>
        public IShellSection ShellSection { get; }

        protected override Task InitializeDataAsync()
        {
            return RetrieveDataAsync();
        }

        /// <summary>
        /// Starts a thread-pool refresh for every More action whose RefreshOnClassIds contains the
        /// committed class id, compared case-insensitively, and waits for all of them. Actions with
        /// a null list are skipped, and so is a null or empty class id. For example, classId
        /// "Order" matches an action that lists "order".
        /// </summary>
        async void UpdateDataSourceForClassId(string classId)
        {
            if (ShellSection.MoreCollection == null || string.IsNullOrEmpty(classId))
            {
                return;
            }
            await Task.WhenAll(ShellSection.MoreCollection.Where(
                    a => a.ShellAction.RefreshOnClassIds?.Contains(classId, StringComparer.OrdinalIgnoreCase) == true)
                .Select(a => Task.Run(a.ShellAction.RefreshAsync)));
        }

        /// <summary>
        /// Maakt de opties aan
        /// </summary>
        /// <returns></returns>
        protected virtual IReadOnlyList<IShellActionContainer> CreateOptions()
        {
            // Options for a regular section; ShellPatientMoreViewModel overrides this to ask the
            // shell service for patient options instead.
            return ServiceLocator.Default.GetService<IShellService>().GetOptions(ShellSection);
        }

        async Task SelectionChangedAsync(object currentSelection)
        {
            // The bound selection must be a ShellActionContainer; any other type throws
            // InvalidCastException.
            var selection = (ShellActionContainer) currentSelection;
            var option = selection.ShellAction;
            // More options are only executed; every other action must produce a view/view-model
            // pair that is then navigated to.
            if (option is IShellMoreOption) // if IShellMoreOption already exists we already know its not null
            {
                await option.ExecuteAsync();
            }
            else
            {
                var pair = await option.ExecuteAsync<IViewViewModelPair>();

                if (pair == null)
                {
                    throw new NullReferenceException($"{option} must return a {nameof(IViewViewModelPair)}");
                }

                await NavigationService.NavigateToAsync(pair);
            }
        }

        /// <summary>
        /// Removes the three message subscriptions made in the constructor; the MoreCollection
        /// handler is removed separately in DiscardAsync.
        /// </summary>
        protected override void Dispose()
        {
            MessagingService.Unsubscribe<ChangesCommittedMessage>(this);
            MessagingService.Unsubscribe<ApplicationUserModeChangedMessage>(this);
            MessagingService.Unsubscribe<ShellSectionInitializedMessage>(this);
            base.Dispose();
        }

        /// <summary>
        /// This view model is its only data provider.
        /// </summary>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The mutation user is loaded before the list is built, and setting it raises
            // PropertyChanged.
            MutationUser = PersistencyService.GetObjectForCurrentUser<PersistedWrapper, string>("mutationUser");
            return DataProvider.CreateWithRetrievedStatus(await GetActiveGroupedMoreItemsSource());
        }

        /// <summary>
        /// Sorts each MoreCollection entry by the OverviewType of its action. Survey goes to
        /// reports and PatientSelection goes to patient selections. Any other type, or an action
        /// without an IOverviewTypeProvider, goes to other. Groups are added in the order patient
        /// selections, reports, other, options, and the first three are skipped when empty.
        /// Example: B (Survey), A (no type) and C (PatientSelection) give [PatientSelections: C],
        /// [Reports: B], [Other: A].
        /// </summary>
        async Task<IEnumerable<IGrouping<string, ShellActionContainer>>> GetActiveGroupedMoreItemsSource(bool isAdditionalMoreItemIncluded = true)
        {
            // Sorting by title first keeps every group in title order, since the buckets are
            // filled in this sequence.
            var allActions = ShellSection.MoreCollection.OrderBy(shellActionContainer => shellActionContainer.Title);

            // Both option lists are replaced on every call, so RearangeOptions afterwards works on
            // the newest set.
            _availableOptions = new ObservableCollection<ShellActionContainer>();
            _unavailableOptions = new List<ShellActionContainer>();

            var patientSelectionActions = new List<ShellActionContainer>();
            var overviews = new List<ShellActionContainer>();
            var other = new List<ShellActionContainer>();
            List<IGrouping<string, ShellActionContainer>> groupedActions =
                new List<IGrouping<string, ShellActionContainer>>();

            foreach (var availableAction in allActions)
            {
                OverviewType? type = (availableAction.ShellAction as IOverviewTypeProvider)?.Type;
                if (type != null)
                {
                    switch (type.Value)
                    {
                        case OverviewType.Survey:
                            overviews.Add(availableAction);
                            break;
                        case OverviewType.PatientSelection:
                            patientSelectionActions.Add(availableAction);
                            break;
                        default:
                            other.Add(availableAction);
                            break;
                    }
                }
                else
                {
                    other.Add(availableAction);
                }
            }

            if (patientSelectionActions.Any())
            {
                groupedActions.Add(new NamedList<ShellActionContainer>(ResourceService.GetResource("Application/PatientSelections_Title"), patientSelectionActions));
            }

            if (overviews.Any())
            {
                // Awaits a one-millisecond delay before adding the group, so the rest of the
                // method runs as a continuation.
                await Task.Delay(1);
                groupedActions.Add(new NamedList<ShellActionContainer>(ResourceService.GetResource("Application/Reports_Title"), overviews));
            }

            if (other.Any())
            {
                await Task.Delay(1);
                groupedActions.Add(new NamedList<ShellActionContainer>(ResourceService.GetResource("Application/Other_Title"), other));
            }

            // With the default true, the options are rebuilt and the Options group is always
            // added, even when it ends up empty.
            if (isAdditionalMoreItemIncluded)
            {
                foreach (var option in _options)
                {
                    option.Dispose();
                }
                _options = CreateOptions();
                // The foreach casts each IShellActionContainer to ShellActionContainer, so
                // CreateOptions must return that concrete type.
                foreach (ShellActionContainer option in _options)
                {
                    // An option whose initialization or availability check throws is logged as a
                    // warning and kept in neither list, so RearangeOptions never sees it.
                    try
                    {
                        await option.ShellAction.InitializeAsync();
                        if (await option.ShellAction.IsAvailableAsync())
                        {
                            _availableOptions.Add(option);
                        }
                        else
                        {
                            _unavailableOptions.Add(option);
                        }
                    }
                    catch (Exception e)
                    {
                        ServiceLocator.Default.GetService<Core.Services.Interface.ILogService>().LogWarning($"Failed to load Shell: {e.Message}");
                    }
                }

                await Task.Delay(1);
                // The group receives a copy of the options available at this moment, because
                // NamedList copies its input.
                groupedActions.Add(new NamedList<ShellActionContainer>(ResourceService.GetResource("Application/Options_Title"), _availableOptions));
            }
            return groupedActions;
        }

        public string MutationUser
        {
            get => _mutationUser;
            set
            {
                _mutationUser = value;
                RaisePropertyChanged(nameof(MutationUser));
            }
        }

        void OnMoreCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Changes are ignored until the view model is initialized; afterwards a refresh is
            // started and not awaited.
            if (IsInitialized)
            {
                ((ISupportsRefresh) this).RefreshAsync();
            }
        }

        protected override Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            // Detaches the handler added in the constructor before the base discard runs.
            ShellSection.MoreCollection.CollectionChanged -= OnMoreCollectionChanged;
            return base.DiscardAsync(e);
        }

        /// <summary>
        /// After a user-mode change, re-checks availability on a thread-pool task. Available
        /// options that no longer pass move to the unavailable list, and unavailable ones that now
        /// pass move back. Both lists are snapshotted first, so moves made during the loops do not
        /// change which options are checked. The observable list is changed only on the UI thread,
        /// and failures are passed to ThrowExceptionOnMainThread.
        /// </summary>
        void RearangeOptions()
        {
            Task.Run(async () =>
            {
                // Serializes passes so that two quick mode changes cannot move the same option
                // twice.
                await _optionsSemaphore.WaitAsync();
                try
                {
                    if (_availableOptions == null || _unavailableOptions == null)
                    {
                        // There is nothing to rearrange before the first grouping pass has created
                        // the lists.
                        return;
                    }
                    // Options already moved to the unavailable list may still wait for their
                    // UI-thread removal from the available list, so they are left out here.
                    var copyOfAvailableOptions = _availableOptions.Except(_unavailableOptions).ToList();
                    var copyOfUnavailableOptions = _unavailableOptions.ToList();
                    foreach (var optionContainer in copyOfAvailableOptions)
                    {
                        if (!await optionContainer.ShellAction.IsAvailableAsync())
                        {
                            ServiceLocator.Default.GetService<Core.Services.Interface.IUIThreadService>().RunOnUIThread(() =>
                            {
                                _availableOptions.Remove(optionContainer);
                            });
                            _unavailableOptions.Add(optionContainer);
                        }
                    }

                    foreach (var optionContainer in copyOfUnavailableOptions)
                    {
                        if (await optionContainer.ShellAction.IsAvailableAsync())
                        {
                            ServiceLocator.Default.GetService<Core.Services.Interface.IUIThreadService>().RunOnUIThread(() =>
                            {
                                _availableOptions.Add(optionContainer);
                            });
                            _unavailableOptions.Remove(optionContainer);
                        }
                    }
                }
                finally
                {
                    _optionsSemaphore.Release();
                }
            }).ThrowExceptionOnMainThread();
        }

        /// <summary>
        /// NamedList class.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public class NamedList<T> : List<T>, IGrouping<string, T>
        {
            /// <summary>
            /// Maakt een nieuwe instantie van de <see cref="NamedList&lt;T&gt;"/> klasse.
            /// </summary>
            /// <param name="list"></param>
            public NamedList(IEnumerable<T> list)
            {
                // Copies the items, so later changes to the source collection do not show up in
                // the group.
                AddRange(list);
            }
            /// <summary>
            /// Maakt een nieuwe instantie van de <see cref="NamedList&lt;T&gt;"/> klasse.
            /// </summary>
            /// <param name="key"></param>
            /// <param name="list"></param>
            public NamedList(string key, IEnumerable<T> list)
                : this(list)
            {
                // The key is the localized group title used as the group header.
                Key = key;
            }
            /// <summary>
            /// Geeft de key terug.
            /// </summary>
            public string Key { get; }
        }
    }
}
