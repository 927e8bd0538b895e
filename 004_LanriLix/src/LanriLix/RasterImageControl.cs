/*
 * Converts raster images between HmRasterImage and the Teigha RasterImage entity. CreateHmEntity
 * reads the source path, origin, axes and any clip polygon. SetIndividualProperties goes the other
 * way: it finds or creates a RasterImageDef in the image dictionary, keyed by the file name
 * without extension, then sizes, orients and clips the image. Clip points are kept in drawing
 * coordinates on the Hm side and in pixel coordinates, Y from the top, on the Teigha side; the two
 * directions use inverse scalings.
 */
using LanriLix.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using LanriLix.Entities;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using System.IO;

namespace LanriLix
{
    class RasterImageControl : EntityControl
    {
        public override Entity CreateTeighaEntity(HmEntity hmEnt)
        {
            if (hmEnt is not HmRasterImage hmImage)
                return null;

            var image = new RasterImage();
            SetCommonTeighaProperties(image, hmImage);
            SetIndividualProperties(image, hmImage);

            return image;
        }

        public override HmEntity CreateHmEntity(Entity entity)
        {
            // Any failure while reading, including a non-RasterImage argument, returns a default
            // HmRasterImage instead of throwing.
            try
            {
                var image = entity as RasterImage;

                // An image with no path returns a default HmRasterImage, and nothing else is
                // copied.
                if(image.Path.IsNullOrEmpty())
                {
                    return new HmRasterImage();
                }


                var ent = new HmRasterImage(image.Path, image.Width, image.Height);
                var path = image.Path;
                // The path counts as absolute only if GetFullPath leaves it unchanged; a path that
                // has to be resolved against the current directory is marked relative.
                ent.PathType = path.Equals(System.IO.Path.GetFullPath(path)) ? HmRasterImage.xPathType.Aboslute : HmRasterImage.xPathType.Relative;

                // KeepAspectRatio is set to false here, so SetIndividualProperties later uses the
                // stored Height instead of deriving one.
                ent.KeepAspectRatio = false;
                ent.Position = image.Orientation.Origin.ToHmPoint3d();
                var orientation = image.Orientation;


                ent.Plane = new HmGeometry.HmPlane3D(ent.Position, orientation.Xaxis.ToHmVector3d(), orientation.Yaxis.ToHmVector3d(), orientation.Zaxis.ToHmVector3d());

                if (image.IsClipped)
                {
                    var points = image.GetClipBoundary();

                    List<HmGeometry.HmPoint2D> tgPoints = new();
                    // The final boundary point is left out, mirroring SetIndividualProperties,
                    // which appends a copy of the first point to close the polygon.
                    for (int i = 0; i < points.Count - 1; i++)
                    {
                        var ps = points[i];
                        double widthFactor = image.Width / image.ImageWidth;
                        double heightFactor = image.Height / image.ImageHeight;

                        // Pixels are scaled to drawing units and Y is flipped from top-down to
                        // bottom-up. Example: Width 10 over ImageWidth 200 gives 0.05, and Height
                        // 5 over ImageHeight 100 gives 0.05, so pixel (100, 40) becomes (5, 5 - 2
                        // = 3).
                        tgPoints.Add(new HmGeometry.HmPoint2D(ps.X * widthFactor, image.Height - (ps.Y * heightFactor)));
                    }
                    // Adding the image origin puts the stored clip points in the same drawing
                    // coordinates as Position.
                    var ents = tgPoints.Select(p => new HmGeometry.HmPoint2D(p.X + ent.Position.X, p.Y + ent.Position.Y)).ToList() ;



                    ent.ClipPoints = ents;
                }



                return ent;
            }
            catch
            {
                return new HmRasterImage();
            }
        }

        public override bool UpdateTeighaEntity(Entity ent, HmEntity hmEnt)
        {
            if (ent is not RasterImage image)
                return false;

            if (hmEnt is not HmRasterImage hmImage)
                return false;

            // Updating uses UpdateCommonTeighaProperties rather than SetCommonTeighaProperties
            // before applying the image-specific values.
            UpdateCommonTeighaProperties(image, hmImage);
            SetIndividualProperties(image, hmImage);
            return true;
        }

