using System.IO;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Interop;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Provide tools to access embedded resources on all platforms.
    /// </summary>
    public sealed class EmbeddedStorageService : IEmbeddedStorageService
    {
        private readonly IManifestResourceProvider _source;

        /// <summary>
        /// Initializes a new instance of <see cref="EmbeddedStorageService" />.
        /// </summary>
        /// <param name="source">
        /// <see cref="IManifestResourceProvider" /> instance used for accessing
        /// resources embedded in platform-specific applications.</param>
        public EmbeddedStorageService(IManifestResourceProvider source)
        {
            // The provider is required up front, so Read never has to check it.
            _source = source ?? throw new System.ArgumentNullException(nameof(source));
        }

        /// <summary>
        /// Gets a <see cref="Stream" /> containing the content of the resource at <paramref name="resourcePath" />.
        /// </summary>
        /// <param name="resourcePath">Path of the resource to access.</param>
        /// <returns>A <see cref="Stream" /> containing the resource content.</returns>
        public Stream Read(string resourcePath)
        {
            // Empty or whitespace-only paths are rejected the same way as null ones.
            if (string.IsNullOrWhiteSpace(resourcePath)) throw new System.ArgumentNullException(nameof(resourcePath));

            // The stream belongs to the caller, who must dispose it; what is returned for an
            // unknown path depends on the provider.
            return _source.GetManifestResourceStream(resourcePath);
        }

        /// <summary>
        /// Asynchronously reads JSON contents of the resource at <paramref name="resourceName" />.
        /// </summary>
        /// <param name="resourceName">Name of the resource to access.</param>
        /// <typeparam name="TResult">Type to deserialize the resource contents to.</typeparam>
        /// <returns>A <see cref="Task" /> that will produce an expression of the specified type.</returns>
        public async Task<TResult> ReadJsonAsync<TResult>(string resourceName)
        {
            string content;
            // Disposing the reader also disposes the resource stream returned by Read.
            using (var reader = new StreamReader(Read(resourceName)))
            {
                content = await reader.ReadToEndAsync();

                // Deserialization runs on the thread pool so large JSON does not block the
                // caller's thread.
                return await Task.Run(() => JsonUtilities.Default.Deserialize<TResult>(content));
            }
        }
    }
}
