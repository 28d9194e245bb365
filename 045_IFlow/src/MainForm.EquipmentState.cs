/*
 * Keeps the main form's status strip and recording controls in step with state, resetting the
 * equipment icon and commands, and showing the survey line name.
 */
using System;
using System.Windows.Forms;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 复位设备状态显示，禁用记录和停止发送
        /// </summary>
        private void ResetEquipmentState()
        {
            SetToolStripItemImage(tssEquipmentState, GetNormalIcon());
            // Each command is disabled in both its menu item and toolbar button, so the two stay
            // consistent.
            tsmiRecord.Enabled = false;
            tsbRecord.Enabled = false;
            tsmiStopSend.Enabled = false;
            tsbStopSend.Enabled = false;
        }

        /// <summary>
        /// 显示当前测线名称
        /// </summary>
        private void SurveyLine_Changed(object sender, EventArgs e)
        {
            // A null survey line clears the label instead of showing a stale name.
            if (surveyLine == null)
                tssCurrentLine.Text = "";
            else
                tssCurrentLine.Text = surveyLine.FileName;
        }
    }
}
