namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Returns a result on a method without returning a value.
    /// </summary>
    public interface IResultProvider
    {
        /// <summary>
        /// Determines whether the result provider result has a result.
        /// </summary>
        bool HasResult { get; }

        /// <summary>
        /// Returns the result of the result provider.
        /// </summary>
        object Result { get; }
    }

    /// <summary>
    /// Returns a result on a method without returning a <typeparamref name="T"/> value.
    /// </summary>
    public interface IResultProvider<T> : IResultProvider
    {
        /// <summary>
        /// Hides the untyped Result with a typed one. Implementations should return the same object
        /// through both.
        /// </summary>
        new T Result { get; }
    }
}
