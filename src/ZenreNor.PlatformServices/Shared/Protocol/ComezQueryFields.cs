/*
 * Holds field keys as string constants behind English names. Only the quoted values reach compiled
 * callers, since const values are inlined, so renaming a constant is harmless while editing a
 * value changes the key and needs callers rebuilt. Most values are upper case, but BIRTHPLACE and
 * COUNTRYOFORIGIN are mixed case.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public static class ComezQueryFields
	{
		public const string ADDRESS          = "ADRES";
		public const string BIRTHPLACE       = "Geboorteplaats";
		public const string CITY             = "WOONPLAATS";
		public const string COUNTRYOFORIGIN  = "Geboorteland";
		public const string DATEOFBIRTH      = "GEBDAT";
		public const string FIRSTNAME        = "VOORNAAM";
		public const string GENDER           = "GESLACHT";
		public const string HOUSENUMBER      = "HUISNR";
		public const string INITIALS         = "VOORLETTER";
		public const string MAIDENNAME       = "MEISJESNAAM";
		public const string NATIONALITY      = "LAND";
		public const string NICKNAME         = "ROEPNAAM";
		public const string PREFIXMAIDENNAME = "VOORVOEGM";
		public const string PREFIXSURNAME    = "VOORVOEGA";
		public const string SSN              = "BSN";
		public const string SURNAME          = "ACHTERNAAM";
		public const string ZIPCODE          = "POSTCODE";
	}
}
