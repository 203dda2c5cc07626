using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    /// <summary>
    /// Abstract class for service call definition to get node tree data.
    /// </summary>
    public abstract class BaseNodesForRootNodeForFilterObjectServiceCallDefinition : HasCollectionServiceCallDefinition<IRequestTreeServiceAsync>
    {
        protected const string NodeTemplate = "NodeTemplate";
        protected const string NodeTemplateV2 = "NodeTemplate_v2";
        /// <summary>
        /// The view name is prefixed with the application view folder, so it follows whatever
        /// folder ApplicationInfo reports.
        /// </summary>
        protected string View => $"{ApplicationInfo.ApplicationViewFolder}NodeView";
    }
}
