using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dcr.ViewModels
{
	/// <summary>
	///     Derived type of <see cref="CollectionViewModel{T}" /> who can retrieve a list of DCR registrations for the medical history.
	/// </summary>
	public class MedicalHistoryViewModel : CollectionViewModel<IDcrRegistration>, ISupportsDataProvider
	{
		/// <inheritdoc cref="CollectionViewModel{T}" />
		protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
		{
			// The view model is its own only data provider, so the collection is filled solely
			// from RetrieveDataProviderAsync below.
			yield return this;
		}

		/// <inheritdoc />
		public Task<DataProvider> RetrieveDataProviderAsync()
		{
			// We only want to request data for the default dcr registration types which can be overruled on organization level.
			var functionalTypeIds = new HiXCollectionReference("DCR_FUNCTYPE") { new HiXObjectReference("DCR_FUNCTYPE", "V") };

			// Nothing here is awaited; the service caller is wrapped in an already completed task
			// and the actual request runs when the data provider executes it.
			var repository = RepositoryService.GetRepository<IDcrRepository>();
			// The list view comes from the application view folder and is sorted on Datum with the
			// newest registration first.
			return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(repository.GetRegistrationsForFunctionalTypes(functionalTypeIds,
				view: ApplicationInfo.ApplicationViewFolder + "MedicalHistoryList",
				sortOptions: new[] { new SortOption("Datum", SortDirection.Descending) })));
		}
	}
}
