namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// An item of a picker in which text can also be typed freely (motivations, dispatch texts).
    /// </summary>
    public interface IFreeInputPickerModel
    {
        /// <summary>
        /// The text of the item.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The code the item is searched by.
        /// </summary>
        string SearchCode { get; }
    }
}
