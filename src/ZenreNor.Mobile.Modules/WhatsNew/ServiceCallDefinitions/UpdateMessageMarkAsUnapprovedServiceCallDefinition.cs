/*
 * Marks one WhatsNew message as unapproved. It gives the shared update base the operation name to
 * check before sending and a delegate that forwards the message reference and view options to
 * UpdateMessageMarkAsUnapprovedAsync.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.WhatsNew.Contracts;

namespace ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions
{
    /// <summary>
    /// This CallDefinition calls the UpdateMessageMarkAsUnapproved HAS method.
    /// </summary>
    internal class UpdateMessageMarkAsUnapprovedServiceCallDefinition : UpdateBaseServiceCallDefinition
    {
        /// <summary>
        /// Creates a new <see cref="UpdateMessageMarkAsUnapprovedServiceCallDefinition"/>.
        /// </summary>
        public UpdateMessageMarkAsUnapprovedServiceCallDefinition(HiXObjectReference whatsNewId) : base(whatsNewId)
        { }

        protected override Func<ServiceCallContext, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>>
            updateFunction => (context, hor, svo) => GetService(context).UpdateMessageMarkAsUnapprovedAsync(hor, svo);

        /// <summary>
        /// nameof ties this string to the same interface method that the delegate above calls, so
        /// the availability check and the call stay paired.
        /// </summary>
        protected override string HASMethodName { get; } = nameof(IWhatsNewServiceAsync.UpdateMessageMarkAsUnapprovedAsync);
    }
}
