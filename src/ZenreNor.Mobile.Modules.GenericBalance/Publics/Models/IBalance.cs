using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.GenericBalance.Publics.Models
{
    /// <summary>
    /// The balance of a patient with its components in and out.
    /// </summary>
    public interface IBalance : IObjectModel
    {
        /// <summary>
        /// Gets the total item in description.
        /// </summary>
        string TotalDescriptionDisplayValue { get; }
    }
}
