//stand-in for the CAD host's application: help is written to the console
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static void InvokeHelp(string file, string topic)
        {
            Console.WriteLine("help: " + topic);
        }
    }
}
