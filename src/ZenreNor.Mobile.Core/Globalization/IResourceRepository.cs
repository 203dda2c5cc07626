using System.Globalization;

namespace ZenreNor.Mobile.Core.Globalization
{
    /// <summary>
    /// Repository for retrieving embedded resources from coming from .RESX files.
    /// </summary>
    public interface IResourceRepository
    {
        /// <summary>
        /// Retrieves the specified resource key from the embedded resource.
        /// </summary>
        /// <param name="key">The resource key to retrieve.</param>
        string GetResource(string key);

        /// <summary>
        /// Retrieves the specified resource key in the corresponding culture from the embedded resource.
        /// </summary>
        /// <param name="key">The resource key to retrieve.</param>
        /// <param name="culture">The culture info to retrieve the correct value for.</param>
        string GetResource(string key, CultureInfo culture);
    }
}
