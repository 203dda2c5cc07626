/*
 * Runs wizard rules and calculations one item at a time, moving down the step item tree from a
 * triggering item. Each item runs only if it is not already executing and has a visible parent. It
 * runs its wizard rule, then its calculation only if the wizard rule leaves it visible, and then
 * updates its visibility. An item that becomes visible reapplies its current answer, queues
 * creation of its view model, and runs all its children concurrently with itself as the trigger.
 * This spreads the change one level at a time.
 */
namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Managers
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Threading.Tasks;
	using ZenreNor.Mobile.Core.Data;
	using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
	using ZenreNor.Mobile.Modules.DDR.Legacy.Repositories;

	internal class SingleExecutionExecutorManager : BaseExecutorManager
	{
		public SingleExecutionExecutorManager(AnswerSetModel answerSet)
			: base(answerSet)
		{
		}

		public async Task InitializeAsync(AnswerSetStepItemModel answerSetStepItem)
		{
			// ShouldExecuteCalculation reads IsInitial; it stays set only while this first run of
			// the item is awaited.
			answerSetStepItem.IsInitial = true;

			await this.ExecuteAsync(answerSetStepItem, (AnswerSetStepItemModel)null);

			answerSetStepItem.IsInitial = false;
		}

		public override async Task ExecuteAsync(
			AnswerSetStepItemModel answerSetStepItem,
			List<AnswerSetStepItemModel> answerSetStepItems)
		{
			var tasks = new List<Task>();

			// The list is snapshotted so the loop is unaffected if it changes while tasks run.
			// Every child is started before any of them is awaited.
			foreach (var child in answerSetStepItems.ToList())
			{
				var task = this.ExecuteAsync(child, answerSetStepItem);
				tasks.Add(task);
			}

			await Task.WhenAll(tasks);
		}

		private bool CanExecute(AnswerSetStepItemModel answerSetStepItem)
		{
			// IsExecuting stops the same item from starting again while an earlier run of it is
			// still awaiting.
			return !answerSetStepItem.IsExecuting && answerSetStepItem.HasVisibleParent;
		}

		public async Task ExecuteAsync(
			AnswerSetStepItemModel answerSetStepItem,
			AnswerSetStepItemModel triggeredByAnswerSetStepItem = null)
		{
			if (!this.CanExecute(answerSetStepItem))
			{
				return;
			}

			try
			{
				// The flag is cleared in the finally block, so an exception cannot leave
				// CanExecute rejecting the item permanently.
				answerSetStepItem.IsExecuting = true;
				if (this.ShouldExecuteWizardRule(answerSetStepItem, triggeredByAnswerSetStepItem))
				{
					await answerSetStepItem.WizardRulesExecutor.ExecuteAsync();
				}

				// Items that their wizard rule hides do not calculate.
				if (answerSetStepItem.IsVisibleByWizardRule &&
				    this.ShouldExecuteCalculation(answerSetStepItem, triggeredByAnswerSetStepItem))
				{
					await answerSetStepItem.CalculationExecutor.ExecuteAsync();
				}

				await this.DetermineVisibilityAsync(answerSetStepItem);
			}
			finally
			{
				answerSetStepItem.IsExecuting = false;
			}
		}

		private bool ShouldExecuteCalculation(
			AnswerSetStepItemModel answerSetStepItem,
			AnswerSetStepItemModel triggeredByAnswerSetStepItem)
		{
			return answerSetStepItem.HasCalculationExecutor
			       && answerSetStepItem.CalculationExecutor.IsTriggeredByItem(triggeredByAnswerSetStepItem)
			       && (!answerSetStepItem.IsInitial || !this.AnswerSet.IsEditing);
		}

		private bool ShouldExecuteWizardRule(
			AnswerSetStepItemModel answerSetStepItem,
			AnswerSetStepItemModel triggeredByAnswerSetStepItem)
		{
			return answerSetStepItem.HasWizardRuleExecutor
			       && (this.IsTriggeredByParentItem(answerSetStepItem, triggeredByAnswerSetStepItem) ||
			           answerSetStepItem.WizardRulesExecutor.IsTriggeredByItem(triggeredByAnswerSetStepItem));
		}

		private bool IsTriggeredByParentItem(
			AnswerSetStepItemModel answerSetStepItem,
			AnswerSetStepItemModel triggeredByAnswerSetStepItem)
		{
			var parent = answerSetStepItem.Parent;
			if (parent == null)
			{
				return false;
			}

			// With no trigger, as during initialization, a child of a list item always runs its
			// wizard rule.
			if (triggeredByAnswerSetStepItem == null && parent.IsListItem)
			{
				return true;
			}

			return parent.ItemPath == triggeredByAnswerSetStepItem?.ItemPath;
		}

		private async Task DetermineVisibilityAsync(AnswerSetStepItemModel answerSetStepItem)
		{
			var isVisible = DetermineIsVisible(answerSetStepItem);
			// An invisible item whose visibility did not change still goes through the last-item
			// answer clearing. Only a change from visible to invisible also informs the children.
			if (object.Equals(isVisible, answerSetStepItem.IsVisible))
			{
				if (!isVisible)
				{
					await this.InformLastStepItemWhenInvisibleAsync(answerSetStepItem);
				}

				return;
			}

			answerSetStepItem.IsVisible = isVisible;
			if (answerSetStepItem.IsVisible)
			{
				await this.ExecuteIsVisibleAsync(answerSetStepItem);
			}
			else 
			{
				await this.InformLastStepItemWhenInvisibleAsync(answerSetStepItem);
				this.InformChildrenParentNotVisible(answerSetStepItem);
			}
		}

		private async Task ExecuteIsVisibleAsync(AnswerSetStepItemModel answerSetStepItem)
		{
			// The existing answer is applied again through SetAnswerAsync before the view model is
			// requested and the children run.
			if (answerSetStepItem.AnswerSetItem.HasAnswer())
			{
				await answerSetStepItem.AnswerSetItem.SetAnswerAsync(
					this,
					answerSetStepItem.AnswerSetItem.CurrentAnswerWrapper,
					true,
					true);
			}

			RegisterTaskToCreateViewModel(answerSetStepItem);
			await this.ExecuteAsync(answerSetStepItem, answerSetStepItem.Children);
		}

		private async Task InformLastStepItemWhenInvisibleAsync(AnswerSetStepItemModel answerSetStepItem)
		{
			// Only the last item of its step, compared by item path, has its answer cleared when
			// it is invisible.
			if (object.Equals(answerSetStepItem.ItemPath, answerSetStepItem.AnswerSetStep.Items.LastOrDefault()?.ItemPath))
			{
				await answerSetStepItem.AnswerSetItem.SetAnswerAsync(this, null, true, false);
			}
		}
	}
}
