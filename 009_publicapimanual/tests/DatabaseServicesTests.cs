/*
 * Uses xUnit to check table row and column ranges, nested layer filters, custom properties in the
 * summary info, and MText text and bounding points.
 */
using System;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.LayerManager;
using Xunit;

namespace TD_Mgd.Tests
{
    public class DatabaseServicesTests
    {
        [Fact]
        public void TableRowsAndColumnsEnumerate()
        {
            var table = new Table();
            // With 3 rows and 2 columns, each row range should end at column 1 and each column
            // range at row 2.
            table.SetSize(3, 2);

            Assert.Equal(new[] { 0, 1, 2 }, table.Rows.Select(r => r.TopRow).ToArray());
            Assert.All(table.Rows, r => Assert.Equal(1, r.RightColumn));
            Assert.Equal(new[] { 0, 1 }, table.Columns.Select(c => c.LeftColumn).ToArray());
            Assert.All(table.Columns, c => Assert.Equal(2, c.BottomRow));
            Assert.Throws<ArgumentOutOfRangeException>(() => table.Rows[3]);
        }

        [Fact]
        public void LayerFilterCollectionsCountAndEnumerate()
        {
            var db = new Database(true, true);
            var root = new LayerFilter { Name = "All" };
            var group = new LayerGroup { Name = "Walls" };
            root.AddNestedFilter(group);
            root.AddNestedFilter(new LayerFilter { Name = "Used" });
            ObjectId layer0 = ((LayerTable)db.LayerTableId.Object)["0"];
            group.AddLayerId(layer0);

            Assert.Equal(2, root.NestedFilters.Count);
            Assert.Equal(new[] { "Walls", "Used" }, root.NestedFilters.Cast<LayerFilter>().Select(f => f.Name).ToArray());
            // Same requires the indexer to return the LayerGroup instance that was added, not a
            // new wrapper.
            Assert.Same(group, root.NestedFilters[0]);
            Assert.Equal(new[] { layer0 }, group.LayerIds.Cast<ObjectId>().ToArray());
            Assert.Empty(group.NestedFilters);
        }

        [Fact]
        public void CustomPropertiesGoThroughTheSummaryInfoBuilder()
        {
            var db = new Database(true, true);
            var builder = new DatabaseSummaryInfoBuilder(db.SummaryInfo);
            builder.CustomPropertyTable.Add("Project", "P-17");
#pragma warning disable 618
            builder.CustomProperties.Add("Legacy", "yes");
#pragma warning restore 618
            builder.Author = "me";
            // A new builder over the unchanged SummaryInfo sees no custom properties, so edits
            // stay in the builder until the result is assigned back.
            Assert.Empty(new DatabaseSummaryInfoBuilder(db.SummaryInfo).CustomPropertyTable);

            db.SummaryInfo = builder.ToDatabaseSummaryInfo();

            var reread = new DatabaseSummaryInfoBuilder(db.SummaryInfo);
            Assert.Equal("P-17", reread.CustomPropertyTable["Project"]);
            // The obsolete CustomProperties entry ends up in the same table, and the lowercase key
            // still finds "Legacy", so lookup ignores case.
            Assert.Equal("yes", reread.CustomPropertyTable["legacy"]);
            Assert.Equal("me", reread.Author);
        }

        [Fact]
        public void MTextPropertiesAndBoundingPoints()
        {
            var text = new MText
            {
                Contents = "{\\W0.8;AB}\\PC\\\\D",
                Location = new Point3d(5, 5, 0),
                TextHeight = 1.5,
                Width = 10,
                LineSpacingFactor = 0.6,
                Attachment = AttachmentPoint.MiddleCenter,
            };

            // The width code in braces is dropped, \P becomes a line break, and the doubled
            // backslash becomes one.
            Assert.Equal("AB\r\nC\\D", text.Text);
            Assert.Equal("\\W", MText.WidthChange);
            Point3d[] box = text.GetBoundingPoints().ToArray();
            // MiddleCenter centres the box on (5,5). x runs 5 ± 10/2 = 0..10 and y runs 5 ± 1.5 =
            // 3.5..6.5, listed as top-left, top-right, bottom-left, bottom-right.
            Assert.Equal(new[] { new Point3d(0, 6.5, 0), new Point3d(10, 6.5, 0), new Point3d(0, 3.5, 0), new Point3d(10, 3.5, 0) }, box);

            text.Attachment = AttachmentPoint.TopLeft;
            text.Rotation = Math.PI / 2;
            Point3d topRight = text.GetBoundingPoints()[1];
            // With TopLeft the location is the top-left corner, and a quarter turn sends the
            // 10-unit width along +Y, giving (5, 15, 0).
            Assert.True(topRight.IsEqualTo(new Point3d(5, 15, 0), new Tolerance(1e-9, 1e-9)));
        }
    }
}
