//stand-in for MapGuide's layer group
namespace OSGeo.MapGuide
{
    public class MgLayerGroup
    {
        public string LegendLabel { get; set; }

        //the parent group, or null
        public MgLayerGroup Group { get; set; }
    }
}
