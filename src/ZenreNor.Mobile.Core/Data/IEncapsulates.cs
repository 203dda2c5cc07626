namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Provides the ability of an object to define the original source it was built from.
    /// </summary>
    /// <typeparam name="TSource">The type that was used to build the encapsulating object.</typeparam>
    internal interface IEncapsulates<TSource>
    {
        /// <summary>
        /// Gets the object that the encapsulating object was built from, the original data.
        /// </summary>
        TSource OriginalData { get; }
    }
}
