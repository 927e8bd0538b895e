#pragma warning disable 1591

namespace Teigha.Aec.DatabaseServices
{
   /// <summary>
   /// Values are implicitly 0 to 2 in declaration order, so default(CurveZOffsetType) is
   /// FromEndOfCurve.
   /// </summary>
   public enum CurveZOffsetType
   {
      FromEndOfCurve,
      FromMidpointOfCurve,
      FromStartOfCurve
   }
}
