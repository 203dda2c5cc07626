/*
 * Marks one WhatsNew message as approved. It only fills in the two hooks of the shared update
 * base: the operation name checked before sending, and a delegate that calls
 * UpdateMessageMarkAsApprovedAsync with the message reference and view options.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions
{
    /// <summary>
    /// This CallDefinition calls the UpdateMessageMarkAsApproved HAS method.
    /// </summary>
    internal class UpdateMessageMarkAsApprovedServiceCallDefinition : UpdateBaseServiceCallDefinition
    {
        /// <summary>
        /// Creates a new <see cref="UpdateMessageMarkAsApprovedServiceCallDefinition"/>.
        /// </summary>
        public UpdateMessageMarkAsApprovedServiceCallDefinition(HiXObjectReference whatsNewId) : base(whatsNewId)
        { }

        protected override Func<ServiceCallContext, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>>
            updateFunction => (context, hor, svo) => GetService(context).UpdateMessageMarkAsApprovedAsync(hor, svo);

        /// <summary>
        /// nameof keeps this string tied to the interface method, which matches the one the
        /// delegate above calls.
        /// </summary>
        protected override string HASMethodName { get; } = nameof(PlatformServices.WhatsNew.Contracts.IWhatsNewServiceAsync.UpdateMessageMarkAsApprovedAsync);
    }
}
