//stand-in for the CAD host's jig that draws its own preview
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public abstract class DrawJig
    {
        //returning false asks for ViewportDraw
        protected internal abstract bool WorldDraw(WorldDraw draw);

        protected internal abstract void ViewportDraw(ViewportDraw draw);

        protected internal abstract SamplerStatus Sampler(JigPrompts prompts);
    }
}
