using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// A dish that can be put on a patient menu, with the quantity put on it.
    /// </summary>
    public interface IInputDish : IObjectModel
    {
        /// <summary>
        /// The description of the dish.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The dish.
        /// </summary>
        IDish Dish { get; }

        /// <summary>
        /// The assortment group of the dish.
        /// </summary>
        IObjectModel AssortmentGroup { get; }

        /// <summary>
        /// The maximum of the dish's assortment group, or null.
        /// </summary>
        IAssortmentGroupMaximum AssortmentGroupMaximum { get; set; }

        /// <summary>
        /// Whether the ordered quantity can be changed.
        /// </summary>
        bool CanEditOrderedQuantity { get; }

        /// <summary>
        /// Whether any quantity can be put in, instead of a portion.
        /// </summary>
        bool FreeInput { get; }

        /// <summary>
        /// The quantity put in.
        /// </summary>
        double InputQuantity { get; set; }

        /// <summary>
        /// The largest quantity that can be put in.
        /// </summary>
        double MaximumInput { get; }

        /// <summary>
        /// The portions that can be chosen, by portion code.
        /// </summary>
        SortedDictionary<int, string> PossiblePortions { get; }

        /// <summary>
        /// The code of the chosen portion, -1 for none.
        /// </summary>
        int PortionCode { get; set; }
    }
}
