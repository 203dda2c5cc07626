namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Provides methods to convert data to a result object.
    /// </summary>
    /// <typeparam name="TData">The result type whose data is used.</typeparam>
    public abstract class DataWriter<TData>
        where TData : class
    {
        /// <summary>
        /// Creates a result of type <typeparamref name="TData"/> based on an object model.
        /// </summary>
        /// <param name="model">The object model that is use to create the result.</param>
        /// <returns>The result of type <typeparamref name="TData"/>.</returns>
        public abstract TData CreateResult(ObjectModel model);
    }
}
