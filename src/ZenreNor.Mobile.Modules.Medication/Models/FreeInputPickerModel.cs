using ZenreNor.Mobile.Modules.Medication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    ///  Represents a free input picker model that may be used in the <see cref="FreeInputPickerView"/> class.
    /// </summary>
    internal class FreeInputPickerModel : IFreeInputPickerModel
    {
        /// <summary>
        /// A description to identify the model in the
        /// <see cref="FreeInputPickerView"/>.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// The search code of the model.
        /// </summary>
        public string SearchCode { get; set; }

        /// <summary>
        /// Constructor to set the description for the <see cref="FreeInputPickerModel"/>.
        /// </summary>
        /// <param name="description"></param>
        public FreeInputPickerModel(string description)
        {
            // SearchCode stays null unless set afterwards.
            Description = description;
        }
    }
}
