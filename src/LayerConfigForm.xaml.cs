/*
 * Runs the dialog where the user picks which drawing layers to publish or export, and how to limit
 * them in space. On load it builds a PublishConfigViewModel tree from a fresh
 * AgolPublishDrawingData and binds it to the layer tree. Each checkbox click then re-checks
 * whether the OK button may be enabled. The filter button hides the dialog, has the user drag a
 * rectangle in the AutoCAD editor with RectangleJig, and keeps it as an MgEnvelope. On OK, the
 * extent radio buttons and every checked vector node are turned into AgolPublishLayerDefinition
 * entries in PublishLayerDefinitions.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Gis.UI.ArcGIS.ViewModel;
using Autodesk.Gis.Publish.ArcGIS;
using OSGeo.MapGuide;
using System;

namespace Autodesk.Gis.UI.ArcGIS
{
    //The WPF window of selecting publish layers.
    public partial class LayerConfigForm : Window
    {
        //layer data config view model
        private PublishConfigViewModel publishConfigViewModel;
        //the mg envelope of spatial filter
        private MgEnvelope mgEnvelope;
        /// <summary>
        /// Holds one of the GeometryExtent_ constants and is set only in GetPublishInfo, from
        /// whichever extent radio button is checked.
        /// </summary>
        private int geometryExtentType;
        private IntPtr windowHandle;
        /// <summary>
        /// Holds the first top-level node of the tree; both the checked-layer search and the
        /// definition collection start from here.
        /// </summary>
        private NodeConfigViewModel rootNode;
        /// <summary>
        /// Compared with TargetArcGIS and TargetFGDB to choose the title, the instruction label and
        /// the help topic.
        /// </summary>
        private int targetType;
        private const int GeometryExtent_None = 0;
        private const int GeometryExtent_View = 1;
        private const int GeometryExtent_Window = 2;
        private const int TargetArcGIS = 0;
        private const int TargetFGDB = 1;
        public LayerConfigForm(int tarType)
        {
            InitializeComponent();
            // The native window handle exists only once the source is initialized, so the button
            // styles are changed in that handler rather than here.
            this.SourceInitialized += new EventHandler(LayerConfigForm_SourceInitialized);
            this.targetType = tarType;
        }

        public AgolPublishDrawingData PublishDrawingData { get; private set; }

        /// <summary>
        /// Stays null until the window has loaded, and stays an empty list unless OK is pressed.
        /// </summary>
        public List<AgolPublishLayerDefinition> PublishLayerDefinitions { get; private set; }

        /// <summary>
        /// SubNodes[0] needs the view model to produce at least one top-level node; with none, the
        /// indexer throws.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            PublishDrawingData = new AgolPublishDrawingData();
            PublishDrawingData.Initialize();
            this.publishConfigViewModel = new PublishConfigViewModel(PublishDrawingData);
            this.selectLayerTree.ItemsSource = this.publishConfigViewModel.SubNodes;
            rootNode = this.publishConfigViewModel.SubNodes[0];
            // The container can still be ungenerated at this point, and then the result is null
            // and the first node is not expanded.
            TreeViewItem tvi = this.selectLayerTree.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
            if (tvi != null)
            {
                tvi.IsExpanded = true;
            }
            if (targetType == TargetFGDB)
            {
                this.Title = Properties.Resources.ExportFormName;
                this.selectLayersLabel.Content = Properties.Resources.ExportInstruction;
            }
            // The list is created here, once per load, so definitions from GetPublishInfo are only
            // added after this point.
            PublishLayerDefinitions = new List<AgolPublishLayerDefinition>();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            this.selectLayerTree.ItemsSource = null;
        }

        //ok button click event
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // The definitions are gathered before closing, while the radio buttons and tree state
            // can still be read.
            GetPublishInfo();
            this.Close();
        }

        //cancel button click event
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //filter button click event
        private void filterButton_Click(object sender, RoutedEventArgs e)
        {
            // The Window option is selected before prompting; every cancel path below switches it
            // back to None.
            drawRad.IsChecked = true;
            // start User Command with prompt sequence
            this.Hide();
            Editor ed = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
            PromptPointOptions ppo1 = new PromptPointOptions(Properties.Resources.MsgTopLeftCorner);
            PromptPointResult ppr1 = ed.GetPoint(ppo1);
            if (ppr1.Status == PromptStatus.OK)
            {
                // Create the custom Jig
                RectangleJig jig = new RectangleJig(ppr1.Value);
                // The jig keeps updating its second corner as the cursor moves, until the user
                // picks or cancels.
                PromptResult pr = ed.Drag(jig);
                // Cancelling the rectangle drag, like cancelling the first corner, resets the filter
                // to None, so no partial window is used.
                if (pr.Status == PromptStatus.Cancel || pr.Status == PromptStatus.Error)
                {
                    noneRad.IsChecked = true;
                    this.ShowDialog();
                    return;
                }

                Point3d cornerPoint1 = jig.TopLeft;
                Point3d cornerPoint2 = jig.BottomRight;
                // The jig's corners can be any two opposite corners, so they are sorted into
                // minimum and maximum. For example, corners (10,5) and (4,9) give x1=4, x2=10,
                // y1=5 and y2=9.
                double x1 = cornerPoint1.X < cornerPoint2.X ? cornerPoint1.X : cornerPoint2.X;
                double x2 = cornerPoint1.X < cornerPoint2.X ? cornerPoint2.X : cornerPoint1.X;
                double y1 = cornerPoint1.Y < cornerPoint2.Y ? cornerPoint1.Y : cornerPoint2.Y;
                double y2 = cornerPoint1.Y < cornerPoint2.Y ? cornerPoint2.Y : cornerPoint1.Y;
                // When a pick is cancelled, the envelope from an earlier successful pick stays in
                // this field.
                this.mgEnvelope = new MgEnvelope(x1, y1, x2, y2);
            }
            else
            {
                // Reached when the first corner is not picked with an OK status.
                noneRad.IsChecked = true;
            }
            this.ShowDialog();
        }

        //expand button click event
        private void expandButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (object item in this.selectLayerTree.Items)
            {
                TreeViewItem tvi = this.selectLayerTree.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (tvi != null)
                {
                    // ExpandSubtree expands this top-level item and all of its descendants in one
                    // call.
                    tvi.ExpandSubtree();
                }
            }
        }

        //collapse button click event
        private void collapseButton_Click(object sender, RoutedEventArgs e)
        {
            foreach (object item in this.selectLayerTree.Items)
            {
                TreeViewItem tvi = this.selectLayerTree.ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (tvi != null)
                {
                    // The descendants are collapsed first, and then the top-level item itself.
                    this.SetExpand(tvi, false);
                    tvi.IsExpanded = false;
                }
            }
        }

        //help button click event
        private void helpButton_Click(object sender, RoutedEventArgs e)
        {
            if (targetType == TargetArcGIS) //user clicks Publish button on menu
            {
                Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(null, "publish_arcgis_select_layers_dialog_box");
            }
            else //user clicks Export to FGDB button on menu
            {
                Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(null, "export_FGDB_select_layers_dialog_box");
            }
        }

        //checkbox in tree click event
        private void layerCheckbox_Click(object sender, RoutedEventArgs e)
        {
            // OK is enabled only if at least one checked vector node exists anywhere under the
            // root.
            this.okButton.IsEnabled = HasCheckedChildrenLayerNode(rootNode);
        }

        //when source initialized, diable maximize button and minimize button.
        private void LayerConfigForm_SourceInitialized(object sender, EventArgs e)
        {
            this.windowHandle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            WpfWindowHelper.DisableMinimizeButton(windowHandle);
            WpfWindowHelper.DisableMaximizeButton(windowHandle);
        }

        //expand or collapse the specified tree node
        private void SetExpand(ItemsControl items, bool expand)
        {
            // Works depth-first and sets each child's own state after its subtree. Items whose
            // container is not generated, such as those under a never-expanded node, give null and
            // are skipped.
            foreach (object data in items.Items)
            {
                ItemsControl childControl = items.ItemContainerGenerator.ContainerFromItem(data) as ItemsControl;
                if (childControl != null)
                {
                    SetExpand(childControl, expand);
                }
                TreeViewItem item = childControl as TreeViewItem;
                if (item != null)
                {
                    item.IsExpanded = expand;
                }
            }
        }

        //check the tree and assemble publish layer definition
        private void GetPublishInfo()
        {
            // IsChecked is nullable, so HasValue is tested first. When neither None nor View is
            // checked, the extent falls through to Window.
            if (this.noneRad.IsChecked.HasValue && this.noneRad.IsChecked.Value)
            {
                this.geometryExtentType = GeometryExtent_None;
            }
            else if (this.viewRad.IsChecked.HasValue && this.viewRad.IsChecked.Value)
            {
                this.geometryExtentType = GeometryExtent_View;
            }
            else
            {
                this.geometryExtentType = GeometryExtent_Window;
            }

            CollectChildrenPublishInfo(this.rootNode);
        }

        //collect the selected layers and publish drawing
        private void CollectChildrenPublishInfo(NodeConfigViewModel node)
        {
            // Recurses before examining each child, so vector layers nested in groups are reached
            // at any depth. Only checked vector nodes add a definition; group and root nodes only
            // pass the walk down.
            foreach (var child in node.SubNodes)
            {
                this.CollectChildrenPublishInfo(child);

                if (child.NodeType != NodeConfigViewModel.VectorNode)
                {
                    continue;
                }

                if (child.IsChecked.HasValue && child.IsChecked.Value)
                {
                    AgolPublishLayerDefinition layerDefinition = new AgolPublishLayerDefinition();
                    // The same envelope is copied onto every definition whatever the extent type,
                    // and it is null if no rectangle was ever picked.
                    layerDefinition.Envelope = this.mgEnvelope;

                    layerDefinition.GeometryExtentType = geometryExtentType;
                    layerDefinition.Uri = child.Uri;

                    this.PublishLayerDefinitions.Add(layerDefinition);
                }
            }
        }

        //check the selected layer exists or not
        private bool HasCheckedChildrenLayerNode(NodeConfigViewModel node)
        {
            // Returns at the first checked vector node found depth-first. Nodes whose state is
            // null (partially checked) are not themselves counted, but their children are still
            // searched.
            foreach (var child in node.SubNodes)
            {
                if (child.IsChecked.HasValue && child.IsChecked.Value && child.NodeType == NodeConfigViewModel.VectorNode)
                {
                    return true;
                }

                if(this.HasCheckedChildrenLayerNode(child))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
