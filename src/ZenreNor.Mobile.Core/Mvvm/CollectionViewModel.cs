using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Enums;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// This class is the foundation of all collection viewmodels
    /// </summary>
    /// <typeparam name="TModel">The type of the model.</typeparam>
    public abstract class CollectionViewModel<TModel> : ViewModel
    {

        /// <summary>
        /// The currently selected collection
        /// </summary>
        private IEnumerable<TModel> _currentCollection;

        /// <summary>
        /// The currently selected object
        /// </summary>
        private TModel _currentObject;

        /// <summary>
        /// The selected collection ( if applicable )
        /// </summary>
        private IList<object> _selectedCollection;

        /// <summary>
        /// The selection mode ( defined in the case the view supports multiple selection )
        /// </summary>
        private CollectionViewSelectionMode _selectionMode;

        /// <summary>
        /// Determines if the collection is grouped or not
        /// </summary>
        private bool _isGrouped;

        /// <summary>
        /// Determines if the search bar is enabled or not
        /// </summary>
        private bool _isSearchBarEnabled;

        /// <summary>
        /// Switches the search bar between alphanumeric and numeric
        /// </summary>
        private bool _isNumericSearchBar;

        /// <summary>
        /// This is the text placed in the incremental search bar
        /// </summary>
        private string _searchCriteria;

        /// <summary>
        /// This is the placeholder text in the search text
        /// </summary>
        private string _searchTextPlaceholder;

        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionViewModel{TModel}"/> class.
        /// </summary>
        public CollectionViewModel() : this(DataProvider.CreateWithRetrievalNotInitiatedStatus())
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionViewModel{TModel}"/> class.
        /// </summary>
        /// <param name="currentCollection">The current collection.</param>
        [Obsolete]
        public CollectionViewModel(IEnumerable<TModel> currentCollection)
        {
            // A null collection is ignored and the field keeps its default instead of raising a
            // change notification.
            if (currentCollection != null)
            {
                CurrentCollection = currentCollection;
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CollectionViewModel{TModel}"/> class.
        /// </summary>
        public CollectionViewModel(DataProvider dataProvider) : base(dataProvider)
        {
            // Only the data provider constructor creates the search command; the obsolete
            // collection constructor leaves it null.
            SearchCommand = new Command(obj => SearchCommandExecute());
        }

        private void SearchCommandExecute()
        {
            // Searches issued before initialization are dropped instead of queued.
            if (!IsInitialized)
            {
                return;
            }

            // The task is not awaited; a failure is rethrown on the UI thread so it is not lost
            // silently, and it surfaces as an AggregateException.
            RetrieveDataAsync()
                .WithActivityIndicatorAsync(this)
                .ContinueWith((tsk) =>
                {
                    // Throwing inside the posted action makes the exception reach the UI thread's
                    // unhandled exception handling.
                    ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(new Action(() => throw tsk.Exception));
                    return;
                }, TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// This is the reference to use when this view is the main content view.
        /// (When narrow mode, not being a detail view)
        /// If this link is null, the ViewModel will just log as SummaryView.
        /// </summary>
        /// <value>The current collection reference.</value>
        protected virtual HiXCollectionReference CurrentCollectionReference => null;

        /// <summary>
        /// Gets or sets the current collection.
        /// </summary>
        /// <value>The current collection.</value>
        [Obsolete]
        public IEnumerable<TModel> CurrentCollection
        {
            get => _currentCollection;
            // Only derived view models may replace the collection, and each replacement raises a
            // notification, even for the same instance.
            protected set
            {
                _currentCollection = value;
                RaisePropertyChanged(nameof(CurrentCollection));
            }
        }

        /// <summary>
        /// Gets or sets the current object.
        /// </summary>
        /// <value>The current object.</value>
        public virtual TModel CurrentObject
        {
            get => _currentObject;
            set
            {
                _currentObject = value;
                RaisePropertyChanged(nameof(CurrentObject));
            }
        }


        /// <summary>
        /// Gets or sets the selected collection ( in case the view supports multiple selection )
        /// </summary>
        /// <value>The selected collection.</value>
        public virtual IList<object> SelectedCollection
        {
            get => _selectedCollection;
            set
            {
                _selectedCollection = value;
                RaisePropertyChanged(nameof(SelectedCollection));
            }
        }


        /// <summary>
        /// Gets or sets the command that is called when the currently selected object changes
        /// </summary>
        /// <value>The selection command.</value>
        public ICommand SelectionCommand { get; set; }

        /// <summary>
        /// Gets or sets the search command.
        /// </summary>
        /// <value>The search command.</value>
        [Obsolete("Use SearchBarFilterOption instead.")]
        public ICommand SearchCommand { get; set; }

        /// <inheritdoc />
        protected override Task PostSeeLogItemAsync()
        {
            var seeLoggingService = ServiceLocator.Default.GetService<ISeeLoggingService>();

            // Without a collection reference the base view model logs this screen in its default
            // way.
            if (CurrentCollectionReference != null)
            {
                return seeLoggingService.LogCollectionAsync(ActionExecutingContext, CurrentCollectionReference);
            }
            else
            {
                return base.PostSeeLogItemAsync();
            }
        }

        /// <summary>
        /// Gets or sets the selection mode.
        /// </summary>
        /// <value>The selection mode.</value>
        public CollectionViewSelectionMode SelectionMode
        {
            get => _selectionMode;
            set
            {
                _selectionMode = value;
                RaisePropertyChanged(nameof(SelectionMode));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is grouped.
        /// </summary>
        /// <value><c>true</c> if this instance is grouped; otherwise, <c>false</c>.</value>
        public bool IsGrouped
        {
            get => _isGrouped;
            set
            {
                _isGrouped = value;
                RaisePropertyChanged(nameof(IsGrouped));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is search bar enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is search bar enabled; otherwise, <c>false</c>.</value>
        [Obsolete("Use SearchBarFilterOption instead.")]
        public bool IsSearchBarEnabled
        {
            get => _isSearchBarEnabled;
            set
            {
                _isSearchBarEnabled = value;
                RaisePropertyChanged(nameof(IsSearchBarEnabled));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is numeric search bar.
        /// </summary>
        /// <value><c>true</c> if this instance is numeric search bar; otherwise, <c>false</c>.</value>
        [Obsolete("Use SearchBarFilterOption instead.")]
        public bool IsNumericSearchBar
        {
            get => _isNumericSearchBar;
            set
            {
                _isNumericSearchBar = value;
                RaisePropertyChanged(nameof(IsNumericSearchBar));
            }
        }

        /// <summary>
        /// Gets or sets the search criteria.
        /// </summary>
        /// <value>The search criteria.</value>
        [Obsolete("Use SearchBarFilterOption instead.")]
        public virtual string SearchCriteria
        {
            get => _searchCriteria;
            set
            {
                _searchCriteria = value;
                RaisePropertyChanged(nameof(SearchCriteria));
            }
        }

        /// <summary>
        /// Gets or sets the search text placeholder.
        /// </summary>
        /// <value>The search text placeholder.</value>
        [Obsolete("Use SearchBarFilterOption instead.")]
        public string SearchTextPlaceholder
        {
            get => _searchTextPlaceholder;
            set
            {
                _searchTextPlaceholder = value;
                RaisePropertyChanged(nameof(SearchTextPlaceholder));
            }
        }

        /// <summary>
        /// Retrieves the data asynchronous.
        /// </summary>
        /// <param name="searchText">The search text.</param>
        /// <returns>Task.</returns>
        protected Task RetrieveDataAsync(string searchText)
        {
            // This is a thin pass-through so derived collection view models can retrieve with a
            // search text.
            return InternalRetrieveDataAsync(searchText);
        }
    }
}
