using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// A consult setting: the content a navigation node offers, with its category and fast code.
    /// </summary>
    public interface IConsultSetting : IObjectModel
    {
        /// <summary>
        /// The category of the setting.
        /// </summary>
        IConsultCategory Category { get; }

        /// <summary>
        /// The content object of the setting.
        /// </summary>
        ObjectModel ContentObject { get; }

        /// <summary>
        /// The fast code (search key) of the setting.
        /// </summary>
        string FastCode { get; }
    }
}
