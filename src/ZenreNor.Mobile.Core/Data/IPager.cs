namespace ZenreNor.Mobile.Core.Data
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents a Paging mechanism which handles its own internal pagesize and wheter it contains more data.
    /// Implements the IServiceCaller with one difference. By default the UseLocalCache property is set to true.
    /// That means that among calls of ExecuteAsync the results are not re-evalutated, but the paging mechanism contains the total results.
    ///
    /// In effect what will happen is that after initial loading with ExecuteAsync you can use ExecuteMore to load more results.
    /// Calling ExecuteAsync or RefreshAsync will result in a reset of the paging mechanism and the results;
    /// </summary>
    public interface IPager : IServiceCaller, INotifyPropertyChanged
    {
        /// <summary>
        /// PageIndex counts the pages loaded so far, and PageSize is the number of items per
        /// request. ExecuteAsync resets paging, so these values restart after a refresh.
        /// </summary>
        int PageCount { get; }

        int PageIndex { get; }

        int PageSize { get; }

        /// <summary>
        /// Call CanFetchMoreData before FetchMoreDataAsync. Once the last page is reached it
        /// returns false.
        /// </summary>
        bool CanFetchMoreData();

        Task<ServiceCallResult> FetchMoreDataAsync();
    }

    /// <summary>
    /// Results accumulate in one ObservableCollection across pages, and the typed overloads hide
    /// the untyped ones.
    /// </summary>
    public interface IPager<TResult> : IPager, IServiceCaller<ObservableCollection<IObjectModel>>
    {
        new Task<ServiceCallResult<TResult>> FetchMoreDataAsync();

        new Task<ServiceCallResult<TResult>> ExecuteAsync();
    }
}
