// Stand-in for Teigha.Runtime.Exception (ODA Teigha .NET API); not the real product.
namespace Teigha.Runtime
{
  public partial class Exception : System.Exception
  {
    public Exception(ErrorStatus errorStatus) : base("e" + errorStatus) { ErrorStatus = errorStatus; }

    public Exception(ErrorStatus errorStatus, string message) : base(message) { ErrorStatus = errorStatus; }

    public ErrorStatus ErrorStatus { get; }
  }
}
