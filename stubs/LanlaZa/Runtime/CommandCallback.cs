// Stand-in for LanlaZa.Runtime.CommandCallback (the CAD host's API); not the real product.
namespace LanlaZa.Runtime
{
  public delegate void CommandCallback();
}
