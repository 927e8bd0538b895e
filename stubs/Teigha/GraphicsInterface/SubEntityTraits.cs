// Stand-in for Teigha.GraphicsInterface.SubEntityTraits (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsInterface
{
    public unsafe partial class SubEntityTraits {
        /// <summary>
        /// Plain stored values in this stub; in Teigha these properties read and set the native
        /// traits of the current drawing.
        /// </summary>
        public short Color { get; set; }
        public Teigha.GraphicsInterface.FillType FillType { get; set; }
        public Teigha.DatabaseServices.ObjectId Layer { get; set; }
        public Teigha.DatabaseServices.ObjectId LineType { get; set; }
        public double LineTypeScale { get; set; }
        public Teigha.DatabaseServices.LineWeight LineWeight { get; set; }
        public Teigha.GraphicsInterface.Mapper Mapper { get; set; }
        public Teigha.DatabaseServices.ObjectId Material { get; set; }
        public Teigha.DatabaseServices.PlotStyleDescriptor PlotStyleDescriptor { get; set; }
        public double Thickness { get; set; }
        public Teigha.Colors.EntityColor TrueColor { get; set; }
        public Teigha.DatabaseServices.ObjectId VisualStyle { get; set; }
        public OdGiSubEntityTraits* GetImpObj() { throw new System.NotImplementedException(); }
        public void SetSelectionMarker(System.IntPtr p0) { throw new System.NotImplementedException(); }
    }
}
