/*
 * Provides the shared lifecycle for answer-set handlers. The interface InitializeAsync runs the
 * subclass's own setup, loads the questionnaire definition if its service is available, builds the
 * visibility processor and then proceeds from the last item of the last step. It also provides
 * step and item numbering and the dependency wiring, which clears and rebuilds parent-child links
 * and trigger lists among all items by matching item paths.
 */
using Constants = ZenreNor.Mobile.Modules.DDR.Publics.Constants;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Handlers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Handlers.Interfaces;
    using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Processors;
    using ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls.Interfaces;
    using ZenreNor.Mobile.Modules.DDR.Publics;
    using ZenreNor.Mobile.Modules.DDR.Publics.Models;
    using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;

    internal abstract class BaseAnswerSetHandler : IAnswerSetHandler
    {
        public BaseAnswerSetHandler(AnswerSetModel answerSet)
        {
            this.AnswerSet = answerSet;
        }

        protected DataManager DataManager => this.AnswerSet.DataManager;

        public AnswerSetModel AnswerSet { get; }

        public QuestionnaireVisibilityProcessor QuestionnaireVisibilityProcessor { get; private set; }

        protected bool IsProcessing { get; set; }

        protected virtual Task InitializeAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The order matters. The processor is created after subclass setup so that overrides can
        /// read state set there, and it must exist before ProceedAsync, because the subclass
        /// ExecuteAsync refreshes visibility through it.
        /// </summary>
        async Task IAnswerSetHandler.InitializeAsync()
        {
            await this.InitializeAsync();

            await this.SetQuestionnaireAsync();

            this.QuestionnaireVisibilityProcessor = this.CreateQuestionnaireVisibilityProcessor();

            await this.ProceedAsync();
        }

        private async Task SetQuestionnaireAsync()
        {
            var hasOptions = new HasOptions { ViewName = Constants.Views.QuestionnaireView };

            var serviceCaller = QuestionnaireConfigurationRepository.Instance.GetQuestionnaireServiceCaller(this.AnswerSet.ListId, hasOptions);

            // If the service is unavailable, Questionnaire is left unchanged.
            if (await serviceCaller.IsAvailableAsync())
            {
                this.AnswerSet.Questionnaire = await serviceCaller.ExecuteAsync();
            }
        }

        protected virtual QuestionnaireVisibilityProcessor CreateQuestionnaireVisibilityProcessor()
        {
            return new QuestionnaireVisibilityProcessor(this.AnswerSet);
        }

        protected abstract Task ExecuteAsync(AnswerSetStepItemModel answerSetStepItem);

        async Task IAnswerSetHandler.ProceedAsync()
        {
            await this.ProceedAsync();
        }

        protected async Task ProceedAsync()
        {
            // A completed set does nothing. Otherwise the subclass step runs with the last item of
            // the last step, which is null when there are no steps or the last step has no items.
            if (this.AnswerSet.IsCompleted)
            {
                return;
            }

            var lastStep = this.GetLastStep();

            await this.ExecuteAsync(lastStep);
        }

        private AnswerSetStepItemModel GetLastStep()
        {
            var lastStepModel = this.AnswerSet.Steps.LastOrDefault();

            return lastStepModel?.Items.LastOrDefault();
        }

        /// <summary>
        /// Step numbers count steps, and item numbers run on across steps. For example, two steps
        /// with 3 and 2 items get step numbers 0 and 1 and item numbers 0, 1, 2, then 3, 4. Call
        /// this again after steps are added or removed so the numbers stay contiguous.
        /// </summary>
        protected void DetermineSequenceNumbers(AnswerSetModel answerSet)
        {
            var stepCount = 0;
            var itemCount = 0;

            foreach (var step in answerSet.Steps)
            {
                step.SequenceNumber = stepCount;

                foreach (var item in step.Items)
                {
                    item.SequenceNumber = itemCount;

                    itemCount++;
                }

                stepCount++;
            }
        }

        protected void ClearDependencies(List<AnswerSetStepItemModel> allItems)
        {
            foreach (var answerSetStepItem in allItems)
            {
                // Clearing first keeps repeated wiring from adding duplicate children and
                // triggers, since registration only ever adds.
                answerSetStepItem.Children.Clear();

                answerSetStepItem.AnswerSetStepItemsToTrigger.Clear();
            }
        }

        /// <summary>
        /// For each item, this item is added to the trigger list of every item it depends on, so a
        /// change there can reach it. The item is then linked to the item found at its parent path.
        /// </summary>
        protected void RegisterDependencies(List<AnswerSetStepItemModel> allItems)
        {
            foreach (var answerSetStepItem in allItems)
            {
                foreach (var itemPath in answerSetStepItem.AllDependentItemPaths)
                {
                    this.DetermineAnswerSetItemToTrigger(allItems, answerSetStepItem, itemPath);
                }

                this.DetermineChildAnswerSetStepItem(allItems, answerSetStepItem);
            }
        }

        protected List<AnswerSetStepItemModel> GetAllAnswerSetStepItems()
        {
            return this.AnswerSet.Steps.SelectMany(step => step.Items).ToList();
        }

        protected void DetermineChildAnswerSetStepItem(IEnumerable<AnswerSetStepItemModel> allItems, AnswerSetStepItemModel answerSetStepItem)
        {
            var parentAnswerSetStepItem = this.FindAnswerSetStepItem(allItems, answerSetStepItem.ItemPath.ParentPath);

            if (parentAnswerSetStepItem != null)
            {
                answerSetStepItem.Parent = parentAnswerSetStepItem;

                parentAnswerSetStepItem.Children.Add(answerSetStepItem);
            }
        }

        protected void DetermineAnswerSetItemToTrigger(IEnumerable<AnswerSetStepItemModel> allItems, AnswerSetStepItemModel answerSetStepItem, ItemPath itemPath)
        {
            var answerSetStepItemToTrigger = this.FindAnswerSetStepItem(allItems, itemPath);

            // The item can be null if it has been removed.
            // If an item is hidden, it will not be available in this collection for comparison
            if (answerSetStepItemToTrigger != null)
            {
                answerSetStepItemToTrigger.AnswerSetStepItemsToTrigger.Add(answerSetStepItem);
            }
        }

        protected AnswerSetStepItemModel FindAnswerSetStepItem(IEnumerable<AnswerSetStepItemModel> allItems, ItemPath itemPath)
        {
            if (itemPath == null)
            {
                return null;
            }

            // Items are matched by ItemPath equality, and the first match wins if paths repeat.
            return allItems.FirstOrDefault(answerSetStepItem => answerSetStepItem.ItemPath.Equals(itemPath));
        }

        /// <summary>
        /// Data is retrieved before the item list is read, and then the dependencies are rebuilt
        /// from scratch across all items in all steps.
        /// </summary>
        protected async Task InitializeAnswerSetStepAsync()
        {
            await this.DataManager.RetrieveDataForInitializingAnswerSetStepItemsAsync(this.AnswerSet);

            var allItems = this.GetAllAnswerSetStepItems();

            this.ClearDependencies(allItems);

            this.RegisterDependencies(allItems);
        }

        public abstract Task SetAnswerAndDetermineVisibleControlViewModelsAsync(IInternalControlViewModel controlViewModel);
    }
}
