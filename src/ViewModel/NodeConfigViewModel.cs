/*
 * Models one node of the layer tree, wrapping an AgolPublishItem. It keeps check states consistent
 * in both directions: checking a node cascades the state to its children, and each change
 * recomputes its parents as checked, unchecked or partial (null). Disabling a node disables its
 * parent once all of the parent's children are disabled. Disabled nodes ignore check changes.
 */
using System.Collections.ObjectModel;

namespace Autodesk.Gis.UI.ArcGIS.ViewModel
{
    //the node model in tree
    public class NodeConfigViewModel : AbstractViewModel
    {
        /// <summary>
        /// Null means only some enabled children are checked; the node starts unchecked.
        /// </summary>
        private bool? isChecked = false;
        private bool partialCheck;
        private bool isEnabled;
        private Gis.Publish.ArcGIS.AgolPublishItem layerConfig;

        /// <summary>
        /// NodeType holds one of these four values, cast from the wrapped item's Type.
        /// </summary>
        public const int VectorNode = 0;
        public const int OtherNode = 1;
        public const int GroupNode = 2;
        public const int RootNode = 3;

        /// <summary>
        /// The wrapped item's GeometryType is compared against each of these values for equality.
        /// </summary>
        private const int Point = 1;
        private const int Line = 2;
        private const int Polygon = 4;

        //constructor
        public NodeConfigViewModel()
        {
            this.SubNodes = new ObservableCollection<NodeConfigViewModel>();
        }

        //constructor
        public NodeConfigViewModel(Gis.Publish.ArcGIS.AgolPublishItem config)
        {
            this.layerConfig = config;
            this.SubNodes = new ObservableCollection<NodeConfigViewModel>();
            Initialize();
        }

        #region Properties

        public bool? IsChecked
        {
            get { return this.isChecked; }
            // Setting from outside always cascades the new state to the children.
            set { SetChecked(value, true); }
        }

        public bool PartialCheck
        {
            get
            {
                return partialCheck;
            }
            set
            {
                if (partialCheck == value)
                {
                    return;
                }
                partialCheck = value;
                this.FirePropertyChanged("PartialCheck");
            }
        }

        public ObservableCollection<NodeConfigViewModel> SubNodes { get; private set; }

        public NodeConfigViewModel ParentNode { get; set; }

        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
                // Only disabling propagates upward; enabling leaves the parent as it is.
                if (!value)
                {
                    DisableParent();
                }
                this.FirePropertyChanged("IsEnabled");
            }
        }

        //show the warning of node
        public bool ShowWarning { get; set; }

        //node geometry type
        public int GeometryType { get; set; }

        //node display name
        public string DisplayName { get; set; }

        //node uri in service
        public string Uri { get; set; }

        //node type
        public int NodeType { get; set; }
        #endregion

        //check or uncheck this node with or without child nodes
        private void SetChecked(bool? value, bool checkChild)
        {
            // A disabled node keeps its state, so a cascade passes over it and it cannot be
            // checked.
            if (!this.IsEnabled)
            {
                return;
            }

            if (this.isChecked == value)
            {
                return;
            }

            this.isChecked = value;

            //set the child nodes' check state
            if (checkChild && this.isChecked.HasValue && this.SubNodes != null)
            {
                foreach (NodeConfigViewModel item in this.SubNodes)
                {
                    item.SetChecked(value, true);
                }
            }

            //set the parent node's check state
            this.CheckParent();

            this.FirePropertyChanged("IsChecked");
        }

        //set the current node's parent node check state
        private void CheckParent()
        {
            if (this.ParentNode == null)
            {
                return;
            }

            // Compares every enabled sibling with this node. One differing state, or one partially
            // checked sibling, makes the parent partial. For example, siblings A true and B false
            // make the parent null, while A and B both true make the parent true.
            bool? currentCheckState = this.isChecked;
            bool isParentPartialCheck = false;

            var childNodes = this.ParentNode.SubNodes;
            foreach (var child in childNodes)
            {
                if (!child.IsEnabled)
                {
                    continue;
                }
                if (child.PartialCheck || currentCheckState != child.isChecked)
                {
                    isParentPartialCheck = true;
                    break;
                }
            }
            this.ParentNode.PartialCheck = isParentPartialCheck;
            if (!isParentPartialCheck)
            {
                // Going through the property cascades to the children, but children already in
                // that state return early.
                this.ParentNode.IsChecked = this.IsChecked;
            }
            else
            {
                // Passing false keeps a null state from being pushed down onto the children.
                this.ParentNode.SetChecked(null, false);
            }
            this.ParentNode.CheckParent();
        }

        //set the current node's parent node enable state
        private void DisableParent()
        {
            if (ParentNode == null)
            {
                return;
            }

            var childNodes = ParentNode.SubNodes;
            // A single enabled sibling keeps the parent enabled.
            foreach (var child in childNodes)
            {
                if (child.IsEnabled)
                {
                    return;
                }
            }

            // The IsEnabled setter runs DisableParent again, so a fully disabled branch disables
            // its ancestors in turn.
            ParentNode.IsEnabled = false;
        }

        private void Initialize()
        {
            DisplayName = layerConfig.DisplayName;
            Uri = layerConfig.Uri;
            NodeType = (int)layerConfig.Type;
            // The field is set directly, so building a node never triggers DisableParent. A vector
            // node is enabled only when its geometry type equals exactly 1, 2 or 4; a value of 3,
            // for example, matches none of them and leaves the node disabled.
            isEnabled = (NodeType == GroupNode || NodeType == RootNode || (NodeType == VectorNode && (layerConfig.GeometryType == Point || layerConfig.GeometryType == Line || layerConfig.GeometryType == Polygon)));
            // The warning marks layer nodes that were disabled; group and root nodes never show
            // it.
            ShowWarning = !isEnabled && (NodeType == VectorNode || NodeType == OtherNode);
        }
    }
}
