namespace Autodesk.Gis.Publish.ArcGIS
{
    //a layer or layer group of the drawing's map
    public class AgolPublishItem
    {
        //legend label of the layer or group
        public string DisplayName { get; set; }

        //layer definition of the layer
        public string Uri { get; set; }

        public LayerType Type { get; set; }

        //geometry types of the layer: point 1, line 2, polygon 4, or'ed together
        public int GeometryType { get; set; }

        //legend label of the parent group, or null
        public string GroupName { get; set; }
    }
}
