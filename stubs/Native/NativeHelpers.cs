// Stand-in for the ODA engine's native string/ref-count helpers (ODA Teigha .NET API); not the real product.
internal static unsafe partial class NativeHelpers
{
  internal static char* GetStringBuffer(OdString* s) => NativeStrings.Buffer(s);

  internal static char* GetStringBuffer(Teigha.Core.OdString* s) => NativeStrings.Buffer(s);

  internal static int GetRefCount(OdRefCounter* counter) => *(int*)counter;
}
