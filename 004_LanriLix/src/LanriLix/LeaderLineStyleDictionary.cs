/*
 * Loads the drawing's multileader styles into this dictionary. One transaction walks the
 * database's MLeader style dictionary and copies each MLeaderStyle's line, arrow, landing, text,
 * connection and block settings into a new HmLeaderLineStyle. Each one is added under its style
 * name. Enum values are stored as integers, colors as color indices, and the referenced linetype,
 * text style, arrow and block records as their names.
 */
using DBRecord;
using Teigha.DatabaseServices;
using System.Collections.Generic;
using Teigha.Geometry;
using System.Collections;
using HmGeometry;

namespace LanriLix
{
    public class LeaderLineStyleDictionary : BaseDBDictionary
    {
        public LeaderLineStyleDictionary(IDictionary origin) : base(origin) { }

        /// <summary>
        /// Returns true after the loop; an empty style dictionary adds nothing and still returns
        /// true.
        /// </summary>
        public bool LoadDatabase()
        {
            ControlFactory factory = new ControlFactory();
            Database database = Document.GetDatabase();
            using (Transaction trans = database.TransactionManager.StartTransaction())
            {
                DictionaryControl dictionaryControl = factory.GetDictionaryControl(this.DictionaryName);
                foreach (DBDictionaryEntry entry in trans.GetObject(database.MLeaderStyleDictionaryId, OpenMode.ForRead) as DBDictionary)
                {
                    MLeaderStyle mLeaderStyle = (MLeaderStyle)trans.GetObject(entry.Value, OpenMode.ForRead);
                    // A style name already present is skipped, so existing entries are kept and a
                    // duplicate key never reaches Add.
                    if (this.ContainsKey(mLeaderStyle.Name)) continue;

                    HmLeaderLineStyle leaderLineStyle = new HmLeaderLineStyle(mLeaderStyle.Name);
                    // General
                    leaderLineStyle.General_LeaderLineType = (int)mLeaderStyle.LeaderLineType;

                    // The linetype, text style and block records are opened read-only just to take
                    // their Name.
                    LinetypeTableRecord linetypeTableRecord = trans.GetObject(mLeaderStyle.LeaderLineTypeId, OpenMode.ForRead) as LinetypeTableRecord;
                    leaderLineStyle.General_LeaderLineTypeName = linetypeTableRecord.Name;

                    leaderLineStyle.General_LeaderLineWeight = mLeaderStyle.LeaderLineWeight;
                    leaderLineStyle.General_LeaderLineColor = mLeaderStyle.LeaderLineColor.ColorIndex;

                    // Scale
                    leaderLineStyle.Scale_Scale = mLeaderStyle.Scale;

                    // Arrowhead
                    if (mLeaderStyle.ArrowSymbolId.IsNull)
                    {
                        // A null arrow symbol id is stored as an empty name instead of opening a
                        // block record.
                        leaderLineStyle.Arrowhead_ArrowSymbolName = "";
                    }
                    else
                    {
                        BlockTableRecord arrowSymbolTableRecord = trans.GetObject(mLeaderStyle.ArrowSymbolId, OpenMode.ForRead) as BlockTableRecord;
                        leaderLineStyle.Arrowhead_ArrowSymbolName = arrowSymbolTableRecord.Name;
                    }

                    leaderLineStyle.Arrowhead_ArrowSize = mLeaderStyle.ArrowSize;

                    // Break
                    leaderLineStyle.Break_BreakSize = mLeaderStyle.BreakSize;

                    // Constraints
                    leaderLineStyle.Constraints_FirstSegmentAngleConstraint = (short)mLeaderStyle.FirstSegmentAngleConstraint;
                    leaderLineStyle.Constraints_SecondSegmentAngleConstraint = (short)mLeaderStyle.SecondSegmentAngleConstraint;

                    // Landing
                    leaderLineStyle.Landing_EnableLanding = mLeaderStyle.EnableLanding;
                    leaderLineStyle.Landing_DoglegLength = mLeaderStyle.DoglegLength;

                    // Leader structure
                    leaderLineStyle.Type_ContentType = (int)mLeaderStyle.ContentType;

                    // Text
                    TextStyleTableRecord textStyleTableRecord = trans.GetObject(mLeaderStyle.TextStyleId, OpenMode.ForRead) as TextStyleTableRecord;
                    leaderLineStyle.Text_TextStyleName = textStyleTableRecord.Name;
                    leaderLineStyle.Text_TextHeight = mLeaderStyle.TextHeight;
                    leaderLineStyle.Text_TextColor = mLeaderStyle.TextColor.ColorIndex;
                    leaderLineStyle.Text_EnableFrameText = mLeaderStyle.EnableFrameText;

                    // Text Attachment Direction and Text Bottom Attachment
                    leaderLineStyle.Connection_TextAttachmentDirection = (int)mLeaderStyle.TextAttachmentDirection;
                    leaderLineStyle.Connection_LandingGap = mLeaderStyle.LandingGap;

                    // Block
                    if (mLeaderStyle.BlockId != ObjectId.Null)
                    {
                        // The block name is set only when a block is referenced; otherwise
                        // Block_BlockName keeps the value HmLeaderLineStyle starts with.
                        BlockTableRecord blockTableRecord = trans.GetObject(mLeaderStyle.BlockId, OpenMode.ForRead) as BlockTableRecord;
                        leaderLineStyle.Block_BlockName = blockTableRecord.Name;
                    }

                    leaderLineStyle.Block_BlockColor = mLeaderStyle.BlockColor.ColorIndex;
                    // Block scale is copied component by component into an HmVector3D.
                    leaderLineStyle.Block_BlockScale = new HmGeometry.HmVector3D(
                        mLeaderStyle.BlockScale.X,
                        mLeaderStyle.BlockScale.Y,
                        mLeaderStyle.BlockScale.Z);

                    // Keyed by the style name, matching the ContainsKey check above.
                    KeyValuePair<string, HmDBDictionaryEntry> oneEntry = new KeyValuePair<string, HmDBDictionaryEntry>(mLeaderStyle.Name, leaderLineStyle);
                    this.Add(oneEntry);
                }
                trans.Commit();
            }

            return true;
        }
    }
}
