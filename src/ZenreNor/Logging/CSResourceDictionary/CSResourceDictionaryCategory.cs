/*
 * Names the CSResourceDictionary trace category: Name is fixed, and Description is looked up on
 * each read from this assembly's CSResourceDictionary resources under
 * CSResourceDictionary.description.
 */
using System;

using ZenreNor.PlatformServices.Shared.Localization;
using ZenreNor.PlatformServices.Diagnostics;

namespace 	ZenreNor.Logging.CSResourceDictionary
{
	/// <summary>
	/// This class represents the CSResourceDictionaryCategory.
	/// </summary>
	[Serializable]
	public sealed class CSResourceDictionaryCategory : ITraceEventCategory
	{
		#region ITraceEventCategory implementation		
		public string Name { get { return "CSResourceDictionary";} }

		public string Description { get { return LocalizationHelper.GetResourceString(typeof(CSResourceDictionaryCategory).Assembly, GetResourceName(), "CSResourceDictionary.description"); } }

		/// <summary>
		/// Also the resource set name that ResourceKeyNotFoundEvent uses for its own strings.
		/// </summary>
		private string GetResourceName()
		{
			return "CSResourceDictionary";
		}
		#endregion ITraceEventCategory implementation
	}
}
