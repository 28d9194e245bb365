/*
 * Relays edits on a settings form into flow-system state and device commands. Numeric boxes left
 * blank are reset to 0. Edge, ping and distance changes go to iflowSendCMD.SendCmd as a
 * three-digit code followed by the value as text. The Z value is stored as the task's OffsetZ,
 * divided down from feet when the current length unit is feet.
 */
using System;
using System.Windows.Forms;
using FCollector.DataStruct;

namespace ParamManager
{
    public partial class ParameterSetSenior : Form
    {
        private void cbQflow_CheckedChanged(object sender, EventArgs e)
        {
            // The IsQFlow flag and the gbFlowSet group's Enabled state are always set together, so
            // the flow settings can be edited only while the flag is on.
            if (cbQflow.Checked)
            {
                IFlowSys.IsQFlow = true;
                gbFlowSet.Enabled = true;
            }
            else
            {
                gbFlowSet.Enabled = false;
                IFlowSys.IsQFlow = false;
            }
        }

        private void numLeftDis_Validated(object sender, EventArgs e)
        {
            // Clearing the box blanks its text but leaves Value unchanged, so forcing 0 makes the
            // two agree again; the new Value may raise ValueChanged and send a command.
            if (string.IsNullOrEmpty(numLeftDis.Text))
            {
                numLeftDis.Value = 0;
                numLeftDis.Text = numLeftDis.Value.ToString();
            }
        }

        private void numRightDis_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(numRightDis.Text))
            {
                numRightDis.Value = 0;
                numRightDis.Text = numRightDis.Value.ToString();
            }
        }

        private void numPing_Validated(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(numPing.Text))
            {
                numPing.Value = 0;
                numPing.Text = numPing.Value.ToString();
            }
        }

        private void cboStartEdge_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is appended as it is, so index 1 sends "1021".
            iflowSendCMD.SendCmd("102" + cboStartEdge.SelectedIndex.ToString());
        }

        private void numPing_ValueChanged(object sender, EventArgs e)
        {
            iflowSendCMD.SendCmd("103" + numPing.Value.ToString());
        }

        private void numLeftDis_ValueChanged(object sender, EventArgs e)
        {
            // For example, 2.5 sends "101250.0", because decimal multiplication keeps the input's
            // decimal places.
            iflowSendCMD.SendCmd("101" + (numLeftDis.Value * 100).ToString());
        }

        private void numRightDis_ValueChanged(object sender, EventArgs e)
        {
            // Distance is sent scaled by 100 after its own 104 prefix, apart from the 102
            // start-bank command.
            iflowSendCMD.SendCmd("104" + (numRightDis.Value * 100).ToString());
        }

        private void numZ_ValueChanged(object sender, EventArgs e)
        {
            float z;
            decimal tempz;
            tempz = numZ.Value;
            if(IFlowSys.IFowTask.CurUnit.Lengthunit == FCollector.Functions.LengthUnit.ft)
            {
                // Dividing by 3.2808399 (feet per metre) turns 10 ft into about 3.048.
                z = (float)(tempz / 3.2808399M);
            }
            else 
            {
                z = float.Parse(tempz.ToString());
            }
            IFlowSys.IFowTask.OffsetZ = z;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
