using System;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core
{
	/// <summary>
	/// Holds information about target server.
	/// </summary>
	public class ServerContext : IServerContext
	{
		/// <summary>
		/// Uri of the default server.
		/// </summary>
		public const string DefaultUri = "DefaultUri";

		/// <summary>
		/// Create a new instance of a server context with the specified Uri.
		/// </summary>
		/// <param name="userUri">Uri of the server.</param>
		protected internal ServerContext(string userUri)
		{
			UserUri = userUri;
		}

		/// <summary>
		/// Uri of the server.
		/// </summary>
		public string UserUri { get; private set; }

		/// <summary>
		/// Built once on first access and shared for the process lifetime.
		/// </summary>
		public static IServerContext DefaultContext => _defaultContext.Value;

		private static Lazy<IServerContext> _defaultContext = new Lazy<IServerContext>(() =>
		{
			// This accessor is constructed but not used for the returned context.
			var resManager = new DefaultViewCacheAccessor(string.Empty);
			// The default context has an empty Uri. DefaultUri is a name constant, not the value
			// used here.
			return new ServerContext(string.Empty);
		});
	}
}
