using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;

namespace ZenreNor.Mobile.Core.Data
{
	internal sealed class PlatformServicesCaller
	{
		#region Private Properties

		private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();
		private ILogService LogService => ServiceLocator.Default.GetOptionalService<ILogService>();
		private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
		private IHasCommunicationService HasCommunicationService => ServiceLocator.Default.GetService<IHasCommunicationService>();

		private bool CanExecute => HasCommunicationService?.IsInitialized ?? false;

		#endregion

		#region Service calls

		/// <summary>
		/// Call a servicecall definition. A call on a HAS service call definition won't execute while the communication service is not initialized.
		/// </summary>
		public async Task Call(Func<Task> functionCall)
		{
			// Identifies HAS definitions through the delegate's target object, so the lambda must
			// capture the definition instance. A static lambda has a null Target and throws here.
			bool isHasServiceCallDefinition = typeof(IHasServiceCallDefinition).IsAssignableFrom(functionCall.Target.GetType());
			if (!CanExecute && isHasServiceCallDefinition)
			{
				// Skipped silently: HAS calls cannot run before the communication service is
				// initialized.
				return;
			}

			try
			{
				await functionCall();
			}
			catch (Exception exception)
			{
				await HandleExceptionAsync(exception);
				// Reporting does not swallow the error, and the original exception is rethrown
				// with its stack trace.
				throw;
			}
		}

		/// <summary>
		/// Call a servicecall definition. A call on a HAS service call definition won't execute while the communication service is not initialized.
		/// </summary>
		public async Task<TResult> Call<TResult>(Func<Task<TResult>> functionCall)
		{
			bool isHasServiceCallDefinition = typeof(IHasServiceCallDefinition).IsAssignableFrom(functionCall.Target.GetType());
			if (isHasServiceCallDefinition && !CanExecute)
			{
				return default(TResult);
			}

			try
			{
				return await functionCall();
			}
			catch (Exception exception)
			{
				await HandleExceptionAsync(exception);
				throw;
			}
		}

		/// <summary>
		/// Reports that the server cannot be reached when a HttpConnectionProviderException or ArgumentNullException is thrown, or is an inner exception.
		/// </summary>
		private async Task HandleExceptionAsync(Exception ex)
		{
			// Exact type match: subclasses of these exceptions are not reported and fall through
			// to the inner-exception walk.
			if (ex.GetType() == typeof(HttpConnectionProviderException) || ex.GetType() == typeof(ArgumentNullException))
			{
				if (ex is HttpConnectionProviderException httpConnectionProviderException)
				{
					// Http call returned with http status code
					InvokeServerCannotBeReached(new ServerCannotBeReachedMessage(httpConnectionProviderException.HttpCode, httpConnectionProviderException));
				}
				else
				{
					InvokeServerCannotBeReached(new ServerCannotBeReachedMessage(ex));
				}

				if (LogService != null)
				{
					// Only log failed calls when logservice is registered
					string connectionError = ResourceService.GetResource("Errors","ConnectionError");
					LogService.LogWarning(connectionError + " " + ex.Message);
				}
			}
			else if (ex.InnerException != null)
			{
				// Walks the inner chain recursively, so a wrapped connection failure is still
				// reported once at its first matching level.
				await HandleExceptionAsync(ex.InnerException);
			}
		}

		private void InvokeServerCannotBeReached(ServerCannotBeReachedMessage message)
		{
			if (message != null)
			{
				MessagingService.Send(message, this);
			}
		}

		#endregion
	}
}
