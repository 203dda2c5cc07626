using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Multimedia.Publics.Models
{
    /// <summary>
    /// The type of a multimedia action.
    /// </summary>
    public interface IMobileActionType : IObjectModel
    {
        /// <summary>
        /// The code of the action type (e.g. DOCF, PASF, ARPA).
        /// </summary>
        string Code { get; }
    }
}
