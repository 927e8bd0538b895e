/*
 * Describes a raster image placed in the drawing: its path, size in drawing units, placement
 * plane, rotation, clipping outline and transparency. Geometry is never stored. Each read builds a
 * fresh rectangle from Position, Plane, Width and Height, so those four properties alone decide
 * the outline.
 */
using System.Collections.Generic;
using HmGeometry;

namespace LanriLix.Entities
{
    /// <summary>래스터 이미지. 위치는 왼쪽 아래 모서리, 크기는 도면 단위, 잘라내기 경계는 도면 좌표(XY).</summary>
    public class HmRasterImage : HmEntity
    {
        public enum xPathType
        {
            Aboslute,
            Relative,
        }

        public HmRasterImage() { }

        public HmRasterImage(string i_imagePath, double i_width, double i_height)
        {
            ImagePath = i_imagePath;
            Width = i_width;
            Height = i_height;
        }

        public string ImagePath { get; set; }

        public xPathType PathType { get; set; } = xPathType.Aboslute;

        public double Width { get; set; }

        public double Height { get; set; }

        public bool KeepAspectRatio { get; set; }

        public HmPoint3D Position { get; set; } = new HmPoint3D(0, 0, 0);

        public HmPlane3D Plane { get; set; } = new HmPlane3D();

        public double Rotation { get; set; }

        public List<HmPoint2D> ClipPoints { get; set; }

        public bool ImageTransparency { get; set; }

        public byte Alpha { get; set; } = 255;

        public override HmGEntity Geometry
        {
            // Corners run from Position along the plane's unit X by Width, then along unit Y by
            // Height. For example, Width 4 and Height 2 give P, P+4X, P+4X+2Y, P+2Y. Rotation and
            // ClipPoints do not enter this outline.
            get => new HmRectangle3D(new[]
            {
                Position, Position + Plane.AxisX.Normal * Width,
                Position + Plane.AxisX.Normal * Width + Plane.AxisY.Normal * Height, Position + Plane.AxisY.Normal * Height,
            });
            set { }
        }
    }
}
