namespace ZenreNor.PlatformServices.Client.Communication
{
    using System;

    /// <summary>
    /// A culture name as the device platform gives it (e.g. "pt_BR" or "gsw-CH"), split into its language and locale codes.
    /// </summary>
    public sealed class PlatformCulture
    {
        /// <summary>
        /// Splits the platform culture name; an underscore counts as the dash between language and locale.
        /// </summary>
        /// <param name="platformCultureString">The culture name as the platform gives it.</param>
        public PlatformCulture(string platformCultureString)
        {
            if (string.IsNullOrEmpty(platformCultureString))
            {
                throw new ArgumentException("Expected culture identifier", nameof(platformCultureString));
            }

            var cultureName = platformCultureString.Replace("_", "-");
            var dashIndex = cultureName.IndexOf("-", StringComparison.Ordinal);
            LanguageCode = dashIndex > 0 ? cultureName.Substring(0, dashIndex) : cultureName;
        }

        /// <summary>
        /// Gets the language code, the part before the first dash (e.g. "pt").
        /// </summary>
        public string LanguageCode { get; }
    }
}
