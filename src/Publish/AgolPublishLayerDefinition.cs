using OSGeo.MapGuide;

namespace Autodesk.Gis.Publish.ArcGIS
{
    //a layer to publish and its spatial filter
    public class AgolPublishLayerDefinition
    {
        //the window of the spatial filter, or null
        public MgEnvelope Envelope { get; set; }

        //none 0, current view 1, window 2
        public int GeometryExtentType { get; set; }

        //layer definition of the layer
        public string Uri { get; set; }
    }
}
