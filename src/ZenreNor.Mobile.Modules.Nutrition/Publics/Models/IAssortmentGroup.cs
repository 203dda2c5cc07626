using System.Collections.ObjectModel;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// A group of the assortment, with its dishes.
    /// </summary>
    public interface IAssortmentGroup : IObjectModel
    {
        /// <summary>
        /// The dishes of the group.
        /// </summary>
        ObservableCollection<IInputDish> Dishes { get; }
    }
}
