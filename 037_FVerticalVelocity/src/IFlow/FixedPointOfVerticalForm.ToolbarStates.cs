/*
 * Switches the form's device-status text and toolbar/menu buttons between connect, record and
 * stop-send states, and forwards a couple of clicks to existing buttons so their handlers run.
 * Each Show method only makes its own pair of controls visible and never hides the others.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using FProjectTask;
using FSurveyLib;
using FVerticalVelocity;
using FVerticalVelocity.Properties;
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm : Form
    {
        #region 项目管理/设备连接相关事件

        //新建项目
        private void Pi_OnInitNewProjectAndLoading()
        {
            // PerformClick raises the button's Click event, so new-project setup reuses that
            // handler.
            this.projectInfo.newProject.PerformClick();
        }

        #endregion


        #region 设备连接工具条
        /// <summary>
        /// 显示连接设备按钮
        /// </summary>
        private void ShowConnectTools()
        {
            this.tssEquipmentState.Text = Resources.Dis_连接设备;
            this.tsbDeviceConnect.Visible = true;
            this.tsmiConnect.Visible = true;
        }

        /// <summary>
        /// 显示记录按钮
        /// </summary>
        private void ShowRecordTools()
        {
            // Record and stop-send states share the same status text.
            this.tssEquipmentState.Text = Resources.Dis_设备接受指令;
            this.tsmiRecord.Visible = true;
            this.tsbRecord.Visible = true;
        }

        /// <summary>
        /// 显示停止发送按钮
        /// </summary>
        private void ShowStopSendTools()
        {
            this.tssEquipmentState.Text = Resources.Dis_设备接受指令;
            this.tsmiStopSend.Visible = true;
            this.tsbStopSend.Visible = true;
        }

        private void Vertical_Click(object sender, EventArgs e)
        {
            // Simulating the toolbar click makes both entry points run one handler.
            this.tsbVertical.PerformClick();
        }
        #endregion
    }
}
