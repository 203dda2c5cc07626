using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A model of the medication module whose fields can be read by name.
    /// </summary>
    public interface IMedicationModel : IObjectModel
    {
        /// <summary>
        /// The field with the given name.
        /// </summary>
        IObjectModelField this[string fieldName] { get; }
    }
}
