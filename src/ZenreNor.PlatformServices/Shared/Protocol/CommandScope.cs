// Version 2008/04/17

namespace ZenreNor.PlatformServices.Shared.Protocol
{
	/// <summary>
	/// Indicates the scope of a command.
	/// </summary>
	public enum CommandScope
	{
		/// <summary>
		/// Numeric values are part of the contract and must not be renumbered.
		/// </summary>
		Default			= 0,
		Object			= 1,
		Collection		= 2,
		Selection		= 3,
		Internal		= 4,
		Paging		    = 5
	}
}
