using System.Reflection;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
	/// <summary>
	/// Assembly information for default assembly names
	/// </summary>
	public sealed class CSJsonDefaultAssemblyVersion
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">The assembly name to take the version and public key token from</param>
		public CSJsonDefaultAssemblyVersion(AssemblyName name)
		{
			// Only the version and public key token are kept. The simple name and culture of the
			// given name are not stored.
			this.Version = name.Version;
			// GetPublicKeyToken returns null when the name carries no token information, and that
			// value is passed on unchanged.
			this.PublicKeyTokenBytes = name.GetPublicKeyToken();
			this.PublicKeyToken = PublicKeyTokenBytes.GetHexadecimalString(false);
		}

		/// <summary>
		/// The assembly version
		/// </summary>
		public System.Version Version { get; private set; }

		/// <summary>
		/// The public key token in hexadecimal string
		/// </summary>
		public string PublicKeyToken { get; private set; }

		/// <summary>
		/// The public key token in bytes
		/// </summary>
		internal byte[] PublicKeyTokenBytes { get; private set; }
	}
}
