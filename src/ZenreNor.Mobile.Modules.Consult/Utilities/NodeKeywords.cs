/*
 * Builds the keyword set for a consult registration part from its available navigation nodes. The
 * constructor passes the execute callback to the base, creates an adapter for the part and nodes,
 * and fills the keywords at once. It adds one Keyword per adapted node, in the adapter's sorted
 * order.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Models.Navigation;
using ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;

namespace ZenreNor.Mobile.Modules.Consult.Utilities
{
    public class NodeKeywords : Keywords<INodeObject>
    {
        private readonly NodeKeywordAdapter _adapter;

        public NodeKeywords(ConsultRegistrationPart part, List<NodeObject> availableNodes, Action<INodeObject, KeywordExecutionInfo> keywordsExecute) : base(keywordsExecute)
        {
            _adapter = new NodeKeywordAdapter(part, availableNodes);
            ConstructKeywords();
        }

        public void ConstructKeywords()
        {
            var nodeKeywords = _adapter.Adapt();
            foreach (NodeKeyword nodeKeyword in nodeKeywords)
            {
                // Each keyword keeps its node object, sentence, short code and priority, and takes
                // its icon from the field named Icon.
                AddKeyword(new Keyword(nodeKeyword.NodeObject, nodeKeyword.Sentence)
                {
                    ShortCode = nodeKeyword.ShortCode,
                    Priority = nodeKeyword.Priority,
                    IconFieldName = "Icon"
                });
            }
        }
    }
}
