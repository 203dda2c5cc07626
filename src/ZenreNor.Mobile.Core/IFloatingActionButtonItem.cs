namespace ZenreNor.Mobile.Core
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a FloatingActionButton item within a MainPage.
    /// </summary>
    public interface IFloatingActionButtonItem
    {
        /// <summary>
        /// The title of the item
        /// </summary>
        [DataMember]
        string Title { get; set; }

        /// <summary>
        /// Url of the item.
        /// </summary>
        [DataMember]
        string Uri { get; set; }
    }
}
