/*
 * Loads the template items of one template group, lets the user filter and select them, and
 * launches the act-adding view for the selection. Selection lives in SelectedTemplateItems, which
 * the view fills. Its change handler mirrors each change onto the Selected flag of visible items
 * with the same Code and refreshes the add command. Searching rebuilds the visible list from the
 * group's full item list and resets all selection. After the add view returns, the screen commits
 * with the group once every selected item has an act; otherwise it drops the finished items from
 * the selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Billing.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Models;
using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Billing.ViewModels
{
    public class TemplateItemsViewModel : ObjectViewModel<ITemplateGroup>
    {
        private IPatientInfo _patient;
        private string _headerText;
        private IServiceCaller<IEnumerable<ITemplateItem>> _templateItemsServiceCaller;
        private bool _noDataFound;
        private List<ITemplateItem> _visibleTemplateItems;
        private string _searchText;
        private bool _addActsEnabled;

        /// <summary>
        /// Patient info
        /// </summary>
        public IPatientInfo Patient
        {
            get => _patient;
            private set
            {
                _patient = value;
                RaisePropertyChanged(nameof(Patient));
            }
        }

        /// <summary>
        /// Holds the last applied search in lowercase; because it starts empty, a first search for
        /// an empty string does nothing.
        /// </summary>
        private string _oldSearchValue = string.Empty;

        public TemplateItemsViewModel(IPatientInfo patient, ITemplateGroup currentObject) : base(currentObject)
        {
            this.Patient = patient;
            // The fixed suffix shows the step count next to the localized title.
            this.HeaderText = ServiceLocator.Default.GetService<IResourceService>().GetResource("Billing", "Add_Action_Title") + " (2 / 3) ";
            SelectedTemplateItems = new ObservableCollection<object>();
            VisibleTemplateItems = new List<ITemplateItem>();
            // Subscribed here and removed in Dispose, so the view model stops reacting to
            // selection changes once disposed.
            this.SelectedTemplateItems.CollectionChanged += SelectedTemplateItemsOnCollectionChanged;
            AddActsCommand = new AsyncCommand(ShowGetActAddViewAsync, CanExecute);
            SearchCommand = new Command(DoSearchTemplateItems);
        }

        public string HeaderText
        {
            get => _headerText;
            set
            {
                _headerText = value;
                RaisePropertyChanged(nameof(HeaderText));
            }
        }

        /// <summary>
        /// Sync Selection between lists
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedTemplateItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // Items arrive as object, and the foreach cast throws if anything other than an
                // ITemplateItem is added. Matching is by Code, so every visible item sharing a
                // code is flagged, and items filtered out of the visible list are not touched.
                foreach (ITemplateItem newTemplateItem in e.NewItems)
                {
                    //Notify templateitem that it is selected
                    foreach (ITemplateItem templateItem in VisibleTemplateItems.Where(x => x.Code == newTemplateItem.Code))
                    {
                        templateItem.Selected = true;
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ITemplateItem oldTemplateItem in e.OldItems)
                {
                    //Notify templateitem that it is no longer selected
                    foreach (ITemplateItem templateItem in VisibleTemplateItems.Where(x => x.Code == oldTemplateItem.Code))
                    {
                        templateItem.Selected = false;
                    }
                }
            }

            //Update commands
            AddActsEnabled = SelectedTemplateItems.Count > 0;
            // The button flag follows the selection count, while CanExecute checks Selected flags
            // across all template items; both are refreshed here.
            AddActsCommand.InvalidateCanExecute();
        }

        /// <summary>
        /// The commit button is enabled or disabled bases on the presence in data.
        /// Wait for value to be changed explicitly before the button can be enabled
        /// </summary>
        public bool AddActsEnabled
        {
            get => _addActsEnabled;
            set
            {
                _addActsEnabled = value;
                RaisePropertyChanged(nameof(AddActsEnabled));
            }
        }

        /// <summary>
        /// When the view is bound, the UI elements inform this vm
        /// which domain objects are selected via the UI
        /// </summary>
        public ObservableCollection<object> SelectedTemplateItems { get; set; }

        /// <summary>
        /// The TemplateItems to be visible on the interface
        /// </summary>
        public List<ITemplateItem> VisibleTemplateItems
        {
            get => _visibleTemplateItems;
            set
            {
                _visibleTemplateItems = value;
                RaisePropertyChanged(nameof(VisibleTemplateItems));
            }
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                if (_searchText != value)
                {
                    _searchText = value;

                    //In some cases the xaml binding doesn't trigger the search field, that's why the call is added here.
                    if (string.IsNullOrEmpty(_searchText))
                    {
                        // Clearing the text runs the search at once, so the full list comes back
                        // even when no search command fires.
                        DoSearchTemplateItems(_searchText);
                    }
                    RaisePropertyChanged(nameof(SearchText));
                }
            }
        }

        /// <summary>
        /// Search the items displayed on the screen
        /// </summary>
        private void DoSearchTemplateItems(object arg)
        {
            if (CurrentObject == null)
            {
                return;
            }

            // Null becomes an empty string, so a cleared search shows every item.
            string searchValue = ((string)arg ?? string.Empty).ToLower();

            // A search equal to the last one, ignoring case, is skipped, so the current selection
            // survives repeated triggers.
            if (CurrentObject.TemplateItems != null
                && !_oldSearchValue.Equals(searchValue, StringComparison.CurrentCultureIgnoreCase))
            {
                // Clear raises a reset notification without OldItems, so the handler only disables
                // the add button; the loop below clears the Selected flags instead.
                SelectedTemplateItems.Clear();
                VisibleTemplateItems = new List<ITemplateItem>();
                _oldSearchValue = searchValue;

                foreach (ITemplateItem templateItemObject in CurrentObject.TemplateItems)
                {
                    templateItemObject.Selected = false;
                    // Example: searching "Lab" gives "lab", so an item described "Blood lab test"
                    // is visible, and so is one with action code "LAB01" whatever its description.
                    templateItemObject.Visible = searchValue == ""
                            || templateItemObject.Description.ToLower().Contains(searchValue)
                            || templateItemObject.ActionCode.ToLower().Contains(searchValue);
                }

                // Only items marked visible above are kept, in the group's original order.
                VisibleTemplateItems = CurrentObject.TemplateItems.Where(x => x.Visible).ToList();
                RaisePropertyChanged(nameof(CurrentObject));
            }
        }

        /// <summary>
        /// Search the template items displayed on the screen
        /// </summary>
        public ICommand SearchCommand { get; }

        /// <summary>
        /// Add new acts
        /// </summary>
        public AsyncCommand AddActsCommand { get; }

        /// <summary>
        /// Can click ?
        /// </summary>
        private bool CanExecute(object o)
        {
            // True only when at least one item in the whole group, not just the visible ones, is
            // selected.
            return CurrentObject?.TemplateItems != null && CurrentObject.TemplateItems.Any(x => x.Selected);
        }

        private async Task ShowGetActAddViewAsync(object arg)
        {
            // The action link gets the patient and the group, and its result replaces
            // CurrentObject; a null result skips everything below.
            CurrentObject = await ActionLink.ExecuteAsync<ITemplateGroup>("Billing/ShowGetActAddView", Patient, CurrentObject);

            if (CurrentObject?.TemplateItems != null)
            {
                //Commit when all actions are added
                if (!CurrentObject.TemplateItems.Any(x => x.Act == null && x.Selected))
                {
                    // Commits when no selected item is still without an act, which also holds when
                    // nothing is selected.
                    await CommitAndCloseAsync();
                }
                else
                {
                    // ToArray snapshots the selection because Remove changes it during the loop,
                    // and the cast needs each entry to be a TemplateItemObject. Each Remove fires
                    // the change handler, which unflags the matching visible items, so only items
                    // still lacking an act stay selected.
                    foreach (TemplateItemObject templateItem in SelectedTemplateItems.ToArray())
                    {
                        if (templateItem.Act != null)
                        {
                            //Remove acts that are added
                            templateItem.Act = null;
                            SelectedTemplateItems.Remove(templateItem);
                        }
                    }
                }
            }
        }

        protected override Task InitializeDataAsync()
        {
            return RetrieveTemplatedItems();
        }

        /// <summary>
        /// Get all templated items 
        /// </summary>
        private async Task RetrieveTemplatedItems()
        {
            if (CurrentObject == null)
            {
                return;
            }

            // The service caller comes from the billing repository for this group and is stored in
            // a property that raises change notification.
            this.TemplatedItemsServiceCaller = RepositoryService.GetRepository<IBillingRepository>().GetTemplateItemsServiceCaller(CurrentObject);
            if (TemplatedItemsServiceCaller != null)
            {
                // A null result becomes an empty list, so the loop below and the visible list
                // never see null.
                var templateItems = (await TemplatedItemsServiceCaller.ExecuteAsync()).Result?.ToList() ?? new List<ITemplateItem>();
                CurrentObject.TemplateItems = templateItems;
                // Each item gets the patient number and a link back to its group before being
                // shown.
                foreach (ITemplateItem template in CurrentObject.TemplateItems)
                {
                    template.PatientId = Patient?.PatientNumber;
                    template.TemplateGroup = CurrentObject;
                }

                // The visible list is the same instance as the group's list until a search
                // replaces it.
                VisibleTemplateItems = CurrentObject.TemplateItems;
                // Emptiness is read from the caller's DataSource, not from the list built above.
                NoDataFound = !TemplatedItemsServiceCaller.DataSource.Any();
            }
            else
            {
                VisibleTemplateItems = new List<ITemplateItem>();
                NoDataFound = true;
            }
        }
      
        public IServiceCaller<IEnumerable<ITemplateItem>> TemplatedItemsServiceCaller
        {
            get => _templateItemsServiceCaller;
            set
            {
                _templateItemsServiceCaller = value;
                RaisePropertyChanged(nameof(TemplatedItemsServiceCaller));
            }
        }

        public bool NoDataFound
        {
            get => _noDataFound;
            set
            {
                // Raises the change only when the value flips.
                if (_noDataFound != value)
                {
                    _noDataFound = value;
                    RaisePropertyChanged(nameof(NoDataFound));
                }
            }
        }

        protected override void Dispose()
        {
            SelectedTemplateItems.CollectionChanged -= SelectedTemplateItemsOnCollectionChanged;
            base.Dispose();
        }

        /// <summary>
        /// Commit and discard both hand back the group, so the caller receives it either way with
        /// its items' Act and Selected state as left here.
        /// </summary>
        protected override object DetermineCommitResult()
        {
            return CurrentObject;
        }

        protected override object DetermineDiscardResult()
        {
            return CurrentObject;
        }
    }
}
