using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.Gis.Publish.ArcGIS;
using Autodesk.Gis.UI.ArcGIS;
using OSGeo.MapGuide;

namespace PublishExample
{
    //does the CAD host's part: a drawing's map, the layer dialog, then the result dialog
    public static class Program
    {
        private const int PublishSucceeded = 1;

        //the first argument is the target: 0 publish to ArcGIS (the default), 1 export to a file geodatabase
        [STAThread]
        public static void Main(string[] args)
        {
            int target = args.Length > 0 ? int.Parse(args[0]) : 0;

            MgMapBase map = Application.DocumentManager.MdiActiveDocument.Map;
            MgLayerGroup transport = new MgLayerGroup { LegendLabel = "Transport" };
            map.LayerGroups.Add(transport);
            map.Layers.Add(new MgLayerBase { LegendLabel = "Roads", LayerDefinition = "Library://Roads.LayerDefinition", Group = transport, GeometryTypes = 2 });
            map.Layers.Add(new MgLayerBase { LegendLabel = "Parcels", LayerDefinition = "Library://Parcels.LayerDefinition", GeometryTypes = 4 });
            map.Layers.Add(new MgLayerBase { LegendLabel = "Aerial", LayerDefinition = "Library://Aerial.LayerDefinition", GeometryTypes = 0 });

            bool publishAgain = true;
            while (publishAgain)
            {
                LayerConfigForm layerForm = new LayerConfigForm(target);
                layerForm.ShowDialog();
                Dictionary<string, int> featureCounts = new Dictionary<string, int>();
                foreach (AgolPublishLayerDefinition definition in layerForm.PublishLayerDefinitions)
                {
                    Console.WriteLine("{0} {1}", definition.Uri, definition.GeometryExtentType);
                    //the stand-in's map holds no features
                    featureCounts[definition.Uri] = 0;
                }
                if (featureCounts.Count == 0)
                {
                    return;
                }

                //the host's publish service would give this answer; the example has none
                PublishResultForm resultForm = new PublishResultForm();
                resultForm.PublishResult = PublishSucceeded;
                resultForm.PublishMessage = "Published " + featureCounts.Count + " layers.";
                resultForm.PublishURL = "http://localhost/arcgis/home";
                resultForm.LayerFeatureCounts = featureCounts;
                publishAgain = resultForm.ShowDialog() == true;
            }
        }
    }
}
