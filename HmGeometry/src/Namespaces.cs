// Namespaces that 004/005 import without using anything from them.
namespace HmGeometry.Util { }
namespace HmGeometry.Extension { }
namespace HmGeometry.Drawing.Primitives { }
