namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Annotates a class with metadata and communication information for a specific object model provided by the server.
    /// </summary>
    internal interface IHasObjectModel : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// The data template that accompanies the object model.
        /// </summary>
        string DataTemplate { get; }
    }
}
