/*
 * Wraps an exchanged data object as a node group model; each flag is read by key, and a missing
 * field or a non-boolean value counts as false.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    [Model("UNIBOOM_NODEGROUP")]
    public class NodeGroup : ObjectModel, INodeGroup
    {
        public NodeGroup(ExchangeObject dataSource)
            : base(dataSource)
        {
        }

        public bool HideSubItems => (this["HideSubItems"]?.Value as bool?) ?? false;

        public bool IsSelectable => (this["Selecteerbaar"]?.Value as bool?) ?? false;

        public bool SubItemsCanBeSelected => (this["SubItemsSelecteerbaar"]?.Value as bool?) ?? false;

        /// <summary>
        /// A group never carries a questionnaire, so callers always get null here.
        /// </summary>
        public IObjectModel Questionnaire => null;

        public bool HasMandatoryAnswering => false; // Mandatory answering isn't relevant for a NodeGroup
    }
}
