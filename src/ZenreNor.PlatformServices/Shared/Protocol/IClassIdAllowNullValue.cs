namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Marks a class id holder whose ClassId may be null, namely when it holds no object.
	/// </summary>
	interface IClassIdAllowNullValue
	{
	}
}
