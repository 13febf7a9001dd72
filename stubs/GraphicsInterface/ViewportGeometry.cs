//stand-in for the CAD host's viewport geometry: the console is the stand-in's screen
using System;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public class ViewportGeometry
    {
        //write the corners of the polygon
        public void Polygon(Point3dCollection points)
        {
            Console.WriteLine("polygon " + string.Join(" ", points.Select(p => string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", p.X, p.Y, p.Z))));
        }
    }
}
