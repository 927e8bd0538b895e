/*
 * Moves viewport table data between HmViewport objects and the drawing database. Both directions
 * copy the same five fields: view direction, center point, width, height and twist.
 * CreateTeighaSymbolTableRecord builds an unsaved record for a new name, Update overwrites a
 * stored record in its own committed transaction, and SetCurrentViewToViewport copies the current
 * viewport back into an HmViewport.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;

namespace LanriLix
{
    internal class ViewportControl : SymbolTableControl
    {
        /// <summary>
        /// Returns null when the input is not an HmViewport or its name already exists in the
        /// viewport table; otherwise it returns a new filled record that is not yet added to any
        /// table.
        /// </summary>
        public override SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            var tgDb = Document.GetDatabase();

            if (!(hmStr is HmViewport hmViewport)) return null;

            // This reads through the transaction already running on the database, so a caller must
            // have one open before calling.
            using (var viewportTable = tgDb.TransactionManager.TopTransaction.GetObject(tgDb.ViewportTableId, OpenMode.ForRead) as ViewportTable)
            {
                if (viewportTable.Has(hmViewport.Name)) return null;
            }

            var Viewport = new ViewportTableRecord();
            //Setting Individual porperties.
            SetIndividualProperties(Viewport, hmViewport);

            return Viewport;
        }

        public override bool Update(DravoTo i_document, HmSymbolTableRecord hmTableRecord)
        {
            var tgDb = i_document.GetDatabase();
            // Returns false for a missing database or a record that is not an HmViewport;
            // otherwise the named record is changed and committed, and the method returns true.
            if (tgDb == null || !(hmTableRecord is HmViewport hmViewport))
                return false;

            using (var transaction = tgDb.TransactionManager.StartTransaction())
            {
                using (var viewportTable = transaction.GetObject(tgDb.ViewportTableId, OpenMode.ForWrite) as ViewportTable)
                {
                    using (var viewportTableRecord = transaction.GetObject(viewportTable[hmViewport.Name], OpenMode.ForWrite) as ViewportTableRecord)
                    {
                        viewportTableRecord.ViewDirection = hmViewport.ViewDirection.ToVector3d();
                        viewportTableRecord.CenterPoint = hmViewport.CenterPoint.ToPoint2d();
                        viewportTableRecord.Width = hmViewport.Width;
                        viewportTableRecord.Height = hmViewport.Height;
                        viewportTableRecord.ViewTwist = hmViewport.ViewTwist;
                    }
                }
                transaction.Commit();
            }

            return true;
        }

        /// <summary>
        /// Both arguments are cast with as, so the caller must pass a ViewportTableRecord and an
        /// HmViewport together.
        /// </summary>
        public void SetIndividualProperties(SymbolTableRecord str, HmSymbolTableRecord hmStr)
        {
            var Viewport = str as ViewportTableRecord;
            var hmViewport = hmStr as HmViewport;

            //Individual Properties
            Viewport.ViewDirection = hmViewport.ViewDirection.ToVector3d();
            Viewport.CenterPoint = hmViewport.CenterPoint.ToPoint2d();
            Viewport.Width = hmViewport.Width;
            Viewport.Height = hmViewport.Height;
            Viewport.ViewTwist = hmViewport.ViewTwist;
        }

        /// <summary>
        /// Fills hmViewport from the database's current viewport record; the transaction is used
        /// only to read, and nothing is written to the database.
        /// </summary>
        public void SetCurrentViewToViewport(HmViewport hmViewport)
        {
            var tgDb = Document.GetDatabase();

            using (var transaction = tgDb.TransactionManager.StartTransaction())
            {
                using (var viewportTableRecord = transaction.GetObject(tgDb.CurrentViewportTableRecordId, OpenMode.ForRead) as ViewportTableRecord)
                {
                    var viewDirection = viewportTableRecord.ViewDirection;
                    var centerPoint = viewportTableRecord.CenterPoint;
                    var width = viewportTableRecord.Width;
                    var height = viewportTableRecord.Height;
                    var viewTwist = viewportTableRecord.ViewTwist;

                    hmViewport.ViewDirection = new HmGeometry.HmVector3D(viewDirection.X, viewDirection.Y, viewDirection.Z);
                    hmViewport.CenterPoint = new HmGeometry.HmPoint2D(centerPoint.X, centerPoint.Y);
                    hmViewport.Width = width;
                    hmViewport.Height = height;
                    hmViewport.ViewTwist = viewTwist;
                }
            }
        }
    }
}
