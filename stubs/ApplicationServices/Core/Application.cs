//stand-in for the CAD host's application core, which holds the open documents
namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        static Application()
        {
            DocumentManager = new DocumentCollection();
        }

        public static DocumentCollection DocumentManager { get; private set; }
    }
}
