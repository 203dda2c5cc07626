using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Lookupprovider for finding available data after making a call to the PlatformServices.
    /// </summary>
    public abstract class LookupProvider : Notifier, ILookupProvider
    {
        /// <summary>
        /// Starts empty rather than null so views can bind before the first fetch.
        /// </summary>
        private ObservableCollection<IObjectModel> _dataSource = new ObservableCollection<IObjectModel>();

        /// <summary>
        /// Retrieve collection of data for this provider.
        /// </summary>
        /// <returns>An list of user exchange objects</returns>
        public abstract Task<IEnumerable<IObjectModel>> FetchLookupCollection();

        /// <summary>
        /// Retrieve an item for this provider.
        /// </summary>
        /// <returns>An user exchange object</returns>
        public abstract Task<IObjectModel> FetchItemAsync(HiXObjectReference hiXObjectReference);

        /// <summary>
        /// Fetches the selected items for this provider.
        /// </summary>
        /// <returns>List of selected items</returns>
        public abstract Task<IList> FetchSelectedItemsAsync(List<HiXObjectReference> hiXObjectReferences);

        /// <summary>
        /// Pager used for lazy loading the available items
        /// </summary>
        public virtual IPager<IEnumerable<IObjectModel>> ServiceCaller { get; set; }

        /// <summary>
        /// Collection of data to display in the assigned view.
        /// </summary>
        public ObservableCollection<IObjectModel> DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                // Only replacing the collection raises this notification; item changes are
                // reported by the ObservableCollection itself.
                RaisePropertyChanged("DataSource");
            }
        }

        /// <summary>
        /// Fetches more data from the server with specified paged returned data.
        /// </summary>
        public virtual async Task<IEnumerable<IObjectModel>> FetchMoreAsync()
        {
            // ServiceCaller must be set before this is called, otherwise it throws a
            // NullReferenceException.
            var pagedResult = await ServiceCaller.FetchMoreDataAsync();
            return pagedResult.Result;
        }
    }
}
