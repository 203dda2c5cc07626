/*
 * Fetches the favorite lists through GetMyFavoriteListsAsync on the PatientRecord service and
 * returns them as one collection, not in pages. The query gets a view from the application's view
 * folder, ProcessResults data options and a single ascending sort. No data template or list id is
 * passed, so the request carries only these query options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Definition for the 'GetMyFavoriteListsAsync' service method in the PatientRecord service.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientRecordServiceAsync), "GetMyFavoriteListsAsync")]
    internal class GetFavoriteListsServiceCallDefinition : HasCollectionServiceCallDefinition<IPatientRecordServiceAsync>
    {
        /// <summary>
        /// Built per instance by prefixing ApplicationInfo.ApplicationViewFolder, so the view name
        /// follows whatever folder the application reports.
        /// </summary>
        private readonly string _nameOfView = ApplicationInfo.ApplicationViewFolder + "DataFavoriteList";
        /// <summary>
        /// The only sort key, applied ascending.
        /// </summary>
        private const string _pathToSort = "Omschrijving";

        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId => ObjectClassIds.DossierLijst;

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <inheritdoc cref="HasPagedCollectionServiceCallDefinition&lt;T, TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions serviceQueryOptions = CreateQueryOptions(context, viewName: _nameOfView, dataOptions: ServiceDataOptions.ProcessResults);
            // Sets the sort options on the new query options to exactly one ascending rule on
            // _pathToSort.
            serviceQueryOptions.SortOptions = new SortOptionItems { new SortOption(_pathToSort, SortDirection.Ascending) };
            return await GetService(context).GetMyFavoriteListsAsync(serviceQueryOptions);
        }
    }
}
