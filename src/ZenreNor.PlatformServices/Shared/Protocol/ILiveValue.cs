using System.Diagnostics.CodeAnalysis;

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	///  A live value is determined at run time. Will typically call a class
	///  that can be registered using attributes to provide the actual value.
	/// </summary>
	public interface ILiveValue
	{
		/// <summary>
		/// Prefix and Input are the parts used to resolve the value when IsLive is true.
		/// </summary>
		bool IsLive { get; }
		string Prefix { get; }
		string Input { get; }
	}
}
