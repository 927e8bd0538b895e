// Stand-in for Teigha.DatabaseServices.WblockNoticeEventHandler (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public delegate void WblockNoticeEventHandler(object sender, WblockNoticeEventArgs e);
}
