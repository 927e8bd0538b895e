/*
 * Round-trips a drawing through a file. A new document gets layer "walls" and three entities, is
 * saved and disposed. A second document then opens the same path and prints its layer names and
 * each entity's type, handle, layer and bounds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HmGeometry;
using LanriLix;
using LanriLix.Entities;

namespace DrawingExample
{
    /// <summary>Makes a drawing with a few entities, saves it, opens it again and prints what it holds.</summary>
    static class Program
    {
        static void Main(string[] args)
        {
            // The first argument, if given, replaces the default path in the temp folder.
            string file = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "lanrilix-example.dwg");

            using (var doc = new DravoTo())
            {
                doc.StartNew();
                doc.Layers.Add(new HmLayer("walls") { ColorIndex = 1 });
                doc.Entities.AddRange(new List<HmEntity>
                {
                    new HmLine(new HmPoint3D(0, 0, 0), new HmPoint3D(100, 0, 0)) { Layer = "walls" },
                    new HmCircle(new HmPoint3D(50, 30, 0), 10),
                    new HmText(new HmPoint3D(40, 50, 0), 5, 0, "Room 1"),
                });
                doc.SaveAs(file);
                Console.WriteLine("Saved " + file);
            }

            using (var doc = new DravoTo())
            {
                doc.Open(false, file);
                Console.WriteLine("Layers: " + string.Join(", ", doc.Layers.ReadNames()));
                foreach (HmEntity entity in doc.Entities)
                {
                    var b = entity.Bounds;
                    // The type name is padded to 8 characters and the layer to 6; "0.##" prints at
                    // most two decimals, so 40 prints as "40" and 12.345 as "12.35".
                    Console.WriteLine($"{entity.GetType().Name,-8} handle {entity.Handle,3}  layer {entity.Layer,-6} bounds ({b.xMin:0.##}, {b.yMin:0.##})-({b.xMax:0.##}, {b.yMax:0.##})");
                }
            }
        }
    }
}
