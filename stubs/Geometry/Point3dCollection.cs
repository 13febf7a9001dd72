//stand-in for the CAD host's list of 3d points
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point3dCollection : Collection<Point3d>
    {
    }
}
