/*
 * Fills a shared list of text lines with the properties of the selected drawing entities when a
 * check ends. CheckingEnd clears ViewingDataDictionaray.ListCollection and opens one transaction
 * on the document's database. For each id in SelectedEntities, it adds common entity properties
 * and then type-specific geometry for lines, arcs, circles, polylines and three dimension kinds.
 * SelectedEntities must be set before CheckingEnd runs, and the list is rebuilt from scratch on
 * every non-empty call.
 */
using System;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsSystem;

namespace LanriLix.View.Wpf.Controls.CheckingControls
{
    /// <summary>
    /// A checking control whose result is a readable property listing rather than a change to the
    /// drawing; the constructor hands the view and document straight to the base class.
    /// </summary>
    public class ListControl : BaseCheckingControl
    {
        /// <summary>
        /// These are the ids to describe. An empty collection makes CheckingEnd return before the
        /// shared list is cleared, so the previous listing stays in place.
        /// </summary>
        public ObjectIdCollection SelectedEntities { get; set; }

        public ListControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc) { }

        /// <summary>
        /// Builds the listing in selection order, entity by entity, rounding every number before it
        /// becomes text.
        /// </summary>
        public override void CheckingEnd()
        {
            if (this.SelectedEntities.Count == 0)
                return;

            // The same collection instance is cleared and refilled rather than replaced, so every
            // holder of a reference to it sees the new lines.
            var datas = ViewingDataDictionaray.ListCollection;
            datas.Clear();
            // One transaction covers all the entities, and each object is opened read-only.
            using (Transaction tr = this.dravoTo.GetDatabase().TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in this.SelectedEntities)
                {
                    // The selection is expected to hold only entity ids. The as-cast yields null
                    // for any other object, and the null-forgiving ent! does not guard the
                    // property reads that follow. Each opened object is disposed at the end of its
                    // own iteration.
                    using (var ent = tr.GetObject(id, OpenMode.ForRead) as Entity)
                    {
                        // These six common lines come first for every entity, whatever its type.
                        datas.Add($"Handle: {ent!.Handle}");
                        datas.Add($"Current space: {ent.BlockName}");
                        datas.Add($"Layer: {ent.Layer}");
                        datas.Add($"Color: {ent.Color}");
                        datas.Add($"Linetype: {ent.Linetype }");
                        datas.Add($"Line weight: {ent.LineWeight}");

                        // The type tests below are independent ifs rather than else-if, so an
                        // object that casts to several of these types gets every matching block
                        // appended.
                        Line? line = ent as Line;
                        if (line != null)
                        {
                            // delta is the end point minus the start point. For a line from
                            // (0,0,0) to (3,4,0), delta is (3,4,0), the length is 5, and
                            // CalculateDegree receives the normalized direction (0.6,0.8,0).
                            Vector3d delta = line.EndPoint - line.StartPoint;
                            // Math.Round(x, 3) keeps three decimals and uses the default
                            // round-half-to-even rule for midpoints. Only the text is rounded; the
                            // geometry read from the entity is left as it is.
                            datas.Add($"From point: X={Math.Round(line.StartPoint.X, 3)} Y={Math.Round(line.StartPoint.Y, 3)} Z={Math.Round(line.StartPoint.Z, 3)}");
                            datas.Add($"To point: X={Math.Round(line.EndPoint.X, 3)} Y={Math.Round(line.EndPoint.Y, 3)} Z={Math.Round(line.EndPoint.Z, 3)}");
                            datas.Add($"Length: {Math.Round(line.Length, 3)}");
                            datas.Add($"Angle in UCS XY plane: {CalculateDegree(delta.GetNormal())}");
                            datas.Add($"Delta values: X={Math.Round(delta.X, 3)} Y={Math.Round(delta.Y, 3)} Z={Math.Round(delta.Z, 3)}");
                        }
                        
                        Arc? arc = ent as Arc;
                        if (arc != null)
                        {
                            datas.Add($"Center point: X={Math.Round(arc.Center.X, 3)} Y={Math.Round(arc.Center.Y, 3)} Z={Math.Round(arc.Center.Z, 3)}");
                            datas.Add($"Radius: {Math.Round(arc.Radius, 3)}");
                            datas.Add($"Start point: X={Math.Round(arc.StartPoint.X, 3)} Y={Math.Round(arc.StartPoint.Y, 3)} Z={Math.Round(arc.StartPoint.Z, 3)}");
                            datas.Add($"End point: X={Math.Round(arc.EndPoint.X, 3)} Y={Math.Round(arc.EndPoint.Y, 3)} Z={Math.Round(arc.EndPoint.Z, 3)}");
                            datas.Add($"Arc Length: {Math.Round(arc.Length, 3)}");
                            // StartAngle is in radians. Multiplying by 180/π and rounding to a
                            // whole number turns 1.5708 into 90.0002 and then into 90.
                            var sAngle = arc.StartAngle * (180.0 / Math.PI);
                            sAngle = Math.Round(sAngle);
                            datas.Add($"Start angle: {sAngle}");
                            // 180 / Math.PI is still a double division despite the integer
                            // literal, so the end angle gets the same conversion as the start
                            // angle.
                            var eAngle = arc.EndAngle * (180 / Math.PI);
                            eAngle = Math.Round(eAngle);
                            datas.Add($"End angle: {eAngle}");
                        }

                        Circle? circle = ent as Circle;
                        if (circle != null)
                        {
                            datas.Add($"Center point: X={Math.Round(circle.Center.X, 3)} Y={Math.Round(circle.Center.Y, 3)} Z={Math.Round(circle.Center.Z, 3)}");
                            datas.Add($"Radius: {Math.Round(circle.Radius, 3)}");
                            datas.Add($"Circumference: {Math.Round(circle.Circumference, 3)}");
                            datas.Add($"Area: {Math.Round(circle.Area, 3)}");
                        }

                        Polyline? pline = ent as Polyline;
                        if (pline != null)
                        {
                            string flag = pline.Closed ? "Closed" : "Open";
                            datas.Add($"Polyline Flags: {flag}");
                            datas.Add($"Width: {Math.Round(pline.ConstantWidth, 3)}");
                            datas.Add($"Area: {Math.Round(pline.Area, 3)}");
                            datas.Add($"Length{Math.Round(pline.Length, 3)}");
                            // One Location line is added per vertex, for indices 0 through
                            // NumberOfVertices minus 1. A three-vertex polyline therefore adds
                            // three lines after its four summary lines.
                            for (int j = 0; j < pline.NumberOfVertices; j++)
                            {
                                var p = pline.GetPoint3dAt(j);
                                datas.Add($"Location: X={Math.Round(p.X, 3)} Y={Math.Round(p.Y, 3)} Z={Math.Round(p.Z, 3)}");
                            }
                        }


                        AlignedDimension? aligned = ent as AlignedDimension;
                        if (aligned != null)
                        {
                            datas.Add($"Dimension style: {aligned.DimensionStyleName}");
                            datas.Add($"Dim definition point: X={Math.Round(aligned.DimLinePoint.X, 3)} Y={Math.Round(aligned.DimLinePoint.Y, 3)} Z={Math.Round(aligned.DimLinePoint.Z, 3)}");
                            datas.Add($"Dim Text point: X={Math.Round(aligned.TextPosition.X, 3)} Y={Math.Round(aligned.TextPosition.Y, 3)} Z={Math.Round(aligned.TextPosition.Z, 3)}");
                            datas.Add($"1st Dim definition point: X={Math.Round(aligned.XLine1Point.X, 3)} Y={Math.Round(aligned.XLine1Point.Y, 3)} Z={Math.Round(aligned.XLine1Point.Z, 3)}");
                            datas.Add($"2st Dim definition point: X={Math.Round(aligned.XLine2Point.X, 3)} Y={Math.Round(aligned.XLine2Point.Y, 3)} Z={Math.Round(aligned.XLine2Point.Z, 3)}");
                            // An empty DimensionText is shown as As measured, and any other
                            // override text is listed as stored; the arc and radial dimension
                            // blocks apply the same rule.
                            string text =  aligned.DimensionText == "" ? "As measured" : aligned.DimensionText;
                            datas.Add($"Text: {text}");
                        }

                        ArcDimension? arcDim = ent as ArcDimension;
                        if (arcDim != null)
                        {
                            datas.Add($"Dimension style: {arcDim.DimensionStyleName}");
                            datas.Add($"Dim Text point: X={Math.Round(arcDim.TextPosition.X, 3)} Y={Math.Round(arcDim.TextPosition.Y, 3)} Z={Math.Round(arcDim.TextPosition.Z, 3)}");
                            datas.Add($"Arc defining point: X={Math.Round(arcDim.ArcPoint.X, 3)} Y={Math.Round(arcDim.ArcPoint.Y, 3)} Z={Math.Round(arcDim.ArcPoint.Z, 3)}");
                            datas.Add($"Dim Arc center point: X={Math.Round(arcDim.CenterPoint.X, 3)} Y={Math.Round(arcDim.CenterPoint.Y, 3)} Z={Math.Round(arcDim.CenterPoint.Z, 3)}");
                            string text = (arcDim.DimensionText == "") ? "As measured" : arcDim.DimensionText;
                            datas.Add($"Text: {text}");
                        }

                        RadialDimension? radial = ent as RadialDimension;
                        if (radial != null) 
                        {
                            datas.Add($"Dimension style: {radial.DimensionStyleName}");
                            datas.Add($"Dim Text point: X={Math.Round(radial.TextPosition.X, 3)} Y={Math.Round(radial.TextPosition.Y, 3)} Z={Math.Round(radial.TextPosition.Z, 3)}");
                            string text2 = (radial.DimensionText == "") ? "As measured" : radial.DimensionText;
                            datas.Add($"Text: {text2}");
                            // The center and chord point are listed after the text line here,
                            // unlike the aligned and arc dimension blocks, where all point lines
                            // come before the text.
                            datas.Add($"Dim Arc center point: X={Math.Round(radial.Center.X, 3)} Y={Math.Round(radial.Center.Y, 3)} Z={Math.Round(radial.Center.Z, 3)}");
                            datas.Add($"Chord point: X={Math.Round(radial.ChordPoint.X, 3)} Y={Math.Round(radial.ChordPoint.Y, 3)} Z={Math.Round(radial.ChordPoint.Z, 3)}");
                            datas.Add($"Leader Length: {Math.Round(radial.LeaderLength, 3)}");
                        }
                    }
                }
                // Committing ends the transaction before the using block disposes it; no entity
                // was opened for write.
                tr.Commit();
            }
        }
    }
}
