namespace ZenreNor.Mobile.Core.Enums
{
    /// <summary>
    /// Options for the collection view status.
    /// </summary>
    public enum CollectionViewStatus
    {
        /// <summary>
        /// Data retrieval was not initiated.
        /// </summary>
        DataRetrievalNotInitiated,

        /// <summary>
        /// No data is available.
        /// </summary>
        DataNotAvailable,

        /// <summary>
        /// Data retrieval has faulted.
        /// </summary>
        DataRetrievalFaulted,

        /// <summary>
        /// Data has been retrieved.
        /// </summary>
        DataRetrieved,

        /// <summary>
        /// Data is being retrieved.
        /// </summary>
        RetrievingData,

        /// <summary>
        /// No data has been retrieved.
        /// </summary>
        NoDataRetrieved,

        /// <summary>
        /// There is no widget data to show.
        /// </summary>
        NoWidgetDataToShow,

        /// <summary>
        /// More data is being fetched.
        /// </summary>
        FetchingMoreData,

        /// <summary>
        /// Fetching more data has faulted.
        /// </summary>
        FetchingMoreDataFaulted,

        /// <summary>
        /// Data retrieval was canceled.
        /// </summary>
        DataRetrievalCanceled,
        CollapsedEmpty,
        Content,
        ContentPresent,
        Data,
        DataProviderEmpty,
        DataProviderError,
        Empty,
        Error,
        Exception,
        Loading,
        LoadingMoreData,
        NoConnection,
        NoResults,
        OperationCancelled,
        Refreshing,
        UriEmpty,
    }
}
