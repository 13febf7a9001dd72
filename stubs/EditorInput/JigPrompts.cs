//stand-in for the CAD host's prompts of a jig: the point is typed on the console
namespace Autodesk.AutoCAD.EditorInput
{
    public class JigPrompts
    {
        //the last point acquired, whose status the editor's drag returns
        internal PromptPointResult LastResult { get; private set; }

        public PromptPointResult AcquirePoint(string message)
        {
            this.LastResult = Editor.ReadPoint(message);
            return this.LastResult;
        }
    }
}
