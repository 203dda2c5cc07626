// Version 2010/01/11

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Indicates the direction in which a collection should be paged.
	/// </summary>
	public enum PageDirection
	{
		/// <summary>
		/// Forward is 0, so an unset direction pages forward.
		/// </summary>
		Forward			= 0,
		Backward		= 1,
        FirstPageFromBeginning,
    }
}
