// Namespaces that 004/005 import without using anything from them. A namespace exists in a referenced assembly
// only through a type in it, so each holds one empty internal marker type.
namespace HmGeometry.Util { static class NamespaceMarker { } }
namespace HmGeometry.Extension { static class NamespaceMarker { } }
namespace HmGeometry.Drawing.Primitives { static class NamespaceMarker { } }
