using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// Standard ViewModel used when showing the data stored in the Persistency Service
    /// </summary>
    public class PersistencyServiceDataViewModel : CollectionViewModel<PersistedObject>, ISupportsDataProvider
    {
        /// <summary>
        /// The service to retrieve the persistency data
        /// </summary>
        private IInternalPersistencyService _persistencyService =
            (IInternalPersistencyService)ServiceLocator.Default.GetService<IPersistencyService>();

        public PersistencyServiceDataViewModel()
        {
            // Stored data can be viewed without logging in.
            IsUserAuthenticationRequired = false;

            ItemActions = new List<ItemAction>
            {
                new ItemAction(ResourceService.GetResource("Application/RemoveStorageEntryData"), (persistedObject) =>
                {
                    // The cast assumes the menu only ever passes a PersistedObject.
                    RemoveData((PersistedObject) persistedObject);
                })
            };
        }

        /// <summary>
        /// Items to show in the context menu when a item is tapped, including the tapped item 
        /// </summary>
        public List<ItemAction> ItemActions { get; private set; }


        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // This view model serves as its own and only data provider.
            yield return this;
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // All stored objects are returned at once, in retrieved state, without any filtering.
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(_persistencyService.GetAllObjects()));
        }

        /// <summary>
        /// Remove the data from the Persistency Service and retrieve rest of the data 
        /// </summary>
        /// <param name="persistedObject">The stored object to remove</param>
        private void RemoveData(PersistedObject persistedObject)
        {
            // The entry is deleted before the reload, so the refreshed list no longer holds it.
            _persistencyService.DeleteObject(persistedObject.ObjectId);
            // The reload is not awaited, so this method returns before the list is refreshed.
            RetrieveDataAsync();
        }
        
    }
}
