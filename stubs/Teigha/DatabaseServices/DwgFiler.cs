// Stand-in for Teigha.DatabaseServices.DwgFiler (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class DwgFiler {
        /// <summary>
        /// Every read and write here throws NotImplementedException, and the properties only return
        /// what was last assigned, whereas the real DwgFiler reads or writes each value on its DWG
        /// stream.
        /// </summary>
        public Teigha.DatabaseServices.Database Database { get; set; }
        public Teigha.DatabaseServices.FullDwgVersion DwgVersion { get; set; }
        public Teigha.Runtime.ErrorStatus FilerStatus { get; set; }
        public OdDbFiler.FilerType FilerType { get; set; }
        public ulong Position { get; set; }
        public System.IntPtr ReadAddress() { throw new System.NotImplementedException(); }
        public bool ReadBoolean() { throw new System.NotImplementedException(); }
        public byte ReadByte() { throw new System.NotImplementedException(); }
        public void ReadBytes(byte[] p0) { throw new System.NotImplementedException(); }
        public double ReadDouble() { throw new System.NotImplementedException(); }
        public Teigha.DatabaseServices.Handle ReadHandle() { throw new System.NotImplementedException(); }
        public Teigha.DatabaseServices.ObjectId ReadHardOwnershipId() { throw new System.NotImplementedException(); }
        public Teigha.DatabaseServices.ObjectId ReadHardPointerId() { throw new System.NotImplementedException(); }
        public short ReadInt16() { throw new System.NotImplementedException(); }
        public int ReadInt32() { throw new System.NotImplementedException(); }
        public long ReadInt64() { throw new System.NotImplementedException(); }
        public Teigha.Geometry.Point2d ReadPoint2d() { throw new System.NotImplementedException(); }
        public Teigha.Geometry.Point3d ReadPoint3d() { throw new System.NotImplementedException(); }
        public Teigha.Geometry.Scale3d ReadScale3d() { throw new System.NotImplementedException(); }
        public Teigha.DatabaseServices.ObjectId ReadSoftOwnershipId() { throw new System.NotImplementedException(); }
        public Teigha.DatabaseServices.ObjectId ReadSoftPointerId() { throw new System.NotImplementedException(); }
        public Teigha.Geometry.Vector2d ReadVector2d() { throw new System.NotImplementedException(); }
        public Teigha.Geometry.Vector3d ReadVector3d() { throw new System.NotImplementedException(); }
        public void ResetFilerStatus() { throw new System.NotImplementedException(); }
        public void Seek(long p0, int p1) { throw new System.NotImplementedException(); }
        public void WriteAddress(System.IntPtr p0) { throw new System.NotImplementedException(); }
        public void WriteBoolean(bool p0) { throw new System.NotImplementedException(); }
        public void WriteByte(byte p0) { throw new System.NotImplementedException(); }
        public void WriteBytes(byte[] p0) { throw new System.NotImplementedException(); }
        public void WriteDouble(double p0) { throw new System.NotImplementedException(); }
        public void WriteHandle(Teigha.DatabaseServices.Handle p0) { throw new System.NotImplementedException(); }
        public void WriteHardOwnershipId(Teigha.DatabaseServices.ObjectId p0) { throw new System.NotImplementedException(); }
        public void WriteHardPointerId(Teigha.DatabaseServices.ObjectId p0) { throw new System.NotImplementedException(); }
        public void WriteInt16(short p0) { throw new System.NotImplementedException(); }
        public void WriteInt32(int p0) { throw new System.NotImplementedException(); }
        public void WriteInt64(long p0) { throw new System.NotImplementedException(); }
        public void WritePoint2d(Teigha.Geometry.Point2d p0) { throw new System.NotImplementedException(); }
        public void WritePoint3d(Teigha.Geometry.Point3d p0) { throw new System.NotImplementedException(); }
        public void WriteScale3d(Teigha.Geometry.Scale3d p0) { throw new System.NotImplementedException(); }
        public void WriteSoftOwnershipId(Teigha.DatabaseServices.ObjectId p0) { throw new System.NotImplementedException(); }
        public void WriteSoftPointerId(Teigha.DatabaseServices.ObjectId p0) { throw new System.NotImplementedException(); }
        public void WriteString(string p0) { throw new System.NotImplementedException(); }
        public void WriteVector2d(Teigha.Geometry.Vector2d p0) { throw new System.NotImplementedException(); }
        public void WriteVector3d(Teigha.Geometry.Vector3d p0) { throw new System.NotImplementedException(); }
    }
}
