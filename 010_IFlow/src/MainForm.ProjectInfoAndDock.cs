/*
 * Connects the project-information panel's events to main-form handlers, shows the software
 * version in the status strip, and arranges the docked tool windows. The bind and unbind methods
 * list the same nine handlers, so a panel that is bound twice without unbinding calls each handler
 * twice per event.
 */
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FSurvey;
using FSurvey.Controls;
using FProjectTask;
using FCollector.DataStruct;

namespace IFlow
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// A null panel is skipped, so callers need not check before binding.
        /// </summary>
        private  void BindProjectInfoEvents(ProjectInfo info)
        {
            if (info != null)
            {
                info.FormClosing += ProjectInfo_FormClosing;
                info.OnProjectChange += ProjectInfo_OnProjectChange;
                info.OnOpenPDDataForm += tsmiPDData_Click;
                info.InitNewProjectAndLoading += InitAndLoadingNewProject;
                info.CloseAndDeviceConn += MainForm_OnCloseAndDeviceConn;
                info.ShowOrClosePlayForm += ShowOrClosePalyForm;
                info.CloseCurProject += CloseProjet;
                info.StopDataAutoPalying += tsbPlay_Click;
                info.RequestStopSending += StopSendingCore;
            } 
        }
        /// <summary>
        /// Must stay in step with the bind list; removing a handler that was never added does
        /// nothing in C#.
        /// </summary>
        private void UnbindProjectInfoEvents(ProjectInfo info)
        {
            if (info != null)
            {
                info.FormClosing -= ProjectInfo_FormClosing;
                info.OnProjectChange -= ProjectInfo_OnProjectChange;
                info.OnOpenPDDataForm -= tsmiPDData_Click;
                info.InitNewProjectAndLoading -= InitAndLoadingNewProject;
                info.CloseAndDeviceConn -= MainForm_OnCloseAndDeviceConn;
                info.ShowOrClosePlayForm -= ShowOrClosePalyForm;
                info.CloseCurProject -= CloseProjet;
                info.StopDataAutoPalying -= tsbPlay_Click;
                info.RequestStopSending -= StopSendingCore;
            }
        } 

        private void InitVertion()
        {
            tsslVersion.Text = IFlowSys.SoftwareVersion;  
            if (iFlowWareSetting.DeveloperMode)
            {
                tsslVersionLable.Text = "版本号:";
            }
            else
            {
                tsslVersionLable.Text = "版本号: ";
            }
        }

        #region 窗体停靠

        private void DockWindow()
        {
            // Layout is held until the final ResumeLayout, so the panes are not reflowed after
            // each Show.
            this.dockPanel1.SuspendLayout(true);
            speedContourForm.Show(dockPanel1, DockState.Document); 
            parameterForm.Show(dockPanel1, DockState.DockLeft);
            // Docking against speedContourForm.Pane needs that form shown first; the stick-ship
            // form takes the bottom 40% of that pane.
            stickShipForm.Show(speedContourForm.Pane, DockAlignment.Bottom, 0.4);
            // The profile form then takes the right half of the stick-ship pane, so this line must
            // follow the one above.
            profileForm.Show (stickShipForm.Pane, DockAlignment.Right, 0.5);
            projectInfo.Show(dockPanel1, DockState.DockRight);
            acquireControl.Show(projectInfo.Pane, DockAlignment.Bottom, 0.3);
            // The acquisition control gets its slot below the project panel but starts hidden.
            acquireControl.IsHidden = true;
            this.dockPanel1.ResumeLayout(true, true);
        }
        #endregion
    }
}
