using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Job that downloads the data from the server.
    /// </summary>
    public sealed class DownloadJob : Job<DownloadJobItem>
    {
        internal DownloadJob()
        { }

        /// <summary>
        /// Starts the job.
        /// </summary>
        internal void StartJob()
        {
            // Each start replaces the item collection, so items from an earlier run are dropped.
            Items = new ObservableCollection<DownloadJobItem>();
            OnJobStarted();
        }

        internal void FinishJob()
        {
            OnJobFinished();
        }
    }
}
