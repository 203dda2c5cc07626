/*
 * Lists the answer sets passed in at construction and opens the result view for whichever one the
 * user selects. Its data provider wraps the current AnswerSets in an already completed task and
 * always reports retrieved status.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.DDR.ViewModels
{
    public class AnswerSetsViewModel : CollectionViewModel<IAnswerSet>, ISupportsDataProvider
    {
        private IEnumerable<IAnswerSet> _answerSets;

        public IEnumerable<IAnswerSet> AnswerSets
        {
            get => _answerSets;
            set
            {
                // The static Equals falls back to reference equality for collections that do not
                // override it. Assigning the same instance therefore raises nothing, while a new
                // collection with equal items does.
                if (!Equals(_answerSets, value))
                {
                    _answerSets = value;
                    RaisePropertyChanged(nameof(AnswerSets));
                }
            }
        }

        public AnswerSetsViewModel(IEnumerable<IAnswerSet> answerSets)
        {
            AnswerSets = answerSets;

            // The selected item is cast to IAnswerSet, and its ObjectId is passed to the
            // result-view action.
            SelectionCommand = new Core.Commands.AsyncCommand(selectedObject =>
                ActionLink.ExecuteAsync("AnswerSet/ShowAnswerSetResultView", ((IAnswerSet) selectedObject).ObjectId));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(AnswerSets));
        }
    }
}
