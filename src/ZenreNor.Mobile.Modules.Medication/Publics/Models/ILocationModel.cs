using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A location of patients in the medication module.
    /// </summary>
    public interface ILocationModel : IObjectModel
    {
        /// <summary>
        /// The description of the location.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The short description of the location.
        /// </summary>
        string ShortDescription { get; }
    }
}
