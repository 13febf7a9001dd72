//stand-in for the CAD host's viewport drawing context
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class ViewportDraw
    {
        public ViewportDraw()
        {
            this.Geometry = new ViewportGeometry();
        }

        public ViewportGeometry Geometry { get; private set; }
    }
}
