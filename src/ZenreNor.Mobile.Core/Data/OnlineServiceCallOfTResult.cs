/*
 * Executes a definition that returns a TResult against the server. When the context asks for
 * caching, it stores the result in the download cache, the same cache OfflineServiceCall reads
 * from. Availability is checked first, and an unavailable definition throws before any call is
 * made. After the call, a versioned definition is replaced by its active version, which is used
 * for both the cache write and the committed-changes message.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Services.Interface;

// ReSharper disable once CheckNamespace
namespace ZenreNor.Mobile.Core.Data
{
	/// <summary>
	/// Handle the call, call the call definition, record exceptions.
	/// </summary>
	/// <typeparam name="TResult">Result type.</typeparam>
	public sealed class OnlineServiceCall<TResult> :
		ServiceCall<TResult>
	{
		public OnlineServiceCall(IServiceCallDefinition<TResult> definition)
			: base(definition)
		{
		}

		#region Implementation of ServiceCall<TResult>

		protected override async Task<ServiceCallResult<TResult>> ExecuteAsync(IServiceCallDefinition<TResult> definition, ServiceCallContext context)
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

			var result = await new PlatformServicesCaller().Call(() => definition.ExecuteCallAsync(context));

			// Send notifications that p.e. patient is changed
			if (definition is IVersioner<TResult> versioner)
			{
				definition = versioner.ActiveVersion;
			}

			if (context.UseCache)
			{
				var cacheService = ServiceLocator.Default.GetOptionalService<ICacheService>();
				if (cacheService != null)
				{
					// Caching needs a registered cache service, an ISupportsCache definition and a
					// non-null result; if any one is missing, the write is skipped.
					if (definition is ISupportsCache sd && result != null)
					{
						await cacheService.Download.WriteAsync(sd, result, context);
					}
				}
			}

			if (definition.DataAccessMode == ServiceCallDefinitionDataAccessMode.Write && !IsHidden(definition))
			{
				ServiceLocator.Default.GetOptionalService<IMessagingService>()?.Send(new ChangesCommittedMessage(definition), this);
			}

			return new ServiceCallResult<TResult>(result)
			{
				CallAvailability = new CallAvailability { CallSucceeded = true, IsAvailable = isAvailable },
				DidExecute = true
			};
		}

		/// <summary>
		/// Lets OfflineServiceCall run a live definition with a context it built itself (IsOffline
		/// false, sealed).
		/// </summary>
		internal Task<ServiceCallResult<TResult>> InternalExecuteAsync(IServiceCallDefinition<TResult> definition, ServiceCallContext context)
		{
			return ExecuteAsync(definition, context);
		}

		#endregion
	}
}
