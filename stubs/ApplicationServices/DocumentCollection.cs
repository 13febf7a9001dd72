//stand-in for the CAD host's open documents: one drawing is open and active
namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollection
    {
        public DocumentCollection()
        {
            this.MdiActiveDocument = new Document();
        }

        public Document MdiActiveDocument { get; set; }
    }
}
