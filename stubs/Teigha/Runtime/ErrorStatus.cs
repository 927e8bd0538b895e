// Stand-in for Teigha.Runtime.ErrorStatus (ODA Teigha .NET API); not the real product. Only the members used.
namespace Teigha.Runtime
{
  public enum ErrorStatus
  {
    OK = 0,
    InvalidInput,
    InvalidExtents,
    NotApplicable,
    KeyNotFound,
    DuplicateRecordName,
    NullObjectId,
    WasErased,
    NoActiveTransactions,
    NotSupportedInDwgApi,
  }
}
