//stand-in for the CAD host's drawing: its editor and its map
using Autodesk.AutoCAD.EditorInput;
using OSGeo.MapGuide;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public Document()
        {
            this.Editor = new Editor();
            this.Map = new MgMapBase();
        }

        public Editor Editor { get; private set; }

        public MgMapBase Map { get; set; }
    }
}
