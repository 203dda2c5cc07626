/*
 * Holds a navigation node together with a list of its child nodes, so the parent and its children
 * are passed around as one value.
 */
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Consult.Navigation
{
    public class NavigationNodeGroup : List<INavigationNode>
    {
        public INavigationNode NavigationNode { get; private set; }

        public NavigationNodeGroup(INavigationNode navigationNode, IEnumerable<INavigationNode> childNodes) : base(childNodes)
        {
            // The base constructor copies the children into the list, while the parent node is
            // kept only as a reference.
            NavigationNode = navigationNode;
        }
    }
}
