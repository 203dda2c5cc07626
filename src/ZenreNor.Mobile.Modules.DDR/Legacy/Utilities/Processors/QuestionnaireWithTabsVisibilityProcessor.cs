using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Processors
{
    /// <summary>
    /// Determines the visibility of a <see cref="QuestionnaireControlViewModel" /> based on its <see cref="QuestionnaireControlViewModel.IsVisible" />.
    /// </summary>
    public class QuestionnaireWithTabsVisibilityProcessor : QuestionnaireVisibilityProcessor
    {
        private ObservableCollection<QuestionnaireControlViewModel> _tabs;
        private QuestionnaireControlViewModel _selectedTab;

        /// <summary>
        /// Gets the tabs of the questionnaire that need to be shown.
        /// </summary>
        public ObservableCollection<QuestionnaireControlViewModel> Tabs
        {
            get => _tabs;
            private set
            {
                _tabs = value;
                RaisePropertyChanged(nameof(Tabs));
                // NumberOfTabsTitle is derived from Tabs, so it must be raised whenever the
                // collection instance is replaced.
                RaisePropertyChanged(nameof(NumberOfTabsTitle));
            }
        }

        /// <summary>
        /// Gets or sets the currently selected tab.
        /// </summary>
        public QuestionnaireControlViewModel SelectedTab
        {
            get
            {
                if (_selectedTab != null)
                {
                    // The getter writes the tab count into the selected tab on every read, so the
                    // shown name follows Tabs without a separate notification.
                    _selectedTab.NameWithTabsCounter = NumberOfTabsTitle;
                }

                return _selectedTab;
            }

            set
            {
                // A repeated assignment of the same tab does nothing, which avoids rebuilding the
                // visible controls for every binding update.
                if (!Equals(_selectedTab, value))
                {
                    _selectedTab = value;
                    // Replacing the collection drops the controls shown for the previous tab, so
                    // the rebuild below starts empty and lists only what belongs to the new tab.
                    VisibleControlViewModels = new ObservableCollection<IRegionFieldContainer>();
                    // This call can set SelectedTab again through DetermineDefaultSelectedTab, but
                    // only while it is null, so a non-null value does not recurse.
                    DetermineVisibleControlViewModels();
                    RaisePropertyChanged(nameof(SelectedTab));
                }
            }
        }

        /// <summary>
        /// Gets the number of tabs in this questionnaire.
        /// </summary>
        private int NumberOfTabs => Tabs.Count;

        /// <summary>
        /// Gets the number of the tabs in this questionnaire.
        /// <return>
        ///     Formatted as '(3)'.
        /// </return>
        /// </summary>
        public string NumberOfTabsTitle => $"({NumberOfTabs})";

        /// <summary>
        /// Gets the tab the items are in when there are no tabs at all.
        /// </summary>
        public QuestionnaireControlViewModel DefaultTab { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuestionnaireWithTabsVisibilityProcessor" /> class.
        /// </summary>
        /// <param name="answerSet">Items and story of the active questionnaire.</param>
        public QuestionnaireWithTabsVisibilityProcessor(AnswerSetModel answerSet) : base(answerSet)
        {
            Tabs = new ObservableCollection<QuestionnaireControlViewModel>();
            // The default tab is only created when some item has no tab ancestor; a questionnaire
            // made entirely of tabs gets no default tab and DefaultTab stays null.
            if (HasItemsNotPartOfTab())
            {
                AddDefaultTab();
            }
        }

        /// <inheritdoc cref="DetermineVisibleControlViewModels" />
        public override bool DetermineVisibleControlViewModels()
        {
            // The base pass runs first with the current SelectedTab; the tab list and default
            // selection are settled only afterwards.
            bool needsRefresh = base.DetermineVisibleControlViewModels();
            DetermineVisibleTabs();
            // On the first pass SelectedTab is null, so every item passes the tab filter;
            // selecting the first tab then triggers a second, filtered pass from the setter.
            DetermineDefaultSelectedTab();

            return needsRefresh;
        }

        /// <summary>
        /// Determines which tabs need to be visible and which tabs need to be hidden.
        /// Orders them by there <see cref="QuestionnaireControlViewModel.SequenceNumber" />.
        /// </summary>
        internal void DetermineVisibleTabs()
        {
            // Only real tab items are added or removed here; the default tab has no such item, so
            // it is never removed and keeps its place in Tabs.
            IEnumerable<AnswerSetStepItemModel> allTabs = GetAllAnswerSetStepItems().Where(item => item.IsTab);

            foreach (AnswerSetStepItemModel tabAnswerSetItem in allTabs)
            {
                QuestionnaireControlViewModel tab = (QuestionnaireControlViewModel) tabAnswerSetItem.ControlViewModel;
                if (tabAnswerSetItem.IsVisible && !Tabs.Contains(tab))
                {
                    // The control view model is cast and compared by reference, so a tab item
                    // whose view model is not yet created would add a null entry.
                    Tabs.Add(tab);
                }
                else if (!tabAnswerSetItem.IsVisible && Tabs.Contains(tab))
                {
                    Tabs.Remove(tab);
                }
            }

            // Sort the tabs by the right sequence number.
            Tabs = new ObservableCollection<QuestionnaireControlViewModel>(Tabs.OrderBy(tab => tab.SequenceNumber));
        }

        /// <summary>
        /// Add a default tab that holds the embedded form.
        /// </summary>
        private void AddDefaultTab()
        {
            DefaultTab = new QuestionnaireControlViewModel
            {
                Name = AnswerSet.Questionnaire.Name
            };
            Tabs.Add(DefaultTab);
        }

        /// <summary>
        /// Determine if this questionnaire has items that are not part of a tab.
        /// <return>
        ///     <c>true</c> when items not part of a tab are found, otherwise <c>false</c>
        /// </return>
        /// </summary>
        private bool HasItemsNotPartOfTab()
        {
            IEnumerable<AnswerSetStepItemModel> allAnswerSetStepItems = GetAllAnswerSetStepItems();
            foreach (AnswerSetStepItemModel answerSetStepItem in allAnswerSetStepItems)
            {
                // Tab items themselves are skipped; only content items with no tab anywhere up
                // their parent chain count as loose.
                if (!answerSetStepItem.IsTab && FindParentTab(answerSetStepItem) == null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Select the first tab to show when no tab has been selected.
        /// </summary>
        private void DetermineDefaultSelectedTab()
        {
            if (SelectedTab == null)
            {
                SelectedTab = Tabs.FirstOrDefault();
            }
        }

        /// <inheritdoc cref="QuestionnaireVisibilityProcessor.IsVisibleAnswerSetStepItem" />
        /// <remarks>Also takes the <see cref="SelectedTab" /> into account.</remarks>
        protected override bool IsVisibleAnswerSetStepItem(AnswerSetStepItemModel answerSetStepItem)
        {
            if (!IsPartOfSelectedTab(answerSetStepItem))
            {
                return false;
            }

            return base.IsVisibleAnswerSetStepItem(answerSetStepItem);
        }

        /// <summary>
        /// Determines if the <paramref name="answerSetStepItem" /> should become a
        /// visible <see cref="QuestionnaireControlViewModel" /> based on the selected <see cref="Tabs" />.
        /// </summary>
        /// <param name="answerSetStepItem">The <see cref="AnswerSetStepItemModel" /> that might become a <see cref="QuestionnaireControlViewModel" />.</param>
        private bool IsPartOfSelectedTab(AnswerSetStepItemModel answerSetStepItem)
        {
            if (SelectedTab == null)
            {
                return true; // there is no tab.
            }

            // Tab items are never rendered as content inside a tab; they appear only in the Tabs
            // list.
            if (answerSetStepItem.IsTab)
            {
                return false;
            }

            AnswerSetStepItemModel parentTab = FindParentTab(answerSetStepItem);
            if (parentTab == null)
            {
                // Items without a tab ancestor are shown only while the default tab is selected.
                return SelectedTab == DefaultTab; // element has no tab parent, so show in the defaultTab.
            }

            return IsVisibleInSelectedTab(parentTab, SelectedTab);
        }

        /// <summary>
        /// Determines if the <paramref name="parentTab" /> is the <paramref name="selectedTab" />.
        /// </summary>
        /// <param name="parentTab">The <see cref="AnswerSetStepItemModel" /> that might be a <see cref="QuestionnaireControlViewModel" /> / Tab.</param>
        /// <param name="selectedTab">The currently selected <see cref="QuestionnaireControlViewModel" /> / Tab.</param>
        private bool IsVisibleInSelectedTab(AnswerSetStepItemModel parentTab, QuestionnaireControlViewModel selectedTab)
        {
            IInternalControlViewModel internalControlViewModel = selectedTab;
            // Matching is by item path rather than by reference, and never succeeds for the
            // default tab, so items under a real tab never show there.
            return SelectedTab != DefaultTab &&
                   internalControlViewModel.AnswerSetStepItem.ItemPath == parentTab.ItemPath;
        }

        /// <summary>
        /// Determines which tab parents the <paramref name="answerSetStepItem" />.
        /// </summary>
        private AnswerSetStepItemModel FindParentTab(AnswerSetStepItemModel answerSetStepItem)
        {
            // The walk goes up until the first tab ancestor, so an item nested in a tab inside
            // another tab belongs to the nearest one.
            AnswerSetStepItemModel parent = answerSetStepItem.Parent;
            if (parent == null)
            {
                return null;
            }

            if (parent.IsTab)
            {
                return parent;
            }

            return FindParentTab(parent);
        }
    }
}
