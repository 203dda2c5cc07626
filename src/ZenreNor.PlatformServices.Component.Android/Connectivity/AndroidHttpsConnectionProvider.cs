/*
 * Sets up an HTTPS-only connection provider. Its base class receives a factory that builds a new
 * AndroidHttpClientHandler, with pinning, each time the factory is invoked.
 */
using System;
using System.Net.Http;

using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Connectivity;

namespace ZenreNor.PlatformServices.Component.Android.Connectivity {

	public sealed class AndroidHttpsConnectionProvider : HttpsConnectionProviderBase {

		/// <summary>
		/// Only the https scheme is listed. The null and false arguments are passed to the base
		/// unchanged.
		/// </summary>
		public AndroidHttpsConnectionProvider(Uri routerUri, ClientCompressionMode compressionMode, HttpBindingConfiguration bindingConfiguration, string defaultViewMode) :
			base(routerUri, compressionMode, bindingConfiguration, null, defaultViewMode, false, new string[] { Uri.UriSchemeHttps }, GetMessageHandlerConstructionData()) {
		}

		public override string ProviderId {
			get { return "AndroidHttpsConnectionProvider"; }
		}

		private static MessageHandlerContructionData GetMessageHandlerConstructionData() {
			return new MessageHandlerContructionData(() => new AndroidHttpClientHandler());
		}
	}
}
