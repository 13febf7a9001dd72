//stand-in for MapGuide's map of a drawing: its layer groups and layers
using System.Collections.Generic;

namespace OSGeo.MapGuide
{
    public class MgMapBase
    {
        public MgMapBase()
        {
            this.LayerGroups = new List<MgLayerGroup>();
            this.Layers = new List<MgLayerBase>();
        }

        public List<MgLayerGroup> LayerGroups { get; private set; }

        public List<MgLayerBase> Layers { get; private set; }
    }
}
