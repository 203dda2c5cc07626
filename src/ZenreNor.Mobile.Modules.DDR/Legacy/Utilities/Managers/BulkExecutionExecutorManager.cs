/*
 * Recomputes wizard rules and calculations for a batch of answer set step items with one
 * questionnaire service call. A change starts from one item, and the batch is every item it
 * triggers or contains, followed transitively; initialization passes a ready-made list instead.
 * The batch is split into wizard-rule items and items to calculate. Their dependent answers are
 * deduplicated by item path and sent along with both path lists. Each returned wrapper is matched
 * back by item path to update wizard properties and answers, and then visibility is re-evaluated
 * for every item in the batch, whether or not a result came back.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Managers
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using ZenreNor.Mobile.Core.Data;
	using ZenreNor.Mobile.Modules.DDR.Legacy.Models;
	using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
	using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;
	using ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Extensions;
	using ZenreNor.Mobile.Modules.DDR.Utilities;
	using ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol;

	internal class BulkExecutionExecutorManager : BaseExecutorManager
	{
		public BulkExecutionExecutorManager(AnswerSetModel answerSet)
			: base(answerSet)
		{
		}

		/// <summary>
		/// Initialization runs the given list as it is, without gathering triggers, and flags the
		/// run so that calculated items that already have an answer are skipped.
		/// </summary>
		public async Task InitializeAsync(List<AnswerSetStepItemModel> answerSetStepItems)
		{
			await this.ExecuteAsync(answerSetStepItems, true);
		}

		/// <summary>
		/// The answerSetStepItems argument is not used here; the batch comes only from what
		/// answerSetStepItem transitively triggers or contains. The item itself is included only if
		/// some item in that chain leads back to it.
		/// </summary>
		public override async Task ExecuteAsync(
			AnswerSetStepItemModel answerSetStepItem,
			List<AnswerSetStepItemModel> answerSetStepItems)
		{
			var processedItems = new List<AnswerSetStepItemModel>();
			var allItems = this.DetermineAllAnswerSetStepItemsToTriggerRecursively(processedItems, answerSetStepItem);

			await this.ExecuteAsync(allItems);
		}

		private async Task ExecuteAsync(
			List<AnswerSetStepItemModel> allAnswerSetStepItemsToTrigger,
			bool isInitializing = false)
		{
			// An item can fall into both lists. The whole batch, not just these two lists, is
			// later passed to HandleExecutedResults.
			var wizardRuleItems = allAnswerSetStepItemsToTrigger
				.Where(item => item.HasWizardRuleExecutor)
				.ToList();

			var calculationItems = allAnswerSetStepItemsToTrigger
				.Where(item => this.ShouldCalculateItem(item, isInitializing))
				.ToList();

			var executedItems = await this.GetExecutedAnswerHolderWrappersAsync(wizardRuleItems, calculationItems);
			this.HandleExecutedResults(allAnswerSetStepItemsToTrigger, executedItems);
		}

		private bool ShouldCalculateItem(AnswerSetStepItemModel item, bool isInitializing)
		{
			if (isInitializing)
			{
				// Because && binds tighter than ||, this means (calculation and no answer yet) or
				// ShouldRetrieveAnswerWhenEmpty. For example, a calculated item that already has
				// an answer is skipped unless ShouldRetrieveAnswerWhenEmpty is set.
				return item.HasCalculationExecutor && !item.AnswerSetItem.HasAnswer() ||
				       item.ShouldRetrieveAnswerWhenEmpty;
			}

			return item.HasCalculationExecutor || item.ShouldRetrieveAnswerWhenEmpty;
		}

		/// <summary>
		/// This is a depth-first walk. processedAnswerSetStepItems is shared by all recursive calls
		/// and marks items that have already been expanded, so cycles in the trigger graph stop
		/// instead of recursing forever.
		/// </summary>
		private List<AnswerSetStepItemModel> DetermineAllAnswerSetStepItemsToTriggerRecursively(
			List<AnswerSetStepItemModel> processedAnswerSetStepItems,
			AnswerSetStepItemModel answerSetStepItem)
		{
			var allAnswerSetStepItemsToTrigger = new List<AnswerSetStepItemModel>();
			processedAnswerSetStepItems.Add(answerSetStepItem);

			this.AddIfNotPresent(allAnswerSetStepItemsToTrigger, answerSetStepItem.AnswerSetStepItemsToTrigger);
			this.AddIfNotPresent(allAnswerSetStepItemsToTrigger, answerSetStepItem.Children);

			// The loop walks a snapshot because recursive results are appended to the list being
			// iterated; the appended items were already expanded by the inner call.
			foreach (var item in allAnswerSetStepItemsToTrigger.Distinct().ToList())
			{
				if (processedAnswerSetStepItems.Contains(item))
				{
					continue;
				}

				this.AddIfNotPresent(
					allAnswerSetStepItemsToTrigger,
					this.DetermineAllAnswerSetStepItemsToTriggerRecursively(processedAnswerSetStepItems, item));
			}

			return allAnswerSetStepItemsToTrigger;
		}

		/// <summary>
		/// Keeps items in order of first appearance and skips any already in the target list.
		/// </summary>
		private void AddIfNotPresent(
			List<AnswerSetStepItemModel> allAnswerSetStepItemsToTrigger,
			List<AnswerSetStepItemModel> itemsToAdd)
		{
			foreach (var item in itemsToAdd)
			{
				if (!allAnswerSetStepItemsToTrigger.Contains(item))
				{
					allAnswerSetStepItemsToTrigger.Add(item);
				}
			}
		}

		private async Task<List<ExecutedAnswerHolderWrapper>> GetExecutedAnswerHolderWrappersAsync(
			List<AnswerSetStepItemModel> wizardRulesAnswerSetStepItems,
			List<AnswerSetStepItemModel> calculationAnswerSetStepItems)
		{
			// With nothing to run, the service is not called, and HandleExecutedResults still
			// updates visibility using the empty result.
			if (!wizardRulesAnswerSetStepItems.Any() && !calculationAnswerSetStepItems.Any())
			{
				return new List<ExecutedAnswerHolderWrapper>();
			}

			var answerItemPathHolders = this.GetAllUniqueDependentAnswers(
				wizardRulesAnswerSetStepItems,
				calculationAnswerSetStepItems);

			var wizardRulesItemPaths = wizardRulesAnswerSetStepItems.Select(item => item.ItemPath).ToList();
			var calculationItemPaths = calculationAnswerSetStepItems.Select(item => item.ItemPath).ToList();

			// One call carries the whole batch: the answer set as a result model, both path lists,
			// and the shared dependent answers.
			var serviceCallResult = await QuestionnaireRepository.Instance.GetExecutedAnswerHoldersServiceCaller(
				DDRUtilities.CreateVoidQuestionnaireResultModel(this.AnswerSet),
				wizardRulesItemPaths,
				calculationItemPaths,
				answerItemPathHolders).ExecuteAsync();

			// A call that fails or returns nothing is treated as no results, so items keep their
			// current answers and wizard properties.
			if (!serviceCallResult.DidExecute || serviceCallResult.Result == null)
			{
				return new List<ExecutedAnswerHolderWrapper>();
			}

			return serviceCallResult.Result.CreateWrappers();
		}

		private List<AnswerItemPathHolder> GetAllUniqueDependentAnswers(
			List<AnswerSetStepItemModel> wizardPropertiesToTrigger,
			List<AnswerSetStepItemModel> calculationItemPaths)
		{
			var dependentAnswersList = wizardPropertiesToTrigger
				.SelectMany(answerSetStepItem => answerSetStepItem.WizardRulesExecutor.GetAnswersItemPathHolders())
				.ToList();

			// Items chosen only because of ShouldRetrieveAnswerWhenEmpty may have no calculation
			// executor, and then they add no dependent answers.
			var itemPaths = calculationItemPaths
				.Where(answerSetStepItem => answerSetStepItem.CalculationExecutor != null)
				.SelectMany(answerSetStepItem => answerSetStepItem.CalculationExecutor.GetAnswersItemPathHolders())
				.ToList();

			var allDependentAnswers = dependentAnswersList.Concat(itemPaths).ToList();
			var uniqueAnswers = new List<AnswerItemPathHolder>();

			// The first holder for a path wins, and wizard-rule holders come first. For example,
			// if both lists name path P, the wizard rule's holder for P is the one sent.
			foreach (var holder in allDependentAnswers)
			{
				if (uniqueAnswers.Any(item => item.ItemPath.Equals(holder.ItemPath)))
				{
					continue;
				}

				uniqueAnswers.Add(holder);
			}

			return uniqueAnswers;
		}

		private void HandleExecutedResults(
			List<AnswerSetStepItemModel> answerSetStepItemsToTrigger,
			List<ExecutedAnswerHolderWrapper> executedAnswerHolders)
		{
			foreach (var answerSetStepItemToTrigger in answerSetStepItemsToTrigger)
			{
				var executedAnswerHolderWrapper = this.FindExecutedAnswerHolderWrapper(
					executedAnswerHolders,
					answerSetStepItemToTrigger.ItemPath);

				// A null field in a wrapper leaves the item's current value untouched, so a result
				// may update only the wizard properties or only the answer.
				if (executedAnswerHolderWrapper != null)
				{
					if (executedAnswerHolderWrapper.WizardProperties != null)
					{
						answerSetStepItemToTrigger.WizardProperties = executedAnswerHolderWrapper.WizardProperties;
					}

					if (executedAnswerHolderWrapper.Answer != null)
					{
						// The answer is stored on the model and, if a control already exists,
						// passed to its view model as well.
						answerSetStepItemToTrigger.AnswerSetItem.CurrentAnswerWrapper = executedAnswerHolderWrapper.Answer;
						answerSetStepItemToTrigger?.ControlViewModel?.SetGivenAnswer(executedAnswerHolderWrapper.Answer);
					}
				}


				// Runs for every item in the batch, including items with no matching result.
				this.DetermineVisibility(answerSetStepItemToTrigger);
			}
		}

		private void DetermineVisibility(AnswerSetStepItemModel answerSetStepItem)
		{
			var isVisible = DetermineIsVisible(answerSetStepItem);
			// Nothing happens when visibility is unchanged. An item that turns visible but already
			// has a control gets no further work.
			if (object.Equals(isVisible, answerSetStepItem.IsVisible))
			{
				return;
			}

			answerSetStepItem.IsVisible = isVisible;
			// The control is created lazily the first time an item becomes visible; becoming
			// invisible notifies the children.
			if (isVisible && answerSetStepItem.ControlViewModel == null)
			{
				this.AnswerSet.DataManager.RequestTreelayItem(
					answerSetStepItem,
					async treelayItem => { await answerSetStepItem.CreateViewModelAsync(treelayItem); });
			}
			else if (!isVisible)
			{
				answerSetStepItem.Children.ForEach(child => this.InformChildrenParentNotVisible(child));
			}
		}

		private ExecutedAnswerHolderWrapper FindExecutedAnswerHolderWrapper(
			List<ExecutedAnswerHolderWrapper> executedAnswerHolders,
			ItemPath itemPath)
		{
			// A null list behaves the same as no match.
			if (executedAnswerHolders == null)
			{
				return null;
			}

			return executedAnswerHolders.FirstOrDefault(executedAnswerHolder =>
				executedAnswerHolder.ItemPath.Equals(itemPath));
		}
	}
}
