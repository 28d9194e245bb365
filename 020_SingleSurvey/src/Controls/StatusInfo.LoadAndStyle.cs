/*
 * Fills and restyles the grid of a dockable status panel. On load it walks the AllInfo enum and
 * collects a BaseStruct (enum value plus label) in SelectedInfo for each value whose display
 * condition has isShow set. It then adds one grid row per collected entry, styled from the
 * matching ConditionPara, which it finds by matching field names in fi and reads by reflection
 * from HiMaxSys.CurrentDisplayConfig.Condition. SetDataGridViewStyle changes one style attribute
 * on every row and writes the changed ConditionPara back into that shared config. The colour
 * picker handler calls it, gated by fontColorFlag, and the status timer runs only between load and
 * closing.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HCollector.DataSturct;
using WeifenLuo.WinFormsUI.Docking;
using HCollector.Controls;

namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent
    {

        #region Fields
        /// <summary>
        /// Chooses which single attribute SetDataGridViewStyle replaces: font size from
        /// ComboxFontSize, colour from colorPicker1, or bold from checkBold. The other stored
        /// attributes of each row stay as they are.
        /// </summary>
        public   enum SelectType
        {
            SizeSelect,
            ColorSelect,
            CheckBold
        };
        #endregion
        #region LoadEvent
        /// <summary>
        /// The rows must be built only after SelectedInfo is filled, because row index i is later
        /// paired with SelectedInfo[i]. Both here and in SetDataGridViewStyle, the row at index i
        /// is looked up through SelectedInfo[i].
        /// </summary>
        private void StatusInfo_Load(object sender, EventArgs e)
        {
            // Starts the status timer, which StatusInfo_FormClosing turns off again.
            this.timerStatus.Enabled = true; ;//组件启动
            #region AddStatusBarDataGridViewProperty
            // Enum.GetValues returns the values in order of their numeric value, not in the order
            // of the cases below. So the row order follows the numeric order of AllInfo. Values
            // with no case here, or whose isShow is false, get no entry and no row.
            foreach (AllInfo item in Enum.GetValues(typeof(AllInfo)))
            {
                switch (item)
                {
                    // Each case pairs the enum value with its display label, mostly taken from the
                    // localized resource strings.
                    case AllInfo.Pitch:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Pitch.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Pitch, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Pitch));
                        }
                        break;
                    case AllInfo.Height:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Height.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Height, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Height));
                        }
                        break;
                    case AllInfo.Status:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Status.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Status, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Status));
                        }
                        break;
                    case AllInfo.B:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.B.isShow == true)
                        {
                            // B uses the literal text "B" as its label instead of a resource
                            // string; L below does the same.
                            SelectedInfo.Add(new BaseStruct(AllInfo.B, "B"));
                        }
                        break;
                    case AllInfo.HighDepth:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.HighDepth.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.HighDepth, HCollector.Language.Res.StatusInfo_DataGridViewRowText_HighDepth));
                        }
                        break;
                    case AllInfo.Speed:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Speed.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Speed, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Speed));
                        }
                        break;
                    case AllInfo.WaterLevel:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.WaterLevel.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.WaterLevel, HCollector.Language.Res.StatusInfo_DataGridViewRowText_waterlevel));
                        }
                        break;
                    case AllInfo.StarNum:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.StarNum.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.StarNum, HCollector.Language.Res.StatusInfo_DataGridViewRowText_StarNum));
                        }
                        break;
                    case AllInfo.DataCollection:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.DataCollection.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.DataCollection, HCollector.Language.Res.StatusInfo_DataGridViewRowText_datacollection));
                        }
                        break;
                    case AllInfo.Heading:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Heading.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Heading, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Heading));
                        }
                        break;
                    case AllInfo.LowDepth:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.LowDepth.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.LowDepth, HCollector.Language.Res.StatusInfo_DataGridViewRowText_LowDepth));
                        }
                        break;
                    case AllInfo.BottomElevation:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.BottomElevation.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.BottomElevation, HCollector.Language.Res.StatusInfo_DataGridViewRowText_BottomElevation));
                        }
                        break;
                    case AllInfo.SoundVolocity:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.SoundVolocity.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.SoundVolocity, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Sound_Velocity));
                        }
                        break;
                    case AllInfo.Draught:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Draught.isShow == true)
                        {
                            // The Draught label comes from BaseStruct.Get_Draught() rather than
                            // straight from the resources.
                            SelectedInfo.Add(new BaseStruct(AllInfo.Draught, BaseStruct.Get_Draught()));
                        }
                        break;
                    case AllInfo.Marking:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Marking.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Marking, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Marking));//标记状态
                        }
                        break;
                    case AllInfo.E:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.E.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.E, HCollector.Language.Res.StatusInfo_DataGridViewRowText_E));
                        }
                        break;
                    case AllInfo.Heave:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Heave.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Heave, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Heave));
                        }
                        break;
                    case AllInfo.L:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.L.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.L, "L"));
                        }
                        break;
                    case AllInfo.SurveyLine:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.SurveyLine.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.SurveyLine, HCollector.Language.Res.StatusInfo_DataGridViewRowText_SurveyLine));
                        }
                        break;
                    case AllInfo.DepthDiff:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.DepthDiff.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.DepthDiff, HCollector.Language.Res.StatusInfo_DataGridViewRowText_DepthDiff));
                        }
                        break;
                    case AllInfo.Time:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Time.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Time, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Time));
                        }
                        break;
                    case AllInfo.N:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.N.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.N, HCollector.Language.Res.StatusInfo_DataGridViewRowText_N));
                        }
                        break;
                    case AllInfo.H:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.H.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.H, HCollector.Language.Res.StatusInfo_DataGridViewRowText_H));
                        }
                        break;
                    case AllInfo.Headings:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Headings.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Headings, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Headings));
                        }
                        break;
                    case AllInfo.Temp:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Temp.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Temp, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Temp));
                        }
                        break;
                    case AllInfo.Roll:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.Roll.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.Roll, HCollector.Language.Res.StatusInfo_DataGridViewRowText_Roll));
                        }
                        break;
                    case AllInfo.LOG:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.LOG.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.LOG, HCollector.Language.Res.StatusInfo_DataGridViewRowText_LOG));
                        }
                        break;
                    case AllInfo.PDOP:
                        if (HiMaxSys.CurrentDisplayConfig.Condition.PDOP.isShow == true)
                        {
                            SelectedInfo.Add(new BaseStruct(AllInfo.PDOP, HCollector.Language.Res.StatusInfo_DataGridViewRowText_HorizontalDiluitionofPrecision));
                        }
                        break;
                }

            }
            dataGridView1.Rows.Clear();
            for (int i = 0; i < SelectedInfo.Count; i++)
            {
                // Number records the entry's position, so it matches its row index; every listed
                // entry starts out selected.
                SelectedInfo[i].Number = i;
                SelectedInfo[i].IsSelected = true;
                // Only the first entry sets both flags. Because fontColorFlag then holds a value
                // other than "colorPicker", the next colour picker change event is ignored (see
                // colorPicker1_SelectedIndexChanged). If SelectedInfo is empty, the flags keep
                // their earlier values.
                if (i == 0)
                {
                    fontSizeFlag = "Controls_StatusInfo_LanguageKey_SelectColor";
                    fontColorFlag = "Controls_StatusInfo_LanguageKey_SelectColor";
                }
                // Set on each pass through the loop; with no entries it is not touched.
                IsDogEnable = true;
                // Looks for the ConditionPara field whose name equals the enum value's name, e.g.
                // the field Pitch for AllInfo.Pitch. If no field matches, no row is added for that
                // entry.
                foreach (FieldInfo info in fi)
                {
                    if (info.Name.ToString() == SelectedInfo[i].Name.ToString())
                    {
                        DataGridViewRow row = new DataGridViewRow();
                        // The font family is always Arial; only the size and style come from the
                        // stored condition.
                        row.DefaultCellStyle.Font = new Font("Arial", ((HCollector.DataSturct.ConditionPara)(info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition))).fontSize, ((HCollector.DataSturct.ConditionPara)(info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition))).fontStyle);
                        row.DefaultCellStyle.ForeColor = ((HCollector.DataSturct.ConditionPara)(info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition))).fontColor;
                        // This check decides the final colour and replaces the one set on the line
                        // above. In Dark theme the row uses the configured fontColor; in any other
                        // theme mode it uses White.
                        if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Dark)
                        {
                            row.DefaultCellStyle.ForeColor = ((HCollector.DataSturct.ConditionPara)(info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition))).fontColor;
                        }
                        else
                        {
                            row.DefaultCellStyle.ForeColor = Color.White;
                        }
                        // The row is added first and then addressed by index i to fill its two
                        // cells.
                        dataGridView1.Rows.Add(row);
                        // Column 0 shows the label; column 1 shows "--" as a placeholder for the
                        // value.
                        dataGridView1.Rows[i].Cells[0].Value = SelectedInfo[i].Text;
                        dataGridView1.Rows[i].Cells[1].Value = "--";
                        break;
                    }
                }
            }
            #endregion
        }

        #endregion
        #region FormCloseEvent
        /// <summary>
        /// Stops the timer when the panel closes, so it no longer ticks for a closed panel.
        /// </summary>
        private void StatusInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.timerStatus.Enabled = false; ;
        }
        #endregion

        #region StatusInfoEvent
        #region SetDataGridViewStyle
        /// <summary>
        /// 设置状态栏属性
        /// </summary>
        private void SetDataGridViewStyle(SelectType selecttype)
        {

            // With an empty grid nothing changes and nothing is written back to the config.
            if (dataGridView1.Rows.Count > 0)
            {
                foreach (System.Windows.Forms.DataGridViewRow item in dataGridView1.Rows)
                {
                    foreach (FieldInfo info in fi)
                    {
                        // item.Index indexes SelectedInfo, so this relies on the rows lining up
                        // with SelectedInfo as built at load.
                        if (info.Name.ToString() == SelectedInfo[item.Index].Name.ToString())
                        {
                            // Copies all four stored attributes first, so that only the one chosen
                            // by selecttype changes. Example: SizeSelect with 12 chosen in the
                            // combo box sets fontSize to 12f and keeps the colour, style and
                            // isShow as stored.
                            ConditionPara beforeType = new ConditionPara();
                            #region StorageBeforeCondition
                            beforeType.isShow = ((HCollector.DataSturct.ConditionPara)(info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition))).isShow;
                            beforeType.fontSize = ((HCollector.DataSturct.ConditionPara)(info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition))).fontSize;
                            beforeType.fontColor = ((HCollector.DataSturct.ConditionPara)(info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition))).fontColor;
                            beforeType.fontStyle = ((HCollector.DataSturct.ConditionPara)(info.GetValue(HiMaxSys.CurrentDisplayConfig.Condition))).fontStyle;
                            // Used only in the CheckBold case.
                            FontStyle fontstyle = FontStyle.Regular;
                            switch (selecttype)
                            {
                                case SelectType.SizeSelect:
                                    // Convert.ToSingle turns the selected item, whether a string
                                    // such as "10.5" or a number, into a float.
                                    beforeType.fontSize = Convert.ToSingle(ComboxFontSize.SelectedItem);
                                    break;
                                case SelectType.ColorSelect:
                                    beforeType.fontColor = colorPicker1.SelectedColor;
                                    break;
                                // The style becomes either Bold or Regular, so any other FontStyle
                                // flags stored before are dropped.
                                case SelectType.CheckBold:
                                    if (checkBold.Checked)
                                        fontstyle = FontStyle.Bold;
                                    else
                                        fontstyle = FontStyle.Regular;
                                    beforeType.fontStyle = fontstyle;
                                    break;
                            }
                            #endregion
                            // The Font created here is disposed by the using block. The cell style
                            // gets its own separate new Font with the same values, so that
                            // disposal does not affect the font the row shows.
                            Font font = new Font("Arial", beforeType.fontSize, beforeType.fontStyle);
                            using (font)
                            {
                                item.DefaultCellStyle.Font = new Font("Arial", beforeType.fontSize, beforeType.fontStyle);
                            }
                            // Unlike the load code, there is no theme check here: the row gets the
                            // stored colour in every theme.
                            item.DefaultCellStyle.ForeColor = beforeType.fontColor;
                            // Writes the updated condition back into the shared display config, so
                            // a later load styles the row the same way.
                            info.SetValue(HiMaxSys.CurrentDisplayConfig.Condition, beforeType);
                            // Stops at the first field whose name matches; each row updates one
                            // condition.
                            break;
                        }
                    }
                }
            }
        }
        #endregion
        #region colorPicker1_SelectedIndexChanged
        /// <summary>
        /// 颜色改变事件
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void colorPicker1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty colour name skips the restyle, but the flag below is still set.
            if (colorPicker1.SelectedColorName != "")
            {
                if (fontColorFlag == "colorPicker")
                {
                    SetDataGridViewStyle(SelectType.ColorSelect);
                }
            }
            // Set on every call, so each later change with a non-empty colour name recolours all
            // rows.
            fontColorFlag = "colorPicker";
        }
        #endregion

        #endregion
    }
}
