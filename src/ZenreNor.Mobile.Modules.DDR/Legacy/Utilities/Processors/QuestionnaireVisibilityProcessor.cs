using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerSets;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities.Processors
{
    /// <summary>
    /// Determines which items of an answer set are visible and holds the control view models of
    /// those items, in step order, as the data the answer set view shows.
    /// </summary>
    public class QuestionnaireVisibilityProcessor : Notifier, ISupportsDataProvider
    {
        private ObservableCollection<IRegionFieldContainer> _visibleControlViewModels = new ObservableCollection<IRegionFieldContainer>();

        /// <summary>
        /// Initializes a new instance of the <see cref="QuestionnaireVisibilityProcessor" /> class.
        /// </summary>
        /// <param name="answerSet">Items and story of the active questionnaire.</param>
        public QuestionnaireVisibilityProcessor(AnswerSetModel answerSet)
        {
            AnswerSet = answerSet;
        }

        /// <summary>
        /// Gets the answer set whose items are processed.
        /// </summary>
        public AnswerSetModel AnswerSet { get; }

        /// <summary>
        /// Gets the control view models of the visible items.
        /// </summary>
        public ObservableCollection<IRegionFieldContainer> VisibleControlViewModels
        {
            get => _visibleControlViewModels;
            protected set
            {
                _visibleControlViewModels = value;
                RaisePropertyChanged(nameof(VisibleControlViewModels));
            }
        }

        /// <summary>
        /// Sets the visibility of every item of the answer set, parents before children, and
        /// collects the control view models of the items to show.
        /// </summary>
        /// <returns><c>true</c> when the visible control view models changed.</returns>
        public virtual bool DetermineVisibleControlViewModels()
        {
            var visibleControlViewModels = new List<IRegionFieldContainer>();

            foreach (AnswerSetStepItemModel answerSetStepItem in GetAllAnswerSetStepItems())
            {
                answerSetStepItem.IsVisible = answerSetStepItem.IsVisibleByWizardRule && answerSetStepItem.HasVisibleParent;

                if (IsVisibleAnswerSetStepItem(answerSetStepItem))
                {
                    visibleControlViewModels.Add(answerSetStepItem.ControlViewModel);
                }
            }

            if (VisibleControlViewModels.SequenceEqual(visibleControlViewModels))
            {
                return false;
            }

            VisibleControlViewModels = new ObservableCollection<IRegionFieldContainer>(visibleControlViewModels);
            return true;
        }

        /// <summary>
        /// Removes the control view models of the items of the given step from the visible ones.
        /// </summary>
        public void RemoveVisibleControlViewModels(AnswerSetStepModel answerSetStep)
        {
            foreach (AnswerSetStepItemModel answerSetStepItem in answerSetStep.Items.Where(item => item.ControlViewModel != null))
            {
                VisibleControlViewModels.Remove(answerSetStepItem.ControlViewModel);
            }
        }

        /// <summary>
        /// Determines if the <paramref name="answerSetStepItem" /> is shown: it must be visible and
        /// have its control view model.
        /// </summary>
        protected virtual bool IsVisibleAnswerSetStepItem(AnswerSetStepItemModel answerSetStepItem)
        {
            return answerSetStepItem.IsVisible && answerSetStepItem.ControlViewModel != null;
        }

        /// <summary>
        /// Gets the items of all steps of the answer set, in step order.
        /// </summary>
        protected List<AnswerSetStepItemModel> GetAllAnswerSetStepItems()
        {
            return AnswerSet.Steps.SelectMany(step => step.Items).ToList();
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(VisibleControlViewModels));
        }
    }
}
