// Stand-in for LanlaZa.Runtime.CommandFlags (the CAD host's API); not the real product.
namespace LanlaZa.Runtime
{
  [System.Flags]
  public enum CommandFlags
  {
    Modal = 0,
  }
}
