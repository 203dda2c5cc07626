using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Client.Cache
{
    /// <summary>
    /// Base class encapsulating the logic to read a single item from the cache.
    /// </summary>
    /// <typeparam name="T">The type of the item to read.</typeparam>
    /// <remarks>
    /// You must call the <see cref="IDisposable.Dispose"/> method to release underlying resources.
    /// </remarks>
    public abstract class ItemResolver<T> : IDisposable
    {
        /// <summary>
        /// Derived classes supply version key, item retrieval and disposal.
        /// </summary>
        protected ItemResolver()
        {
        }

        /// <summary>
        /// Disposes the current instance.
        /// </summary>
        /// <remarks>
        /// Dispose the current instance to release underlying resources.
        /// </remarks>
        public abstract void Dispose();

        /// <summary>
        /// Gets the version key of the item.
        /// </summary>
        public abstract string VersionKey { get; }

        /// <summary>
        /// Gets an instance of the type.
        /// </summary>
        /// <returns>An instance of the type.</returns>
        public abstract T GetItem();
    }

    /// <summary>
    /// Base class encapsulating the logic to read a single item from the cache.
    /// </summary>
    /// <typeparam name="T">The type of the item to read.</typeparam>
    /// <remarks>
    /// You must call the <see cref="IDisposable.Dispose"/> method to release underlying resources.
    /// </remarks>
    public abstract class ItemResolverAsync<T> : IDisposable
    {
        /// <summary>
        /// Async counterpart of ItemResolver; GetItemAsync returns a ValueTask so a synchronously
        /// available item needs no Task allocation.
        /// </summary>
        protected ItemResolverAsync()
        {
        }

        /// <summary>
        /// Disposes the current instance.
        /// </summary>
        /// <remarks>
        /// Dispose the current instance to release underlying resources.
        /// </remarks>
        public abstract void Dispose();

        /// <summary>
        /// Gets the version key of the item.
        /// </summary>
        public abstract string VersionKey { get; }

        /// <summary>
        /// Gets an instance of the type.
        /// </summary>
        /// <returns>An instance of the type.</returns>
        public abstract ValueTask<T> GetItemAsync();
    }
}
