//stand-in for the CAD host's prompt result
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptResult
    {
        internal PromptResult(PromptStatus status)
        {
            this.Status = status;
        }

        public PromptStatus Status { get; private set; }
    }
}
