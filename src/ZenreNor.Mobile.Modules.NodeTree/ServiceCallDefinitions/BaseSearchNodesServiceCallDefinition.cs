using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.RequestTree.Contracts;

namespace ZenreNor.Mobile.Modules.NodeTree.ServiceCallDefinitions
{
    /// <summary>
    /// Abstract class for service call definition to get node search result data.
    /// </summary>
    internal abstract class BaseSearchNodesServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IRequestTreeServiceAsync>
    {
        /// <summary>
        /// Search calls use this data template name for their paged results.
        /// </summary>
        protected const string DataTemplate = "SearchNodesTemplate";
        protected const string SearchNodesTemplate = DataTemplate;
    }
}
