/*
 * Nested helper types for the survey export form: a handler that puts the form's controls back
 * when an export ends, a record layout made of RecordAttr fields plus a separator character, the
 * enumeration of exportable record attributes, and small predicate holders. Each predicate holder
 * keeps its comparison value in a public field, which must be set before its match method is
 * called.
 */
using System;
using System.Windows.Forms;
using Collector;
using static FSurvey.SurveysExportForm;

namespace FSurvey
{
    public partial class SurveysExportForm : Form
    {
        private sealed partial class ExportFinishedClosure
        {
            /// <summary>
            /// Has the EventHandler signature. It works on the form held in the closure's owner
            /// field: it re-enables the user group box and the browse button, hides the progress
            /// bar, sets it to 100, and puts the OK button text back to the start-export resource
            /// string.
            /// </summary>
            internal void OnExportFinished(object sender, EventArgs e)
            {
                this.owner.groupBoxUser.Enabled = true;
                this.owner.buttonBrowse.Enabled = true;
                this.owner.progressBar1.Visible = false;
                this.owner.progressBar1.Value = 100;
                this.owner.buttonOK.Text = FSurvey.Properties.Resources.strStartExpoirt;
            }
        }

        /// <summary>
        /// Pairs an ordered array of record attributes with the single character that goes between
        /// fields.
        /// </summary>
        private struct CustomFormat
        {
            public RecordAttr[] data;
            public char Separator;
        }
        /// <summary>
        /// No member has an explicit value, so values count up from 0 in declaration order. For
        /// example, Year is 0, Temperature is 12 and RN1 is 13. Inserting, removing or reordering
        /// members shifts every later value, including the numeric codes that CellAttrFinder
        /// matches.
        /// </summary>
        public enum RecordAttr
        {
            Year,
            Month,
            Day,
            Hour,
            Minute,
            Second,
            Zero,
            PingNum,
            I,
            Pitch,
            Roll,
            Course,
            Temperature,

            RN1,
            Vearth1,
            Vearth0,
            Vearth2,
            Vearth3,
            ZeroString0,
            ZeroString1,
            ZeroString2,
            ZeroString3,
            Beam1,
            Beam2,
            Beam3,
            Beam4,

            RN2,
            Distrack,
            Time,
            BottomPosTrack0,
            BottomPosTrack1,
            Disline0,

            RN3,
            Latitude,
            Longitude,
            Vgps1,
            Vgps2,
            Disline1,

            RN4,
            QReal,
            QTop,
            QBottom,
            QStart,
            Dist0,
            QEnd,
            Dist1,
            Dtop,
            Dbottom,

            RN5,
            CellNumHv,
            Cm,
            Reference,
            Counts,
            NumOne,
            Num0,

            RN6,
            /// <summary>
            /// This member's value is 56, and the members down to QCell run from 56 to 68. These
            /// are exactly the codes CellAttrFinder matches when cellIndex is 0.
            /// </summary>
            DtopWaterLayerThickness,
            Vcell0,
            Vcell1,
            Ecell1,
            Ecell0,
            Ecell2,
            Ecell3,
            IntensityEcell1,
            IntensityEcell0,
            IntensityEcell2,
            IntensityEcell3,
            RelevancesCell,
            QCell,

            RN7,
            EastCoor,
            NorthCoor,
            Waterlevel,
            Antennaheight,
            Depth,
            BtmElevation
        }

        private sealed class ComboxNameFinder
        {
            public object item;
            internal bool MatchName(FCollector.DataStruct.ComboxItem p)
            {
                // Uses ordinal string equality against item.ToString(). A null item throws
                // NullReferenceException.
                return p.Name == this.item.ToString();
            }
        }

        /// <summary>
        /// Each cell index moves all thirteen codes by 14 times that index. For cellIndex 2,
        /// IsVcell0 matches 57 + 28 = 85 and IsQCell matches 68 + 28 = 96.
        /// </summary>
        private sealed class CellAttrFinder
        {
            public int cellIndex;
            /// <summary>
            /// The base offsets 56 through 68 line up with the RecordAttr values from
            /// DtopWaterLayerThickness to QCell.
            /// </summary>
            internal bool IsDtopWaterLayerThickness(ParNameAndData q)
            {
                return q.Data == 56 + 14 * this.cellIndex;
            }

            internal bool IsVcell0(ParNameAndData q)
            {
                return q.Data == 57 + 14 * this.cellIndex;
            }

            internal bool IsVcell1(ParNameAndData q)
            {
                return q.Data == 58 + 14 * this.cellIndex;
            }

            internal bool IsEcell1(ParNameAndData q)
            {
                return q.Data == 59 + 14 * this.cellIndex;
            }

            internal bool IsEcell0(ParNameAndData q)
            {
                return q.Data == 60 + 14 * this.cellIndex;
            }

            internal bool IsEcell2(ParNameAndData q)
            {
                return q.Data == 61 + 14 * this.cellIndex;
            }

            internal bool IsEcell3(ParNameAndData q)
            {
                return q.Data == 62 + 14 * this.cellIndex;
            }

            internal bool IsIntensityEcell1(ParNameAndData q)
            {
                return q.Data == 63 + 14 * this.cellIndex;
            }

            internal bool IsIntensityEcell0(ParNameAndData q)
            {
                return q.Data == 64 + 14 * this.cellIndex;
            }

            internal bool IsIntensityEcell2(ParNameAndData q)
            {
                return q.Data == 65 + 14 * this.cellIndex;
            }

            internal bool IsIntensityEcell3(ParNameAndData q)
            {
                return q.Data == 66 + 14 * this.cellIndex;
            }

            internal bool IsRelevancesCell(ParNameAndData q)
            {
                return q.Data == 67 + 14 * this.cellIndex;
            }

            internal bool IsQCell(ParNameAndData q)
            {
                return q.Data == 68 + 14 * this.cellIndex;
            }
        }

        /// <summary>
        /// Does the same comparison as ComboxNameFinder: the item's Name against item.ToString().
        /// </summary>
        private sealed class ComboxItemNameFinder
        {
            public object item;
            internal bool MatchName(FCollector.DataStruct.ComboxItem p)
            {
                return p.Name == this.item.ToString();
            }
        }

        private sealed class ComboxDataFinder
        {
            public string item;
            internal bool MatchData(FCollector.DataStruct.ComboxItem p)
            {
                // Compares by text. The item's Data is turned into a string and tested for
                // equality against the stored string.
                return p.Data.ToString() == this.item;
            }
        }
    }
}
