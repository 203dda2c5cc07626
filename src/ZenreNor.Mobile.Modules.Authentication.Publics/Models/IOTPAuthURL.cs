namespace ZenreNor.Mobile.Modules.Authentication.Publics.Models
{
	/// <summary>
	/// https://github.com/google/google-authenticator/wiki/Key-Uri-Format
	/// e.g. otpauth://TYPE/LABEL?PARAMETERS
	/// </summary>
	public interface IOTPAuthURL
	{
		/// <summary>
		/// "Identify a subdossier. This name reflects the name presented to the user.
		/// ISSUER may be prefixed to the name to ensure uniqueness when it is important”
		/// <para>https://www.portal.example:433/WebSchema/testmodule/Beheerportaalsubdossier1</para>
		/// </summary>
		string Username { get; }

		/// <summary>
		/// Secret.
		/// </summary>
		string Secret { get; }

		/// <summary>
		/// "The issuer parameter should be used for contexting ... to avoid accidental overwrites
		/// in case there are colliding NAMES from different issuers”
		/// </summary>
		string Issuer { get; }

		/// <summary>
		/// "Algorithm used. Algorithms supported by google authenticator are: SHA1 (default), SHA256 and SHA512”
		/// </summary>
		string Algorithm { get; }

		/// <summary>
		/// "Digits used. OTPs with 6 (default) and 8 digits are supported."
		/// </summary>
		string Digits { get; } 

		/// <summary>
		/// "Initial counter value for hotp type codes.” We don't support HOTP and this can thus be ignored.
		/// </summary>
		string Counter { get; }

		/// <summary>
		/// "Used in TOTP for setting the validity period of the presented codes in seconds”
		/// </summary>
		string Period { get; }

	}
}
