/*
 * Enumerates fifteen shape kinds with implicit values in declaration order, so Arch is 0 and the
 * default, and FreeForm is 14.
 */
#pragma warning disable 1591

namespace Teigha.Aec.DatabaseServices
{
   public enum ShapeType
   {
      Arch,
      BarrelVault,
      Box,
      Doric,
      Cone,
      Cylinder,
      Dome,
      Gable,
      Pyramid,
      IsoscelesTriangle,
      RightTriangle,
      Sphere,
      Extrusion,
      Revolution,
      FreeForm
   }
}
