// Version 2007/11/01

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Lookup and LimitedLookup are 0 and 1; FirstActive, Search and Single follow implicitly as 2,
	/// 3 and 4.
	/// </summary>
	public enum LookupType
	{
		Lookup			=  0,
		LimitedLookup	=  1,
        FirstActive,
        Search,
        Single,
    }
}
