/*
 * Lists the app's secure storage entries and offers per-entry actions to show, copy or remove
 * them. GetDataProviders returns the view model itself, so each retrieval calls
 * RetrieveDataProviderAsync, which reads the whole entry set from the internal storage service.
 * Show and copy are offered only for entries flagged as non-sensitive. Remove is offered for every
 * entry and reloads the list afterwards.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Components;

using Xamarin.Essentials;
using Xamarin.Forms;

using ISecureStorageEntry = ZenreNor.Mobile.Core.Data.ISecureStorageEntry;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    /// <summary>
    /// ViewModel which displays data stored in secure storage.
    /// </summary>
    public class SecureStorageDataViewModel : CollectionViewModel<ISecureStorageEntry>, ISupportsDataProvider
    {
        /// <summary>
        /// Contains the actions available for each secure storage entry.
        /// </summary>
        public List<ItemAction> ItemActions { get; private set; }

        /// <summary>
        /// Cast to the internal interface at construction; a registered service that does not
        /// implement it throws InvalidCastException.
        /// </summary>
        private readonly IInternalSecureStorageService _secureStorageService = (IInternalSecureStorageService) ServiceLocator.Default.GetService<ISecureStorageService>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SecureStorageDataViewModel" /> class.
        /// </summary>
        public SecureStorageDataViewModel()
        {
            // The list opens without requiring a signed-in user.
            IsUserAuthenticationRequired = false;

            // Each action takes a label, a handler and an optional predicate. Show and copy are
            // available only when IsNonSensitiveData is true, so null or false hides them.
            ItemActions = new List<ItemAction>
            {
                new ItemAction(ResourceService.GetResource("Application/ShowStorageEntryData"), async storageEntry => await ShowDataAsync((ISecureStorageEntry) storageEntry), (entry) => (entry as ISecureStorageEntry)?.IsNonSensitiveData == true),
                new ItemAction(ResourceService.GetResource("Application/CopyStorageEntryData"), async storageEntry => await Clipboard.SetTextAsync(((ISecureStorageEntry) storageEntry).SerializedData).ContinueWith(t => NavigationService.ShowToastAsync(ResourceService.GetResource("Application/CopiedData"))), (entry) => (entry as ISecureStorageEntry)?.IsNonSensitiveData == true),
                new ItemAction(ResourceService.GetResource("Application/RemoveStorageEntryData"), async storageEntry => await RemoveDataAsync((ISecureStorageEntry) storageEntry))
            };
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <summary>Retrieves all data and creates a data provider.</summary>
        public async Task<DataProvider> RetrieveDataProviderAsync()
        {
            // A null result set passes null to the provider.
            return DataProvider.CreateWithRetrievedStatus((await _secureStorageService.GetSecureStorageEntrySetAsync())?.Value);
        }

        private async Task RemoveDataAsync(ISecureStorageEntry storageEntry)
        {
            // Deletes by key and scope, then reloads so the removed entry disappears from the
            // list.
            await _secureStorageService.DeleteItemAsync(storageEntry.SecureStorageKey, storageEntry.StorageScope);

            await RetrieveDataAsync();
        }

        private Task ShowDataAsync(ISecureStorageEntry storageEntry)
        {
            // Shows the serialized data as the alert message with an empty title.
            return NavigationService.DisplayAlertAsync(string.Empty, storageEntry.SerializedData);
        }
    }
}
