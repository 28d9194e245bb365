/*
 * Shows a survey line's profile data in a docked form whose tab, labels and editable inputs depend
 * on the global IFlowSys.PDType. CurrentLineChange moves the form's subscription to the chosen
 * line and pushes that line's current info through the update handler. PDDataForm_Load,
 * ControlState and the file-open handler all read PDType, so PDType must be set before they run.
 * Opening a file sets PDType from that file, reloads the layout, and then stores the matching data
 * block in the current line's PDData.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using System.Runtime.CompilerServices;

namespace FSurvey.Controls
{
    public partial class PDDataForm : DockContent
    {
        #region 函数

        /// <summary>
        /// 判断测深数据有效性
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValid(float value)
        {
            // Uses exact float equality, so only the two values +327.68 and -327.68 are rejected;
            // 327.679 or NaN both return true.
            if (value == 327.68f || value == -327.68f)
                return false;

            return true;
        }

        /// <summary>
        /// 切换测线
        /// </summary>
        /// <param name="line"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line leaves the existing subscription and the displayed values unchanged.
            if (line == null)
                return;

            if (surveyLine != null)
            {
                // Detaching from the previous line stops it from also driving this form. If the
                // same line is passed again, the -= and += pair still leaves exactly one
                // subscription.
                surveyLine.OnPDDataChange -= SurveyLine_OnCurIflowInfoChange;
            }
            surveyLine = line;
            surveyLine.OnPDDataChange += SurveyLine_OnCurIflowInfoChange;

            // Calling the handler once here fills the form from the new line's current info right
            // away, without waiting for that line's next change event.
            SurveyLine_OnCurIflowInfoChange(surveyLine.CurIflowInfo);
        }

        /// <summary>
        /// 切换显示测深数据单位
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeUnitLabelInfos()
        {
            if (!IsDisposed && IsHandleCreated)
            {
                // BeginInvoke queues the reload on the UI thread, so this may be called from
                // another thread. BeginInvoke cannot be used once the form is gone or before its
                // handle exists (its Load reads the units anyway).
                BeginInvoke(new EventHandler((sender, ex) =>
                {
                    // Load clears every text box first, so a unit change blanks the shown values
                    // until the line raises its next data change.
                    PDDataForm_Load(this, new EventArgs());
                }));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PDDataForm_DockStateChanged(object sender, EventArgs e)
        {
            // Other dock states do nothing, and with no subscribers the null-conditional call is
            // skipped.
            if (this.DockState == WeifenLuo.WinFormsUI.Docking.DockState.DockBottom)
            {
                ChangeMenuView?.Invoke();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PDDataForm_Load(object sender, EventArgs e)
        {
            // Clearing first stops values shown for a previous PDType from lingering on any tab.
            this.Clear(this);

            // Tabs are shared between types: 3 and 10 use tabPD3; 4 and 5 use tabPD4; 6, 8, 9, 21
            // and 23 use tabPD6; 22 uses tabPD22. Only 3, 4, 5 and 10 set a label and call
            // ControlState. Any other value keeps whichever tab was already selected.
            if (FCollector.DataStruct.IFlowSys.PDType == 3)
            {
                this.tabControl1.SelectTab(tabPD3);
                this.lblPD3Text.Text = "[" + Collector.DataStruct.FSurveySys.GetString(22576) + "]";
                // ControlState reads PDType itself, so here (type 3) it disables the PD10 controls
                // on the shared tabPD3, while type 10 enables them.
                ControlState(false);
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 4)
            {
                this.tabControl1.SelectTab(tabPD4);
                this.lblPD4Text.Text = "[" + Collector.DataStruct.FSurveySys.GetString(22586) + "]";
                ControlState(false);
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 5)
            {
                this.tabControl1.SelectTab(tabPD4);
                this.lblPD4Text.Text = "[" + Collector.DataStruct.FSurveySys.GetString(22596) + "]";
                ControlState(true);
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 6 || FCollector.DataStruct.IFlowSys.PDType == 8 || FCollector.DataStruct.IFlowSys.PDType == 9)
            {
                this.tabControl1.SelectTab(tabPD6);
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 10)
            {
                this.tabControl1.SelectTab(tabPD3);
                this.lblPD3Text.Text = "[" + Collector.DataStruct.FSurveySys.GetString(22606) + "]";
                ControlState(true);
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 21)
            {
                this.tabControl1.SelectTab(tabPD6);
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 22)
            {
                this.tabControl1.SelectTab(tabPD22);
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 23)
            {
                this.tabControl1.SelectTab(tabPD6);
            }
        }

        /// <summary>
        /// 锁定或解锁界面输入框
        /// </summary>
        /// <param name="state"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ControlState(bool state)
        {
            // These PD10-named controls sit on the tabPD3 page shared by types 3 and 10. For any
            // type other than 3, 4, 5 or 10, this method changes nothing.
            if (FCollector.DataStruct.IFlowSys.PDType == 3 || FCollector.DataStruct.IFlowSys.PDType == 10)
            {
                label24.Enabled = state;
                lblPD10DepthUnit.Enabled = state;
                txtPD10Depth.Enabled = state;
                txtPD10DepthStdDev.Enabled = state;
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 4 || FCollector.DataStruct.IFlowSys.PDType == 5)
            {
                label13.Enabled = state;
                lblPD5DepthUnit.Enabled = state;
                txtPD5Depth.Enabled = state;
                label12.Enabled = state;
                label14.Enabled = state;
                txtPD5Salinity.Enabled = state;
                label19.Enabled = state;
                label11.Enabled = state;
                txtPD5Heading.Enabled = state;
                txtPD5Pitch.Enabled = state;
                txtPD5Roll.Enabled = state;
                label26.Enabled = state;
                lblPD5DMGBtmUnit.Enabled = state;
                txtPD5DMGBtmVelNorth.Enabled = state;
                txtPD5DMGBtmVelEast.Enabled = state;
                txtPD5DMGBtmVelUp.Enabled = state;
                txtPD5DMGEVelBtm.Enabled = state;
                label27.Enabled = state;
                lblPD5DMGWtmUnit.Enabled = state;
                txtPD5DMGWtmVelNorth.Enabled = state;
                txtPD5DMGWtmVelEast.Enabled = state;
                txtPD5DMGWtmVelUp.Enabled = state;
                txtPD5DMGEVelWtm.Enabled = state;
            }
        }

        /// <summary>
        /// 清败UI界面所有输入框内容
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Clear(Control ctrl)
        {
            // Recursion reaches text boxes nested inside tab pages and panels. Text box children
            // are not walked.
            foreach (Control current in ((ctrl).Controls))
            {
                // RichTextBox does not derive from TextBox, so it needs its own branch; otherwise
                // it would only be recursed into and never cleared.
                if (current is TextBox)
                {
                    (current as TextBox).Text = "";
                }
                else if (current is RichTextBox)
                {
                    (current as RichTextBox).Text = "";
                }
                else
                {
                    Clear(current);
                }
            }
        }

        /// <summary>
        /// 读取文件按钮
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsnOpenFile_Click(object sender, EventArgs e)
        {
            // Opening a file is refused while a survey is running or paused, because it overwrites
            // the global PDType and the current line's PDData.
            if (FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.xlPauseSurvey
                || FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.xlBeginSurvey)
            {
                MessageBox.Show(Collector.DataStruct.FSurveySys.SurveyingHint);
                return;
            }

            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = Collector.DataStruct.FSurveySys.GetString(22618)
            };
            dialog.InitialDirectory = FCollector.DataStruct.IFlowSys.OpenFileInitPath;
            // Cancelling the dialog leaves PDType, the layout and the line's data untouched.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // PDType is taken from the file before Load runs, so the selected tab matches the
            // file. Load also clears all inputs.
            FCollector.DataStruct.IFlowSys.PDType = FCollector.Files.NativeADP.DecodeADCPType(dialog.FileName);
            this.PDDataForm_Load(this, new EventArgs());

            ADPInfo ai = (new FCollector.Functions.FSurveyFile()).ReadPDFile(dialog.FileName);
            new iFlowInfo((ADPInfo)ai.Clone());

            // The branch must map the same types as PDDataForm_Load. Types 6, 8, 9, 21 and 23 all
            // load PDStrData and all show tabPD6.
            if (FCollector.DataStruct.IFlowSys.PDType == 3)
            {
                // Writes into the line last set by CurrentLineChange.
                surveyLine.PDData = ai.PD3Data;
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 4)
            {
                surveyLine.PDData = ai.PD4Data;
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 5)
            {
                surveyLine.PDData = ai.PD5Data;
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 10)
            {
                surveyLine.PDData = ai.PD10Data;
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 22)
            {
                surveyLine.PDData = ai.PD22Data;
            }
            else if (FCollector.DataStruct.IFlowSys.PDType == 6 || FCollector.DataStruct.IFlowSys.PDType == 8
                || FCollector.DataStruct.IFlowSys.PDType == 9 || FCollector.DataStruct.IFlowSys.PDType == 21
                || FCollector.DataStruct.IFlowSys.PDType == 23)
            {
                // A type outside every branch, for example 7, leaves the line's previous PDData in
                // place even though the form was cleared above.
                surveyLine.PDData = ai.PDStrData;
            }
        }

        #endregion
    }
}
