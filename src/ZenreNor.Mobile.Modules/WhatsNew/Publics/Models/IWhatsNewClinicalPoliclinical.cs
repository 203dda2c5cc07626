using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.WhatsNew.Publics.Models
{
    /// <summary>
    /// A clinical/policlinical code the what's new messages can be filtered on.
    /// </summary>
    public interface IWhatsNewClinicalPoliclinical : IObjectModel
    {
        /// <summary>
        /// The code.
        /// </summary>
        string Code { get; }

        /// <summary>
        /// The description of the code.
        /// </summary>
        string Description { get; }
    }
}
