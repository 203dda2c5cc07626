/*
 * Marks one WhatsNew message as read. It gives the shared update base the operation name to check
 * and a delegate that forwards the message reference and view options to
 * UpdateMessageMarkAsReadAsync.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.WhatsNew.Contracts;

namespace ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions
{
    /// <summary>
    ///     This CallDefinition calls the UpdateMessageMarkAsReadAsync HAS method.
    /// </summary>
    internal class UpdateMessageMarkAsReadServiceCallDefinition : UpdateBaseServiceCallDefinition
    {
        protected override string HASMethodName { get; } = nameof(IWhatsNewServiceAsync.UpdateMessageMarkAsReadAsync);

        /// <summary>
        ///     Creates a new <see cref="UpdateMessageMarkAsReadServiceCallDefinition" />.
        /// </summary>
        public UpdateMessageMarkAsReadServiceCallDefinition(HiXObjectReference whatsNewId) : base(whatsNewId)
        { }

        /// <summary>
        /// The service is resolved from the context on each invocation, so the delegate holds no
        /// service instance of its own.
        /// </summary>
        protected override Func<ServiceCallContext, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>> updateFunction
            => (context, hor, svo) => GetService(context).UpdateMessageMarkAsReadAsync(hor, svo);
    }
}
