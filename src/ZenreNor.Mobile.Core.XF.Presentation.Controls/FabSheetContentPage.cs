/*
 * Shows a sheet page with a floating action button menu that can switch between a main menu, a
 * grouped sub-menu and a search view. A single `Target` ContentView holds the current view; each
 * Display method replaces it with a new ContentView whose ControlTemplate comes from application
 * resources and whose binding context is a private helper object. The page is its own binding
 * context, and `SearchText`, `DisplayTitleAndBackButton` and the two commands are what the
 * templates bind to. At construction the global items are flattened once into `FlattenedFabItems`.
 * The search context listens to the page's `SearchText`, filters that flat list after a delay, and
 * records picked items in a persisted recent list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Internal;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Command = ZenreNor.Mobile.Core.Commands.Command;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    public class FabSheetContentPage : SheetContentPage
    {
        /// <summary>
        /// The base page gets its sheet template from the application resource
        /// "FloatingActionButtonSheetDataTemplate". The search bar is looked up last, in the
        /// `Content` the base built from that template, and `DisplayFabMenu` calls Unfocus on it.
        /// </summary>
        public FabSheetContentPage(IList<IFloatingActionButtonItem> globalFloatingActionButtonItems, IList<IFloatingActionButtonItem> localFloatingActionButtonItems, string localPageTitle) : base(Xamarin.Forms.Application.Current.Resources["FloatingActionButtonSheetDataTemplate"] as DataTemplate)
        {
            // Setting the page as its own binding context lets the sheet template bind to
            // `SearchText`, `Target` and the commands below.
            BindingContext = this;
            this._fabMenuBindingContext = new FabMenuBindingContext();
            _fabMenuBindingContext.SetProperties(globalFloatingActionButtonItems, localFloatingActionButtonItems, localPageTitle);

            //Flatten FAB items for filtering
            FlattenedFabItems = FlattenFloatingActionButtonItems(globalFloatingActionButtonItems);

            // The back-reference lets the main menu template reach the page, for example to call
            // `DisplayFabSubMenu` for a group.
            this._fabMenuBindingContext.FabSheetContentPage = this;
            // The first `Target` matches what `DisplayFabMenu` builds, but it leaves `SearchText`,
            // the search bar and the title flag untouched.
            Target = new ContentView();
            ControlTemplate template = Xamarin.Forms.Application.Current.Resources["FabMenuContentView"] as ControlTemplate;
            Target.ControlTemplate = template;
            Target.BindingContext = this._fabMenuBindingContext;

            // Both commands only swap the `Target` view. The back command always returns to the
            // main menu, from the sub-menu and from search alike.
            NavigateBackCommand = new Command(obj =>
            {
                DisplayFabMenu();
            });

            FocusSearchCommand = new Command(obj =>
            {
                DisplayFabSearchMenu();
            });

            _searchBar = Content.FindByName("FloatingActionButtonSearchBar") as SearchBar;
        }

        /// <summary>
        /// Built once and reused every time the main menu is shown. Its item lists and
        /// `DisplayLocalItems` therefore keep their constructor values.
        /// </summary>
        private FabMenuBindingContext _fabMenuBindingContext;
        private Command _navigateBackCommand;
        private string _searchText;
        private bool _displayTitleAndBackButton;
        private Command _focusSearchCommand;
        private SearchBar _searchBar;
        /// <summary>
        /// The search context that is currently subscribed to this page's PropertyChanged. The
        /// search context's constructor replaces it and unsubscribes the old one.
        /// </summary>
        private FabSearchMenuBindingContext _fabSearchMenuBindingContext;

        public Command NavigateBackCommand
        {
            get { return this._navigateBackCommand; }
            set
            {
                this._navigateBackCommand = value;
                OnPropertyChanged("NavigateBackCommand");
            }
        }

        /// <summary>
        /// Each set raises PropertyChanged even when the value is unchanged. A subscribed search
        /// context reacts to every set by either clearing its results or restarting its delayed
        /// search.
        /// </summary>
        public string SearchText
        {
            get { return this._searchText; }
            set
            {
                this._searchText = value;
                OnPropertyChanged("SearchText");
            }
        }

        public bool DisplayTitleAndBackButton
        {
            get { return this._displayTitleAndBackButton; }
            set
            {
                this._displayTitleAndBackButton = value;
                OnPropertyChanged("DisplayTitleAndBackButton");
            }
        }

        public Command FocusSearchCommand
        {
            get { return this._focusSearchCommand; }
            set
            {
                this._focusSearchCommand = value;
                OnPropertyChanged("FocusSearchCommand");
            }
        }

        /// <summary>
        /// Holds only leaf items from the global list, since local items are never flattened. The
        /// constructor replaces the initializer's empty list.
        /// </summary>
        public IList<IFloatingActionButtonItem> FlattenedFabItems { get; } = new List<IFloatingActionButtonItem>();

        /// <summary>
        /// Each time the page appears it falls back to the main menu. This also clears any search
        /// text and drops the title and back button.
        /// </summary>
        protected override void OnAppearing()
        {
            this.DisplayFabMenu();
            ForceLayout();
            //Force the bindingcontext to be the correct value
            BindingContext = this;
        }

        /// <summary>
        /// Walks the global items in order and collects leaves via
        /// `DetermineFloatingActionButtonItem`. An empty input gives an empty list.
        /// </summary>
        private IList<IFloatingActionButtonItem> FlattenFloatingActionButtonItems(IList<IFloatingActionButtonItem> globalFloatingActionButtonItems)
        {
            IList<IFloatingActionButtonItem> flattenedList = new List<IFloatingActionButtonItem>();
            foreach (var globalFloatingActionButtonItem in globalFloatingActionButtonItems)
            {
                DetermineFloatingActionButtonItem(globalFloatingActionButtonItem, flattenedList);
            }

            return flattenedList;
        }

        /// <summary>
        /// Recursion descends depth first, so nested groups are expanded in place and group items
        /// themselves are not added. Example: [A, G{[B, H{[C]}]}, D] gives A, B, C, D.
        /// </summary>
        private void DetermineFloatingActionButtonItem(IFloatingActionButtonItem fabItem, IList<IFloatingActionButtonItem> flattenedList)
        {
            if (fabItem is IGroupedFloatingActionButtonItems fabGroup)
            {
                foreach (ObservableGrouping<string, IFloatingActionButtonItem> subfab in fabGroup.GroupedFloatingActionButtonItems)
                {
                    foreach (var fabItemFromGroup in subfab)
                    {
                        DetermineFloatingActionButtonItem(fabItemFromGroup, flattenedList);
                    }
                }
            }
            else
            {
                flattenedList.Add(fabItem);
            }
        }

        /// <summary>
        /// The view that the sheet template presents. Each Display method first sets it to null,
        /// raising a change, then assigns a newly built ContentView.
        /// </summary>
        public ContentView Target
        {
            get { return this._target; }
            set
            {
                this._target = value;
                OnPropertyChanged("Target");
            }
        }

        ContentView _target;

        /// <summary>
        /// Setting `SearchText` to empty makes a subscribed search context cancel any pending
        /// search and clear its results. The reused main-menu context is then reattached.
        /// </summary>
        private void DisplayFabMenu()
        {
            Target = null;
            ContentView contentView = new ContentView();
            SearchText = string.Empty;
            _searchBar.Unfocus();
            DisplayTitleAndBackButton = false;
            contentView.BindingContext = this._fabMenuBindingContext;
            ControlTemplate template = Xamarin.Forms.Application.Current.Resources["FabMenuContentView"] as ControlTemplate;
            contentView.ControlTemplate = template;
            Target = contentView;
        }

        /// <summary>
        /// Expands the sheet through `ISheetService` and shows the group's title as the page Title.
        /// A new sub-menu context is built on each call from the group's grouped items.
        /// </summary>
        public void DisplayFabSubMenu(IGroupedFloatingActionButtonItems obj)
        {
            Target = null;
            ISheetService sheetService = ServiceLocator.Default.GetService<ISheetService>();
            sheetService.ExpandCurrentSheet();
            ContentView contentView = new ContentView();
            DisplayTitleAndBackButton = true;
            FabSubMenuBindingContext model = new FabSubMenuBindingContext() { FabSheetContentPage = this };
            model.FabSheetContentPage.Title = obj.Title;
            model.SetProperties(obj.Title, obj.GroupedFloatingActionButtonItems);
            contentView.BindingContext = model;
            ControlTemplate template = Xamarin.Forms.Application.Current.Resources["FabSubMenuContentView"] as ControlTemplate;
            contentView.ControlTemplate = template;
            Target = contentView;
        }

        /// <summary>
        /// Clears the page Title and shows the back button. Results come from `FlattenedFabItems`,
        /// not from the grouped structure.
        /// </summary>
        public void DisplayFabSearchMenu()
        {
            Target = null;
            ContentView contentView = new ContentView();
            DisplayTitleAndBackButton = true;
            Title = string.Empty;
            // A new context is created on every search open; it detaches the previous context
            // from this page's PropertyChanged, so only the latest one reacts to SearchText.
            FabSearchMenuBindingContext model = new FabSearchMenuBindingContext(this);
            model.SetProperties(FlattenedFabItems);
            contentView.BindingContext = model;
            ControlTemplate template = Xamarin.Forms.Application.Current.Resources["FabSearchMenuContentView"] as ControlTemplate;
            contentView.ControlTemplate = template;
            Target = contentView;
        }


        /// <summary>
        /// Binding context for the sub-menu template. It holds the group's title and its grouped
        /// items, with a back-reference to the page.
        /// </summary>
        private class FabSubMenuBindingContext : Notifier, IFabSubMenuBindingContext
        {
            public FabSheetContentPage FabSheetContentPage { get; set; }

            public string Title { get; set; }

            public Command NavigateBackCommand { get; set; }

            public ObservableCollection<ObservableGrouping<string, IFloatingActionButtonItem>> GroupedFabItems { get; set; }

            public void SetProperties(string title, ObservableCollection<ObservableGrouping<string, IFloatingActionButtonItem>> groupedFloatingActionButtonItems)
            {
                Title = title;
                GroupedFabItems = groupedFloatingActionButtonItems;
            }
        }

        /// <summary>
        /// Binding context for the main menu template. It carries the global and local item lists
        /// and the local page title.
        /// </summary>
        private class FabMenuBindingContext : Notifier, IFabMenuBindingContext
        {
            public bool DisplayLocalItems { get; private set; }

            public FabSheetContentPage FabSheetContentPage { get; set; }

            public IList<IFloatingActionButtonItem> GlobalFloatingActionButtonItems { get; private set; }

            public IList<IFloatingActionButtonItem> LocalFloatingActionButtonItems { get; private set; }

            public string LocalPageTitle { get; private set; }

            public void SetProperties(IList<IFloatingActionButtonItem> globalFloatingActionButtonItems, IList<IFloatingActionButtonItem> localFloatingActionButtonItems, string localPageTitle)
            {
                GlobalFloatingActionButtonItems = globalFloatingActionButtonItems;
                LocalFloatingActionButtonItems = localFloatingActionButtonItems;
                LocalPageTitle = localPageTitle;
                // `DisplayLocalItems` becomes true only for a non-empty local list. An empty list
                // leaves it at its default, false.
                if (localFloatingActionButtonItems.Count() > 0)
                {
                    DisplayLocalItems = true;
                }
            }
        }

        /// <summary>
        /// Binding context for the search template. It mirrors the page's `SearchText`, fills
        /// `SearchResult` after a 500 ms pause in typing, and maintains the recent items list.
        /// </summary>
        private class FabSearchMenuBindingContext : Notifier, IFabSearchMenuBindingContext
        {
            public string SearchText
            {
                get => this._searchText;
                private set
                {
                    this._searchText = value;
                    RaisePropertyChanged(nameof(SearchText));
                }
            }

            public FabSheetContentPage FabSheetContentPage { get; private set; }

            public IList<IFloatingActionButtonItem> SearchResult
            {
                get => this._searchResult;
                set
                {
                    this._searchResult = value;
                    RaisePropertyChanged(nameof(SearchResult));
                }
            }


            public IList<IFloatingActionButtonItem> FlattenedFabList { get; private set; }

            public ObservableCollection<IFloatingActionButtonItem> RecentSearchedItems { get; private set; }

            public Xamarin.Forms.Command SelectItemCommand
            {
                get { return this._selectItemCommand; }
                private set
                {
                    this._selectItemCommand = value;
                    RaisePropertyChanged(nameof(SelectItemCommand));
                }
            }


            public FabSearchMenuBindingContext(FabSheetContentPage fabSheet)
            {
                FabSheetContentPage = fabSheet;
                // The recent list comes from `IApplicationService`. The select command reorders
                // and trims this same collection, then persists it.
                RecentSearchedItems = ServiceLocator.Default.GetService<IApplicationService>().GetRecentSearchedGlobalFloatingActionButtonItems() as ObservableCollection<IFloatingActionButtonItem>;
                // Runs the picked item's own Command with its CommandParameter first, then moves
                // the item to the front of the recents. Example: [X, Y, Z] with Y picked gives [Y,
                // X, Z]; picking a new W gives [W, Y, X, Z].
                SelectItemCommand = new Xamarin.Forms.Command(obj =>
                {
                    ((FloatingActionButtonItem)obj).Command.Execute(((FloatingActionButtonItem)obj).CommandParameter);
                    if (RecentSearchedItems.Contains(obj))
                    {
                        RecentSearchedItems.Move(RecentSearchedItems.IndexOf((FloatingActionButtonItem)obj), 0);
                    }
                    else
                    {
                        RecentSearchedItems.Insert(0, (FloatingActionButtonItem)obj);
                    }
                    // The count is trimmed only when it exceeds 10 after an insert, giving at
                    // most 10 entries. Example: 10 items plus a new one makes 11, and the oldest is
                    // dropped, leaving 10.
                    if (RecentSearchedItems.Count > MaxPersistedItemsCount)
                    {
                        RecentSearchedItems.RemoveAt(RecentSearchedItems.Count - 1);
                    }

                    // The whole recent list is saved for the current user under
                    // "RecentSearchesFab" after every selection.
                    ServiceLocator.Default.GetService<IPersistencyService>().PersistForCurrentUser(
                        new PersistedWrapper(
                            new PersistedFloatingActionButtonItems
                            {
                                Items = RecentSearchedItems
                            }, PersistedFabItemsKey));

                    // Clearing the page text fires this context's handler, which cancels any
                    // pending search and empties the results.
                    FabSheetContentPage.SearchText = string.Empty;
                });

                // Detaching and cancelling the predecessor before subscribing means only one
                // search context ever responds to the page, and a pending delayed search from an
                // old view cannot run.
                FabSearchMenuBindingContext previous = FabSheetContentPage._fabSearchMenuBindingContext;
                if (previous != null)
                {
                    FabSheetContentPage.PropertyChanged -= previous.FabSheetContentPage_PropertyChanged;
                    previous._searchTextCancellationTokenSource?.Cancel();
                }
                FabSheetContentPage._fabSearchMenuBindingContext = this;
                FabSheetContentPage.PropertyChanged += FabSheetContentPage_PropertyChanged;
            }

            /// <summary>
            /// Only `SearchText` changes are handled; `Target`, `Title` and the other page
            /// properties are ignored.
            /// </summary>
            private void FabSheetContentPage_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                if (e.PropertyName == nameof(FabSheetContentPage.SearchText))
                {
                    SearchText = FabSheetContentPage.SearchText;
                    if (string.IsNullOrWhiteSpace(this.SearchText))
                    {
                        _searchTextCancellationTokenSource?.Cancel();
                        // The list is cleared in place, and a List raises no change of its own, so
                        // `SearchResult` is raised explicitly to refresh the view.
                        SearchResult.Clear();
                        RaisePropertyChanged(nameof(SearchResult));
                    }
                    else
                    {
                        RetrieveSearchResult();
                    }

                }
            }

            private IList<IFloatingActionButtonItem> _searchResult = new List<IFloatingActionButtonItem>();
            private string _searchText;
            private Xamarin.Forms.Command _selectItemCommand;
            private const int MinimumSearchIntervalMiliseconds = 500;
            private CancellationTokenSource _searchTextCancellationTokenSource;
            private const string PersistedFabItemsKey = "RecentSearchesFab";
            private const int MaxPersistedItemsCount = 10;

            /// <summary>
            /// Each call cancels the previous delay, so only the last text change within 500 ms
            /// searches. Example: "s" typed at 0 ms and "sc" at 200 ms gives a single search for
            /// "sc" at about 700 ms.
            /// </summary>
            private void RetrieveSearchResult()
            {
                _searchTextCancellationTokenSource?.Cancel();
                _searchTextCancellationTokenSource = new CancellationTokenSource();
                if (SearchText != null)
                {
                    // The search is handed to the main thread, so SearchResult is raised on the
                    // UI thread and skipped if cancelled meanwhile.
                    CancellationToken token = _searchTextCancellationTokenSource.Token;
                    // A cancelled delay ends in the Canceled state, and OnlyOnRanToCompletion then
                    // skips the continuation entirely.
                    Task.Delay(MinimumSearchIntervalMiliseconds, token)
                        .ContinueWith(
                            tsk => Device.BeginInvokeOnMainThread(() =>
                            {
                                if (!token.IsCancellationRequested)
                                {
                                    PerformSearch();
                                }
                            })
                            , TaskContinuationOptions.OnlyOnRanToCompletion
                        );
                }
            }

            /// <summary>
            /// Uses a case-insensitive substring match through ToLower. For example, "sc" matches
            /// "New Scan". Assigning a new list raises `SearchResult`, and an item whose Title
            /// matches nothing is left out.
            /// </summary>
            private void PerformSearch()
            {
                SearchResult = this.FabSheetContentPage.FlattenedFabItems
                    .Where(a => a.Title.ToLower().Contains(SearchText.ToLower())).ToList();
            }

            /// <summary>
            /// Stores the flattened list that the page passes in when it opens search.
            /// </summary>
            public void SetProperties(IList<IFloatingActionButtonItem> flattenedItemList)
            {
                FlattenedFabList = flattenedItemList;
            }
        }

        /// <summary>
        /// Each private interface declares only the SetProperties signature that its binding
        /// context implements.
        /// </summary>
        private interface IFabMenuBindingContext
        {
            void SetProperties(IList<IFloatingActionButtonItem> globalFloatingActionButtonItems, IList<IFloatingActionButtonItem> localFloatingActionButtonItems, string localPageTitle);
        }

        private interface IFabSearchMenuBindingContext
        {
            void SetProperties(IList<IFloatingActionButtonItem> flattenedItemList);
        }

        private interface IFabSubMenuBindingContext
        {
            void SetProperties(string title, ObservableCollection<ObservableGrouping<string, IFloatingActionButtonItem>> groupedFloatingActionButtonItems);
        }
    }
}
