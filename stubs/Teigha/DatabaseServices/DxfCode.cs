// Stand-in for Teigha.DatabaseServices.DxfCode (ODA Teigha .NET API); not the real product. Only the group codes used.
namespace Teigha.DatabaseServices
{
  public enum DxfCode
  {
    Start = 0,
    ExtendedDataAsciiString = 1000,
    ExtendedDataRegAppName = 1001,
    ExtendedDataControlString = 1002,
    ExtendedDataBinaryChunk = 1004,
    ExtendedDataHandle = 1005,
    ExtendedDataXCoordinate = 1010,
    ExtendedDataWorldXDir = 1013,
    ExtendedDataReal = 1040,
    ExtendedDataInteger16 = 1070,
    ExtendedDataInteger32 = 1071,
  }
}
