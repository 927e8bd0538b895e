using System.Collections.Generic;
using HmGeometry;
using Teigha.DatabaseServices;

namespace LanriLix.Entities
{
    /// <summary>
    /// 도면 객체의 기반. 형상(Geometry)과 공통 속성(레이어, 색, 선종류 …)을 가진다.
    /// Handle이 0이면 아직 도면(Teigha Database)에 추가되지 않은 객체이다.
    /// </summary>
    public abstract class HmEntity
    {
        public long Handle { get; set; }

        public string Layer { get; set; } = "0";

        public string LineType { get; set; } = "ByLayer";

        public double LineTypeScale { get; set; } = 1.0;

        public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;

        public bool Visible { get; set; } = true;

        /// <summary>색 (기본: ByLayer)</summary>
        public HmColor HmColor { get; set; } = HmColor.FromColorIndex(Teigha.Colors.ColorMethod.ByLayer, 256);

        public HmColor Color
        {
            get => HmColor;
            set => HmColor = value;
        }

        /// <summary>ACI 색번호. RGB 색이면 -1.</summary>
        public short ColorIndex
        {
            get => HmColor.IsByColor ? (short)-1 : HmColor.ColorIndex;
            set => HmColor = HmColor.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, value);
        }

        /// <summary>RGB 색 (R, G, B). ACI 색이면 null.</summary>
        public byte[] ColorRgb
        {
            get => HmColor.IsByColor ? new[] { HmColor.Red, HmColor.Green, HmColor.Blue } : null;
            set => HmColor = HmColor.FromRgb(value[0], value[1], value[2]);
        }

        public HmTransparency Transparency { get; set; } = new HmTransparency(HmTransparencyMethod.kByLayer);

        public string Label { get; set; } = "";

        /// <summary>이 객체가 속한 도면의 파일명 (HmServiceLocator 키)</summary>
        public string HmDocFileName { get; set; }

        /// <summary>확장 사전(Xrecord)에 기록할 값: 문자열 또는 문자열 목록</summary>
        public Dictionary<string, object> ExtensionData { get; set; } = new Dictionary<string, object>();

        /// <summary>화면 UI용 XData (HmXDataManagerForViewControlUI)</summary>
        public object XData { get; set; }

        /// <summary>형상. 수정 후 HmEntityExt.Update로 도면에 반영한다.</summary>
        public virtual HmGEntity Geometry { get; set; }

        public HmBounds2D Bounds => Geometry?.Get_Bounds2D();

        /// <summary>블록 정의를 찾을 도면 (블록 참조 형상용)</summary>
        public IGBlockList GetIGBlockList() => this.GetDocument();
    }
}