        public override void SetIndividualProperties(Entity ent, HmEntity hmEnt)
        {
            var image = ent as RasterImage;
            var hmImage = hmEnt as HmRasterImage;
            // The image dictionary and the definition are opened through the top transaction, so a
            // transaction must be active.
            var database = Document.GetDatabase();
            var imgDictId = RasterImageDef.GetImageDictionary(database);
            if (imgDictId.IsNull)
                imgDictId = RasterImageDef.CreateImageDictionary(database);



            ObjectId defId;
            RasterImageDef def;
            using (DBDictionary imgDict = database.TransactionManager.TopTransaction.GetObject(imgDictId, OpenMode.ForWrite) as DBDictionary)
            {


                string name = Path.GetFileNameWithoutExtension(hmImage.ImagePath);
                // Definitions are shared by name, so two images whose files have the same name
                // without extension reuse the first definition and its source path.
                if (imgDict.Contains(name))
                {
                    defId = imgDict.GetAt(name);
                    def = database.TransactionManager.TopTransaction.GetObject(defId, OpenMode.ForWrite) as RasterImageDef;
                }
                else
                {
                    // An unsaved database has an empty Filename; in that case the current
                    // directory is used as the base for relative paths.
                    FileInfo file_db = new FileInfo(database.Filename == "" ? Environment.CurrentDirectory : database.Filename);

                    def = new RasterImageDef();
                    defId = imgDict.SetAt(name, def);
                    try
                    {
                        // Errors from assigning SourceFileName are ignored, so Load still runs
                        // with whatever source the definition holds.
                        def.SourceFileName = hmImage.PathType == HmRasterImage.xPathType.Aboslute ? hmImage.ImagePath : (file_db.Directory.FullName + @"\" + name);

                    }
                    catch { }
                    def.Load();

                    if (hmImage.PathType == HmRasterImage.xPathType.Relative)
                    {
                        // A relative image's path is rewritten relative to the drawing's folder; a
                        // file that sits directly in that folder gets a leading .\ prefix.
                        Uri baseUri = new Uri(file_db.Directory.FullName + "\\");
                        Uri fileUri = new Uri(baseUri.ToString() + hmImage.ImagePath, UriKind.RelativeOrAbsolute);
                        string relativePath = Uri.UnescapeDataString(baseUri.MakeRelativeUri(fileUri).ToString());
                        if (relativePath.Equals(Path.GetFileName(hmImage.ImagePath)))
                            relativePath = relativePath.Insert(0, ".\\");

                        // The definition is unloaded before its source changes and loaded again
                        // afterwards.
                        def.Unload(false);

                        try
                        {
                            def.SourceFileName = relativePath;
                        }
                        catch { }
                        def.Load();
                    }

                }
            }

            // Example: a definition 400 by 200 pixels gives a rate of 0.5, so with KeepAspectRatio
            // a width of 10 yields a height of 5.
            double rate = def.Size.Y / def.Size.X;
            double height = hmImage.KeepAspectRatio ? hmImage.Width * rate : hmImage.Height;

            // u and v are the width and height vectors along world X and Y; the Rotation
            // assignment further down turns the image.
            Vector3d u = new Vector3d(hmImage.Width, 0, 0);
            Vector3d v = new Vector3d(0, height, 0);

            image.ImageDefId = defId;
            
            image.DisplayOptions = ImageDisplayOptions.Show | ImageDisplayOptions.ShowUnAligned;

            image.Orientation = new CoordinateSystem3d(hmImage.Position.ToPoint3d(), u, v);

            // With fewer than three clip points the image stays unclipped.
            if (hmImage.ClipPoints is not null && hmImage.ClipPoints.Count > 2)
            {
                image.DisplayOptions |= ImageDisplayOptions.Clip;
                image.ShowImage = true;
                double widthFactor = image.ImageWidth / hmImage.Width;
                double heightFactor = image.ImageHeight / hmImage.Height;
                // Inverts the mapping in CreateHmEntity by subtracting Position, scaling to pixels
                // and flipping Y. Example: ImageWidth 200 over Width 10 gives 20, so a point 5
                // units right of Position lands at pixel X 100.
                Point2dCollection points = new(
                    hmImage.ClipPoints
                    .Select(p => new HmGeometry.HmPoint2D(p.X - hmImage.Position.X, p.Y - hmImage.Position.Y))
                    .Select(p => new Point2d(p.X * widthFactor, image.ImageHeight - (p.Y * heightFactor)))
                    .ToArray()
                    );

                // Appending the first point again closes the polygonal boundary.
                points.Add(points[0]);



                image.SetClipBoundary(ClipBoundaryType.Polygonal, points);
            }

            image.Rotation = hmImage.Rotation.AngRad();



            image.ImageTransparency = hmImage.ImageTransparency;
            image.Transparency = new Teigha.Colors.Transparency(hmImage.Alpha);

            def.Dispose();
        }

        /// <summary>
        /// Builds or refreshes a RasterImage by opening objects through their ids rather than the
        /// top transaction. It strips a leading .\ from the path and reuses an image found by the
        /// Hm handle, creating one with database defaults otherwise.
        /// </summary>
        RasterImage SetTeighaImage(Database database, HmRasterImage i_hmImg)
        {
            if (database is null || i_hmImg is null)
                return null;

            var id = RasterImageDef.GetImageDictionary(database);
            if (id.IsNull)
                id = RasterImageDef.CreateImageDictionary(database);



            ObjectId defId = ObjectId.Null;
            RasterImageDef def;
            using (DBDictionary imgDict = id.GetObject(OpenMode.ForWrite) as DBDictionary)
            {
                string abPath = i_hmImg.ImagePath;
                if(abPath.StartsWith(@".\"))
                    abPath = abPath.Remove(0, 2);

                string imgName = System.IO.Path.GetFileNameWithoutExtension(abPath);

                if (imgDict.Contains(imgName))
                {
                    defId = imgDict.GetAt(imgName);
                    def = defId.GetObject(OpenMode.ForWrite) as RasterImageDef;
                }
                else
                {
                    var fileName = "";
                    if (database.Filename == "")
                    {
                        fileName = System.Environment.CurrentDirectory;
                    }
                    else fileName = database.Filename;

                    FileInfo fileDb = new FileInfo(fileName);

                    def = new RasterImageDef();

                    try
                    {
                        def.SourceFileName = i_hmImg.PathType == HmRasterImage.xPathType.Aboslute ? i_hmImg.ImagePath : (fileDb.Directory.FullName +@"\"+ abPath);

                    }
                    catch {
                    }

                    defId = imgDict.SetAt(imgName, def);

                    // The new definition gets a 100 by 100 in-memory image before it is unloaded
                    // and reloaded from its source.
                    using (GIRasterImageDesc tempRasterImage = new GIRasterImageDesc(100, 100))
                    {
                        def.SetImage(tempRasterImage.UnmanagedObject, IntPtr.Zero, true);
                    }

                    def.Unload(true);
                    def.Load();

                    if (i_hmImg.PathType == HmRasterImage.xPathType.Relative)
                    {
                        Uri baseUri = new Uri(fileDb.Directory.FullName + "\\");
                        Uri fileUri = new Uri(baseUri.ToString() + i_hmImg.ImagePath, UriKind.RelativeOrAbsolute);
                        string relativePath = Uri.UnescapeDataString(baseUri.MakeRelativeUri(fileUri).ToString());
                        if (relativePath.Equals(Path.GetFileName(i_hmImg.ImagePath)))
                            relativePath = relativePath.Insert(0, ".\\");

                        def.Unload(false);

                        try
                        {
                            def.SourceFileName = relativePath;
                        }
                        catch
                        {
                        }
                        def.Load();
                    }

                }
            }


            RasterImage tgImg = null;
            // If the handle resolves to an object that is not a RasterImage, tgImg stays null.
            if (database.TryGetObjectId(new Handle(i_hmImg.Handle), out var tgImgId))
            {
                if (tgImgId.GetObject(OpenMode.ForWrite) is RasterImage img)
                {
                    tgImg = img;
                }
            }
            else
            {
                tgImg = new RasterImage();
                tgImg.SetDatabaseDefaults(database);

            }


            tgImg.ImageDefId = defId;
            tgImg.Name = System.IO.Path.GetFileNameWithoutExtension(tgImg.Path);
            tgImg.DisplayOptions = ImageDisplayOptions.Show | ImageDisplayOptions.ShowUnAligned;
            // Here the aspect rate comes from the image's own pixel size rather than from the
            // definition's Size.
            double rate = tgImg.ImageHeight / tgImg.ImageWidth;
            double height = i_hmImg.KeepAspectRatio ? i_hmImg.Width * rate : i_hmImg.Height;

            if (i_hmImg.ClipPoints is not null && i_hmImg.ClipPoints.Count > 2)
            {
                tgImg.DisplayOptions |= ImageDisplayOptions.Clip;
                tgImg.ShowImage = true;
                double widthFactor = tgImg.ImageWidth / i_hmImg.Width;
                double heightFactor = tgImg.ImageHeight / i_hmImg.Height;

                Point2dCollection points = new(
                    i_hmImg.ClipPoints
                    .Select(p => new HmGeometry.HmPoint2D(p.X - i_hmImg.Position.X, p.Y - i_hmImg.Position.Y))
                    .Select(p =>
                    new Point2d(p.X * widthFactor - 0.5, tgImg.Height - (p.Y * heightFactor) - 0.5)
                    )
                    .ToArray()
                    );

                points.Add(points[0]);

                tgImg.SetClipBoundary(ClipBoundaryType.Polygonal, points);
            }


            // Unlike SetIndividualProperties, the width and height vectors follow the Hm plane's X
            // and Y axes, so orientation comes from the plane rather than from Rotation.
            double[] arrU = (i_hmImg.Plane.AxisX * (i_hmImg.Width)).ToArray();
            double[] arrV = (i_hmImg.Plane.AxisY * (height)).ToArray();
            tgImg.Orientation = new CoordinateSystem3d(new Point3d(i_hmImg.Position.ToArray()), new Vector3d(arrU), new(arrV));
            tgImg.ImageTransparency = i_hmImg.ImageTransparency;
            var alpha = new Teigha.Colors.Transparency(i_hmImg.Alpha);
            tgImg.Transparency = alpha;
            def.Dispose();
            return tgImg;
        }
    }
}
