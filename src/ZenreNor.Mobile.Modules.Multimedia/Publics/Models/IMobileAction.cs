using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// A multimedia action the user can take on the mobile device.
    /// </summary>
    public interface IMobileAction : IObjectModel
    {
        /// <summary>
        /// The type of the action.
        /// </summary>
        IMobileActionType ActionType { get; }

        /// <summary>
        /// The multimedia configuration of the action.
        /// </summary>
        IConfig Config { get; }

        /// <summary>
        /// The category of the action, or null when the configuration's category applies.
        /// </summary>
        ICategory Category { get; }

        /// <summary>
        /// Whether a body part is chosen for the documents of the action.
        /// </summary>
        bool ShowBodyPartSelection { get; }
    }
}
