/*
 * Ordered list of navigation nodes. The list is serialized through a private field and exposed
 * read-only.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Wizard
{

    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class ExchangeableNavigation
    {
        public IReadOnlyList<ExchangeableNavigationNode> Nodes { get { return _nodes; } }

        /// <summary>
        /// The data member is named "Nodes". DataContractSerializer skips this initializer, so
        /// after deserialization the list holds only what was serialized.
        /// </summary>
        [DataMember(Name = "Nodes")]
        private List<ExchangeableNavigationNode> _nodes = new List<ExchangeableNavigationNode>();

        /// <summary>
        /// Appends in call order, with no null or duplicate check.
        /// </summary>
        public void AddNode(ExchangeableNavigationNode node)
        {
            _nodes.Add(node);
        }
    }
}
