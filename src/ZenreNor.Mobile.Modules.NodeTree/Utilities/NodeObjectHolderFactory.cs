using System.Collections.Generic;
using ZenreNor.Mobile.Modules.NodeTree.Models;
using ZenreNor.Mobile.Modules.NodeTree.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.NodeTree.Utilities
{
    public class NodeObjectHolderFactory
    {
        private static NodeObjectHolderFactory _instance;
        private Dictionary<HiXObjectReference, INodeObjectHolder> _nodeObjectHolderDictionary;

        public static NodeObjectHolderFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NodeObjectHolderFactory();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Instances made here keep their own dictionary, apart from Instance.
        /// </summary>
        public NodeObjectHolderFactory()
        {
            _nodeObjectHolderDictionary = new Dictionary<HiXObjectReference, INodeObjectHolder>();
        }

        public INodeObjectHolder GetOrCreateNodeObjectHolderForNodeObject(INodeObject nodeObject)
        {
            INodeObjectHolder nodeObjectHolder;

            // The first node object seen for an ObjectId decides the holder; later calls with
            // another object of the same ObjectId get that same holder back. The tree loads a top
            // node's nodes on the thread pool (Task.Run), so two loads may ask at once: one at a time.
            lock (_nodeObjectHolderDictionary)
            {
                if (!_nodeObjectHolderDictionary.TryGetValue(nodeObject.ObjectId, out nodeObjectHolder))
                {
                    nodeObjectHolder = new NodeObjectHolder(nodeObject);
                    _nodeObjectHolderDictionary.Add(nodeObject.ObjectId, nodeObjectHolder);
                }
            }

            return nodeObjectHolder;
        }

        /// <summary>
        /// Holders already handed out stay with their callers, but the next request for the same
        /// ObjectId creates a new one.
        /// </summary>
        public void Clear()
        {
            _nodeObjectHolderDictionary.Clear();
        }
    }
}
