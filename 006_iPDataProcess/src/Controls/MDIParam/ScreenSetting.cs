/*
 * Dialog that shows a ParaSetting's filter, correlation, estimate, bad-line and three-beam values
 * as controls and writes the edits back. The parameterized constructor loads the values into the
 * controls, and GetSetting maps the controls back onto a caller's ParaSetting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using iPCollector.DataStruct;

namespace iPDataProcess.Controls.MDIParam
{
    public partial class ScreenSetting : Form
    {
        private ParaSetting ParaSet;
        public ScreenSetting()
        {
            InitializeComponent();
        }
        public ScreenSetting(ParaSetting paraSet) : this()
        {
            ParaSet = paraSet;
            // Only a three-element DepthFilter is loaded; otherwise the three checkboxes keep
            // their designer state.
            if (ParaSet.DepthFilter != null && ParaSet.DepthFilter.Length == 3)
            {
                cbWeightDepth.Checked = ParaSet.DepthFilter[0] == 1;
                cbFiliter.Checked = ParaSet.DepthFilter[1] == 1;
                cbBtmFiliter.Checked = ParaSet.DepthFilter[2] == 1;
            }
            // Clamped to the control's range because an out-of-range Value throws, so a LowCorr of
            // 300 shows as 255.
            numLowCor.Value = Math.Max(numLowCor.Minimum, Math.Min(numLowCor.Maximum, ParaSet.LowCorr));
            numBtmCorr.Value = Math.Max(numBtmCorr.Minimum, Math.Min(numBtmCorr.Maximum, ParaSet.LowCorrBtm));
            rdoIsEstimate.Checked = ParaSet.IsEstimate == 1;
            rdoUnEstimate.Checked = ParaSet.IsEstimate != 1;
            rdoBottomDepth.Checked = ParaSet.Badline == 0;
            rdoRiverBottomDepth.Checked = ParaSet.Badline == 1;
            // Any Badline other than 0 or 1 selects this button, and GetSetting then saves it as
            // 2.
            rdoMaxBottom.Checked = ParaSet.Badline != 0 && ParaSet.Badline != 1;
            // Inverted flag: ThreeBeam 0 means checked.
            cbxThreeBeam.Checked = ParaSet.ThreeBeam == 0;
        }
        public void GetSetting(ref ParaSetting ParaSet)
        {
            // Always yields three flags in the order weight, filter, bottom filter.
            List<int> Arr = new List<int>();
            if (cbWeightDepth.Checked)
                Arr.Add(1);
            else
                Arr.Add(0);
            if (cbFiliter.Checked)
                Arr.Add(1);
            else
                Arr.Add(0);
            if (cbBtmFiliter.Checked)
                Arr.Add(1);
            else
                Arr.Add(0);
            ParaSet.LowCorr = Convert.ToInt32(numLowCor.Value);
            ParaSet.LowCorrBtm = Convert.ToInt32(numBtmCorr.Value);
            ParaSet.DepthFilter = Arr.ToArray();
            ParaSet.IsEstimate = rdoIsEstimate.Checked ? (byte)1 : (byte)0;
            ParaSet.Badline = rdoBottomDepth.Checked ? (byte)0 : rdoRiverBottomDepth.Checked ? (byte)1 : (byte)2;
            ParaSet.ThreeBeam = cbxThreeBeam.Checked ? (byte)0 : (byte)1;
        }
    }
}
