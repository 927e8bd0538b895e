// Stand-in for Teigha.DatabaseServices.DBObjectEventExtender (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class DBObjectEventExtender {
        /// <summary>
        /// Every raise_ method here throws NotImplementedException, unlike Teigha, where each one
        /// raises its event to the attached handlers.
        /// </summary>
        public void raise_Cancelled(Teigha.Runtime.RXObject p0, System.EventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_Copied(Teigha.DatabaseServices.DBObject p0, Teigha.DatabaseServices.ObjectEventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_Erased(Teigha.DatabaseServices.DBObject p0, Teigha.DatabaseServices.ObjectErasedEventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_Goodbye(Teigha.Runtime.RXObject p0, System.EventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_Modified(Teigha.Runtime.RXObject p0, System.EventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_ModifiedXData(Teigha.Runtime.RXObject p0, System.EventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_ModifyUndone(Teigha.Runtime.RXObject p0, System.EventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_ObjectClosed(void* p0, Teigha.DatabaseServices.ObjectClosedEventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_OpenedForModify(Teigha.Runtime.RXObject p0, System.EventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_Reappended(Teigha.Runtime.RXObject p0, System.EventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_SubObjectModified(Teigha.Runtime.RXObject p0, Teigha.DatabaseServices.ObjectEventArgs p1) { throw new System.NotImplementedException(); }
        public void raise_Unappended(Teigha.Runtime.RXObject p0, System.EventArgs p1) { throw new System.NotImplementedException(); }
    }
}
