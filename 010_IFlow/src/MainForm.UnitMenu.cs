using FCollector.Functions;
using FCollector.DataStruct;
using System;
using System.Drawing;
using System.Windows.Forms;
using FDeviceConnect;
using FSurvey.Controls;
using static FCollector.DataStruct.IFlowSys;
using FSurveyLib;
using FDeviceDriver;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region 单位切换

        /// <summary>
        /// 单位设置 工具栏切换
        /// </summary>
        /// <param name="UnitTypeNum">更改的单位</param>
#if REPEAT_OF_FULLER_COPY // SwitchingUnitSystem: the fuller copy in 045 MainForm.UnitSystem.cs is built
        private void SwitchingUnitSystem(int UnitTypeNum)
        {
            // Negative values are ignored and leave the menu checks exactly as they were.
            if (UnitTypeNum < 0)
                return;
            // Clear every unit item first so that exactly one stays checked after the switch
            // below.
            this.tsmiUnitMetric.Checked = false;
            this.tsmiUnitNautical.Checked = false;
            this.tsmiUnitCustom.Checked = false;
            this.tsmiUnitEnglish.Checked = false;
            // 重绘界面
            switch (UnitTypeNum)
            {
                // The custom case only sets the type and its menu check. It does not assign any
                // CurUnit fields here.
                case (int)UnitType.Custom:
                    IFowTask.SetUnitType(UnitType.Custom);
                    this.tsmiUnitCustom.Checked = true;
                    return;
                case (int)UnitType.Metric:
                    IFowTask.SetUnitType(UnitType.Metric);
                    this.tsmiUnitMetric.Checked = true;
                    break;
                case (int)UnitType.English:
                    IFowTask.SetUnitType(UnitType.English);
                    this.tsmiUnitEnglish.Checked = true;
                    break;
                case (int)UnitType.Nautical:
                    IFowTask.SetUnitType(UnitType.Nautical);
                    this.tsmiUnitNautical.Checked = true;
                    break;
                // Any other non-negative value falls back to Metric, e.g. a stored value that
                // matches no UnitType.
                default:
                    IFowTask.SetUnitType(UnitType.Metric);
                    this.tsmiUnitMetric.Checked = true;
                    break;
            }
        }
#endif
    
        /// <summary>
        /// Units only change when the dialog returns OK. Cancel leaves the current units and menu
        /// checks untouched.
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiUnitCustom_Click: the fuller copy in 045 MainForm.DragDropAndUnits.cs is built
        private void tsmiUnitCustom_Click(object sender, EventArgs e)
        {
            // 任务处于载入时不允许切
            if (IFowTask.SurveyStatus == SurveyStatusType.InProgress)
            {
                MessageBox.Show("无法在录取过程中切换单位系统!");
                return;
            }
            using (FSurvey.Controls.UnitTypeSetForm dialog = new FSurvey.Controls.UnitTypeSetForm())
            {
                dialog.BringToFront();
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.tsmiUnitMetric.Checked = false;
                    this.tsmiUnitNautical.Checked = false;
                    this.tsmiUnitEnglish.Checked = false;
                    // If Custom is already checked, it stays checked. Confirming the dialog again
                    // still re-applies and saves the settings.
                    if (!tsmiUnitCustom.Checked)
                        this.tsmiUnitCustom.Checked = true;
                    IFowTask.SetUnitType(UnitType.Custom);
                    SavingUnitSetInfos();
                }
            }
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiUnitMetric_Click: the fuller copy in 045 MainForm.DragDropAndUnits.cs is built
        private void tsmiUnitMetric_Click(object sender, EventArgs e)
        {
            // 任务处于载入时不允许切
            if (IFowTask.SurveyStatus == SurveyStatusType.InProgress)
            {
                MessageBox.Show("无法在录取过程中切换单位系统!");
                return;
            }
            // Clicking the item that is already active returns early, so the settings are not
            // saved again.
            if (tsmiUnitMetric.Checked)
                return;
            this.tsmiUnitMetric.Checked = true;
            this.tsmiUnitNautical.Checked = false;
            this.tsmiUnitCustom.Checked = false;
            this.tsmiUnitEnglish.Checked = false;
            // Each quantity's unit is assigned before SetUnitType and the save, so the saved
            // settings hold the new units.
            IFowTask.CurUnit.Length = LengthUnit.Meters;
            IFowTask.CurUnit.Area = AreaUnit.SquareMeters;
            IFowTask.CurUnit.Speed = SpeedUnit.Mps;
            IFowTask.CurUnit.Velocity = VelocityUnit.Mps;
            IFowTask.CurUnit.Flow = FlowUnit.Meters;
            IFowTask.SetUnitType(UnitType.Metric);
            SavingUnitSetInfos();
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiUnitEnglish_Click: the fuller copy in 045 MainForm.UnitSystem.cs is built
        private void tsmiUnitEnglish_Click(object sender, EventArgs e)
        {
            // 任务处于载入时不允许切
            if (IFowTask.SurveyStatus == SurveyStatusType.InProgress)
            {
                MessageBox.Show("无法在录取过程中切换单位系统!");
                return;
            }
            if (tsmiUnitEnglish.Checked)
                return;
            this.tsmiUnitEnglish.Checked = true;
            this.tsmiUnitNautical.Checked = false;
            this.tsmiUnitMetric.Checked = false;
            this.tsmiUnitCustom.Checked = false;
            IFowTask.CurUnit.Length = LengthUnit.Miles;
            IFowTask.CurUnit.Area = AreaUnit.SquareMiles;
            IFowTask.CurUnit.Speed = SpeedUnit.Kn;
            IFowTask.CurUnit.Velocity = VelocityUnit.Kn;
            IFowTask.CurUnit.Flow = FlowUnit.Miles;
            IFowTask.SetUnitType(UnitType.English);
            SavingUnitSetInfos();
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiUnitNautical_Click: the fuller copy in 045 MainForm.UnitSystem.cs is built
        private void tsmiUnitNautical_Click(object sender, EventArgs e)
        {
            // 任务处于载入时不允许切
            if (IFowTask.SurveyStatus == SurveyStatusType.InProgress)
            {
                MessageBox.Show("无法在录取过程中切换单位系统!");
                return;
            }
            if (tsmiUnitNautical.Checked)
                return;
            this.tsmiUnitMetric.Checked = false;
            this.tsmiUnitNautical.Checked = true;
            this.tsmiUnitCustom.Checked = false;
            this.tsmiUnitEnglish.Checked = false;
            // Nautical uses the KnTimeTen units for length, area, speed and velocity, while flow
            // stays in meters.
            IFowTask.CurUnit.Length = LengthUnit.KnTimeTen;
            IFowTask.CurUnit.Area = AreaUnit.KnTimeTen;
            IFowTask.CurUnit.Speed = SpeedUnit.KnTimeTen;
            IFowTask.CurUnit.Velocity = VelocityUnit.KnTimeTen;
            IFowTask.CurUnit.Flow = FlowUnit.Meters;
            IFowTask.SetUnitType(UnitType.Nautical);
            SavingUnitSetInfos();
        }
#endif

        #endregion

        #region 测试命令窗口
        /// <summary>
        /// 命令工具测试
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiPortTest_Click: the fuller copy in 045 MainForm.DragDropAndUnits.cs is built
        private void tsmiPortTest_Click(object sender, EventArgs e)
        {
            // The command console is refused while a survey line is in editing or paused state.
            if (IFowTask.SurveyStatus == SurveyStatusType.InEditing || IFowTask.SurveyStatus == SurveyStatusType.Paused)
            {
                // 请停止当前任务
                MessageBox.Show("测线处于录取状态下 无法使用命令工具。");
                return;
            }

            // The console is modal and is disposed as soon as it closes.
            using (FDeviceConnect.CommandDebugForm SoeDlg = new FDeviceConnect.CommandDebugForm(iflowDevice))
            {
                SoeDlg.BringToFront();
                SoeDlg.ShowDialog();
            }

        }
#endif
        #endregion

        #region 归航屏幕
        /// <summary>
        /// 刷新归航屏幕
        /// </summary>
#if REPEAT_OF_FULLER_COPY // RefreshCurPinPlayBack: the fuller copy in 045 MainForm.DragDropAndUnits.cs is built
        private void RefreshCurPinPlayBack(int CurIndex)
        {
            // Only a call from a non-UI thread refreshes anything. Invoke marshals the work to the
            // UI thread and blocks the caller until it finishes.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(delegate
                {
                    //遍历控件
                    foreach (Control c in this.panelMain.Controls)
                    {
                        // Every PlayBacks1 on panelMain gets the same index, not just the first
                        // one found.
                        if (c is PlayBacks1)
                        {
                            (c as PlayBacks1).RefreshPtLabel(CurIndex);
                        }
                    }
                }));
            }
        }
