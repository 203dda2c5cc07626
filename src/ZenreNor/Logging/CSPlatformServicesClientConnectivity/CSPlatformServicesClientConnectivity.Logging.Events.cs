using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
using System;
using System.Reflection;

namespace ZenreNor.Logging.CSPlatformServicesClientConnectivity {
	/// <summary>
	/// Implementation of category CSPlatformServicesClientConnectivity
	///
	/// Version: 1.5
	/// </summary>
	[Serializable] public sealed class CSPlatformServicesClientConnectivityCategory : ITraceEventCategory {
		/// <summary>
		/// Name of this event category
		/// </summary>
		public string Name => "CSPlatformServicesClientConnectivity";

		/// <summary>
		/// Description of this event category
		/// </summary>
		public string Description => LocalizationHelper.GetResourceString(typeof(CSPlatformServicesClientConnectivityCategory).Assembly, GetResourceName(), "CSPlatformServicesClientConnectivity.description");

		/// <summary>
		/// Must equal the category Name, since it serves as the resource name when the localized
		/// category description is looked up.
		/// </summary>
		string GetResourceName() {
			// make no reference to the generated class but refer to it by its name so the compiler keeps compiling even
			// when the class is not yet present.
			return "CSPlatformServicesClientConnectivity";
		}
	}
}
