//stand-in for the CAD host's editor: like its command line with typed coordinates, it writes the
//prompt and reads a point typed as "x,y" or "x,y,z" from the console
using System;
using System.Globalization;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            return ReadPoint(options.Message);
        }

        //sample the jig once, draw its preview and return the status of the point it acquired
        public PromptResult Drag(DrawJig jig)
        {
            JigPrompts prompts = new JigPrompts();
            jig.Sampler(prompts);
            if (!jig.WorldDraw(new WorldDraw()))
            {
                jig.ViewportDraw(new ViewportDraw());
            }
            return prompts.LastResult;
        }

        //an empty line or the end of input cancels, other text than a point is an error
        internal static PromptPointResult ReadPoint(string message)
        {
            Console.WriteLine(message);
            string line = Console.ReadLine();
            if (string.IsNullOrWhiteSpace(line))
            {
                return new PromptPointResult(PromptStatus.Cancel, new Point3d());
            }

            string[] parts = line.Split(',');
            double[] values = new double[3];
            if (parts.Length < 2 || parts.Length > 3)
            {
                return new PromptPointResult(PromptStatus.Error, new Point3d());
            }
            for (int i = 0; i < parts.Length; i++)
            {
                if (!double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                {
                    return new PromptPointResult(PromptStatus.Error, new Point3d());
                }
            }
            return new PromptPointResult(PromptStatus.OK, new Point3d(values[0], values[1], values[2]));
        }
    }
}
