/*
 * Builds an upload job's items from stored upload calls and raises the job's change and lifecycle
 * notifications. PrepareJob keeps all calls, while PrepareSilentJob keeps only silent ones and
 * marks the job silent. The Items getter hides items that finished without error.
 */
using ZenreNor.Mobile.Core.Services.Interface;
using System.Collections.Generic;
using System.Linq;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    /// <summary>
    /// Represents an upload job.
    /// </summary>
    public sealed class UploadJob : Job<UploadJobItem>
    {
        internal UploadJob()
        { }

        internal bool IsSilent { get; private set; }

        /// <summary>
        /// Upload job items that have not sent successfully yet or that have failed. This ignores already processed items.
        /// </summary>
        public override IEnumerable<UploadJobItem> Items
        {
            // A null base list stays null. Items that are unfinished, or finished with an error,
            // are returned; an item finished without error is dropped.
            get => base.Items?.Where(item => !item.FinishedAt.HasValue || (item.FinishedAt.HasValue && item.Error != null));
            protected set => base.Items = value;
        }

        internal void PrepareJob(IEnumerable<StoredUploadServiceCall> calls)
        {
            Items = calls?.Select(call => new UploadJobItem(call)).ToArray();
        }

        internal void PrepareSilentJob(IEnumerable<StoredUploadServiceCall> calls)
        {
            // Keeps only calls whose definition type carries NotVisibleAsJobItemAttribute;
            // IsSilent is set even when calls is null.
            Items = calls?.Select(call => new UploadJobItem(call)).Where(item => item.IsSilent).ToArray();
            IsSilent = true;
        }

        internal void StartJob() => OnJobStarted();

        internal void UpdateJob()
        {
            RaisePropertyChanged(nameof(Items));
            RaisePropertyChanged(nameof(HasItems));
        }

        internal void FinishJob()
        {
            RaisePropertyChanged(nameof(Items));
            OnJobFinished();
        }
    }
}
