/*
 * Turns the available navigation nodes of a consult registration part into a sorted list of
 * keywords, one per key. Nodes whose content is the part's own category are skipped. Every other
 * node becomes a keyword whose text is the node description and whose priority comes from an
 * evaluator built from the part's category. When two nodes yield the same key, the comparison
 * between their keywords decides which one is kept.
 */
using System.Collections.Generic;
using System.Linq;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Models.Navigation;
using ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;

namespace ZenreNor.Mobile.Modules.Consult.Utilities
{
    internal class NodeKeywordAdapter
    {
        private readonly ConsultRegistrationPart _part;
        private readonly NodeKeywordPriorityEvaluator _priorityEvaluator;
        private readonly List<NodeObject>          _availableNodes;

        public NodeKeywordAdapter(ConsultRegistrationPart part, List<NodeObject> availableNodes)
        {
            _part = part;
            _priorityEvaluator = new NodeKeywordPriorityEvaluator(part.Category);
            _availableNodes = availableNodes;
        }

        public IEnumerable<NodeKeyword> Adapt()
        {
            Dictionary<string, NodeKeyword> nodeKeywords = new Dictionary<string, NodeKeyword>();

            foreach (NodeObject availableNode in _availableNodes)
            {
                // The cast to the concrete NavigationNode throws InvalidCastException if a node
                // object carries a different INavigationNode implementation.
                var node = (NavigationNode) availableNode.NavigationNode;

                if (ShouldAdaptNode(node))
                {
                    var nodeKeyword = AdaptNode(availableNode);
                    // A keyword replaces the stored one for its key only when its CompareTo
                    // against the stored one returns -1; otherwise it is added only if the key is
                    // new. For example, if nodes A and then B share a key and B.CompareTo(A) is
                    // -1, B replaces A; otherwise A stays and B is dropped.
                    if (KeywordExistsWithHigherPriority(nodeKeyword, nodeKeywords))
                        nodeKeywords[nodeKeyword.Key] = nodeKeyword;
                    else if (!nodeKeywords.ContainsKey(nodeKeyword.Key))
                        nodeKeywords.Add(nodeKeyword.Key, nodeKeyword);
                }
            }

            // Sorting uses NodeKeyword's own comparison. OrderBy is deferred, so the sort runs
            // only when the caller enumerates the result.
            return nodeKeywords.Values.OrderBy(keyword => keyword);
        }

        private NodeKeyword AdaptNode(NodeObject nodeObject)
        {
            var priority = _priorityEvaluator.Evaluate(nodeObject);
            return new NodeKeyword(nodeObject, nodeObject.NavigationNode.Description, priority);
        }

        private bool KeywordExistsWithHigherPriority(NodeKeyword keyword, Dictionary<string, NodeKeyword> keywords)
        {
            return keywords.ContainsKey(keyword.Key) && keyword.CompareTo(keywords[keyword.Key]) == -1;
        }

        public bool ShouldAdaptNode(INavigationNode node)
        {
            // Returns false only for a node whose content object is an IConsultCategory equal to
            // the part's category. Every other node, including one without category content, is
            // adapted.
            if (node.Setting.ContentObject is IConsultCategory consultCategory && consultCategory.Equals(_part.Category))
                return false;

            return true;
        }
    }
}
