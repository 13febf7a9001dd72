//stand-in for the CAD host's result of a point prompt
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value) : base(status)
        {
            this.Value = value;
        }

        public Point3d Value { get; private set; }
    }
}
