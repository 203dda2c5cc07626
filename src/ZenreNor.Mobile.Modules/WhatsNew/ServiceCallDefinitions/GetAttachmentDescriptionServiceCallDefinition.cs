/*
 * Fetches the text description of one WhatsNew message's attachment as a plain string. The message
 * reference is fixed at construction. The inherited execution path calls ExecuteCallAsync, which
 * resolves the service for the given context and passes the reference straight through.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.WhatsNew.Contracts;

namespace ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions
{
    /// <summary>
    /// This CallDefinition calls the GetAttachmentDescription HAS method.
    /// </summary>
    [RequiresHasOperation(typeof (IWhatsNewServiceAsync), nameof(IWhatsNewServiceAsync.GetAttachmentDescriptionAsync))]
    internal class GetAttachmentDescriptionServiceCallDefinition : HasServiceCallDefinition<IWhatsNewServiceAsync, string>
    {
        /// <summary>
        /// Reference of the message whose attachment is described; it is never null once the object
        /// is constructed.
        /// </summary>
        private readonly HiXObjectReference _whatsNewId;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientUserAction;

        /// <inheritdoc />
        protected override string ResultClassId { get; }

        /// <summary>
        /// Creates a new <see cref="GetAttachmentDescriptionServiceCallDefinition"/>.
        /// </summary>
        public GetAttachmentDescriptionServiceCallDefinition(HiXObjectReference whatsNewId)
        {
            // Rejecting null here means ExecuteCallAsync is never reached with an empty message
            // reference.
            _whatsNewId = whatsNewId ?? throw new ArgumentNullException(nameof(whatsNewId));
        }

        /// <inheritdoc />
        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context)
        {
            return await GetService(context).GetAttachmentDescriptionAsync(_whatsNewId);
        }
    }
}
