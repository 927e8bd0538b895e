// Stand-in for Teigha.GraphicsInterface.Viewport (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class Viewport {
        /// <summary>
        /// Plain values that callers set in this stub; in Teigha the viewport reports them from the
        /// view that draws it.
        /// </summary>
        public short AcadWindowId { get; set; }
        public Teigha.Geometry.Point3d CameraLocation { get; set; }
        public Teigha.Geometry.Point3d CameraTarget { get; set; }
        public Teigha.Geometry.Vector3d CameraUpVector { get; set; }
        public Teigha.Geometry.Matrix3d EyeToModelTransform { get; set; }
        public Teigha.Geometry.Matrix3d EyeToWorldTransform { get; set; }
        public Teigha.GraphicsInterface.FrontAndBackClipping FrontAndBackClipping { get; set; }
        public bool IsPerspective { get; set; }
        public double LinetypeGenerationCriteria { get; set; }
        public double LinetypeScaleMultiplier { get; set; }
        public Teigha.Geometry.Matrix3d ModelToEyeTransform { get; set; }
        public Teigha.Geometry.Vector3d ViewDirection { get; set; }
        public System.IntPtr ViewportId { get; set; }
        public Teigha.Geometry.Matrix3d WorldToEyeTransform { get; set; }
        public OdGiViewport* GetImpObj() { throw new System.NotImplementedException(); }
    }
}
