/*
 * Part of a docked status panel that lists the chosen status items in a two-column grid, with the
 * label in column 0 and the current value in column 1. UpdateSurveyStatus fills the survey-line,
 * marking and collection rows from surveyInfo. ConvertTypeToString turns a GPS quality code into
 * its display text. The toolbar handler lets the user pick items in a dialog, then rebuilds the
 * grid, styles each row from HiMaxSys.CurrentDisplayConfig.Condition and enables timerStatus. The
 * grid rows must be built this way before UpdateSurveyStatus runs, because that method writes to
 * grid rows by each item's Number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Reflection;
using HCollector.DataSturct;
using static HCollector.DataSturct.GPSInfo;
using SingleSurveyLib;

namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateSurveyStatus()
        {
            
                var result = "自";
                // A blank or whitespace-only line name is shown as an empty cell; otherwise the
                // name is shown as is.
                if (string.IsNullOrWhiteSpace(surveyInfo.SurveyLineName))
                    result = "";
                else
                {
                    result = surveyInfo.SurveyLineName;
                }
                string count;
                // A MarkNumber of 0 means no mark exists yet, so fixed text is shown instead of
                // the counters.
                if (surveyInfo.MarkNumber == 0)
                    count = "录制:未开始";
                else
                {
                    // The counters are joined with dashes; for example, MarkNumber 3 and
                    // RecordCount 120 give "3-120-".
                    count = surveyInfo.MarkNumber.ToString() + "-" + surveyInfo.RecordCount.ToString() + "-";
                }
                string type;
                if (surveyInfo.Recording)
                    type = "采集中";
                else
                    type = "未开始";
                // Item properties are changed inside the foreach, but the list itself is not, so
                // the enumeration stays valid.
                foreach (var v in SelectedInfo)
                {
                    switch (v.Name)
                    {
                        case AllInfo.SurveyLine:
                            // SelectedInfo and the grid rows are both indexed by v.Number, so
                            // Number must equal the item's position in SelectedInfo and its grid
                            // row. tsbConfigure_Click adds the rows in that same order.
                            SelectedInfo[v.Number].Value = 0;
                            SelectedInfo[v.Number].ViewValue = result;

                            break;
                        case AllInfo.Marking:
                            // Value is set to 0 for these three items because they show only text
                            // in ViewValue.
                            SelectedInfo[v.Number].Value = 0;
                            SelectedInfo[v.Number].ViewValue = count;
                            break;
                        case AllInfo.DataCollection:
                            SelectedInfo[v.Number].Value = 0;
                            SelectedInfo[v.Number].ViewValue = type;
                            break;
                        // The continue skips the grid write below, so this method leaves the rows
                        // of all other items untouched.
                        default:
                            continue;
                    }
                    (dataGridView1.Rows[v.Number].Cells[1]).Value = v.ViewValue;
                }

        
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ConvertTypeToString(GPSQuality type)
        {
            // Any code not listed here gets the same text as NoPosition.
            switch (type)
            {
                case GPSQuality.NoPosition:
                    return "无GPS";
                case GPSQuality.Manual:
                    return "手动录入";
                case GPSQuality.DDGPS:
                    return "单点定位";
                case GPSQuality.FIXED:
                    return "固定解";
                case GPSQuality.FLOAT:
                    return "浮动解";
                case GPSQuality.PPS:
                    return "伪距差分";
                case GPSQuality.DR:
                    return "航位推算";
                default:
                    return "无GPS";
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsbConfigure_Click(object sender, EventArgs e)
        {
            // The dialog receives the current selection, so it opens with the items already
            // chosen.
            StatusConfigure configrue = new StatusConfigure();
            configrue.SelectedInfo = SelectedInfo;
            configrue.Owner = this;
            // On cancel, the method returns before any change, so the grid, the timer and the
            // config flags keep their old state.
            if (configrue.ShowDialog() != DialogResult.OK)
                return;
            // The timer is enabled only after a confirmed choice.
            timerStatus.Enabled = true;
            SelectedInfo = configrue.SelectedInfo;
            // The grid is rebuilt from scratch, so row i always matches SelectedInfo[i].
            dataGridView1.Rows.Clear();
            for (int i = 0; i < SelectedInfo.Count; i++)
            {
                string[] rowValues;
                // Column 1 starts empty and is filled later with the item's value.
                rowValues = new string[] { SelectedInfo[i].Text, "" };
                dataGridView1.Rows.Add(rowValues);

                // fi is searched for a field whose name equals the item's enum name. Its value on
                // the Condition object is read as a ConditionPara that holds the row's font size
                // and color. If no field matches, the row keeps the grid's default style.
                foreach (FieldInfo info in fi)
                {
                    if (info.Name == SelectedInfo[i].Name.ToString())
                    {
                        ConditionPara para = (ConditionPara)info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition);
                        // A new Font is made for each matched row, using that font family and the
                        // configured size.
                        dataGridView1.Rows[i].DefaultCellStyle.Font = new Font("宋体", para.fontSize, FontStyle.Regular);
                        dataGridView1.Rows[i].DefaultCellStyle.ForeColor = para.fontColor;
                        break;
                    }
                }

                // Each selected item has its isShow flag set in the shared display config. This
                // loop only sets flags to true; it does not clear isShow for items left out of the
                // new selection.
                switch (SelectedInfo[i].Name)
                {
                    case AllInfo.SurveyLine:
                        HiMaxSys.CurrentDisplayConfig.Condition.SurveyLine.isShow = true;
                        break;
                    case AllInfo.Marking:
                        HiMaxSys.CurrentDisplayConfig.Condition.Marking.isShow = true;
                        break;
                    case AllInfo.DataCollection:
                        HiMaxSys.CurrentDisplayConfig.Condition.DataCollection.isShow = true;
                        break;
                    case AllInfo.Status:
                        HiMaxSys.CurrentDisplayConfig.Condition.Status.isShow = true;
                        break;
                    case AllInfo.Height:
                        HiMaxSys.CurrentDisplayConfig.Condition.Height.isShow = true;
                        break;
                    case AllInfo.Heave:
                        HiMaxSys.CurrentDisplayConfig.Condition.Heave.isShow = true;
                        break;
                    case AllInfo.HighDepth:
                        HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow = true;
                        break;
                    case AllInfo.LowDepth:
                        HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow = true;
                        break;
                    case AllInfo.Draught:
                        HiMaxSys.CurrentDisplayConfig.Condition.Draught.isShow = true;
                        break;
                    case AllInfo.Temp:
                        HiMaxSys.CurrentDisplayConfig.Condition.Temp.isShow = true;
                        break;
                    case AllInfo.WaterLevel:
                        HiMaxSys.CurrentDisplayConfig.Condition.WaterLevel.isShow = true;
                        break;
                    case AllInfo.BottomElevation:
                        HiMaxSys.CurrentDisplayConfig.Condition.BottomElevation.isShow = true;
                        break;
                    case AllInfo.SoundVolocity:
                        HiMaxSys.CurrentDisplayConfig.Condition.SoundVolocity.isShow = true;
                        break;
                    case AllInfo.StarNum:
                        HiMaxSys.CurrentDisplayConfig.Condition.StarNum.isShow = true;
                        break;
                    case AllInfo.PDOP:
                        HiMaxSys.CurrentDisplayConfig.Condition.PDOP.isShow = true;
                        break;
                    case AllInfo.Pitch:
                        HiMaxSys.CurrentDisplayConfig.Condition.Pitch.isShow = true;
                        break;
                    case AllInfo.Roll:
                        HiMaxSys.CurrentDisplayConfig.Condition.Roll.isShow = true;
                        break;
                    case AllInfo.Heading:
                        HiMaxSys.CurrentDisplayConfig.Condition.Heading.isShow = true;
                        break;
                    case AllInfo.Headings:
                        HiMaxSys.CurrentDisplayConfig.Condition.Headings.isShow = true;
                        break;
                    case AllInfo.L:
                        HiMaxSys.CurrentDisplayConfig.Condition.L.isShow = true;
                        break;
                    case AllInfo.B:
                        HiMaxSys.CurrentDisplayConfig.Condition.B.isShow = true;
                        break;
                    case AllInfo.N:
                        HiMaxSys.CurrentDisplayConfig.Condition.N.isShow = true;
                        break;
                    case AllInfo.E:
                        HiMaxSys.CurrentDisplayConfig.Condition.E.isShow = true;
                        break;
                    case AllInfo.H:
                        HiMaxSys.CurrentDisplayConfig.Condition.H.isShow = true;
                        break;
                    case AllInfo.Speed:
                        HiMaxSys.CurrentDisplayConfig.Condition.Speed.isShow = true;
                        break;
                    case AllInfo.Time:
                        HiMaxSys.CurrentDisplayConfig.Condition.Time.isShow = true;
                        break;
                    case AllInfo.LOG:
                        HiMaxSys.CurrentDisplayConfig.Condition.LOG.isShow = true;
                        break;
                    case AllInfo.DepthDiff:
                        HiMaxSys.CurrentDisplayConfig.Condition.DepthDiff.isShow = true;
                        break;
                    default:
                        break;
                }
            }
            // Clearing the selection leaves no row highlighted after the rebuild.
            dataGridView1.ClearSelection();
        }
    }
}
