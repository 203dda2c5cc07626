using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// A group of multimedia documents.
    /// </summary>
    public interface IGroupedCollection : IObjectModel
    {
        /// <summary>
        /// The documents of the group.
        /// </summary>
        ObservableCollection<IMultimediaDocument> MultimediaGroupedDocuments { get; }

        /// <summary>
        /// The other documents of the group.
        /// </summary>
        ObservableCollection<IMultimediaDocument> RemainingDocuments { get; }
    }
}
