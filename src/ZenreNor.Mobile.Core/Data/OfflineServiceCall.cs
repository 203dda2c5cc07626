/*
 * Runs a service call definition while the app is offline. Reads are answered from the download
 * cache. Writes are validated, queued in the upload cache and turned into offline mutations.
 * Definitions marked for live execution, or any definition while IsHomecareMRUPatientSelection is
 * set, are handed to an online call instead. GetViewAccessor and ExecuteAsync both swap a
 * versioned definition for its ActiveVersion first, so they test the same definition for the
 * live-call marker and agree on which view accessor applies. The online call is built lazily and
 * reused for every live execution of this instance.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Cache;

namespace ZenreNor.Mobile.Core.Data
{
	/// <summary>
	/// Provides execution of a service call in offline mode.
	/// </summary>
	/// <typeparam name="TResult">Result type.</typeparam>
	internal sealed class OfflineServiceCall<TResult> :
		ServiceCall<TResult>
	{
		/// <summary>
		/// Built on first use from the constructor's definition. ProcessLiveDefinition passes its
		/// own, already unwrapped, definition to InternalExecuteAsync, so the stored one only seeds
		/// construction.
		/// </summary>
		private readonly Lazy<OnlineServiceCall<TResult>> _liveCall;
		/// <summary>
		/// Looked up through the service locator on each access rather than held in a field.
		/// </summary>
		private ICacheService CacheService => ServiceLocator.Default.GetOptionalService<ICacheService>();

		protected internal override IViewAccessor GetViewAccessor(IServiceCallDefinition<TResult> definition, ServiceCallContext context)
		{
			if (definition is IVersioner<TResult> vd)
			{
				// Unwraps the versioner so the live-call check below sees the active definition,
				// matching the same unwrap in ExecuteAsync.
				definition = vd.ActiveVersion;
			}

			if ((definition is IPerformLiveCallDuringOfflineMode) || ApplicationInfo.IsHomecareMRUPatientSelection)
			{
				// A definition that should execute online has no offline view model
				// ExecuteAsync will use normal live call
				return base.GetViewAccessor(definition, context);
			}
			// Every definition not executed live reads from the offline view cache held by the HAS
			// context of this call context.
			return context.InternalHasContext.OfflineViewCacheAccessor.GetAccessor<IViewAccessor>();
		}

		public OfflineServiceCall(IServiceCallDefinition<TResult> definition)
			: base(definition)
		{
			_liveCall = new Lazy<OnlineServiceCall<TResult>>(() => new OnlineServiceCall<TResult>(definition));
		}

		protected override async Task<ServiceCallResult<TResult>> ExecuteAsync(IServiceCallDefinition<TResult> definition, ServiceCallContext context)
		{
			if (definition is IVersioner<TResult> vd)
			{
				definition = vd.ActiveVersion;
			}

			if ((definition is IPerformLiveCallDuringOfflineMode) || ApplicationInfo.IsHomecareMRUPatientSelection)
			{
				// A definition that should execute online has no offline view model
				return await ProcessLiveDefinition(definition);
			}

			// Both the Read and Write branches need the cache contract, so a definition without it
			// fails here whatever its access mode.
			if (!(definition is ISupportsCache supportsCache))
			{
				throw new InvalidOperationException($"Definition {definition?.GetType().Name} does not support {nameof(ISupportsCache)}");
			}

			ServiceCallResult<TResult> result;
			switch (definition.DataAccessMode)
			{
				case ServiceCallDefinitionDataAccessMode.Read:
					try
					{
						// The cache read returns an object that is cast to TResult. A missing
						// entry raises NoCachedDataPresentException, which becomes the
						// definition's DefaultResult instead of a failure.
						result = new ServiceCallResult<TResult>((TResult)await CacheService.Download.ReadAsync(supportsCache, context)) { DidExecute = true };
					}
					catch(NoCachedDataPresentException)
					{
						result = new ServiceCallResult<TResult>(definition.DefaultResult) { DidExecute = true };
					}
					break;
				case ServiceCallDefinitionDataAccessMode.Write:
					// Validation runs before anything is queued, so an invalid write throws
					// ValidationException and leaves neither an upload entry nor mutations.
					if (definition is ISupportsValidation validation)
					{
						ValidationResult validationResult = await validation.ValidateAsync();
						if (!validationResult.IsValid)
						{
							throw new ValidationException(validationResult);
						}
					}

					// Order matters: the row id returned by the queue write is handed to
					// AddMutationsAsync together with the definition's mutations.
					int? rowId = await AddCallToQueueAsync(definition, context);
					await TryCreateMutationsAsync(definition, rowId);
					if (!IsHidden(definition))
					{
						// Send the message although the changes have not been committed on the server yet in offline mode
						ServiceLocator.Default.GetOptionalService<IMessagingService>()?.Send(new ChangesCommittedMessage(definition), this);
					}

					// Writes return the definition's DefaultResult at once, since nothing was sent
					// to the server here.
					return new ServiceCallResult<TResult>(definition.DefaultResult) { DidExecute = true };
				default:
					throw new NotSupportedException($"DataAccessMode {definition.DataAccessMode} is not supported");
			}
			return result;
		}

		private async Task<ServiceCallResult<TResult>> ProcessLiveDefinition(IServiceCallDefinition<TResult> definition)
		{
			// A fresh context with IsOffline false is built rather than reusing the offline one.
			// For patient-level HAS definitions the current patient id is set before Seal is
			// called.
			var liveContext = new ServiceCallContext { IsOffline = false };
			if (definition is IHasServiceCallDefinition hasDefinition && hasDefinition.Level == ClientActionHelperLevel.Patient && ApplicationServices.Instance.CurrentPatientId != null)
			{
				await liveContext.SetPatientIdAsync(ApplicationServices.Instance.CurrentPatientId);
			}

			liveContext.Seal();

			ServiceCallResult<TResult> result;
			result = await _liveCall.Value.InternalExecuteAsync(definition, liveContext);
			// Mutations are still recorded after a live call, with a null upload id because
			// nothing was queued.
			await TryCreateMutationsAsync(definition, null);
			return result;
		}

		private Task<int?> AddCallToQueueAsync(IServiceCallDefinition definition, ServiceCallContext context)
		{
			IUploadCache uploadService = CacheService.Upload;
			if (!(definition is ISupportsCache cd))
			{
				throw new InvalidOperationException($"Definition {definition?.GetType().Name} does not support {nameof(ISupportsCache)}");
			}
			return uploadService.WriteAsync(cd, context);
		}

		/// <summary>
		/// Returns false without effect when the definition has no mutations or the registered
		/// mutation service lacks the internal interface. Returns true once mutations were added.
		/// </summary>
		private async Task<bool> TryCreateMutationsAsync(IServiceCallDefinition definition, int? uploadId)
		{
			if (!(definition is ISupportsMutation mutationDefinition))
			{
				return false;
			}
			if (!(ServiceLocator.Default.GetOptionalService<IOfflineMutationService>() is IInternalOfflineMutationService offlineMutationService))
			{
				return false;
			}

			await offlineMutationService.AddMutationsAsync(mutationDefinition, uploadId);
			return true;
		}
	}
}
