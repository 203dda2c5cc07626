namespace ZenreNor.Mobile.Core.Data
{
    using ZenreNor.PlatformServices.Shared.Protocol;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides a Lookup fetching mechinasm
    /// </summary>
    public interface ILookupProvider
    {
        /// <summary>
        /// Fetches the lookup collection.
        /// </summary>
        /// <returns></returns>
        Task<IEnumerable<IObjectModel>> FetchLookupCollection();

        /// <summary>
        /// Automaitcally calls the lookupservicecaller and returns object models;
        /// </summary>
        /// <returns></returns>
        Task<IEnumerable<IObjectModel>> FetchMoreAsync();

        /// <summary>
        /// Gets the selected value of the lookup provider
        /// </summary>
        IPager<IEnumerable<IObjectModel>> ServiceCaller { get; set; }

        /// <summary>
        /// The source data which the provider uses to fill the lookupfield with.
        /// </summary>
        ObservableCollection<IObjectModel> DataSource { get; set; }

        /// <summary>
        /// Fetches a single item based on its id using the regular default lookup. Please note this is only be available fetching using presentation template and not in standard objectmodels.
        /// </summary>
        /// <param name="hixObjectReference"></param>
        /// <returns></returns>
        Task<IObjectModel> FetchItemAsync(HiXObjectReference hixObjectReference);

        /// <summary>
        /// Fetches a collection of items based on their id's using the regular default lookup. Please note this is only be available fetching using presentation template and not in standard objectmodels.
        /// </summary>
        /// <param name="hixObjectReferences"></param>
        /// <returns></returns>
        Task<IList> FetchSelectedItemsAsync(List<HiXObjectReference> hixObjectReferences);
    }
}
