using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Dcr.Publics.Models
{
    /// <summary>
    /// Code is the identifying value; Description is only for display.
    /// </summary>
    public interface IRegistrationType : IObjectModel, ISupportsValidation, ICanBeValidated
    {
        /// <summary>
        /// The code of the registration type
        /// </summary>
        string Code { get; }

        /// <summary>
        /// The display text of the registration type
        /// </summary>
        string Description { get; }
    }
}
