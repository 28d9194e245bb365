using FCollector.DataStruct;
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ParamManager
{
    /// <summary>
    /// 流量设置界面：构造、初始化与确认
    /// </summary>
    public partial class ParameterSet : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The shared command set the screen edits (IFlowSys.SendCMD).
        /// </summary>
        private iFlowSendCMD iflowSendCMD;

        /// <summary>
        /// Distance to the first cell in metres.
        /// </summary>
        private float distance;

        /// <summary>
        /// Blind zone (WF_kp) and cell size (WS_kp) in metres for the working-parameter calculation.
        /// </summary>
        private SysPara paraSet = new SysPara(true);

        /// <summary>
        /// Raised by the "senior" button: the host shows the senior parameter screen.
        /// </summary>
        public Action ParaSeniorCalled;

        /// <summary>
        /// False when the last OK could not take the entered values.
        /// </summary>
        public bool IsValid = true;

        public ParameterSet()
        {
            InitializeComponent();
            iflowSendCMD = IFlowSys.SendCMD;
        }

        private void ParameterSet_Load(object sender, EventArgs e)
        {
            ParametersInitial();
        }

        /// <summary>
        /// Shows the commands of the set (and the host's current settings) in the boxes.
        /// </summary>
        public void UpdateOuterSetting()
        {
            iflowSendCMD = IFlowSys.SendCMD;
            ParametersInitial();
        }

        /// <summary>
        /// Fills the boxes from the command texts: cell count, ping interval (TP), ensemble time (TE),
        /// transducer depth (hundredths), salinity and first-cell distance. A command not yet set
        /// leaves its box as it is.
        /// </summary>
        private void ParametersInitial()
        {
            if (iflowSendCMD == null)
                return;
            if (!string.IsNullOrEmpty(iflowSendCMD.Discar))
                SetBoxValue(nudCellCount, GetNumFromCommand(iflowSendCMD.Discar));
            if (!string.IsNullOrEmpty(iflowSendCMD.SystemConfig))
                SetBoxValue(numTimeBetPings, (decimal)GetTP(iflowSendCMD.SystemConfig));
            if (!string.IsNullOrEmpty(iflowSendCMD.DataConfig))
                cboTimeOfDataArray.Text = GetTE(iflowSendCMD.DataConfig).ToString(CultureInfo.CurrentCulture);
            if (!string.IsNullOrEmpty(iflowSendCMD.Depth))
                SetBoxValue(nudTransducerDepthSet, GetNumFromCommand(iflowSendCMD.Depth) / 100m);
            decimal salinity;
            if (!string.IsNullOrEmpty(iflowSendCMD.Salinity) && decimal.TryParse(iflowSendCMD.Salinity.Replace("ES", ""), out salinity))
                SetBoxValue(nudSalinitySet, salinity);
            if (distance > 0)
                SetBoxValue(numDistance, (decimal)distance);
        }

        private static void SetBoxValue(NumericUpDown box, decimal value)
        {
            box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        /// <summary>
        /// Takes the entered values into the command set and saves them under the work mode.
        /// IsValid tells the host whether that worked.
        /// </summary>
        public void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                nudCellCount_Leave(sender, e);
                numTimeBetPings_Leave(sender, e);
                nudTransducerDepthSet_Leave(sender, e);
                nudSalinitySet_Leave(sender, e);
                SetTEValueByTimeOfDataArray();
                WriteValue(cbWorkMode.Text);
                IsValid = true;
            }
            catch (Exception)
            {
                IsValid = false;
            }
        }

        /// <summary>
        /// The number in a command text: the digits from the first digit on ("ES35" gives 35); a
        /// text without digits gives 0.
        /// </summary>
        private int GetNumFromCommand(string strCMD)
        {
            if (string.IsNullOrEmpty(strCMD))
                return 0;
            int begin = 0;
            while (begin < strCMD.Length && !char.IsDigit(strCMD[begin]))
                begin++;
            int end = begin;
            while (end < strCMD.Length && char.IsDigit(strCMD[end]))
                end++;
            int value;
            return int.TryParse(strCMD.Substring(begin, end - begin), out value) ? value : 0;
        }

        // Hidden-string lookup: the encoded strings are not in the repository and are not decoded.
        // This stand-in returns the id's own digits, which are no decoded text.
        private static string GetString(int id)
        {
            return id.ToString();
        }

        /// <summary>
        /// Working parameters from blind zone and cell size (paraSet, metres), the first-cell distance
        /// (metres, in/out) and the transmit frequency (Hz): number of cells that fit between the
        /// blind zone and the distance, the ambiguity (fuzzy) speed c² / (8·f·cell size) in m/s with
        /// c = 1500 m/s, and the distance snapped to the blind zone plus whole cells.
        /// </summary>
        private static void CalcWorkingParam(IntPtr paraIn, IntPtr pDistance, float frequency, IntPtr pCellCount, IntPtr pFuzzySpeed)
        {
            SysPara para = (SysPara)Marshal.PtrToStructure(paraIn, typeof(SysPara));
            float dist = (float)Marshal.PtrToStructure(pDistance, typeof(float));
            float cellCount = 0f;
            float fuzzySpeed = 0f;
            if (para.WS_kp > 0f)
            {
                cellCount = (float)Math.Floor((dist - para.WF_kp) / para.WS_kp);
                if (cellCount < 0f)
                    cellCount = 0f;
                if (frequency > 0f)
                    fuzzySpeed = 1500f * 1500f / (8f * frequency * para.WS_kp);
                if (cellCount > 0f)
                    dist = para.WF_kp + cellCount * para.WS_kp;
            }
            Marshal.StructureToPtr(cellCount, pCellCount, false);
            Marshal.StructureToPtr(fuzzySpeed, pFuzzySpeed, false);
            Marshal.StructureToPtr(dist, pDistance, false);
        }

        private void cboImpulseNumToWater_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Water-profile pings per ensemble.
            if (cboImpulseNumToWater.Text != "")
                iflowSendCMD.WP = "WP" + cboImpulseNumToWater.Text;
        }

        private void cboImpulseNumToWater_Leave(object sender, EventArgs e)
        {
            cboImpulseNumToWater_SelectedIndexChanged(sender, e);
        }

        private void cboImpulseNumToEarth_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Bottom-track pings per ensemble.
            if (cboImpulseNumToEarth.Text != "")
                iflowSendCMD.BP = "BP" + cboImpulseNumToEarth.Text;
        }

        private void cboImpulseNumToEarth_Leave(object sender, EventArgs e)
        {
            cboImpulseNumToEarth_SelectedIndexChanged(sender, e);
        }

        private void cboPingNumOfFifthBeam_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboPingNumOfFifthBeam.Text != "")
                iflowSendCMD.SetPingNumOfFifthBeam(cboPingNumOfFifthBeam.Text);
        }

        private void cboPingNumOfFifthBeam_Leave(object sender, EventArgs e)
        {
            cboPingNumOfFifthBeam_SelectedIndexChanged(sender, e);
        }

        private void cboCellSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cell size in centimetres (the box shows the task's length unit).
            double value;
            if (double.TryParse(cboCellSize.Text, out value))
                iflowSendCMD.WS = "WS" + Math.Round(value * IFlowSys.IFowTask.CurUnit.LenTimes * 100d).ToString(CultureInfo.InvariantCulture);
        }

        private void cboBlindRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Blank after transmit in centimetres.
            double value;
            if (double.TryParse(cboBlindRange.Text, out value))
                iflowSendCMD.WF = "WF" + Math.Round(value * IFlowSys.IFowTask.CurUnit.LenTimes * 100d).ToString(CultureInfo.InvariantCulture);
        }

        private void cboFuzzySpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ambiguity velocity in cm/s.
            double value;
            if (double.TryParse(cboFuzzySpeed.Text, out value))
                iflowSendCMD.WV = "WV" + Math.Round(value * IFlowSys.IFowTask.CurUnit.VelTimes * 100d).ToString(CultureInfo.InvariantCulture);
        }

        private void chkTransducerDepthFromSensor_CheckedChanged(object sender, EventArgs e)
        {
            // Depth from the sensor: the typed depth is not used.
            nudTransducerDepthSet.Enabled = !chkTransducerDepthFromSensor.Checked;
            txtTransducerDepthOffset.Enabled = chkTransducerDepthFromSensor.Checked;
        }
    }
}
