// Namespaces that files of this project import without using anything from them.
// (LanriLix.EventArgs stays empty: no file names System.EventArgs by its simple name inside namespace LanriLix.)
namespace LanriLix.Common.Log { }
namespace LanriLix.ParameterSet { }
namespace LanriLix.PrintUtil { }
namespace LanriLix.DataUtil { }
namespace LanriLix.Operation { }
namespace LanriLix.Pipeline { }
namespace LanriLix.Extension { }
namespace LanriLix.Lib { }
namespace LanriLix.Enums { }
namespace LanriLix.EProgress { }
namespace LanriLix.EventArgs { }
namespace LanriLix.Util.Geo { }
