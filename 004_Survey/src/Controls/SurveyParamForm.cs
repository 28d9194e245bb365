/*
 * Edits the recording and file-limit settings through a themed, borderless form. The constructor
 * takes the recording conditions from HiMaxSys.ProjectTask.RecordParam and colours the controls.
 * OnLoad copies the stored values into the controls. Every CheckedChanged or ValueChanged handler
 * then writes its control's value straight back, either into curConditions or into
 * HiMaxSys.CurrentDisplayConfig, so no separate apply step exists. OnClosing saves both the
 * display config and the project task, which makes closing the form the point where edits reach
 * storage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
namespace Survey.Controls
{
    public partial class SurveyParamForm : Form
    {
        /// <summary>
        /// Client size captured right after InitializeComponent; OnLoad compares the current size
        /// against it to work out a scale factor.
        /// </summary>
        private Size oldSize;
        public SurveyParamForm()
        {
            InitializeComponent();
            // Double buffering with full user painting limits flicker when the theme colours are
            // drawn.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
               ControlStyles.DoubleBuffer, true);
            // The change handlers write into curConditions, so it must be assigned before the form
            // loads and those handlers first run.
            curConditions = HiMaxSys.ProjectTask.RecordParam;
            oldSize = this.Size;
            BackColor = HiMaxSys.themestyle.Backgroudcolor;
            ForeColor = HiMaxSys.themestyle.Text_forecolor;
            #region 控件颜色                                                  
            groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox3.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox3.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox4.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox4.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            label1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            label1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            label2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            label2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            label3.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            label3.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            label4.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            label4.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            label5.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            label5.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            label6.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            label6.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            label8.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            label8.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            radioButton1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            radioButton1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            radioButton2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            radioButton2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // The loops colour every child of group boxes 1 to 4. groupBox5 and its children are
            // not in them and keep their designer colours.
            var controls = groupBox2.Controls;
            foreach (Control ctl in controls)
            {
                ctl.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                ctl.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            controls = groupBox3.Controls;
            foreach (Control ctl in controls)
            {
                ctl.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                ctl.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            controls = groupBox1.Controls;
            foreach (Control ctl in controls)
            {
                ctl.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                ctl.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            controls = groupBox4.Controls;
            foreach (Control ctl in controls)
            {
                ctl.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                ctl.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            }
            #endregion
        }

        /// <summary>
        /// Copies the stored settings into the controls, then rescales the layout. Setting a radio
        /// button's Checked raises its CheckedChanged handler, which writes the same value back, so
        /// loading leaves the stored values unchanged.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // An enum value that matches no case leaves the designer default, RTK, checked.
            switch (curConditions.Limit)
            {
                case RecordLimit.Diff:
                    radioButtonDiff.Checked = true;
                    break;
                case RecordLimit.RTK:
                    radioButtonRTK.Checked = true;
                    break;
                case RecordLimit.Single:
                    radioButtonSingle.Checked = true;
                    break;
                case RecordLimit.Float:
                    radioButtonFloat.Checked = true;
                    break;

            }
            switch (curConditions.Interval)
            {
                case MarkInterval.DistSpace:
                    radioButtonDistSpace.Checked = true;
                    break;
                case MarkInterval.TimeSpace:
                    radioButtonTimeSpace.Checked = true;
                    break;
                case MarkInterval.Manual:
                    radioButtonManual.Checked = true;
                    break;
            }
            
            // chkReturnData starts checked in the designer, so a stored false does raise its
            // handler.
            chkReturnData.Checked = curConditions.IsReturnMarkData;

            numericUpDownTimeSpace.Text = curConditions.TimeInterval.ToString();
            numericUpDownDistSpace.Text = curConditions.DistanceInterval.ToString();
            // Only the first true flag is used, in the order mark count, file size, time length.
            // If none is set, radioButton1 stays checked from the designer and all three numeric
            // boxes stay enabled, because its handler was attached after Checked was set.
            if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsMarkNum)
            {
                numericUpDownMarkNumber.Enabled = true;
                numericUpDownFileSize.Enabled = false;
                numericUpDownTimeLength.Enabled = false;
                radioButton2.Checked = true;
            }
            else if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsFileSize)
            {
                numericUpDownMarkNumber.Enabled = false;
                numericUpDownFileSize.Enabled = true;
                numericUpDownTimeLength.Enabled = false;
                // radioButton1 is already checked from the designer, so only the enabled states
                // change here.
                radioButton2.Checked = false;
            }
            else if (HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsTimeLength)
            {
                numericUpDownMarkNumber.Enabled = false;
                numericUpDownFileSize.Enabled = false;
                numericUpDownTimeLength.Enabled = true;
                rdbtnRecordTime.Checked = true;
            }
            // NumericUpDown.Value throws if the value is outside the box's range. That range is
            // 100 to 10000 for the mark count and 0.1 to 1000 for the time length, where the
            // decimal scale field 65536 encodes one decimal place.
            numericUpDownMarkNumber.Value = Convert.ToDecimal(HiMaxSys.CurrentDisplayConfig.FileLimitParam.LimitValue);
            numericUpDownTimeLength.Value = Convert.ToDecimal(HiMaxSys.CurrentDisplayConfig.FileLimitParam.LimitTimeLength);
            // PositionDelay is stored in milliseconds but shown in seconds. For example, 250 is
            // shown as "0.25", and numericUpDownDelay_ValueChanged multiplies by 1000 to give back
            // 250.
            numericUpDownDelay.Text = ((double)curConditions.PositionDelay / 1000).ToString();
            numericUpDownFileSize.Text = curConditions.FileMaxSize.ToString();
            checkBoxAutoCatch.Checked = HiMaxSys.CurrentDisplayConfig.AutoCatchLine;
            // Scale also resizes the form itself, so the size is saved and restored so that only
            // the child controls take the factor. For example, a form 800 wide at construction and
            // 1000 wide now scales its children by 1.25.
            Size size = this.Size;
            Scale(new SizeF((float)Width / oldSize.Width, (float)Height / oldSize.Height));
            this.Size = size;
            checkBoxAutoOnline.Checked = HiMaxSys.CurrentDisplayConfig.AutoOnline.IsAutoOnLine;
            nudGate.Value=Convert.ToDecimal(HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate);
            base.OnLoad(e); 
        }

        /// <summary>
        /// Saves the display config, then the project task to the current project path, before the
        /// base close logic runs. This persists every edit made through the handlers.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            HiMaxSys.CurrentDisplayConfig.SaveParam();
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
            base.OnClosing(e);
        }

        private RecordConditions curConditions;    
        /// <summary>
        /// Shared by all four limit buttons and raised for both the button being checked and the
        /// one being unchecked. Because the chain reads which button is checked at that moment,
        /// either call stores the selected limit.
        /// </summary>
        private void radioButtonLimit_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonSingle.Checked)
            {
                curConditions.Limit = RecordLimit.Single;
            }
            else if (radioButtonDiff.Checked)
            {
                curConditions.Limit = RecordLimit.Diff;
            }            
            else if (radioButtonRTK.Checked)
            {
                curConditions.Limit = RecordLimit.RTK;
            }
            else if (radioButtonFloat.Checked)
            {
                curConditions.Limit = RecordLimit.Float;
            }
        }

        /// <summary>
        /// Shared by the three interval buttons. Like the limit handler, it reads the current
        /// checked state instead of the sender.
        /// </summary>
        private void radioButtonInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonTimeSpace.Checked)
            {
                curConditions.Interval = MarkInterval.TimeSpace;
            }
            else if (radioButtonDistSpace.Checked)
            {
                curConditions.Interval = MarkInterval.DistSpace;
            }
            else if (radioButtonManual.Checked)
            {
                curConditions.Interval = MarkInterval.Manual;
            }
        }

        private void chkReturnData_CheckedChanged(object sender, EventArgs e)
        {
            // Writes only when the value differs, so repeat events leave the property untouched.
            if (curConditions.IsReturnMarkData != chkReturnData.Checked)
                curConditions.IsReturnMarkData = chkReturnData.Checked;
        }

        private void numericUpDownTimeSpace_ValueChanged(object sender, EventArgs e)
        {
            curConditions.TimeInterval = (double)numericUpDownTimeSpace.Value;
        }

        private void numericUpDownDistSpace_ValueChanged(object sender, EventArgs e)
        {
            curConditions.DistanceInterval = (double)numericUpDownDistSpace.Value;

        }

        private void numericUpDownDelay_ValueChanged(object sender, EventArgs e)
        {
            // Converts seconds back to milliseconds; the int cast drops any fraction of a
            // millisecond.
            curConditions.PositionDelay = (int)(numericUpDownDelay.Value * 1000);
        }

        private void numericUpDownFileSize_ValueChanged(object sender, EventArgs e)
        {
            // The cast to int drops any decimal part of the box's value.
            curConditions.FileMaxSize = (int)numericUpDownFileSize.Value;
        }

        private void checkBoxAutoCatch_CheckedChanged(object sender, EventArgs e)
        {
            HiMaxSys.CurrentDisplayConfig.AutoCatchLine = checkBoxAutoCatch.Checked;
        }

        /// <summary>
        /// Selects mark-count limiting. It sets the three FileLimitParam flags so that only one is
        /// true and enables only the matching numeric box. The unchecking call does nothing,
        /// because the newly checked button's handler sets the state.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsMarkNum = true;
                HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsFileSize = false;
                HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsTimeLength = false;
                numericUpDownMarkNumber.Enabled = true;
                numericUpDownFileSize.Enabled = false;
                numericUpDownTimeLength.Enabled = false;
            }
        }

        private void numericUpDownMarkNumber_ValueChanged(object sender, EventArgs e)
        {
            // The cast to int drops any fraction; the box shows no decimals by default.
            HiMaxSys.CurrentDisplayConfig.FileLimitParam.LimitValue = (int)numericUpDownMarkNumber.Value;
        }

        /// <summary>
        /// Selects time-length limiting by the same exclusive-flag pattern as
        /// radioButton2_CheckedChanged.
        /// </summary>
        private void rdbtnRecordTime_CheckedChanged(object sender, EventArgs e)
        {
            if (rdbtnRecordTime.Checked)
            {
                HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsTimeLength = true;
                numericUpDownTimeLength.Enabled = true;
                HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsMarkNum = false;
                HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsFileSize = false;
                numericUpDownMarkNumber.Enabled = false;
                numericUpDownFileSize.Enabled = false;
            }
        }

        /// <summary>
        /// Selects file-size limiting. It is the third member of the exclusive-flag group alongside
        /// radioButton2 and rdbtnRecordTime.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                numericUpDownMarkNumber.Enabled = false;
                numericUpDownFileSize.Enabled = true;
                numericUpDownTimeLength.Enabled = false;
                HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsMarkNum = false;
                HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsTimeLength = false;
                HiMaxSys.CurrentDisplayConfig.FileLimitParam.IsFileSize = true;
            }
        }

        private void numericUpDownTimeLength_ValueChanged(object sender, EventArgs e)
        {
            // Stored as a double with the box's two decimal places, unlike the mark count, which
            // is truncated to int.
            HiMaxSys.CurrentDisplayConfig.FileLimitParam.LimitTimeLength = (double)numericUpDownTimeLength.Value;
        }

        private void checkBoxAutoOnline_CheckedChanged(object sender, EventArgs e)
        {
            HiMaxSys.CurrentDisplayConfig.AutoOnline.IsAutoOnLine = checkBoxAutoOnline.Checked;
        }

        private void nudGate_ValueChanged(object sender, EventArgs e)
        {
            // Gate is stored as a double with up to two decimal places, as set by
            // nudGate.DecimalPlaces.
            HiMaxSys.CurrentDisplayConfig.AutoOnline.Gate = (double)nudGate.Value;
        }
    }
}
