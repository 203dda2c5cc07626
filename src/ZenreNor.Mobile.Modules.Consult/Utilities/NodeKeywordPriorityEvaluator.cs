/*
 * Ranks a node for keyword ordering against the category given at construction. It reads the
 * node's code-driven and favorite flags and compares the node's category with that one, then takes
 * the first tier that matches. A node outside that category has its own category's index added to
 * the tier number.
 */
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;

namespace ZenreNor.Mobile.Modules.Consult.Utilities
{
    public class NodeKeywordPriorityEvaluator
    {
        private IConsultCategory _category;
        
        public NodeKeywordPriorityEvaluator(IConsultCategory partCategory)
        {
            _category = partCategory;
        }

        public int Evaluate(INodeObject node)
        {
            var priority = (int)CalculatePriority(node);
            return CorrectPriority(node, priority);
        }
        
        /// <summary>
        /// The checks run in order, so a node that is both code-driven and a favorite within the
        /// category gets CodeDrivenWithinCategory.
        /// </summary>
        private NodeKeywordPriority CalculatePriority(INodeObject node)
        {
            if (IsCodeDrivenWithinCategory(node)) return NodeKeywordPriority.CodeDrivenWithinCategory;
            if (IsFavoriteWithinCategory(node)) return NodeKeywordPriority.FavoriteWithinCategory;
            if (IsCodeDriven(node)) return NodeKeywordPriority.CodeDriven;
            if (IsFavorite(node)) return NodeKeywordPriority.Favorite;
            if (WithinCategory(node)) return NodeKeywordPriority.WithinCategory;
            return NodeKeywordPriority.Rest;
        }

        private bool IsCodeDrivenWithinCategory(INodeObject node)
            => IsCodeDriven(node) && WithinCategory(node);

        private bool IsFavoriteWithinCategory(INodeObject node)
            => IsFavorite(node) && WithinCategory(node);

        private bool IsCodeDriven(INodeObject node)
            => node.MappingType.IsCodeDriven;

        private bool IsFavorite(INodeObject node)
            => node.MappingType.IsFavorite;

        private bool WithinCategory(INodeObject node)
            => GetCategory(node).Equals(_category);

        /// <summary>
        /// Uses the content object when it is a ConsultCategory, otherwise the setting's category.
        /// </summary>
        private IConsultCategory GetCategory(INodeObject node)
            => node.NavigationNode.Setting.ContentObject as ConsultCategory ?? node.NavigationNode.Setting.Category;

        /// <summary>
        /// Example: tier value 3 for a node whose category has Index 2 becomes 5.
        /// </summary>
        private int CorrectPriority(INodeObject node, int priority)
        {
            if (WithinCategory(node)) return priority;
            return priority + GetCategory(node).Index;
        }
    }
}
