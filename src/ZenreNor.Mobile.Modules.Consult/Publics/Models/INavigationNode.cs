using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Consult.Publics.Models
{
    /// <summary>
    /// A node of the consult navigation tree, pointing at a consult setting.
    /// </summary>
    public interface INavigationNode : IObjectModel
    {
        /// <summary>
        /// The setting of the node.
        /// </summary>
        IConsultSetting Setting { get; }

        /// <summary>
        /// The description of the node.
        /// </summary>
        string Description { get; }
    }
}
