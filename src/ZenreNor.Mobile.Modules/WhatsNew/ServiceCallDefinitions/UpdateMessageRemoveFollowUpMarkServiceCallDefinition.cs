/*
 * Describes the update call that clears the follow-up mark on one message. It hands the base
 * update definition the remote method name and a delegate that forwards the message reference and
 * view options to the service resolved from the call context.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;

namespace ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions
{
	internal class UpdateMessageRemoveFollowUpMarkServiceCallDefinition : UpdateBaseServiceCallDefinition
	{
		protected override string HASMethodName { get; } = "UpdateMessageRemoveFollowUpMarkAsync";

		public UpdateMessageRemoveFollowUpMarkServiceCallDefinition(HiXObjectReference whatsNewId) : base(whatsNewId)
		{
		}

		protected override Func<ServiceCallContext, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>> updateFunction => (context, hor, svo) => GetService(context).UpdateMessageRemoveFollowUpMarkAsync(hor, svo);
	}
}
