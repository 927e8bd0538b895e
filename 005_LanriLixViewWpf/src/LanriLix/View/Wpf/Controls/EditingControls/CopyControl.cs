/*
 * Interactive multi-copy of the selected entities. The first AddPoint sets the base point. On each
 * redraw, SubWorldDraw clones the selection and draws three things: copies already placed, shown
 * as colour index 7 shadows; a line from the base point to the cursor; and a moved preview. It
 * stores the current offset in MoveVector. Each later AddPoint records that offset in
 * CopiedVectors, and OverlayUndo drops the newest one. OverlayEnd writes one copy per recorded
 * offset through SetDatabase, then tears the view down.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LanriLix.Entities;
using LanriLix.History.Document;
using HmGeometry;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace LanriLix.View.Wpf.Controls.EditingControls
{
    public class CopyControl : BaseEditingControl
    {
        #region Properties
        private HmVector3D MoveVector { get; set; }
        #endregion
        #region Private Fields
        /// <summary>
        /// Offsets accepted so far, in click order. Each one becomes one copy of the whole
        /// selection when SetDatabase runs.
        /// </summary>
        private readonly List<HmVector3D> CopiedVectors = new();
        #endregion


        #region Constructor
        public CopyControl(Teigha.GraphicsSystem.View view, DravoTo doc) : base(view, doc)
        {

        }
        #endregion


        #region OverrideMethods
        protected override bool SubWorldDraw(WorldDraw i_worldDraw)
        {
            #region ExpectionCheck
            // Nothing is previewed with an empty selection or while the cursor still sits on the
            // base point.
            if (SelectedEntities.Count==0)
            {
                return false;
            }

            if (Points[0]==MovePoint)
            {
                return false;
            }
            #endregion


            var wDatabase = dravoTo.GetDatabase();

            // The selection is read and cloned again on every draw, so all transforms below act on
            // throwaway clones.
            var wClonedEntities = new List<object>();


            using (Transaction wTransaction = wDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId wId in SelectedEntities)
                {
                    using (var wEntity = wTransaction.GetObject(wId, OpenMode.ForRead) as Entity)
                    {
                        wClonedEntities.Add(wEntity.Clone());
                    }
                    
                }
                wTransaction.Commit();
            }
            

            

            #region CopiedShadows
            if (CopiedVectors.Any())
            {
                foreach (var wCopiedVector in CopiedVectors)
                {
                    foreach (Entity wClonedEntity in wClonedEntities)
                    {
                        i_worldDraw.SubEntityTraits.Color = 7;

                        // Each clone is shifted by the offset, drawn, then shifted back. This lets
                        // the same clones serve every offset and the live preview after them.
                        wClonedEntity.TransformBy(Matrix3d.Displacement(new Vector3d(wCopiedVector.X, wCopiedVector.Y, 0)));

                        wClonedEntity.WorldDraw(i_worldDraw);
                        wClonedEntity.TransformBy(Matrix3d.Displacement(new Vector3d(-wCopiedVector.X, -wCopiedVector.Y, 0)));
                    }

                }

            }
            #endregion

            #region WorldLine


            // Example: base point (10,5) and cursor (13,9) give (3,4). The Z part is kept here but
            // dropped from MoveVector.
            var wDirection = MovePoint - Points[0];

            using (var wLine = new Line(Points[0], MovePoint))
            {
                i_worldDraw.SubEntityTraits.Color = 1;
                wLine.WorldDraw(i_worldDraw);
            }

            #endregion


            //원본으로 모델로 사용시에 문제가 발생할 수 있기에 clone
            #region MovingPreview
            MoveVector = new HmVector3D(wDirection.X, wDirection.Y, 0);
            foreach (Entity wClonedObject in wClonedEntities)
            {
                wClonedObject.TransformBy(Matrix3d.Displacement(wDirection));
            }

            #endregion

            #region DrawEntity
            foreach (Entity wClonedObject in wClonedEntities)
            {
                i_worldDraw.SubEntityTraits.Color = 2;
                #region DimStyle override

                if (wClonedObject is Dimension wDimension)
                {
                    // Dimension line, text and extension colours are set to the same index 2 as
                    // the trait, so the whole dimension previews in one colour.
                    Color wColor = Color.FromColorIndex(ColorMethod.ByAci, 2);

                    wDimension.Dimclrd = wColor;
                    wDimension.Dimclrt = wColor;
                    wDimension.Dimclre = wColor;
                }
                else if (wClonedObject is RasterImage wRasterImage)
                {
                    // A closed rectangle is built from the image bounds, with corners top-left,
                    // top-right, bottom-right, bottom-left, and drawn as its frame.
                    var wFrame = new Polyline();
                    var wExtents = wRasterImage.Bounds.Value;

                    wFrame.AddVertexAt(0, new Point2d(wExtents.MinPoint.X, wExtents.MaxPoint.Y), 0, 0, 0);
                    wFrame.AddVertexAt(1, new Point2d(wExtents.MaxPoint.X, wExtents.MaxPoint.Y), 0, 0, 0);
                    wFrame.AddVertexAt(2, new Point2d(wExtents.MaxPoint.X, wExtents.MinPoint.Y), 0, 0, 0);
                    wFrame.AddVertexAt(3, new Point2d(wExtents.MinPoint.X, wExtents.MinPoint.Y), 0, 0, 0);
                    wFrame.Closed = true;

                    wFrame.WorldDraw(i_worldDraw);
                }
                #endregion

                wClonedObject.WorldDraw(i_worldDraw);
                // Clones are disposed right after drawing because the next call makes a fresh set.
                wClonedObject.Dispose();
            }


            #endregion




            return false;
        }

        public override void AddPoint(Point3d point)
        {
            // The first click only sets the base point. Later clicks record the offset last
            // computed by SubWorldDraw and leave Points unchanged.
            if (Points.Count == 0)
            {
                MovePoint = point;
                Points.Add(point);
                return;
            }
            CopiedVectors.Add(MoveVector);



        }
        /// <summary>
        /// SetDatabase must run before ViewEnd, while the control still holds its selection and
        /// offsets.
        /// </summary>
        public override void OverlayEnd()
        {
            View.Invalidate();
            Points.Clear();
            SetDatabase();
            ViewEnd();
            Dispose();
        }
        /// <summary>
        /// Removes the most recent offset; does nothing when there is none.
        /// </summary>
        public void OverlayUndo()
        {

            if (CopiedVectors.Any())
            {
                CopiedVectors.RemoveAt(CopiedVectors.Count-1);
            }


        }

        /// <summary>
        /// Maps each selected id to its HmEntity by handle value, skipping ids with no match. Then,
        /// for each offset, it starts an undo step and copies every matched entity by that offset.
        /// CopiedVectors is cleared at the end, so a repeat call copies nothing.
        /// </summary>
        protected override void SetDatabase()
        {
            var wDatabase = dravoTo.GetDatabase();

            var wOriginalEntities = new List<HmEntity>();
            using (Transaction wTransaction = wDatabase.TransactionManager.StartTransaction())
            {
                foreach (ObjectId wId in SelectedEntities)
                {
                    using (var wEntity =wTransaction.GetObject(wId, OpenMode.ForRead))
                    {
                        var wHandle = wEntity.Handle.Value;
                        var wHmEntity = (dravoTo.Entities.GetEntityByHandle(wHandle));
                        if (wHmEntity == null)
                        {
                            continue;
                        }

                        wOriginalEntities.Add(wHmEntity);

                    }
                }
                wTransaction.Commit();
            }
            
            foreach (var wCopiedVector in CopiedVectors)
            {

                dravoTo.StartUndo(false,true);
                foreach (var wOriginalEntity in wOriginalEntities)
                {
                    HmEntity wCopiedEntity;
                    wOriginalEntity.Copy(wCopiedVector, out wCopiedEntity);
                }
                
            }


            

            dravoTo.IsGroupMode = false;

            CopiedVectors.Clear();
        }
        #endregion
    }
}
