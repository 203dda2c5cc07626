/*
 * Names the CSClientSecurity trace category: Name is a fixed string, and Description is read from
 * this assembly's CSClientSecurity resources under the key CSClientSecurity.description on every
 * access.
 */
using System;

using ZenreNor.PlatformServices.Shared.Localization;
using ZenreNor.PlatformServices.Diagnostics;

namespace ZenreNor.Logging.CSClientSecurity
{
	/// <summary>
	/// This class represents the CSClientSecurityCategory.
	/// </summary>
	[Serializable]
	public sealed class CSClientSecurityCategory : ITraceEventCategory
	{
		#region ITraceEventCategory implementation		
		public string Name { get { return "CSClientSecurity";} }

		public string Description { get { return LocalizationHelper.GetResourceString(typeof(CSClientSecurityCategory).Assembly, GetResourceName(), "CSClientSecurity.description"); } }

		/// <summary>
		/// Same resource set name that the events of this category pass to their own resource
		/// lookups.
		/// </summary>
		private string GetResourceName()
		{
			return "CSClientSecurity";
		}
		#endregion ITraceEventCategory implementation
	}
}
