using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.Mobile.Modules.NodeTree.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Models
{
    /// <summary>
    /// A node of the tree (UNIBOOM_NODE): the object it stands for, its description and the nodes
    /// below it.
    /// </summary>
    internal class Node : ObjectModel, INode
    {
        /// <summary>
        /// Creates a node for an exchange object.
        /// </summary>
        public Node(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// The node object is made by the <see cref="NodeObjectFactory"/> from its class id; the
        /// children are nodes again.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case "NodeObject":
                    return new ObjectObjectModelField<INodeObject>(name, field, NodeObjectFactory.CreateNodeObjectForExchangeObject, this);
                case "Kinderen":
                    return new CollectionObjectModelField<INode>(name, field, obj => new Node(obj), this);
            }

            return base.CreateField(name, field);
        }

        /// <inheritdoc/>
        public INodeObject NodeObject => this["NodeObject"]?.Value as INodeObject;

        /// <inheritdoc/>
        public string Description => this["Description"]?.DisplayValue;

        /// <inheritdoc/>
        public bool HasMandatoryAnswering => NodeObject?.HasMandatoryAnswering ?? false;

        /// <summary>
        /// The nodes below this node; empty when the node has none.
        /// </summary>
        public IEnumerable<INode> Children => (this["Kinderen"]?.Value as IEnumerable<INode>) ?? Enumerable.Empty<INode>();
    }
}
