using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// A warning on a prescription, which may need a dispatch text.
    /// </summary>
    public interface IWarningModel : IObjectModel
    {
        /// <summary>
        /// The message of the warning.
        /// </summary>
        string ErrorMessage { get; set; }

        /// <summary>
        /// Whether a dispatch text must be given.
        /// </summary>
        bool DispatchRequired { get; }

        /// <summary>
        /// The dispatch text given for the warning.
        /// </summary>
        string InputDispatchText { get; set; }

        /// <summary>
        /// Whether the dispatch text is given when it is required.
        /// </summary>
        bool IsDispatchTextValid { get; }

        /// <summary>
        /// The hash code the server identifies the warning by.
        /// </summary>
        string HashCode { get; }
    }
}
