using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Models
{
    /// <summary>
    /// Back-reference lets an item reach its siblings without the registration.
    /// </summary>
    public interface IIcpcEpisodeCollectionItem : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// The collection that contains the item.
        /// </summary>
        IIcpcEpisodeCollection Collection { get; }
    }
}
