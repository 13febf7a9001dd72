//stand-in for MapGuide's layer
namespace OSGeo.MapGuide
{
    public class MgLayerBase
    {
        public string LegendLabel { get; set; }

        //resource id of the layer definition, such as "Library://Roads.LayerDefinition"
        public string LayerDefinition { get; set; }

        //the layer's group, or null
        public MgLayerGroup Group { get; set; }

        //point 1, line 2, polygon 4, or'ed together; 0 for a layer without feature geometry such as a raster
        public int GeometryTypes { get; set; }
    }
}
