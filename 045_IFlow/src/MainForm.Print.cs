#region

using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using FSurveyLib;
using SingleSurvey.DataStruct;
using WeifenLuo.WinFormsUI.Docking;

#endregion

namespace IFlow
{
    public partial class MainForm : Form
    {
#if REPEAT_OF_FULLER_COPY // FormStateOnHandshaked, FormStateOnSending, FormStateOnNormal, InitSurveyManager: the fuller copy in 010 MainForm.FormStates.cs is built
        private void FormStateOnHandshaked()
        {
            // Off the UI thread this method does not call itself again: it posts UpdateRecordState
            // asynchronously and returns, so that method must apply the same record-enabled state.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateRecordState));
                return;
            }

            tssEquipmentState.Image = GetNormalIcon();

            tsmiRecord.Enabled = true;
            tsbRecord.Enabled = true;
        }

        private void FormStateOnSending()
        {
            // When invoked from another thread, UpdateStopSendState is posted instead of
            // re-entering here; the two must stay in step.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateStopSendState));
                return;
            }

            tssEquipmentState.Image = GetNormalIcon();

            tsmiStopSend.Enabled = true;
            tsbStopSend.Enabled = true;
        }

        private void FormStateOnNormal()
        {
            // Cross-thread calls are handed to UpdateNormalState through BeginInvoke, which
            // returns before the controls change.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateNormalState));
                return;
            }

            tssEquipmentState.Image = GetNormalIcon();

            tsmiRecord.Enabled = false;
            tsbRecord.Enabled = false;

            tsmiStopSend.Enabled = false;
            tsbStopSend.Enabled = false;
        }

        private void InitSurveyManager()
        {
            // The old manager is detached from all three handlers before it is replaced; otherwise
            // it could still raise events into this form.
            if (surveyManager != null)
            {
                surveyManager.OnCurLineChange -=
                    SurveyManager_OnCurLineChange;
                surveyManager.OnCurSurveyFileChange -=
                    SurveyManager_OnCurSurveyFileChange;
                surveyManager.OnCurGNSSFileChange -=
                    SurveyManager_OnCurGNSSFileChange;
                ClearSurveyLines(surveyManager);
                // The handles are released here and created again by InitIntPtr at the end, so
                // each manager gets its own set.
                DisposeIntPtr();
            }

            surveyManager = new FSurveyLineManager();

            surveyManager.OnCurLineChange +=
                SurveyManager_OnCurLineChange;
            surveyManager.OnCurSurveyFileChange +=
                SurveyManager_OnCurSurveyFileChange;
            surveyManager.OnCurGNSSFileChange +=
                SurveyManager_OnCurGNSSFileChange;

            if (iflowDevice != null)
            {
                // The Surveying status is set again only when the connected device reports the GPS
                // port state.
                if (iflowDevice.DataAnalyzer.PortCom ==
                    DeviceState.GPS)
                    SetTaskSurveyStatus(IFlowSys.IFowTask,
                                        SurveyStatusType.Surveying);
            }

            InitIntPtr();
        }
#endif

        private void Print(bool printDirectly, object content)
        {
            var Grid = content as BaseGridViewer;
            var Graph = content as BaseGraphViewer;

            // Content that is neither a grid viewer nor a graph viewer produces a message box; a
            // null grid or null bitmap returns without one.
            if (Grid == null && Graph == null)
            {
                MessageBoxEx.Show("打印的内容无效！");
                return;
            }

            // Grids take priority, so content that is both kinds prints as a grid.
            if (Grid != null)
            {
                var dataGV = Grid.GetPrintData();
                if (dataGV == null)
                {
                    return;
                }

                // When printDirectly is true it prints at once; false opens a preview.
                if (printDirectly)
                {
                    printer.PrintTarget(dataGV);
                }
                else
                {
                    PreviewGridPrint(printer, dataGV);
                }
                return;
            }

            var bt = Graph.GetPrintImage();

            if (bt == null)
            {
                return;
            }

            if (printDirectly)
            {
                printer.PrintTarget(bt);
            }
            else
            {
                printer.PrintPreviewTarget(bt);
            }
        }

#if REPEAT_OF_FULLER_COPY // FormtoMenu, YawForm_FormClosing, surveyForm_YawEvent, FloatPanelShow: the fuller copy in 010 MainForm.FormStates.cs is built
        private void FormtoMenu(object sender)
        {
            // The sender must be a ToolStripMenuItem, because its Name is read without a null
            // check.
            var menuItem = sender as ToolStripMenuItem;

            var matched = MenuitemForm.Where(x => x.Key.Name == menuItem.Name)
                .ToList();

            // The Checked mark toggles the visibility of every form whose key shares the item's
            // Name.
            if (menuItem.Checked)
            {
                matched.ForEach(kvp => kvp.Value.Hide());
                menuItem.Checked = false;
                return;
            }

            matched.ForEach(kvp => kvp.Value.Show(dockPanel1));
            menuItem.Checked = true;
        }

        private void YawForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            yawForm.Hide();
            // Closing is cancelled so that the yaw window is only hidden and can be shown again.
            e.Cancel = true;
        }

        private void surveyForm_YawEvent(YawData sender)
        {
            if (yawForm == null) return;

            yawForm.BoatHeading = sender.BoatHeading;
            yawForm.StartDistance = sender.StartDistance;
            yawForm.CurrentDistance = sender.CurrentDistance;
            yawForm.PLineHeading = sender.PLineHeading;
            yawForm.AngleOffset = sender.AngleOffset;
            yawForm.EndDistance = sender.EndDistance;
        }

        private void FloatPanelShow(DockContent dockForm)
        {
            var point = new Point();

            // Centring uses the main form's outer size, so a 1000-wide form and a 400-wide panel
            // give X = 300.
            point.X = (Width - dockForm.Width) / 2;
            point.Y = (Height - dockForm.Height) / 2;

            dockForm.Show(dockPanel1, new Rectangle(
                point,
                dockForm.Size));

            dockForm.DockState = DockState.Float;
        }
#endif
    }
}
