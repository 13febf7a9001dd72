using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices.Core;
using OSGeo.MapGuide;

namespace Autodesk.Gis.Publish.ArcGIS
{
    //the layer groups and layers of the active drawing's map
    public class AgolPublishDrawingData
    {
        public List<AgolPublishItem> SubLayers { get; private set; }

        //read the groups, then the layers, of the active document's map
        public void Initialize()
        {
            MgMapBase map = Application.DocumentManager.MdiActiveDocument.Map;
            this.SubLayers = new List<AgolPublishItem>();
            foreach (MgLayerGroup group in map.LayerGroups)
            {
                AgolPublishItem item = new AgolPublishItem();
                item.DisplayName = group.LegendLabel;
                item.Type = LayerType.GroupLayer;
                item.GroupName = group.Group == null ? null : group.Group.LegendLabel;
                this.SubLayers.Add(item);
            }

            foreach (MgLayerBase layer in map.Layers)
            {
                AgolPublishItem item = new AgolPublishItem();
                item.DisplayName = layer.LegendLabel;
                item.Uri = layer.LayerDefinition;
                item.GeometryType = layer.GeometryTypes;
                //a layer without feature geometry, such as a raster, can't be published as vectors
                item.Type = layer.GeometryTypes == 0 ? LayerType.OtherLayer : LayerType.VectorLayer;
                item.GroupName = layer.Group == null ? null : layer.Group.LegendLabel;
                this.SubLayers.Add(item);
            }
        }
    }
}
