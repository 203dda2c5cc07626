using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Managers
{
    /// <summary>
    /// Abstract class to execute the base logic for the <see cref="AnswerSetModel" />.
    /// </summary>
    public abstract class BaseExecutorManager
    {
        /// <summary>
        /// Gets <see cref="AnswerSetModel" />.
        /// </summary>
        public AnswerSetModel AnswerSet { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseExecutorManager" /> object.
        /// </summary>
        /// <param name="answerSet">Items and story of the active questionnaire.</param>
        protected BaseExecutorManager(AnswerSetModel answerSet)
        {
            AnswerSet = answerSet;
        }

        /// <summary>
        /// Executes the logic in the executors.
        /// </summary>
        public abstract Task ExecuteAsync(AnswerSetStepItemModel answerSetStepItem, List<AnswerSetStepItemModel> answerSetStepItems);

        /// <summary>
        /// Registers a task to load the <see cref="ITreelayItem" /> and creates/updates the <see cref="QuestionnaireControlViewModel" /> when it finishes.
        ///
        /// Sets the <see cref="QuestionnaireControlViewModel" /> on visible based on the <see cref="AnswerSetStepItemModel.WizardRule" /> and the <see cref="AnswerSetStepItemModel.Value" />.
        /// </summary>
        /// <param name="answerSetStepItem">The <see cref="AnswerSetStepItemModel" /> that will receive the <see cref="ITreelayItem" /> and belongs to the <see cref="QuestionnaireControlViewModel" />.</param>
        protected void RegisterTaskToCreateViewModel(AnswerSetStepItemModel answerSetStepItem)
        {
            // Hidden items get no view model, and an existing one is kept, so each item's content
            // is requested at most once while it stays without a view model.
            if (!answerSetStepItem.IsVisible || answerSetStepItem.ControlViewModel != null)
            {
                return;
            }

            // Load the unfinished task.
            AnswerSet.DataManager.RequestTreelayItem(answerSetStepItem,
                                                     async treelayItem =>
                                                     {
                                                         // The view model is created only once the content
                                                         // arrives in the callback, so ControlViewModel stays
                                                         // null until then.
                                                         await answerSetStepItem.CreateViewModelAsync(treelayItem);
                                                     });
        }

        /// <summary>
        /// Determines if the <paramref name="answerSetStepItem" /> should become visible based on:
        /// 1. Its <see cref="AnswerSetStepItemModel.Parent" />.
        /// 2. <see cref="AnswerSetStepItemModel.WizardRule" />.
        /// </summary>
        protected bool DetermineIsVisible(AnswerSetStepItemModel answerSetStepItem)
        {
            // Both conditions must hold: a visible item whose wizard rule passes is still hidden
            // when any parent is hidden.
            return answerSetStepItem.HasVisibleParent && answerSetStepItem.IsVisibleByWizardRule;
        }

        /// <summary>
        /// Forces all <see cref="AnswerSetStepItemModel.Children" /> of the <paramref name="answerSetStepItem" /> to set there
        /// <see cref="AnswerSetStepItemModel.IsVisible" /> on <c>false</c>.
        /// </summary>
        /// <param name="answerSetStepItem">Visible <see cref="AnswerSetStepItemModel.Children" /> need to be hidden.</param>
        protected void InformChildrenParentNotVisible(AnswerSetStepItemModel answerSetStepItem)
        {
            // The item itself is hidden before its children, and the recursion goes through every
            // descendant regardless of their current state.
            answerSetStepItem.IsVisible = false;

            answerSetStepItem.Children.ForEach(child =>
            {
                InformChildrenParentNotVisible(child);
            });
        }
    }
}
