namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Provides context for the object model field
    /// </summary>
    internal interface IInternalObjectModelField
    {
        /// <summary>
        /// Gets or sets the parent that contains the object model field.
        /// </summary>
        IObjectModel Parent { get; set; }

        /// <summary>
        /// Gets or sets the server-side path within the object model, that is between the parent and this object model field.
        /// </summary>
        string ServerFieldPath { get; set; }
    }
}
