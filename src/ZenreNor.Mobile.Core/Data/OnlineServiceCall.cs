/*
 * Executes a service call definition that returns no value against the server. It sets the flow
 * tracer from the HAS context when one is present and throws ServiceCallNotAvailableException for
 * an unavailable definition. It then runs the call through PlatformServicesCaller and announces
 * committed writes. The returned result only records success and availability.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Data
{
	internal sealed class OnlineServiceCall :
		ServiceCall
	{
		public OnlineServiceCall(IServiceCallDefinition definition)
			: base(definition)
		{
		}

		#region Implementation of ServiceCall

		protected override async Task<ServiceCallResult> ExecuteAsync(IServiceCallDefinition definition, ServiceCallContext context)
		{
			if (context.HasHasContext)
			{
				FlowTracer.Set(context.HasContext);
			}

			var isAvailable = await definition.IsAvailableAsync();
			if (!isAvailable)
			{
				throw new ServiceCallNotAvailableException(definition);
			}

			var platformServicesCaller = new PlatformServicesCaller();
			await platformServicesCaller.Call(() => definition.ExecuteCallAsync(context));

			// Send notifications that p.e. patient is changed
			if (definition is IVersioner v)
			{
				definition = v.ActiveVersion;
			}
			// The ChangesCommittedMessage is built from the active version of a versioned
			// definition, and only for visible writes.
			if (definition.DataAccessMode == ServiceCallDefinitionDataAccessMode.Write && !IsHidden(definition))
			{
				ServiceLocator.Default.GetOptionalService<IMessagingService>()?.Send(new ChangesCommittedMessage(definition), this);
			}

			return new ServiceCallResult
			{
				CallAvailability = new CallAvailability { CallSucceeded = true, IsAvailable = isAvailable },
				DidExecute = true
			};
		}

		internal Task<ServiceCallResult> InternalExecuteAsync(IServiceCallDefinition definition, ServiceCallContext context)
		{
			return ExecuteAsync(definition, context);
		}

		#endregion
	}
}
