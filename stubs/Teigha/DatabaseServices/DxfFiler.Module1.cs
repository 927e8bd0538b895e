// Stand-in for Teigha.DatabaseServices.DxfFiler (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class DxfFiler {
        /// <summary>
        /// AtEndOfFile, AtEndOfObject and AtExtendedData only return what was last set, instead of
        /// reporting the position in the DXF stream as the real filer does, and every read or write
        /// call throws NotImplementedException.
        /// </summary>
        public bool AtEndOfFile { get; set; }
        public bool AtEndOfObject { get; set; }
        public bool AtExtendedData { get; set; }
        public Teigha.DatabaseServices.Database Database { get; set; }
        public Teigha.DatabaseServices.FullDwgVersion DwgVersion { get; set; }
        public Teigha.Runtime.ErrorStatus FilerStatus { get; set; }
        public OdDbFiler.FilerType FilerType { get; set; }
        public ulong Position { get; set; }
        public int Precision { get; set; }
        public bool AtSubclassData(string p0) { throw new System.NotImplementedException(); }
        public void PushBackItem() { throw new System.NotImplementedException(); }
        public double ReadAngle() { throw new System.NotImplementedException(); }
        public bool ReadBoolean() { throw new System.NotImplementedException(); }
        public byte ReadByte() { throw new System.NotImplementedException(); }
        public double ReadDouble() { throw new System.NotImplementedException(); }
        public Teigha.DatabaseServices.Handle ReadHandle() { throw new System.NotImplementedException(); }
        public short ReadInt16() { throw new System.NotImplementedException(); }
        public int ReadInt32() { throw new System.NotImplementedException(); }
        public long ReadInt64() { throw new System.NotImplementedException(); }
        public ushort ReadUInt16() { throw new System.NotImplementedException(); }
        public uint ReadUInt32() { throw new System.NotImplementedException(); }
        public ulong ReadUInt64() { throw new System.NotImplementedException(); }
        public void ResetFilerStatus() { throw new System.NotImplementedException(); }
        public void Seek(int p0, int p1) { throw new System.NotImplementedException(); }
        public void WriteAngle(Teigha.DatabaseServices.DxfCode p0, double p1, int p2) { throw new System.NotImplementedException(); }
        public void WriteBoolean(Teigha.DatabaseServices.DxfCode p0, bool p1) { throw new System.NotImplementedException(); }
        public void WriteByte(Teigha.DatabaseServices.DxfCode p0, byte p1) { throw new System.NotImplementedException(); }
        public void WriteBytes(Teigha.DatabaseServices.DxfCode p0, byte[] p1) { throw new System.NotImplementedException(); }
        public void WriteDouble(Teigha.DatabaseServices.DxfCode p0, double p1, int p2) { throw new System.NotImplementedException(); }
        public void WriteInt16(Teigha.DatabaseServices.DxfCode p0, short p1) { throw new System.NotImplementedException(); }
        public void WriteInt32(Teigha.DatabaseServices.DxfCode p0, int p1) { throw new System.NotImplementedException(); }
        public void WriteInt64(Teigha.DatabaseServices.DxfCode p0, long p1) { throw new System.NotImplementedException(); }
        public void WriteName(Teigha.DatabaseServices.DxfCode p0, string p1) { throw new System.NotImplementedException(); }
        public void WritePoint2d(Teigha.DatabaseServices.DxfCode p0, Teigha.Geometry.Point2d p1, int p2) { throw new System.NotImplementedException(); }
        public void WritePoint3d(Teigha.DatabaseServices.DxfCode p0, Teigha.Geometry.Point3d p1, int p2) { throw new System.NotImplementedException(); }
        public void WriteResultBuffer(Teigha.DatabaseServices.ResultBuffer p0) { throw new System.NotImplementedException(); }
        public void WriteScale3d(Teigha.DatabaseServices.DxfCode p0, Teigha.Geometry.Scale3d p1, int p2) { throw new System.NotImplementedException(); }
        public void WriteString(Teigha.DatabaseServices.DxfCode p0, string p1) { throw new System.NotImplementedException(); }
        public void WriteUInt16(Teigha.DatabaseServices.DxfCode p0, ushort p1) { throw new System.NotImplementedException(); }
        public void WriteUInt32(Teigha.DatabaseServices.DxfCode p0, uint p1) { throw new System.NotImplementedException(); }
        public void WriteUInt64(Teigha.DatabaseServices.DxfCode p0, ulong p1) { throw new System.NotImplementedException(); }
        public void WriteVector2d(Teigha.DatabaseServices.DxfCode p0, Teigha.Geometry.Vector2d p1, int p2) { throw new System.NotImplementedException(); }
        public void WriteVector3d(Teigha.DatabaseServices.DxfCode p0, Teigha.Geometry.Vector3d p1, int p2) { throw new System.NotImplementedException(); }
        public void WriteXDataStart() { throw new System.NotImplementedException(); }
    }
}
