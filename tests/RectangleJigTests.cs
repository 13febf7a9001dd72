/*
 * Drives the window pick through the stub editor by feeding typed lines to the console. Pick reads
 * the first corner with GetPoint, builds a RectangleJig on it, drags once and returns everything
 * written to the console.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Gis.UI.ArcGIS.Properties;
using Xunit;

namespace Autodesk.Gis.UI.ArcGIS.Tests
{
    //the window of the spatial filter, picked in the host's editor as the filter button does
    [Collection("host")]
    public class RectangleJigTests
    {
        private static string Pick(string typed, out RectangleJig jig, out PromptResult result)
        {
            StringWriter screen = new StringWriter();
            // These replace the process-wide console streams and are not restored.
            Console.SetIn(new StringReader(typed));
            Console.SetOut(screen);
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            PromptPointResult topLeft = ed.GetPoint(new PromptPointOptions(Resources.MsgTopLeftCorner));
            Assert.Equal(PromptStatus.OK, topLeft.Status);
            jig = new RectangleJig(topLeft.Value);
            result = ed.Drag(jig);
            return screen.ToString();
        }

        [Fact]
        public void DragDrawsRectangleToTypedCorner()
        {
            RectangleJig jig;
            PromptResult result;
            // The first corner has no z, so it gets 0, and the second has z 2. The expected
            // polygon pairs each corner's x and y with the z of the corner it came from.
            string screen = Pick("1,9\n7,3,2\n", out jig, out result);

            Assert.Equal(PromptStatus.OK, result.Status);
            Assert.Equal(7, jig.BottomRight.X);
            Assert.Equal(3, jig.BottomRight.Y);
            Assert.Contains("Please select the bottom right corner only.", screen);
            Assert.Contains("polygon (1,9,0) (7,9,0) (7,3,2) (1,3,2)", screen);
        }

        [Fact]
        public void EmptyLineCancelsDrag()
        {
            RectangleJig jig;
            PromptResult result;
            // The empty line makes ReadPoint return Cancel, and BottomRight is expected to still
            // hold the first corner's Y of 9.
            Pick("1,9\n\n", out jig, out result);

            Assert.Equal(PromptStatus.Cancel, result.Status);
            Assert.Equal(9, jig.BottomRight.Y);
        }
    }
}
