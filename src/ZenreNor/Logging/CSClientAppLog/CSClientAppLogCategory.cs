using System;
using ZenreNor.PlatformServices.Diagnostics;
using ZenreNor.PlatformServices.Shared.Localization;
namespace ZenreNor.Logging.CSClientAppLog
{
/// <summary>
/// Listens for specific trace events and logs them to the CSClientAppLog.
/// </summary>
[Serializable]
public sealed class CSClientAppLogCategory : ITraceEventCategory
{
	/// <summary>
	/// Gets the name of the category.
	/// </summary>
	public string Name
	{
		// The events in this category return this same string as their Category and as their
		// resource name. Renaming it means changing them all.
		get { return "CSClientAppLog"; }
	}

	/// <summary>
	/// Gets the description of the category.
	/// </summary>
	public string Description
	{
		get { return LocalizationHelper.GetResourceString(typeof(CSClientAppLogCategory).Assembly, GetResourceName(), "CSClientAppLog.description"); }
	}

	/// <summary>
	/// This names the resource set shared with the events of this category.
	/// </summary>
	private string GetResourceName()
	{
		return "CSClientAppLog";
	}
}
}
