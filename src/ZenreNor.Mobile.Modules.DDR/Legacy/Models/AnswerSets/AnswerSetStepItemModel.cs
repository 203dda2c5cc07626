/*
 * Wraps one questionnaire step item and ties it to its answer in the answer set, to any
 * wizard-rule and calculation executors, and to the control view model that shows it. The
 * constructor finds or creates the answer for the item path and subscribes to it, so each answer
 * change makes the executor manager run over the items in AnswerSetStepItemsToTrigger. Initialize
 * and DetermineAllDependentItemPaths act only on the executors created in the constructor. The
 * view model is attached later by CreateViewModelAsync, and each WizardProperties assignment is
 * pushed into it and recomputes visibility. Dispose removes the answer subscription and disposes
 * the view model.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Executors;
using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Managers;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls;
using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Utilities;
using ZenreNor.PlatformServices.Extensions;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;
using ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets
{
    [DebuggerDisplay("{ItemPath}")]
    public class AnswerSetStepItemModel : CustomObjectModel<ExchangeableStepItem>, IAnswerSetStepItemModel, IDisposable
    {
        public AnswerSetStepItemModel(ExchangeableStepItem exchangeableStepItem, AnswerSetStepModel answerSetStep) : base(exchangeableStepItem)
        {
            // AnswerSetStep must be assigned first, because AnswerSet is read through it when the
            // answer is looked up below.
            AnswerSetStep = answerSetStep;
            // An item flagged as having a wizard rule starts invisible until a WizardProperties
            // assignment recomputes the flag.
            IsVisibleByWizardRule = !IsHiddenByWizardRule;

            // Both lists exist before the subscription is made, so the trigger callback can read
            // Count at any time.
            AnswerSetStepItemsToTrigger = new List<AnswerSetStepItemModel>();
            Children = new List<AnswerSetStepItemModel>();
            SetAnswerSetItemAndSubscribe();

            DetermineExecutors();
        }

        public override HiXObjectReference ObjectId => DataSource.QuestionnaireItemId;
        public AnswerSetStepModel AnswerSetStep { get; }
        public AnswerSetModel AnswerSet => AnswerSetStep.AnswerSet;
        public int SequenceNumber { get; internal set; }

        public List<ItemPath> AllDependentItemPaths { get; private set; } = new List<ItemPath>();

        public bool IsVisibleByWizardRule { get; internal set; }
        internal bool IsVisible { get; set; }
        /// <summary>
        /// An item without a Parent counts as having a visible parent.
        /// </summary>
        public bool HasVisibleParent => Parent?.IsVisible ?? true;

        public ExchangeableStepItem ExchangeableStepItem => DataSource;

        public ItemPath ItemPath => ExchangeableStepItem.ItemPath;

        public bool IsHiddenByWizardRule => ExchangeableStepItem.QuestionnaireItemHasWizardRule;

        public HiXObjectReference QuestionnaireItemId => ExchangeableStepItem.QuestionnaireItemId;

        public bool IsTab => ExchangeableStepItem.IsTab;

        public IInternalControlViewModel ControlViewModel { get; private set; }

        public List<AnswerSetStepItemModel> AnswerSetStepItemsToTrigger { get; }

        public List<AnswerSetStepItemModel> Children { get; }
        public AnswerSetItemModel AnswerSetItem { get; private set; }
        private AnswerSetItemModel _initialAnswerSetItem;

        public AnswerSetStepItemModel Parent { get; set; }

        internal bool IsInitial { get; set; }

        private IWizardProperties _wizardProperties;

        public IWizardProperties WizardProperties
        {
            get => _wizardProperties;
            set
            {
                _wizardProperties = value;

                if (ControlViewModel != null)
                {
                    ControlViewModel.WizardProperties = _wizardProperties;
                }

                // Each assignment replaces the visibility set in the constructor with the result
                // computed from the new properties.
                IsVisibleByWizardRule = DDRUtilities.IsVisibleQuestionnaireItem(_wizardProperties);
            }
        }

        internal WizardRulesExecutor WizardRulesExecutor { get; set; }
        internal CalculationExecutor CalculationExecutor { get; set; }
        internal bool HasWizardRuleExecutor => WizardRulesExecutor != null;
        internal bool HasCalculationExecutor => CalculationExecutor != null;

        /// <summary>
        /// True only for this one control id and only while the item has no answer yet.
        /// </summary>
        internal bool ShouldRetrieveAnswerWhenEmpty => ControlId == "0000000021" && !AnswerSetItem.HasAnswer();

        private string ControlId => DataSource.ControlId;

        public BaseExecutorManager ExecutorManager => AnswerSet.ExecutorManager;
        public ExchangeableStepItemExtraData ExtraData => DataSource.ExtraData;

        /// <summary>
        /// Only a list item whose ListId is set counts; a list with a null ListId does not.
        /// </summary>
        public bool IsListItem => ExchangeableStepItem is ExchangeableStepList list &&
                                  list.ListId != null;

        internal bool IsExecuting { get; set; }

        /// <summary>
        /// Built on first read and then cached; it stays null while the data source has no initial
        /// result item, and the check repeats on every read until one appears.
        /// </summary>
        public AnswerSetItemModel InitialAnswerSetItem
        {
            get
            {
                if (_initialAnswerSetItem == null && DataSource.InitialQuestionnaireResultItem != null)
                {
                    _initialAnswerSetItem = new AnswerSetItemModel(DataSource.InitialQuestionnaireResultItem);
                }
                return _initialAnswerSetItem;
            }
        }

        private void DetermineExecutors()
        {
            if (ExchangeableStepItem.QuestionnaireItemHasCalculation)
            {
                CalculationExecutor = new CalculationExecutor(this);
            }

            if (HasWizardRules())
            {
                WizardRulesExecutor = new WizardRulesExecutor(this);
            }
        }

        /// <summary>
        /// When triggers can be evaluated separately, a triggered item always gets an executor, and
        /// an item with a wizard action gets one unless its rules are global only. Otherwise it
        /// needs a wizard rule that is not global only. Example: a triggered item with no wizard
        /// action gets an executor in the first mode but not in the second.
        /// </summary>
        private bool HasWizardRules()
        {
            if (QuestionnaireCriteriaHolder.Instance.CanEvaluateTriggersSeparately)
            {
                return (ExchangeableStepItem.QuestionnaireItemIsTriggered ||
                       (ExchangeableStepItem.QuestionnaireItemHasWizardAction &&
                        !ExchangeableStepItem.HasGlobalWizardRulesOnly));
            }

            return ExchangeableStepItem.QuestionnaireItemHasWizardRule && !ExchangeableStepItem.HasGlobalWizardRulesOnly;
        }

        public void Initialize()
        {
            WizardRulesExecutor?.Initialize();
            CalculationExecutor?.Initialize();
        }

        /// <summary>
        /// Merges the paths of both executors and drops duplicates. The result is empty when the
        /// item has no executors.
        /// </summary>
        public void DetermineAllDependentItemPaths()
        {
            var allDependentItemPath = new List<ItemPath>();

            if(HasWizardRuleExecutor)
            {
                allDependentItemPath.AddRange(WizardRulesExecutor.DependentItemPaths);
            }

            if(HasCalculationExecutor)
            {
                allDependentItemPath.AddRange(CalculationExecutor.DependentItemPaths);
            }

            AllDependentItemPaths = allDependentItemPath.Distinct().ToList();
        }

        private void SetAnswerSetItemAndSubscribe()
        {
            AnswerSetItem = AnswerSet.FindOrCreateAnswer(ItemPath);
            // The item itself is the subscriber key, so Dispose can remove exactly this
            // subscription.
            AnswerSetItem.Subscribe(this, async (answer) =>
                await TriggerAnswerSetStepItemsAsync());
        }

        private async Task TriggerAnswerSetStepItemsAsync()
        {
            // With nothing to trigger, the executor manager is not called.
            if (AnswerSetStepItemsToTrigger.Count == 0)
            {
                return;
            }

            await ExecutorManager.ExecuteAsync(this, AnswerSetStepItemsToTrigger);
        }

        /// <summary>
        /// ControlViewModel is assigned only after initialization, so the latest WizardProperties
        /// are passed to it again once it is assigned.
        /// </summary>
        internal async Task CreateViewModelAsync(ITreelayItem treelayItem)
        {
            IInternalControlViewModel controlViewModel = CreateControlViewModel(treelayItem);

            // The view model finishes initializing before it is stored in ControlViewModel, so
            // until then the WizardProperties setter does not push values into it.
            await controlViewModel.InitializeAsync();
            controlViewModel.OnInitialized();

            ControlViewModel = controlViewModel;
            controlViewModel.WizardProperties = _wizardProperties;
        }

        private IInternalControlViewModel CreateControlViewModel(ITreelayItem currentTreelayItem)
        {
            // The registry picks the view model from the treelay item and the answer set, and the
            // step item is then wired into it.
            var controlViewModel = ControlClassRegistry.Instance.GetControlViewModelByTreelayItem(currentTreelayItem, AnswerSet);
            controlViewModel.AnswerSetStepItem = this;
            controlViewModel.WizardProperties = WizardProperties;
            // This stays null when the item has no calculation executor.
            controlViewModel.CalculationConfiguration = CalculationExecutor?.CalculationConfiguration;
            return controlViewModel;
        }

        /// <summary>
        /// Identity follows the same mode switch as HasWizardRules: the item path when triggers are
        /// evaluated separately, otherwise the questionnaire item id. In the second mode, two items
        /// at different paths are equal when they share a questionnaire item.
        /// </summary>
        public override bool Equals(object obj)
        {
            var otherStepItem = obj as AnswerSetStepItemModel;

            if (otherStepItem is null)
            {
                return false;
            }

            if (QuestionnaireCriteriaHolder.Instance.CanEvaluateTriggersSeparately)
            {
                return otherStepItem?.ItemPath.Equals(ItemPath) ?? false;

            }

            return otherStepItem?.QuestionnaireItemId.Equals(QuestionnaireItemId) ?? false;
        }

        /// <summary>
        /// Combines the base hash and the questionnaire item id, and adds the item path only when
        /// triggers are evaluated separately.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -1724161445;
            hashCode = hashCode * -1521134295 + base.GetHashCode();

            if (QuestionnaireCriteriaHolder.Instance.CanEvaluateTriggersSeparately)
            {
                hashCode = hashCode * -1521134295 + ItemPath.GetHashCode();
            }

            hashCode = hashCode * -1521134295 + QuestionnaireItemId.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            return base.ToString() + " (" + ObjectId.ToStringSafe() + ")";
        }

        /// <summary>
        /// Removes the answer subscription made in the constructor, then disposes the view model if
        /// one was created.
        /// </summary>
        public void Dispose()
        {
            AnswerSetItem.Unsubscribe(this);
            ControlViewModel?.Dispose();
        }
    }
}
