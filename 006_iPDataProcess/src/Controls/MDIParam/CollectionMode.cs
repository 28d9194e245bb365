/*
 * Dialog that copies a ParaSetting into radio buttons, a checkbox and a numeric range, and writes
 * the user's choices back through GetSetting. The GNSS control-point group is enabled only while
 * rbGo is checked, and checking rbSeaBed switches to fixed-point collection.
 */
using System;
using System.Windows.Forms;

namespace iPDataProcess.Controls.MDIParam
{
    /// <summary>
    /// 数据采集方式设置
    /// </summary>
    public partial class CollectionMode : Form
    {
        private iPCollector.DataStruct.ParaSetting ParaSet;

        public CollectionMode()
        {
            InitializeComponent();
        }

        public CollectionMode(iPCollector.DataStruct.ParaSetting paraSet) : this()
        {
            ParaSet = paraSet;
            rbSurface.Checked = ParaSet.InsDisType == 0;
            rbSeaBed.Checked = ParaSet.InsDisType != 0;
            // Runs after the seabed lines, so stored DataColWay wins over the
            // seabed-forces-fixed-point rule.
            rbGo.Checked = ParaSet.DataColWay == 0;
            rbFixedPoint.Checked = ParaSet.DataColWay != 0;
            cbxCtrlPoint.Checked = ParaSet.UseCtrlPoint;
            // NumericUpDown.Value throws outside Minimum..Maximum, so a stored range beyond
            // Maximum loads as Maximum.
            numCtrlRange.Value = System.Math.Max(numCtrlRange.Minimum, System.Math.Min(numCtrlRange.Maximum, (decimal)ParaSet.CtrlRange));
            // rbGo_CheckedChanged never fires when rbGo stays unchecked, so fixed-point mode needs
            // this call to disable the group.
            UpdateCtrlPointStatus();
        }

        public void GetSetting(ref iPCollector.DataStruct.ParaSetting ParaSet)
        {
            // Any nonzero InsDisType read in comes back as 1.
            ParaSet.InsDisType = rbSurface.Checked ? 0 : 1;

            ParaSet.UseCtrlPoint = cbxCtrlPoint.Checked;

            ParaSet.CtrlRange = (float)numCtrlRange.Value;

            ParaSet.DataColWay = rbGo.Checked ? 0 : 1;
        }

        private void UpdateCtrlPointStatus()
        {
            if (rbGo.Checked)
            {
                this.gbxGNSSCtrlPoint.Enabled = true;
            }
            else
            {
                this.gbxGNSSCtrlPoint.Enabled = false;
            }
        }

        private void rbGo_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCtrlPointStatus();
        }

        private void rbSeaBed_CheckedChanged(object sender, EventArgs e)
        {
            if(rbSeaBed.Checked)
            {
                this.rbFixedPoint.Checked = true;
            }
        }
    }
}
