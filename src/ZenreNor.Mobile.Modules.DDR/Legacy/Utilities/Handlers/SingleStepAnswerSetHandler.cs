/*
 * Handles an answer set that grows one step at a time. Each step is fetched from the repository
 * based on the last changed item, then appended, numbered and wired, and its eligible items are
 * initialized on the single-execution manager. When the last item of a step changes, every later
 * step is removed and disposed and the next step is fetched again. After each refresh, if
 * visibility did not change or the set is being edited, the handler proceeds again, so steps keep
 * loading until the set is completed or visibility changes.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Handlers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Managers;
    using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
    using ZenreNor.Mobile.Modules.DDR.Utilities;

    internal class SingleStepAnswerSetHandler : BaseAnswerSetHandler
    {
        public SingleStepAnswerSetHandler(AnswerSetModel answerSet)
            : base(answerSet)
        {
        }

        public SingleExecutionExecutorManager ExecutorManager => (SingleExecutionExecutorManager)this.AnswerSet.ExecutorManager;

        public override async Task SetAnswerAndDetermineVisibleControlViewModelsAsync(IInternalControlViewModel controlViewModel)
        {
            this.IsProcessing = true;

            var success = await controlViewModel.SetAnswerAsync();

            this.IsProcessing = false;

            if (success)
            {
                DDRUtilities.RemoveFinalStep(this.AnswerSet);

                await this.RetrieveTreelayItemsAndDetermineVisibleControlViewModelsAsync();
            }

            // else the control has no value assigned to it so there is no need to proceed with changes
        }

        protected override async Task ExecuteAsync(AnswerSetStepItemModel answerSetStepItem)
        {
            // Holding the flag stops any refresh started meanwhile from running before the new
            // step is in place; the refresh below then runs with the flag cleared.
            this.IsProcessing = true;

            await this.DetermineNextQuestionnaireStepAsync(answerSetStepItem);

            this.IsProcessing = false;

            await this.RetrieveTreelayItemsAndDetermineVisibleControlViewModelsAsync();
        }

        private async Task RetrieveTreelayItemsAndDetermineVisibleControlViewModelsAsync()
        {
            if (this.IsProcessing)
            {
                return;
            }

            await this.DataManager.GetTreelayItemsAsync(this.AnswerSet);

            var itemsChanged = this.QuestionnaireVisibilityProcessor.DetermineVisibleControlViewModels();

            // ProceedAsync calls ExecuteAsync, which fetches another step and returns here, so
            // this loop stops when the set is completed or the visible controls change outside
            // editing.
            if (!itemsChanged || this.AnswerSet.IsEditing)
            {
                await this.ProceedAsync();
            }
        }

        private async Task DetermineNextQuestionnaireStepAsync(AnswerSetStepItemModel lastStepItem)
        {
            var answerSetStep = await this.GetNextQuestionnaireStepAsync(lastStepItem);

            // This is checked after the fetch, so a set that has become completed gets no
            // subscription and no item setup.
            if (this.AnswerSet.IsCompleted)
            {
                return;
            }

            answerSetStep.SubscribeToLastStepItem(
                async answerSetStepItem => await this.LastStepItemAnswerChangedAsync(answerSetStep, answerSetStepItem));

            await this.InitializeAnswerSetStepAsync(answerSetStep, lastStepItem);
        }

        private async Task LastStepItemAnswerChangedAsync(AnswerSetStepModel answerSetStep, AnswerSetStepItemModel answerSetStepItem)
        {
            if (answerSetStepItem == null)
            {
                return;
            }

            this.RemoveAfterAndUnsubscribe(answerSetStep);

            if (this.AnswerSet.IsCompleted)
            {
                return;
            }

            await this.DetermineNextQuestionnaireStepAsync(answerSetStepItem);
        }

        private void RemoveAfterAndUnsubscribe(AnswerSetStepModel lastChangedStep)
        {
            var removeSteps = false;
            // The loop walks a snapshot because steps are removed inside it. The changed step and
            // every step before it are kept.
            foreach (var answerSetStep in this.AnswerSet.Steps.ToList())
            {
                if (removeSteps)
                {
                    this.QuestionnaireVisibilityProcessor.RemoveVisibleControlViewModels(answerSetStep);

                    answerSetStep.Dispose();

                    this.AnswerSet.Remove(answerSetStep);
                }
                else if (answerSetStep.Equals(lastChangedStep))
                {
                    removeSteps = true;
                }
            }
        }

        internal async Task<AnswerSetStepModel> GetNextQuestionnaireStepAsync(AnswerSetStepItemModel lastChangedAnswerStepItem)
        {
            var answerSetStep = await QuestionnaireRepository.Instance.GetNextQuestionnaireStepAsync(
                this.AnswerSet,
                lastChangedAnswerStepItem?.ItemPath);

            if (answerSetStep == null)
            {
                // the last step was reached so there is no next step
                return null;
            }

            // Adding, initializing, renumbering and rewiring all happen before returning, so the
            // caller's item filter can read each item's Parent.
            this.AnswerSet.Steps.Add(answerSetStep);

            answerSetStep.Initialize();

            this.DetermineSequenceNumbers(this.AnswerSet);

            await this.InitializeAnswerSetStepAsync();

            return answerSetStep;
        }

        private async Task InitializeAnswerSetStepAsync(AnswerSetStepModel answerSetStep, AnswerSetStepItemModel lastStepItem)
        {
            var addedStepCollectionTasks = new List<Task>();

            foreach (var answerSetStepItem in answerSetStep.Items)
            {
                // An item is initialized if its parent is the item that led to this step, if it
                // has no parent, or if its parent is visible. The manager calls run concurrently
                // and are all awaited together.
                if (answerSetStepItem.Parent == lastStepItem || answerSetStepItem.Parent == null
                    || (answerSetStepItem.Parent != null && answerSetStepItem.Parent.IsVisible))
                {
                    addedStepCollectionTasks.Add(this.ExecutorManager.InitializeAsync(answerSetStepItem));
                }
            }

            await Task.WhenAll(addedStepCollectionTasks);
        }
    }
}
