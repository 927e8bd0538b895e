// Stand-in for Teigha.DatabaseServices.PropertiesOverrule (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
    public unsafe partial class PropertiesOverrule { }
}
