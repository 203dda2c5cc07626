/*
 * Lists prescription templates so one can be picked. The view model acts as its own data provider:
 * it pages templates from the repository filtered by SearchCriteria. When a template is selected,
 * it becomes CurrentObject, the view commits and closes, and the chosen template is returned as
 * the commit result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    /// <inheritdoc />
    internal class PrescriptionTemplatesViewModel : CollectionViewModel<Models.PrescriptionTemplateModel>, ISupportsDataProvider
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PrescriptionTemplatesViewModel()
        {
            SelectionCommand = new AsyncCommand(ChooseTemplateAsync);
            // Starts with an empty search string, so the first retrieval passes an empty filter
            // instead of null.
            SearchCriteria = string.Empty;
        }

        #endregion

        #region Methods

        private async Task ChooseTemplateAsync(object parameter)
        {
            // The parameter is cast directly, so the selection command must be given a
            // PrescriptionTemplateModel.
            CurrentObject = (PrescriptionTemplateModel) parameter;
            // Committing closes the view; DetermineCommitResult then hands the chosen template
            // back to the caller.
            await CommitAndCloseAsync();
        }

        protected override object DetermineCommitResult()
        {
            return CurrentObject;
        }
        
	    /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The repository query uses the current SearchCriteria, and AsPager wraps the result
            // for page-wise loading.
            var pager = PrescriptionTemplateRepository.Instance.GetPrescriptionTemplates(SearchCriteria).AsPager();
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(pager));
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // Only this instance is yielded, so template retrieval is the view's only data source.
            yield return this;
        }

        #endregion
    }
}
