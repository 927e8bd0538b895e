// Stand-in for enums of the ODA Teigha .NET API that the Module1 slices name; not the real product.
namespace Teigha.DatabaseServices { public enum DxfCode {  } }
namespace Teigha.DatabaseServices { public enum GetGripPointsFlags {  } }
namespace Teigha.DatabaseServices { public enum Intersect {  } }
namespace Teigha.DatabaseServices { public enum LineWeight {  } }
namespace Teigha.DatabaseServices { public enum MoveGripPointsFlags {  } }
namespace Teigha.DatabaseServices { public enum ObjectSnapModes {  } }
namespace Teigha.DatabaseServices { public enum OpenMode {  } }
namespace Teigha.DatabaseServices { public enum XrefOperation { XrefAttachOperation, XrefBindOperation, XrefDetachOperation, XrefOverlayOperation, XrefPathOperation, XrefReloadOperation, XrefResolveOperation, XrefUnloadOperation } }
namespace Teigha.GraphicsInterface { public enum ArcType {  } }
namespace Teigha.GraphicsInterface { public enum DeviationType {  } }
namespace Teigha.GraphicsInterface { public enum FillType {  } }
namespace Teigha.GraphicsInterface { public enum OrientationType {  } }
namespace Teigha.GraphicsInterface { public enum TransparencyMode {  } }
namespace Teigha.GraphicsInterface { public enum VariantType {  } }
namespace Teigha.Runtime { public enum AdvancedSupportFlags {  } }
namespace Teigha.Runtime { public enum ErrorStatus { NotSupportedInDwgApi } }
