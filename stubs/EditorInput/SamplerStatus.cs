//stand-in for the CAD host's status of a jig's sample
namespace Autodesk.AutoCAD.EditorInput
{
    public enum SamplerStatus
    {
        OK
    }
}
