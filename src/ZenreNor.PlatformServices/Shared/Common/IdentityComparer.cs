using System.Collections.Generic;
using System.Runtime.CompilerServices;
using JetBrains.Annotations;

namespace ZenreNor.PlatformServices.Shared.Common
{
    /// <summary>
    /// Comparer that relies on <see cref="object.ReferenceEquals(object, object)"/> for equality and <see cref="RuntimeHelpers.GetHashCode"/> for hashcodes.
    /// </summary>
    /// <typeparam name="T">The type to compare against.</typeparam>
    public sealed class IdentityComparer<T> : IEqualityComparer<T> where T : class
    {
        /// <inheritdoc />
        public bool Equals(T x, T y) => ReferenceEquals(x, y);

        /// <inheritdoc />
        [PublicAPI]public int GetHashCode(T x) => RuntimeHelpers.GetHashCode(x);
    }
}