#endif


        #endregion

        /// <summary>
        /// Each press toggles the popup. If it is shown, it is hidden; otherwise it is placed so
        /// its bottom-right corner sits above the cursor. Example: cursor (800,600), popup 200x150,
        /// button height 25 gives location (600,425).
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsbDownList_MouseDown: the fuller copy in 045 MainForm.DragDropAndUnits.cs is built
        private void tsbDownList_MouseDown(object sender, MouseEventArgs e)
        {
            // Before the playback popup exists, the button does nothing.
            if (playBackForm == null)
                return;
            if (playBackForm.Visible)
            {
                // The owner is cleared as the popup hides, and set again each time it is shown.
                playBackForm.Owner = null;
                playBackForm.Visible = false;
                return;
            }
            // 将坐标设置为右下角
            playBackForm.Location = new Point(System.Windows.Forms.Cursor.Position.X - playBackForm.Width, System.Windows.Forms.Cursor.Position.Y - this.tsbDownList.Height - playBackForm.Height);

            // Owning the popup keeps it above the main window while it is visible.
            playBackForm.Owner = this;
            playBackForm.Visible = true;
        }
#endif

        #region 纠偏表

        private void tsmiCompassCorr_Click(object sender, EventArgs e)
        {
            // In mode 0, one shared table instance is reused and shown as a window owned by this
            // form.
            if(modeFlag == 0)
            {
                compassCorrectTable.CurrentLineChange(surveyManager);
                compassCorrectTable.Show(this);
                compassCorrectTable.Activate();
                return;
            }

            // If FormtoMenu returns true, the click is fully handled there and no new table is
            // created.
            if (FormtoMenu(sender) == true)
            {
                return;
            }

            // Otherwise a new table is created for each open and shown in a float panel.
            compassCorrectTable = new FSurvey.CompassCorrectForm();
            compassCorrectTable.CurrentLineChange(surveyManager);
            compassCorrectTable.ChangeMenuView = SetfFormView;
            FloatPanelShow(compassCorrectTable);

            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
            {
                return;
            }
            // The menu check is toggled and the item is mapped to the new form. A sender that is
            // not a ToolStripMenuItem skips both steps.
            menuItem.Checked = !menuItem.Checked;
            MenuitemForm[menuItem] = compassCorrectTable;
        }
        #endregion
    }
}
