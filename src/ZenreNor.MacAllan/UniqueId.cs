using System;
using System.Threading;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Unique Identifier containing a unique integer id.
    /// Uniqueness in this case only holds per test run and not between test runs.
    /// </summary>
    public readonly struct UniqueId : IEquatable<UniqueId>
    {
        /// <summary>
        /// Shared by every instance and only changed through Interlocked.Increment, so concurrent
        /// constructors never get the same number. It starts at 0, so the first id is 1.
        /// default(UniqueId) skips the constructor and has Id 0. Past int.MaxValue the counter
        /// wraps to int.MinValue.
        /// </summary>
        private static int _counter;

        /// <summary>
        /// Constructs a new <see cref="UniqueId"/>.
        /// </summary>
        public UniqueId() => this.Id = Interlocked.Increment(ref _counter);

        /// <summary>
        /// Gets the unique id.
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// Gets the hashcode based on the unique id.
        /// </summary>
        public override int GetHashCode() => Id;

        /// <summary>
        /// Equality based on the unique id.
        /// </summary>
        public override bool Equals(object obj) => obj switch
        {
            UniqueId uniqueId => this.Equals(uniqueId),
            _ => false
        };

        /// <summary>
        /// Equality based on the unique id.
        /// </summary>
        public bool Equals(UniqueId other) => other.Id == this.Id;

        /// <summary>
        /// Equality based on the unique id.
        /// </summary>
        public static bool operator ==(UniqueId left, UniqueId right) => left.Equals(right);

        /// <summary>
        /// Unequality based on the unique id.
        /// </summary>
        public static bool operator !=(UniqueId left, UniqueId right) => !(left == right);
    }
}
