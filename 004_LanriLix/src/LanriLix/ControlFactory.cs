/*
 * Maps string names to control objects and to database identifiers. Entity controls are chosen by
 * full type name, and an Hm type and the Teigha type it mirrors give the same control. Table and
 * dictionary controls are chosen by short names such as "Layer" or "Group". The same short names
 * select the table or dictionary ObjectId, the current record and the names that must not be
 * removed. The setters change the current record only for the tables and the dictionary that have
 * one. Unknown names give null or ObjectId.Null rather than an exception.
 */
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace LanriLix
{
    /// <summary>
    /// 객체 형식 이름(Hm 객체 또는 Teigha 객체의 전체 이름)·테이블 이름·사전 이름으로 알맞은 Control을 만들고,
    /// 심볼 테이블/사전의 ObjectId와 현재 레코드(CLAYER, CELTYPE, TEXTSTYLE, DIMSTYLE, CMLEADERSTYLE)를 다룬다.
    /// </summary>
    public class ControlFactory
    {
        /// <summary>Hm 객체 이름과 Teigha 객체 이름 → 엔티티 Control</summary>
        internal EntityControl GetEntityControl(string i_typeFullName, DravoTo i_document)
        {
            // Creation and document binding are kept apart, so an unknown type name returns null
            // before any document is attached.
            EntityControl control = CreateEntityControl(i_typeFullName);
            if (control != null) control.Document = i_document;
            return control;
        }

        private static EntityControl CreateEntityControl(string i_typeFullName)
        {
            // The switch compares ordinally and case-sensitively, so a name must be the exact full
            // name; for example, both "Teigha.DatabaseServices.Line" and
            // "LanriLix.Entities.HmLine" give a LineControl.
            switch (i_typeFullName)
            {
                case "LanriLix.Entities.HmLine":
                case "Teigha.DatabaseServices.Line":
                    return new LineControl();
                case "LanriLix.Entities.HmArc":
                case "Teigha.DatabaseServices.Arc":
                    return new ArcControl();
                case "LanriLix.Entities.HmCircle":
                case "Teigha.DatabaseServices.Circle":
                    return new CircleControl();
                case "LanriLix.Entities.HmEllipse":
                case "Teigha.DatabaseServices.Ellipse":
                    return new EllipseControl();
                case "LanriLix.Entities.HmPolyline":
                // HmRect has no Teigha type of its own and is handled by the same control as
                // Polyline.
                case "LanriLix.Entities.HmRect":
                case "Teigha.DatabaseServices.Polyline":
                    return new PolylineControl();
                case "LanriLix.Entities.Hm2DPolyline":
                case "Teigha.DatabaseServices.Polyline2d":
                    return new Polyline2dControl();
                case "LanriLix.Entities.Hm3DPolyline":
                case "Teigha.DatabaseServices.Polyline3d":
                    return new Polyline3dControl();
                case "LanriLix.Entities.HmSpline":
                case "Teigha.DatabaseServices.Spline":
                    return new SplineControl();
                case "LanriLix.Entities.HmRay":
                case "Teigha.DatabaseServices.Ray":
                    return new RayControl();
                case "LanriLix.Entities.HmXline":
                case "Teigha.DatabaseServices.Xline":
                    return new XlineControl();
                case "LanriLix.Entities.HmText":
                case "Teigha.DatabaseServices.DBText":
                    return new TextControl();
                case "LanriLix.Entities.HmMText":
                case "Teigha.DatabaseServices.MText":
                    return new MTextControl();
                case "LanriLix.Entities.HmAttributeDefinition":
                case "Teigha.DatabaseServices.AttributeDefinition":
                    return new AttributeDefinitionControl();
                case "LanriLix.Entities.HmAttributeReference":
                case "Teigha.DatabaseServices.AttributeReference":
                    return new AttributeReferenceControl();
                case "LanriLix.Entities.HmBlockReference":
                case "Teigha.DatabaseServices.BlockReference":
                    return new BlockreferenceControl();
                case "LanriLix.Entities.HmLeader":
                case "Teigha.DatabaseServices.Leader":
                    return new LeaderControl();
                // HmArcLeader, like HmTin below, has only an Hm name, so a Teigha object never
                // selects these controls.
                case "LanriLix.Entities.HmArcLeader":
                    return new ArcLeaderControl();
                case "LanriLix.Entities.HmAlignedDimension":
                case "Teigha.DatabaseServices.AlignedDimension":
                    return new AlignedDimensionControl();
                case "LanriLix.Entities.HmArcDimension":
                case "Teigha.DatabaseServices.ArcDimension":
                    return new ArcDimensionControl();
                case "LanriLix.Entities.HmDiametricDimension":
                case "Teigha.DatabaseServices.DiametricDimension":
                    return new DiametricDimensionControl();
                case "LanriLix.Entities.HmRotatedDimension":
                case "Teigha.DatabaseServices.RotatedDimension":
                    return new RotatedDimensionControl();
                // The Hm name says Radius while the Teigha type is RadialDimension; both map to
                // RadialDimensionControl.
                case "LanriLix.Entities.HmRadiusDimension":
                case "Teigha.DatabaseServices.RadialDimension":
                    return new RadialDimensionControl();
                case "LanriLix.Entities.HmHatch":
                case "Teigha.DatabaseServices.Hatch":
                    return new HatchControl();
                case "LanriLix.Entities.HmPoint":
                case "Teigha.DatabaseServices.DBPoint":
                    return new PointControl();
                case "LanriLix.Entities.HmSubDMesh":
                case "Teigha.DatabaseServices.SubDMesh":
                    return new SubDMeshControl();
                case "LanriLix.Entities.HmTin":
                    return new TinControl();
                case "LanriLix.Entities.HmRasterImage":
                case "Teigha.DatabaseServices.RasterImage":
                    return new RasterImageControl();
                case "LanriLix.Entities.HmWipeout":
                case "Teigha.DatabaseServices.Wipeout":
                    return new WipeoutControl();
                case "LanriLix.Entities.HmOle2Frame":
                case "Teigha.DatabaseServices.Ole2Frame":
                    return new Ole2FrameControl();
                // Any other name, including null, returns null, so callers must check the result
                // before use.
                default:
                    return null;
            }
        }

        /// <summary>테이블 이름 → 테이블 Control</summary>
        public SymbolTableControl GetTableControl(string i_tableName, DravoTo i_document)
        {
            SymbolTableControl control;
            // Table names are fixed, case-sensitive strings; "layer" in lower case would not
            // match.
            switch (i_tableName)
            {
                case "Block": control = new BlockControl(); break;
                case "DimStyle": control = new DimStyleControl(); break;
                case "Layer": control = new LayerControl(); break;
                case "LineType": control = new LinetypeControl(); break;
                case "RegApp": control = new RegAppControl(); break;
                case "TextStyle": control = new TextStyleControl(); break;
                case "Ucs": control = new UcsControl(); break;
                case "Viewport": control = new ViewportControl(); break;
                case "Xref": control = new XrefControl(); break;
                // Returns before the shared assignment below, so Document is set only on a control
                // that was created.
                default: return null;
            }
            control.Document = i_document;
            return control;
        }

        /// <summary>
        /// "Block" and "Xref" both resolve to the block table, since external references are block
        /// table records. "Ucs" resolves here, but the overload below gives it no current record.
        /// </summary>
        public ObjectId GetSymbolTableId(Database i_db, string i_tableName)
        {
            switch (i_tableName)
            {
                case "Block":
                case "Xref": return i_db.BlockTableId;
                case "DimStyle": return i_db.DimStyleTableId;
                case "Layer": return i_db.LayerTableId;
                case "LineType": return i_db.LinetypeTableId;
                case "RegApp": return i_db.RegAppTableId;
                case "TextStyle": return i_db.TextStyleTableId;
                case "Ucs": return i_db.UcsTableId;
                case "Viewport": return i_db.ViewportTableId;
                default: return ObjectId.Null;
            }
        }

        /// <summary>
        /// 테이블 Id와 함께 현재 레코드 Id(o_currentId)와 지울 수 없는 레코드 이름(대문자, 첫째가 기본 레코드)을 준다.
        /// </summary>
        public ObjectId GetSymbolTableId(Database i_db, string i_tableName, ref ObjectId o_currentId, ref List<string> o_requiredNames)
        {
            // Both ref arguments are overwritten on every path, so their incoming values are never
            // read.
            switch (i_tableName)
            {
                // Names are upper-cased so callers can compare them against upper-cased record
                // names; model space comes first as the default record.
                case "Block": o_currentId = i_db.CurrentSpaceId; o_requiredNames = new List<string> { BlockTableRecord.ModelSpace.ToUpper(), BlockTableRecord.PaperSpace.ToUpper() }; break;
                case "DimStyle": o_currentId = i_db.Dimstyle; o_requiredNames = new List<string> { "STANDARD" }; break;
                case "Layer": o_currentId = i_db.Clayer; o_requiredNames = new List<string> { "0", "DEFPOINTS" }; break;
                case "LineType": o_currentId = i_db.Celtype; o_requiredNames = new List<string> { "BYLAYER", "BYBLOCK", "CONTINUOUS" }; break;
                // RegApp has no current record, so only the protected name is returned.
                case "RegApp": o_currentId = ObjectId.Null; o_requiredNames = new List<string> { "ACAD" }; break;
                case "TextStyle": o_currentId = i_db.Textstyle; o_requiredNames = new List<string> { "STANDARD" }; break;
                case "Viewport": o_currentId = i_db.CurrentViewportTableRecordId; o_requiredNames = new List<string> { "*ACTIVE" }; break;
                // Ucs, Xref and unknown names land here with no current record and no protected
                // names, while the table Id below is still returned for Ucs and Xref.
                default: o_currentId = ObjectId.Null; o_requiredNames = new List<string>(); break;
            }
            // The Id comes from the two-argument overload, so both overloads stay consistent.
            return GetSymbolTableId(i_db, i_tableName);
        }

        /// <summary>테이블의 현재 레코드를 바꾼다 (CLAYER, CELTYPE, TEXTSTYLE, DIMSTYLE).</summary>
        public void SetSymbolTableId(Database i_db, string i_tableName, ObjectId i_recordId)
        {
            // Only four tables have a writable current record; any other name, such as "Block", is
            // ignored without error.
            switch (i_tableName)
            {
                case "Layer": i_db.Clayer = i_recordId; break;
                case "LineType": i_db.Celtype = i_recordId; break;
                case "TextStyle": i_db.Textstyle = i_recordId; break;
                case "DimStyle": i_db.Dimstyle = i_recordId; break;
            }
        }

        /// <summary>사전 이름 → 사전 Control</summary>
        public BaseDBDictionaryControl GetDictionaryControl(string i_dictionaryName)
        {
            // Dictionary controls get no document here; the document is passed to each of their
            // methods instead.
            switch (i_dictionaryName)
            {
                case "Group": return new GroupDictionaryControl();
                case "LeaderLineStyle": return new LeaderLineStyleDictionaryControl();
                case "Material": return new MaterialDictionaryControl();
                case "RasterVariables": return new RasterVariablesDictionaryControl();
                default: return null;
            }
        }

        /// <summary>사전 Id와 함께 현재 항목 Id와 지울 수 없는 항목 이름(대문자)을 준다.</summary>
        public ObjectId GetDicEntiryId(Database i_db, string i_dictionaryName, ref ObjectId o_currentId, ref List<string> o_requiredNames)
        {
            // Reset first, so callers get Null and an empty list for every name that sets nothing
            // further.
            o_currentId = ObjectId.Null;
            o_requiredNames = new List<string>();
            switch (i_dictionaryName)
            {
                case "Group": return i_db.GroupDictionaryId;
                // Only the multileader style dictionary has a current entry, taken from the
                // database's current multileader style.
                case "LeaderLineStyle":
                    o_currentId = i_db.MLeaderstyle;
                    o_requiredNames.Add("STANDARD");
                    return i_db.MLeaderStyleDictionaryId;
                case "Material":
                    // Materials have no current entry, only the three protected names.
                    o_requiredNames.AddRange(new[] { "BYBLOCK", "BYLAYER", "GLOBAL" });
                    return i_db.MaterialDictionaryId;
                // RasterVariables has no dictionary of its own; its control looks up a fixed key
                // inside the named objects dictionary.
                case "RasterVariables": return i_db.NamedObjectsDictionaryId;
                default: return ObjectId.Null;
            }
        }

        /// <summary>사전의 현재 항목을 바꾼다 (CMLEADERSTYLE).</summary>
        public void SetDBDictionaryId(Database i_db, string i_dictionaryName, ObjectId i_entryId)
        {
            // Mirrors GetDicEntiryId: only the multileader style has a current entry to change,
            // and other names do nothing.
            if (i_dictionaryName == "LeaderLineStyle") i_db.MLeaderstyle = i_entryId;
        }
    }
}
