using System;
using System.Collections.Generic;
using System.Linq;
using HmGeometry;
using LanriLix.Entities;
using Teigha.DatabaseServices;
using Xunit;

namespace LanriLix.Tests
{
    /// <summary>
    /// Issue 8: editing, trimming, boundary tracing, quad trees and view queries through DravoTo, EntityList and their extensions.
    /// </summary>
    public class EditTests : IDisposable
    {
        readonly DravoTo doc = new DravoTo();

        public EditTests() => doc.StartNew();

        public void Dispose() => doc.Dispose();

        static HmLine Line(double x1, double y1, double x2, double y2) => new HmLine(new HmPoint3D(x1, y1, 0), new HmPoint3D(x2, y2, 0));

        static HmPolyline Poly(bool closed, params double[] xy)
        {
            var poly = new HmPolyline2D { Closed = closed };
            for (int i = 0; i < xy.Length; i += 2) poly.Vertices.Add(new HmVertex2D(xy[i], xy[i + 1]));
            return new HmPolyline(poly);
        }

        T Get<T>(HmEntity ent) where T : HmEntity => (T)doc.Entities.GetEntityByHandle(ent.Handle);

        static void Near(double x, double y, HmPoint3D p) { Assert.Equal(x, p.X, 6); Assert.Equal(y, p.Y, 6); }

        [Fact]
        public void ScaleCopyByHandlesAndListCopyTransformTheDrawing()
        {
            var circle = new HmCircle(new HmPoint3D(2, 0, 0), 1);
            var line = Line(0, 0, 1, 1);
            doc.Entities.AddRange(new List<HmEntity> { circle, line });

            Assert.True(doc.Scale(new List<long> { circle.Handle }, 3, new HmPoint3D(0, 0, 0)));
            var scaled = Get<HmCircle>(circle);
            Near(6, 0, scaled.Center);
            Assert.Equal(3, scaled.Radius, 9);
            Assert.True(doc.Scale(new List<HmEntity> { line }, 2, new HmPoint3D(1, 1, 0)));
            Near(-1, -1, Get<HmLine>(line).StartPoint);

            Assert.True(doc.Move(new List<long> { line.Handle }, new HmVector3D(1, 1, 0)));
            Assert.True(doc.Copy(new List<long> { line.Handle }, new HmVector3D(0, 5, 0), out var handles));
            Near(0, 5, ((HmLine)doc.Entities.GetEntityByHandle(handles.Single())).StartPoint);

            Assert.True(doc.Entities.Query(new List<long> { circle.Handle }).Copy(new HmVector3D(10, 0, 0), out var copies));
            Near(16, 0, ((HmCircle)copies.Single()).Center);
            Assert.Equal(4, doc.Entities.Count);
        }

        [Fact]
        public void BurstKeepsAttributeValuesAndWidthsAreSetPerSegment()
        {
            var def = new HmAttributeDefinition(new HmPoint3D(0, 1, 0), 1, 0, "def") { Tag = "NO" };
            Assert.True(doc.Blocks.Add(new HmBlock("B") { Entities = { Line(0, 0, 2, 0), def } }));
            var blockRef = new HmBlockReference("B", new HmPoint3D(10, 0, 0), "0");
            blockRef.AttributeDictionary.Add("NO", new HmAttributeReference("NO", "P-7"));
            doc.Entities.Add(blockRef);

            Assert.True(doc.Burst(new List<long> { blockRef.Handle }, out var parts));
            var ents = parts.Select(h => doc.Entities.GetEntityByHandle(h)).ToList();
            Near(12, 0, ents.OfType<HmLine>().Single().EndPoint);
            Assert.Equal("P-7", ents.OfType<HmText>().Single().TextString);

            var poly = Poly(false, 0, 0, 5, 0, 5, 5);
            doc.Entities.Add(poly);
            Assert.True(doc.SetStartWidth(poly, 1, 0.5));
            Assert.True(doc.SetEndWidth(poly, 1, 2));
            using (var tr = doc.GetDatabase().TransactionManager.StartTransaction())
            {
                var pline = (Polyline)tr.GetObject(doc.ChangeHandleToObjectId(poly.Handle), OpenMode.ForRead);
                Assert.Equal(new[] { 0.0, 0.5 }, new[] { pline.GetStartWidthAt(0), pline.GetStartWidthAt(1) });
                Assert.Equal(2, pline.GetEndWidthAt(1));
            }
        }
    }
}
