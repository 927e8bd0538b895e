// Stand-in for delegate types of the ODA Teigha .NET API that the Module1 slices invoke; not the real product.
namespace Teigha.DatabaseServices
{
    public delegate void BeginInsertEventHandler(object sender, Teigha.DatabaseServices.BeginInsertEventArgs e);
    public delegate void BeginWblockEntireDatabaseEventHandler(object sender, Teigha.DatabaseServices.BeginWblockEntireDatabaseEventArgs e);
    public delegate void BeginWblockObjectsEventHandler(object sender, Teigha.DatabaseServices.BeginWblockObjectsEventArgs e);
    public delegate void BeginWblockSelectedObjectsEventHandler(object sender, Teigha.DatabaseServices.BeginWblockSelectedObjectsEventArgs e);
    public delegate void DatabaseIOEventHandler(object sender, Teigha.DatabaseServices.DatabaseIOEventArgs e);
    public delegate void IdMappingEventHandler(object sender, Teigha.DatabaseServices.IdMappingEventArgs e);
    public delegate void LayerStateDeletedEventHandler(object sender, Teigha.DatabaseServices.LayerStateDeletedEventArgs e);
    public delegate void LayerStateEventHandler(object sender, Teigha.DatabaseServices.LayerStateEventArgs e);
    public delegate void LayerStateRenameEventHandler(object sender, Teigha.DatabaseServices.LayerStateRenameEventArgs e);
    public delegate void LayoutCopiedEventHandler(object sender, Teigha.DatabaseServices.LayoutCopiedEventArgs e);
    public delegate void LayoutEventHandler(object sender, Teigha.DatabaseServices.LayoutEventArgs e);
    public delegate void LayoutRenamedEventHandler(object sender, Teigha.DatabaseServices.LayoutRenamedEventArgs e);
    public delegate void ObjectErasedEventHandler(object sender, Teigha.DatabaseServices.ObjectErasedEventArgs e);
    public delegate void ObjectEventHandler(object sender, Teigha.DatabaseServices.ObjectEventArgs e);
    public delegate void PlotStyleTableChangedEventHandler(object sender, Teigha.DatabaseServices.PlotStyleTableChangedEventArgs e);
    public delegate void ProxyResurrectionCompletedEventHandler(object sender, Teigha.DatabaseServices.ProxyResurrectionCompletedEventArgs e);
    public delegate void SystemVariableChangedEventHandler(object sender, Teigha.DatabaseServices.SystemVariableChangedEventArgs e);
    public delegate void SystemVariableChangingEventHandler(object sender, Teigha.DatabaseServices.SystemVariableChangingEventArgs e);
    public delegate void WblockNoticeEventHandler(object sender, Teigha.DatabaseServices.WblockNoticeEventArgs e);
    public delegate void XrefBeginOperationEventHandler(object sender, Teigha.DatabaseServices.XrefBeginOperationEventArgs e);
    public delegate void XrefSubCommandEventHandler(object sender, Teigha.DatabaseServices.XrefSubCommandEventArgs e);
    public delegate void XrefVetoableSubCommandEventHandler(object sender, Teigha.DatabaseServices.XrefVetoableSubCommandEventArgs e);
}
