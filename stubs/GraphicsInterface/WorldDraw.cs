//stand-in for the CAD host's world drawing context: the jig draws nothing in it
namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class WorldDraw
    {
    }
}
