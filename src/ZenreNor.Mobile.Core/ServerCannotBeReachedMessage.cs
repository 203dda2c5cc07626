using System;
using ZenreNor.PlatformServices.Client.Connectivity;

namespace ZenreNor.Mobile.Core
{
	/// <summary>
	/// A message that indicates the current server cannot be reached by the client.
	/// </summary>
	public sealed class ServerCannotBeReachedMessage : IMessage
	{
		internal ServerCannotBeReachedMessage()
		{
			// Internal constructor to avoid creation from other DLL's
		}

		internal ServerCannotBeReachedMessage(Exception exception)
		{
			Exception = exception;
		}

		/// <summary>
		/// Status may be null when the connection exception carries no HTTP code.
		/// </summary>
		internal ServerCannotBeReachedMessage(int? httpStatusCode, HttpConnectionProviderException ex)
		{
			HttpStatusCode = httpStatusCode;
			Exception = ex;
		}

		/// <summary>
		/// Represent the http status code, if it has one.
		/// </summary>
		public int? HttpStatusCode { get; }

		/// <summary>
		/// Represents the exception if available.
		/// </summary>
		public Exception Exception { get; }
	}
}
