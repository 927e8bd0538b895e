using System.Collections;

namespace LanriLix
{
    // The table lists of a drawing. DravoTo's constructor sets Document and TableName (the ControlFactory key).

    public class BlockList : SymbolTableList { }

    public class DimStyleList : SymbolTableList { }

    public class LayerList : SymbolTableList { }

    public class LineTypeList : SymbolTableList { }

    public class RegAppList : SymbolTableList { }

    public class TextStyleList : SymbolTableList { }

    public class UcsList : SymbolTableList { }

    public class ViewportList : SymbolTableList { }

    public class XrefList : SymbolTableList { }

    /// <summary>레이어 그룹 목록</summary>
    public class LayerGroupList : CollectionBase
    {
        public DravoTo Document { get; set; }
    }
}
