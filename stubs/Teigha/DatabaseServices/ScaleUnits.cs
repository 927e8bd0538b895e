// Stand-in for Teigha.DatabaseServices.ScaleUnits (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public enum ScaleUnits
  {
    Undefined,
    Inch,
    Foot,
    Mile,
    Millimeter,
    Centimeter,
    Meter,
    Kilometer,
    Microinches,
    Mils,
    Yard,
    Angstroms,
    Nanometers,
    Microns,
    Decimeters,
    Dekameters,
    Hectometers,
    Gigameters,
    Astronomical,
    LightYears,
    Parsecs,
  }
}
