using System.IO;

namespace ZenreNor.Mobile.Core.Interop
{
    /// <summary>
    /// Provides manifest resources.
    /// </summary>
    /// <remarks>
    /// THIS IS WORK IN PROGRESS. DO NOT UTILIZE THIS.
    /// </remarks>
    public interface IManifestResourceProvider
    {
        /// <summary>
        /// Gets the manifest resource stream of an embedded resource at a specified path.
        /// </summary>
        /// <param name="resourcePath">The path to the embedded resource.</param>
        /// <returns><see cref="Stream"/></returns>
        Stream GetManifestResourceStream(string resourcePath);
    }
}
