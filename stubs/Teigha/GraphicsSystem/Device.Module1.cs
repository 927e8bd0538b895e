// Stand-in for Teigha.GraphicsSystem.Device (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.GraphicsSystem
{
    public unsafe partial class Device {
        public bool IsValid { get; set; }
        public Teigha.GraphicsInterface.Context UserGiContext { get; set; }
        /// <summary>
        /// Unlike the library, every method here but the parameterless Invalidate throws
        /// NotImplementedException, and Invalidate only clears IsValid.
        /// </summary>
        public void Add(Teigha.GraphicsSystem.View p0) { throw new System.NotImplementedException(); }
        public bool Erase(Teigha.GraphicsSystem.View p0) { throw new System.NotImplementedException(); }
        public bool Erase(int p0) { throw new System.NotImplementedException(); }
        public void EraseAll() { throw new System.NotImplementedException(); }
        public void InsertView(int p0, Teigha.GraphicsSystem.View p1) { throw new System.NotImplementedException(); }
        public void Invalidate() { IsValid = false; }
        public void Invalidate(System.Drawing.Rectangle p0) { throw new System.NotImplementedException(); }
        public void OnDisplayChange(int p0, int p1, int p2) { throw new System.NotImplementedException(); }
        public void OnRealizeBackgroundPalette() { throw new System.NotImplementedException(); }
        public void OnRealizeForegroundPalette() { throw new System.NotImplementedException(); }
        public void OnSize(Teigha.DatabaseServices.Extents2d p0) { throw new System.NotImplementedException(); }
        public void Update(System.Drawing.Rectangle p0) { throw new System.NotImplementedException(); }
    }
}
