namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Provides the server side class id of the object model.
    /// </summary>
    internal interface IClassIdProvider
    {
        /// <summary>
        /// Gets the server side class id.
        /// </summary>
        string ClassId { get; }
    }
}
