using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Models
{
    /// <summary>
    /// A clinical state that can be chosen on a function request.
    /// </summary>
    public interface IClinicalState : IObjectModel
    {
        /// <summary>
        /// The description of the clinical state.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// The text shown for the clinical state in a lookup.
        /// </summary>
        string LookupDisplayValue { get; }
    }
}
