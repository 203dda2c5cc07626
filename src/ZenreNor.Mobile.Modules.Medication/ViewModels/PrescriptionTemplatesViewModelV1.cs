/*
 * Lists prescription templates through a paged data provider built from the current search
 * criteria, with the view model acting as its own single data provider. Selecting a template
 * stores it as the current object and commits and closes the view, which hands that template to
 * the caller as the commit result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
	/// <summary>
	/// ViewModel for the PrescriptionTemplateListPage
	/// </summary>
	class PrescriptionTemplatesViewModelV1 : CollectionViewModel<PrescriptionTemplateModel>, ISupportsDataProvider
	{
		//Required parameterless constructor for navigation
		public PrescriptionTemplatesViewModelV1()
		{
			SelectionCommand = new AsyncCommand(ChooseTemplateAsync);
			// Starts with an empty search, so the repository query receives an empty string rather
			// than null.
			SearchCriteria = string.Empty;
		}

		/// <summary>
		/// Executed when the user selects a template
		/// Callback invoked by the DataList
		/// </summary>
		private async Task ChooseTemplateAsync(object parameter)
		{
			// This is set before committing because DetermineCommitResult returns CurrentObject.
			CurrentObject = (PrescriptionTemplateModel) parameter;

			await CommitAndCloseAsync();
		}

		protected override object DetermineCommitResult()
		{
			return CurrentObject;
		}

		public Task<DataProvider> RetrieveDataProviderAsync()
		{
			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(PrescriptionRepository.Instance.GetPrescriptionTemplates(SearchCriteria).AsPager()));
		}

		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			yield return this;
		}
	}
}
