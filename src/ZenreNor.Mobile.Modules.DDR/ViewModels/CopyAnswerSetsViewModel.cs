/*
 * Lets the user pick one answer set from a paged service caller and returns it as the view's
 * commit result. Selecting an item stores it in SelectedAnswerSet and then commits and closes.
 * DetermineCommitResult hands back that stored value, so the assignment has to come before the
 * commit.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;

namespace ZenreNor.Mobile.Modules.DDR.ViewModels
{
    public class CopyAnswerSetsViewModel : CollectionViewModel<IAnswerSet>, ISupportsDataProvider
    {
        public IAnswerSet SelectedAnswerSet { get; set; }

        public IPager<IEnumerable<IAnswerSet>> ServiceCaller { get; set; }

        public CopyAnswerSetsViewModel(IPager<IEnumerable<IAnswerSet>> getAnswerSetsServiceCaller)
        {
            ServiceCaller = getAnswerSetsServiceCaller;

            SelectionCommand = new AsyncCommand(selectedObject => SetSelectionAndCloseAsync((IAnswerSet) selectedObject));
        }

        private async Task SetSelectionAndCloseAsync(IAnswerSet selectedObject)
        {
            SelectedAnswerSet = selectedObject;
            await CommitAndCloseAsync();
        }

        /// <summary>
        /// Gives null if the view is committed while no item has been selected.
        /// </summary>
        protected override object DetermineCommitResult()
        {
            return SelectedAnswerSet;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Status and data come from the pager; this class runs no fetch of its own.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(ServiceCaller));
        }
    }
}
