//stand-in for the CAD host's options of a point prompt
namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptPointOptions
    {
        public PromptPointOptions(string message)
        {
            this.Message = message;
        }

        public string Message { get; private set; }
    }
}
