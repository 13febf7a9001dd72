/*
 * Implements an AutoCAD drag jig that draws a rubber-band rectangle from a fixed first corner to
 * the cursor. It is used by LayerConfigForm's filter button, which reads TopLeft and BottomRight
 * once the drag finishes.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Gis.UI.ArcGIS.Properties;

namespace Autodesk.Gis.UI.ArcGIS
{
    internal class RectangleJig : DrawJig
    {
        private Point3d topLeft;
        private Point3d bottomRight;

        public RectangleJig(Point3d topLeft)
        {
            this.topLeft = topLeft;
            // The second corner starts on the first, so the rectangle has no size until the cursor
            // moves.
            this.bottomRight = topLeft; //initial
        }

        public Point3d TopLeft
        {
            get
            {
                return this.topLeft;
            }
        }

        public Point3d BottomRight
        {
            get
            {
                return this.bottomRight;
            }
        }
        protected override bool WorldDraw(WorldDraw draw)
        {
            // Returning false makes AutoCAD call ViewportDraw, where the rectangle is drawn.
            return false;
        }

        protected override void ViewportDraw(ViewportDraw vd)
        {
            Point3dCollection collection = new Point3dCollection();
            collection.Add(this.topLeft);
            // The four points run in order around the rectangle, mixing the coordinates of the two
            // corners; Z comes from whichever corner supplies Y.
            collection.Add(new Point3d(this.bottomRight.X, this.topLeft.Y, this.topLeft.Z));
            collection.Add(this.bottomRight);
            collection.Add(new Point3d(this.topLeft.X, this.bottomRight.Y, this.bottomRight.Z));
            vd.Geometry.Polygon(collection);
        }

        /// <summary>
        /// The corner is moved only on an OK status, but OK is returned either way.
        /// </summary>
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            PromptPointResult res = prompts.AcquirePoint(Resources.MsgBottomRightCorner);
            if (res.Status == PromptStatus.OK)
            {
                this.bottomRight = res.Value;
            }
            return SamplerStatus.OK;
        }
    }
}
