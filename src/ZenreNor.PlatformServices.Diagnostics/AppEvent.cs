/*
 * Holds one trace event together with the correlation ids worked out for it and a flag for which
 * notification path raised it. AppEventProvider builds one per notification and hands the same
 * instance to each subscriber.
 */
namespace ZenreNor.PlatformServices.Diagnostics
{
    using System;

    public sealed class AppEvent
    {
        public AppEvent(ITraceEvent e, Guid correlationId, Guid serviceRequestCorrelationId, bool isExternalEvent)
        {
            this.Event = e;
            this.CorrelationId = correlationId;
            this.ServiceRequestCorrelationId = serviceRequestCorrelationId;
            // The value is true only when the event came through NotifyExternal.
            this.IsExternalEvent = isExternalEvent;
        }

        public ITraceEvent Event { get; }

        public Guid CorrelationId { get; }

        public Guid ServiceRequestCorrelationId { get; }

        public bool IsExternalEvent { get; }
    }
}
