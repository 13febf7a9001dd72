namespace Autodesk.Gis.Publish.ArcGIS
{
    //the kind of an item of the drawing's map; NodeConfigViewModel compares its value with its node types
    public enum LayerType
    {
        VectorLayer = 0,
        OtherLayer = 1,
        GroupLayer = 2
    }
}
