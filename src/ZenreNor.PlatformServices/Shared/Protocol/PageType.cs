// Version 2009/11/25

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Indicates the type of paging ( if any ) being used by a view.
	/// </summary>
	public enum PageType
	{
		// View isn't paged
		None            = 0,
		// Paging based on pagesize without any period
		FixedSize       = 1,
		// Paging based on pagesize and a period ( from date )
		Period          = 2,
		/// <summary>
		/// Period-style paging variant; its value follows Period and must stay 3.
		/// </summary>
		NextPeriod      = 3,
    }
}
