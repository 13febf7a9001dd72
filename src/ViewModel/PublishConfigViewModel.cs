/*
 * Turns the flat list of publish items in PublishDrawingData into a tree of NodeConfigViewModel
 * objects for display. The tree hangs under one root node, which is the only entry in SubNodes.
 * Each non-group item becomes a node: items with no group name sit directly under the root, and
 * the rest are linked to their group by ProcessGroup. ProcessGroup creates group nodes only when a
 * layer inside them is first met, climbing through nested groups. All created nodes share a
 * dictionary so that each layer or group name produces exactly one node.
 */
using Autodesk.Gis.Publish.ArcGIS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.Gis.UI.ArcGIS.ViewModel
{
    public class PublishConfigViewModel : AbstractViewModel
    {
        /// <summary>
        /// Kept so that ProcessGroup can attach top-level groups to the same root that Initialize
        /// created.
        /// </summary>
        private NodeConfigViewModel rootNode;

        #region Constructor and Destructor

        public PublishConfigViewModel()
        {
            SubNodes = new ObservableCollection<NodeConfigViewModel>();
        }

        public PublishConfigViewModel(AgolPublishDrawingData config)
        {  
            SubNodes = new ObservableCollection<NodeConfigViewModel>();

            // Must be assigned before Initialize, which reads SubLayers from it.
            PublishDrawingData = config;

            Initialize();
        }
        #endregion

        #region Properties

        public AgolPublishDrawingData PublishDrawingData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the config of the sub layers.
        /// </summary>
        public ObservableCollection<NodeConfigViewModel> SubNodes
        {
            get;
            private set;
        }

        #endregion

        #region Private Methods

        private void Initialize()
        {
            this.rootNode = new NodeConfigViewModel();
            rootNode.DisplayName = Properties.Resources.RootNodeName;
            rootNode.NodeType = NodeConfigViewModel.RootNode;
            rootNode.IsEnabled = true;
            SubNodes.Add(this.rootNode);

            // Keys get a "Layer" or "Group" suffix, so a layer and a group with the same display
            // name stay separate.
            Dictionary<string, NodeConfigViewModel> nodeAdded = new Dictionary<string, NodeConfigViewModel>();
            List<AgolPublishItem> items = PublishDrawingData.SubLayers;
            foreach (AgolPublishItem item in items)
            {
                if (item.Type == LayerType.GroupLayer)
                {
                    continue;//skip group layer
                }

                NodeConfigViewModel node = new NodeConfigViewModel(item);
                string key = item.DisplayName + "Layer";
                // Dictionary.Add throws on a duplicate key, so two layers with the same display
                // name make construction fail.
                nodeAdded.Add(key, node);
                if (string.IsNullOrEmpty(item.GroupName))
                {
                    this.rootNode.SubNodes.Add(node);
                    node.ParentNode = rootNode;
                }
                else
                {
                    ProcessGroup(item, nodeAdded);
                }
            }

            foreach (NodeConfigViewModel node in nodeAdded.Values)
            {
                if(node.IsEnabled == false)
                {
                    node.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Links an already registered child node to the node of the group named by
        /// child.GroupName. It creates that group node on first use and links it upward in turn.
        /// </summary>
        private void ProcessGroup(AgolPublishItem child, Dictionary<string, NodeConfigViewModel> nodeAdded)
        {
            string checkKey = child.Type == LayerType.GroupLayer ? (child.DisplayName + "Group") : (child.DisplayName +"Layer");
            if (!nodeAdded.ContainsKey(checkKey))
            {
                throw new ArgumentException("child layer");
            }

            List<AgolPublishItem> items = PublishDrawingData.SubLayers;
            NodeConfigViewModel childNode = nodeAdded[checkKey];
            foreach (AgolPublishItem item in items)
            {
                if (item.Type != LayerType.GroupLayer)
                {
                    continue;
                }

                if (item.DisplayName.Equals(child.GroupName))
                {
                    NodeConfigViewModel node = null;
                    string key = item.DisplayName + "Group";
                    // Reuses an existing group node. For example, if "Roads" and "Rail" are both
                    // in "Transport", only the first creates the "TransportGroup" node.
                    if (!nodeAdded.TryGetValue(key, out node))
                    {
                        node = new NodeConfigViewModel(item);
                        nodeAdded.Add(key, node);
                        if (string.IsNullOrEmpty(item.GroupName))
                        {
                            this.rootNode.SubNodes.Add(node);
                            node.ParentNode = rootNode;
                        }
                        else
                        {
                            // The new group was added to nodeAdded just above, so the recursive
                            // key check passes.
                            ProcessGroup(item, nodeAdded);
                        }
                    }

                    node.SubNodes.Add(childNode);
                    childNode.ParentNode = node;
                    // Only the first matching group is used; if none matches, the child stays in
                    // nodeAdded but gets no parent.
                    return;
                }
            }
        }

        #endregion
    }
}
