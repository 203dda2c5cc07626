// Version 2011/05/20

namespace ZenreNor.PlatformServices.Shared.Connectivity
{
	/// <summary>
	/// Numeric values are part of the contract and must not be renumbered.
	/// </summary>
	public enum ClientCompressionMode
	{
		None          = 0,
		Deflate       = 1,
		GZip          = 2,
		LZ4           = 3,
        /// <summary>
        /// The default mode, the enum's default value: no compression.
        /// </summary>
        Default = None,
    }
}
