/*
 * Handles an answer set whose questionnaire steps are all fetched up front. Initialization loads
 * every step unless the set is already committed, then numbers and wires the steps, hands all
 * items to the bulk executor manager and requests tab data if any item is a tab. Answering a
 * control saves the answer and then refreshes item data and recomputes visibility. While an answer
 * is being saved, the IsProcessing flag turns any refresh into a no-op.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Handlers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Managers;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Processors;
    using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
    using ZenreNor.Mobile.Modules.DDR.Publics.Models;

    internal class AllStepsAnswerSetHandler : BaseAnswerSetHandler
    {
        /// <summary>
        /// Set during subclass initialization and read when the base class creates the visibility
        /// processor, which happens after InitializeAsync, so tabs select the tab-aware processor.
        /// </summary>
        private bool _hasTabs;

        public AllStepsAnswerSetHandler(AnswerSetModel answerSet)
            : base(answerSet)
        {
        }

        public BulkExecutionExecutorManager ExecutorManager => (BulkExecutionExecutorManager)this.AnswerSet.ExecutorManager;

        protected override async Task InitializeAsync()
        {
            // Steps must be in the list before they are numbered and initialized below.
            await this.SetAllQuestionnaireStepsAsync();

            await this.InitializeAnswerSetStepsAsync(this.AnswerSet.Steps);

            this.DetermineIfQuestionnaireHasTabs();
        }

        private void DetermineIfQuestionnaireHasTabs()
        {
            var allTabs = this.AnswerSet.Steps.SelectMany(step => step.Items.Cast<AnswerSetStepItemModel>()).Where(item => item.IsTab);

            if (allTabs.Any())
            {
                this._hasTabs = true;

                this.RequestRetrieveTabs(allTabs);
            }
        }

        private void RequestRetrieveTabs(IEnumerable<AnswerSetStepItemModel> allTabs)
        {
            foreach (var tab in allTabs)
            {
                // The requests are not awaited; each tab builds its view model in the callback
                // once its treelay item arrives.
                this.AnswerSet.DataManager.RequestTreelayItem(tab, async (treelayItem) =>
                {
                    await tab.CreateViewModelAsync(treelayItem);
                });
            }
        }

        protected override QuestionnaireVisibilityProcessor CreateQuestionnaireVisibilityProcessor()
        {
            if (this._hasTabs)
            {
                return new QuestionnaireWithTabsVisibilityProcessor(this.AnswerSet);
            }

            return base.CreateQuestionnaireVisibilityProcessor();
        }

        private async Task SetAllQuestionnaireStepsAsync()
        {
            // A committed answer set keeps only the steps it already has.
            if (!this.AnswerSet.IsComitted)
            {
                var steps = await QuestionnaireRepository.Instance.GetAllQuestionnaireStepsAsync(this.AnswerSet);

                this.AnswerSet.Steps.AddRange(steps);
            }
        }

        public override async Task SetAnswerAndDetermineVisibleControlViewModelsAsync(IInternalControlViewModel controlViewModel)
        {
            this.IsProcessing = true;

            var success = await controlViewModel.SetAnswerAsync();

            this.IsProcessing = false;

            if (success)
            {
                await this.RetrieveTreelayItemsAndDetermineVisibleControlViewModelsAsync();
            }
        }

        protected override async Task ExecuteAsync(AnswerSetStepItemModel answerSetStepItem)
        {
            await this.RetrieveTreelayItemsAndDetermineVisibleControlViewModelsAsync();
        }

        private async Task RetrieveTreelayItemsAndDetermineVisibleControlViewModelsAsync()
        {
            if (this.IsProcessing)
            {
                return;
            }

            await this.DataManager.GetTreelayItemsAsync(this.AnswerSet);

            this.QuestionnaireVisibilityProcessor.DetermineVisibleControlViewModels();
        }

        private async Task InitializeAnswerSetStepsAsync(List<AnswerSetStepModel> answerSetSteps)
        {
            // Items are numbered first, so they already have sequence numbers when data retrieval
            // and dependency wiring run.
            this.DetermineSequenceNumbers(this.AnswerSet);

            answerSetSteps.ForEach(step => step.Initialize());

            await this.InitializeAnswerSetStepAsync();

            var allSteps = this.GetAllAnswerSetStepItems();

            await this.ExecutorManager.InitializeAsync(allSteps);
        }
    }
}
