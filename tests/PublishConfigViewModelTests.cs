/*
 * Checks the layer tree that PublishConfigViewModel builds from AgolPublishDrawingData. LoadTree
 * places a fixed map in the host's static active document, reads it with Initialize and returns
 * the single top node. Each test then asserts the tree's shape, which nodes are enabled or warned
 * about, and how a check spreads to children and parents. The tests replace the shared document's
 * map, so they run in the "host" collection, which keeps them from running alongside other tests
 * in that collection.
 */
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Gis.Publish.ArcGIS;
using Autodesk.Gis.UI.ArcGIS.ViewModel;
using OSGeo.MapGuide;
using Xunit;

namespace Autodesk.Gis.UI.ArcGIS.Tests
{
    //the layer tree as the layer dialog builds it from the active drawing's map
    [Collection("host")]
    public class PublishConfigViewModelTests
    {
        private static NodeConfigViewModel Node(NodeConfigViewModel parent, string name)
        {
            // Single throws when no child, or more than one child, has the name, so a missing or
            // duplicated node fails the test here.
            return parent.SubNodes.Single(n => n.DisplayName == name);
        }

        //transport > roads > highways, streets; transport > mixed (3); imagery > aerial (raster); empty; parcels
        private static NodeConfigViewModel LoadTree()
        {
            MgMapBase map = new MgMapBase();
            MgLayerGroup transport = new MgLayerGroup { LegendLabel = "Transport" };
            MgLayerGroup roads = new MgLayerGroup { LegendLabel = "Roads", Group = transport };
            MgLayerGroup imagery = new MgLayerGroup { LegendLabel = "Imagery" };
            // The group Empty has no layers, and the tree is expected to leave it out.
            map.LayerGroups.AddRange(new[] { transport, roads, imagery, new MgLayerGroup { LegendLabel = "Empty" } });
            map.Layers.Add(new MgLayerBase { LegendLabel = "Highways", LayerDefinition = "Library://Highways.LayerDefinition", Group = roads, GeometryTypes = 2 });
            map.Layers.Add(new MgLayerBase { LegendLabel = "Streets", LayerDefinition = "Library://Streets.LayerDefinition", Group = roads, GeometryTypes = 2 });
            map.Layers.Add(new MgLayerBase { LegendLabel = "Mixed", LayerDefinition = "Library://Mixed.LayerDefinition", Group = transport, GeometryTypes = 3 });
            // 0 makes Initialize give OtherLayer, as for a raster.
            map.Layers.Add(new MgLayerBase { LegendLabel = "Aerial", LayerDefinition = "Library://Aerial.LayerDefinition", Group = imagery, GeometryTypes = 0 });
            // Parcels has no group, so its GroupName is null and it is expected directly under the
            // root.
            map.Layers.Add(new MgLayerBase { LegendLabel = "Parcels", LayerDefinition = "Library://Parcels.LayerDefinition", GeometryTypes = 4 });
            // Initialize reads the map from this shared document, so it must be set first.
            Application.DocumentManager.MdiActiveDocument.Map = map;

            AgolPublishDrawingData data = new AgolPublishDrawingData();
            data.Initialize();
            // All groups and layers are expected under one root node.
            return new PublishConfigViewModel(data).SubNodes.Single();
        }

        [Fact]
        public void MapBecomesTreeUnderAll()
        {
            NodeConfigViewModel root = LoadTree();

            Assert.Equal("All", root.DisplayName);
            Assert.Equal(NodeConfigViewModel.RootNode, root.NodeType);
            // Groups come before ungrouped layers, following Initialize's order.
            Assert.Equal(new[] { "Transport", "Imagery", "Parcels" }, root.SubNodes.Select(n => n.DisplayName));
            NodeConfigViewModel transport = Node(root, "Transport");
            NodeConfigViewModel highways = Node(Node(transport, "Roads"), "Highways");
            Assert.Same(transport, highways.ParentNode.ParentNode);
            Assert.Equal("Library://Highways.LayerDefinition", highways.Uri);
            Assert.True(highways.IsEnabled);
            Assert.True(transport.IsEnabled);

            NodeConfigViewModel mixed = Node(transport, "Mixed");
            // Transport stays enabled through Roads although Mixed is disabled.
            Assert.False(mixed.IsEnabled);
            Assert.True(mixed.ShowWarning);
            NodeConfigViewModel imagery = Node(root, "Imagery");
            Assert.Equal(NodeConfigViewModel.OtherNode, Node(imagery, "Aerial").NodeType);
            Assert.True(Node(imagery, "Aerial").ShowWarning);
            // Imagery's only layer is a raster, so the group is disabled, but only the layer
            // itself shows the warning.
            Assert.False(imagery.IsEnabled);
            Assert.False(imagery.ShowWarning);
        }

        [Fact]
        public void CheckingCascadesDownAndUp()
        {
            NodeConfigViewModel root = LoadTree();
            NodeConfigViewModel roads = Node(Node(root, "Transport"), "Roads");
            NodeConfigViewModel mixed = Node(Node(root, "Transport"), "Mixed");

            Node(roads, "Highways").IsChecked = true;
            // One of two checked layers leaves Roads indeterminate (null), and the null rises to
            // the root.
            Assert.Null(roads.IsChecked);
            Assert.True(roads.PartialCheck);
            Assert.Null(root.IsChecked);

            Node(roads, "Streets").IsChecked = true;
            Assert.True(roads.IsChecked);
            Assert.False(roads.PartialCheck);
            // Transport counts as fully checked while the disabled Mixed is unchecked, so disabled
            // nodes are expected not to count.
            Assert.True(Node(root, "Transport").IsChecked);

            root.IsChecked = true;
            Assert.True(Node(root, "Parcels").IsChecked);
            // A check from the root reaches every enabled node but skips the disabled Mixed.
            Assert.False(mixed.IsChecked);
            root.IsChecked = false;
            Assert.All(new[] { root, roads, Node(roads, "Highways"), Node(roads, "Streets"), Node(root, "Parcels") }, n => Assert.False(n.IsChecked));
        }
    }
}
