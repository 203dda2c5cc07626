// Version 2007/06/04

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Failure is 0 and Success is 1; Complete through Ok follow implicitly as 2 to 7.
	/// </summary>
	public enum PostObjectStatus
	{
		Failure			= 0,
		Success			= 1,
        Complete,
        Fail,
        Input,
        InvalidMenuStatusCombination,
        NotSet,
        Ok,
    }
}
