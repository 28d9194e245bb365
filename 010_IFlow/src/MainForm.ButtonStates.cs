/*
 * Switches the main form's menu items, toolbar buttons and equipment status icon between phases,
 * starts and stops the refresh timer, and shows the current survey line's file name. Each phase
 * method sets the icon and enables a menu item together with its matching toolbar button. Only
 * ResetButtonStates disables anything, turning off both the record and the stop-send pairs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using FProjectTask;
using FReport;
using FResult;
using FSurvey;
using WeifenLuo.WinFormsUI.Docking;
using IFlow.Properties;
using Logger;

namespace IFlow
{
    public partial class MainForm : Form
    {
        void SetConnectButtonsState()
        {
            // The invalid icon is shown while the connect controls are offered, unlike the other
            // phases, which show the normal icon.
            tssEquipmentState.Image = GetInvalidIcon();
            this.tsbQuickConnect.Enabled = true;
            this.tsmiConnect.Enabled = true;
        }
        void SetRecordState()
        {
            this.tssEquipmentState.Image = (Image)GetNormalIcon();
            this.tsmiRecord.Enabled = true;
            this.tsbRecord.Enabled = true;
        }
        void SetStopSendState()
        {
            tssEquipmentState.Image = (Image)GetNormalIcon();
            tsmiStopSend.Enabled = true;
            tsbStopSend.Enabled = true;
        }
        void ResetButtonStates()
        {
            tssEquipmentState.Image = (Image)GetNormalIcon();
            tsmiRecord.Enabled = false;
            this.tsbRecord.Enabled = false;
            this.tsmiStopSend.Enabled = false;
            tsbStopSend.Enabled = false;
        }

        void InitAcquireStatus()
        {
            // The status flag is set before NotifyAcquireStatusChange so the notification carries
            // the new value.
            FCollector.DataStruct.iFlowAcquireStatue.ADCPStatus = true;
            NotifyAcquireStatusChange();
            tssEquipmentState.Image = (Image)GetNormalIcon();
        }

        void StopRefreshTimer()
        {
            // Stopping before the timer exists does nothing.
            if (srrTimer == null)
            {
                return;
            }
            srrTimer.Stop();
        }
        void RestartRefreshTimer()
        {
            if (srrTimer == null)
            {
                // InitTimer1 must leave srrTimer assigned, because Start is called on it right
                // after.
                InitTimer1();
                srrTimer.Start();
            }
            else
            {
                srrTimer.Start();
            }
        }

        private void UpdateCurrentFileLabel(object sender, EventArgs e)
        {
            if (surveyLine != null)
            {
                tssCurrentLine.Text = surveyLine.FileName;
            }
            else
            {
                tssCurrentLine.Text = "";
            }
        }

    }
}
