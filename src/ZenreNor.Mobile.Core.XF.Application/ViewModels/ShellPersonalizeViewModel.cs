/*
 * Modal editor for which shell actions fill the personalizable's tab slots. It builds one
 * TabPickerItem per slot up to MaxTabs and pads the rest with an "Empty" placeholder action. When
 * a picked action already sits in another slot, the two slots swap so each action stays in one
 * slot. Committing passes the non-empty selections to ApplyPreferrencesAsync. Reset refills the
 * slots from the first MaxTabs section actions, and discarding asks for confirmation once anything
 * has changed.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using static ZenreNor.Mobile.Core.XF.Application.ViewModels.ShellPersonalizeViewModel;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    class ShellPersonalizeViewModel : ViewModel
    {
        public IPersonalizable Personalizable { get; }
        bool _hasChanged;

        /// <summary>
        /// Leaves out slots whose action Id equals the localized Empty text and keeps the order of
        /// the remaining slots.
        /// </summary>
        public List<IShellAction> SelectedItems => TabPickerItems.Where(pickerItem => pickerItem.SelectedPickerItem.Id != Empty).Select(tabPickerItem => tabPickerItem.SelectedPickerItem).ToList();

        public ICommand ResetCommand { get; }

        string Empty => ServiceLocator.Default.GetService<IResourceService>().GetResource("Application", "Empty");

        /// <summary>
        /// Creates a new placeholder on every read, so two empty slots are different objects and
        /// never count as duplicates of each other.
        /// </summary>
        IShellAction EmptyShellAction => new ShellAction(_ => { }, Empty) {Title = Empty};

        List<TabPickerItem> _tabPickerItems;

        public List<TabPickerItem> TabPickerItems {
            get => _tabPickerItems;
            set {
                _tabPickerItems = value;
                RaisePropertyChanged("TabPickerItems");
            }
        }

        /// <summary>
        /// Picker choices: a fresh Empty placeholder followed by every action of the section
        /// collection.
        /// </summary>
        public List<IShellAction> ShellActionTitles {
            get { return GetShellActionTitles(); }
        }

        public ShellPersonalizeViewModel(IPersonalizable personalizable)
        {
            Mode = ViewModelMode.Modal;
            Personalizable = personalizable ?? throw new ArgumentNullException(nameof(personalizable));
            // Any property change on the personalizable marks the editor as changed, which makes
            // discarding ask for confirmation.
            Personalizable.PropertyChanged += OnTabsManagerPropertyChanged;
            InitializeTabPickerItems(Personalizable.PersonalizableTabs.ToList());
            ResetCommand = new Command(Reset);
        }

        void OnTabsManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _hasChanged = true;
        }

        void Reset(object obj)
        {
            // Takes the first MaxTabs actions of the section collection rather than the current
            // personalized tabs, and the new pickers replace the old ones.
            InitializeTabPickerItems(Personalizable.SectionCollection.Take(Personalizable.MaxTabs).ToList());
        }

        protected override object DetermineCommitResult()
        {
            // De UseCase gaat er nu van uit dat je ook altijd select en apply tegelijk uitvoert. 
            // Als hier een apply tussen wil plaatsen, dan is dat alleen maar mogelijk onder UWP voor het instellen van de titels. 
            Personalizable.ApplyPreferrencesAsync(SelectedItems);
            return base.DetermineCommitResult();
        }

        protected override object DetermineDiscardResult()
        {
            return base.DetermineDiscardResult();
        }

        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // A message is requested only after a change was seen on the personalizable or a
            // slot was picked in the picker.
            return Task.FromResult(_hasChanged ? ConfirmationResult.CreateMessage(null) : ConfirmationResult.CreateConfirmed());
        }

        protected override void Dispose()
        {
            Personalizable.PropertyChanged -= OnTabsManagerPropertyChanged;

            foreach (TabPickerItem tabPickerItem in TabPickerItems)
            {
                tabPickerItem.ItemPickedEvent -= HandlePotentialDuplicate;
            }
            base.Dispose();
        }

        void InitializeTabPickerItems(IList<IShellAction> shellActions)
        {
            // Slot numbers are 1-based positions from IndexOf, so an action that appears twice in
            // the input gets the number of its first occurrence.
            var tabPickerItems = shellActions.Select(shellAction => new TabPickerItem(shellActions.IndexOf(shellAction) + 1)
            {
                SelectedPickerItem = shellAction
            }).ToList(); // opmaat van data zoals tabsmanager die heeft. Tabsmanager kent Select en Apply niet meer

            // Example: two tabs with MaxTabs 4 give slots 1 and 2 holding the tabs, then slots 3
            // and 4 holding placeholders.
            while (tabPickerItems.Count < Personalizable.MaxTabs)
            {
                var tabPickerItem = new TabPickerItem(tabPickerItems.Count + 1) {SelectedPickerItem = EmptyShellAction};
                tabPickerItems.Add(tabPickerItem);
            }

            foreach (TabPickerItem tabPickerItem in tabPickerItems)
            {
                // Handlers are attached only after the initial selections are set, so building the
                // slots raises no change and no swap.
                tabPickerItem.ItemPickedEvent += HandlePotentialDuplicate;
            }

            TabPickerItems = tabPickerItems;
        }

        /// <summary>
        /// Any pick marks a change. If another slot holds the same action instance, that slot
        /// receives this slot's previous action, so the two swap. Example: slot 1 holds A and slot
        /// 3 holds B; picking B in slot 1 puts A into slot 3, and the follow-up event from slot 3
        /// finds no other A.
        /// </summary>
        void HandlePotentialDuplicate(int index, IShellAction newSelectedPickerItem, IShellAction oldSelectedPickerItem)
        {
            _hasChanged = true;
            var containingDuplicateActionItem = TabPickerItems.FirstOrDefault(item => item.SelectedPickerItem == newSelectedPickerItem && item.Index != index);
            if (containingDuplicateActionItem != null)
            {
                containingDuplicateActionItem.SelectedPickerItem = oldSelectedPickerItem;
            }
        }

        List<IShellAction> GetShellActionTitles()
        {
            var shellActions = new List<IShellAction> {EmptyShellAction};
            shellActions.AddRange(Personalizable.SectionCollection);
            return shellActions;
        }

        public class TabPickerItem : Notifier
        {
            public int Index { get; private set; }
            IShellAction _selectedPickerItem;

            public string Title {
                get { return SelectedPickerItem?.Title; } //though the delegation can break, first do this
            }
            public TabPickerItem(int index)
            {
                Index = index;
            }

            public IShellAction SelectedPickerItem {
                get { return _selectedPickerItem; }
                set {
                    // Ignores null and a repeat of the same instance, which also keeps the swap in
                    // HandlePotentialDuplicate from cycling.
                    if (value != null && !ReferenceEquals(value, _selectedPickerItem))
                    {
                        var oldSelectedPickerItem = _selectedPickerItem;
                        _selectedPickerItem = value;
                        RaisePropertyChanged("SelectedPickerItem");
                        RaisePropertyChanged("Title");
                        RaisePropertyChanged("Index");
                        RaisePropertyChanged("Icon");
                        // Reports this slot's index and the replaced action, which is null on the
                        // first set.
                        ItemPickedEvent?.Invoke(Index, value, oldSelectedPickerItem);
                    }
                }
            }

            public event ItemPicked ItemPickedEvent;

            public delegate void ItemPicked(int index, IShellAction newSelectedPickerItem, IShellAction oldSelectedPickerItem);
        }
    }
}
