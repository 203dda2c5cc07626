/*
 * Bundles an action context with a client correlation id; both are fixed at construction, since
 * their setters are private.
 */
using System;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public sealed class ClientActionHelperBeforeRequestEventArgs
    {
        public ClientActionHelperBeforeRequestEventArgs(ActionInfoContext actionInfoContext, Guid clientCorrelatonId)
        {
            // A null context is rejected at once, so ActionInfoContext is never null; the Guid is
            // stored as given, even Guid.Empty.
            ActionInfoContext = actionInfoContext ?? throw new ArgumentNullException(nameof(actionInfoContext));
            ClientCorrelationId = clientCorrelatonId;
        }

        public ActionInfoContext ActionInfoContext { get; private set; }

        public Guid ClientCorrelationId { get; private set; }
    }
}
