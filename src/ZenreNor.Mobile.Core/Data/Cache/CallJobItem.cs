/*
 * Wraps a service caller as a job item so it can be listed with other job items, taking its name
 * and description from the caller's runtime type and keeping the session and tracking ids it was
 * created with.
 */
using System;

namespace ZenreNor.Mobile.Core.Data.Cache
{
    internal class CallJobItem : JobItem
    {
        private Guid _trackingId;
        private Guid _sessionId;
        private DateTime _createdAt;

        public CallJobItem(IServiceCaller serviceCaller, bool retryWhenFailed, Guid sessionId, Guid trackingId)
        {
            if (serviceCaller == null)
                throw new ArgumentNullException(nameof(serviceCaller));

            Caller = serviceCaller;
            RetryWhenFailed = retryWhenFailed;
            _trackingId = trackingId;
            _sessionId = sessionId;
            // Local time, unlike DownloadJobItem, which stamps its creation time in UTC.
            _createdAt = DateTime.Now;
        }

        public bool RetryWhenFailed { get; }
        public IServiceCaller Caller { get; }

        public override string Name { get { return Caller.GetType().ToString(); } }
        public override string Description { get { return Caller.GetType().Name; } }

        /// <summary>
        /// Format "B" renders the tracking GUID as hyphenated hex digits wrapped in braces.
        /// </summary>
        public override string TrackingId { get { return _trackingId.ToString("B"); } }
        public override Guid SessionId { get { return _sessionId; } }
        public override DateTime CreatedAt { get { return _createdAt; } }
        public override string ServerUserUri { get { return string.Empty; } }
    }
}
