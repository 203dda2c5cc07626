using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nutrition.Publics.Models
{
    /// <summary>
    /// The largest number of dishes of an assortment group that can be chosen.
    /// </summary>
    public interface IAssortmentGroupMaximum : IObjectModel
    {
        /// <summary>
        /// The assortment group.
        /// </summary>
        IObjectModel AssortmentGroup { get; }

        /// <summary>
        /// Whether a quantity of the dish can be added without passing the maximum.
        /// </summary>
        bool CanAddQuantity(IInputDish inputDish);

        /// <summary>
        /// Counts the dish as chosen.
        /// </summary>
        void AddDish(IInputDish inputDish);

        /// <summary>
        /// Stops counting the dish as chosen.
        /// </summary>
        void RemoveDish(IInputDish inputDish);
    }
}
