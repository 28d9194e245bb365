/*
 * Event handlers of the vertical fixed-point form that show and hide its docked view windows,
 * guard closing, connect devices and reopen a survey file. The views live in ViewForms, keyed by a
 * toolbar item and looked up by form name or type. Two rows of view names split the views into
 * groups that the toolbar handlers show or hide as whole sets. ToolStripMenuItem1 always shows the
 * first group and redraws all survey lines, while ToolStripMenuItem2 picks the group from 当前工作;
 * LoadingBlueWifi and ToolStripBottom_ItemClicked replace shared state on FormControl.Instence and
 * in ViewForms.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FSurveyLib;
using FSurveyLib.Enum;
using FVerticalVelocity.Views;
using FDeviceConnect;
using ShareResource;
using FCollector.Functions;
using FCollector.DataStruct;
using FCollector.Define;
using EnvirCollector.Module;
using FDeviceConnect.EnvirCollecter;
using FSurveyLib.ViewControls;
using FSurveyLib.Functions;

namespace IFlow
{
    /// <summary>
    /// 垂向定点测流
    /// </summary>
    public partial class FixedPointOfVerticalForm : Form
    {


		/// <summary>
		/// The Load handler does nothing; the form's controls are built by InitializeComponent.
		/// </summary>
		private void FixedPointOfVerticalForm_Load(object sender, EventArgs e)
		{

		}

		private void FixedPointOfStep_Velocity_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Any exception while checking or closing views is logged and swallowed, so it does
			// not cancel the close.
			try
			{
				// Closing is refused while a survey is running; setting e.Cancel keeps the form
				// open until the user leaves the measurement window.
				if (FormControl.Instence.SurveyManager != null && FormControl.Instence.SurveyManager.SurveyIsStarted)
				{
					MessageBox.Show("测量正在进行中，请先退出测量窗口。");
					e.Cancel = true;
					return;
				}
				// Each view is closed explicitly, skipping entries that are null or already
				// disposed.
				foreach (var view in ViewForms)
				{
					if (view.Value != null && !view.Value.IsDisposed)
					{
						view.Value.Close();
					}
				}
			}
			catch (Exception ex)
			{
				FCollector.Functions.LogFunction.WriteRunningErrInfo("流速垂线窗体关闭异常：", ex);

			}
		}

        private void ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
			// Every view is hidden first, so only the group shown below ends up visible.
			foreach (var x in ViewForms)
			{
				x.Value.DockHandler.Hide();
			}
			//分析整个资料
			IsReStop = true;
			// Row 0 lists the views this button shows and row 1 the ones it hides; the same table
			// is repeated in ToolStripMenuItem2_Click, so renaming a view means editing both.
			string[][] name = new string[][] {
				new string[] { "fsViewDataStatistical", "fsViewCurve", "fsViewResult", "fsViewChooseResults", "fsStatisticalSummaryView", "fsViewFixedPointSet", "fsFindFixedpointresult" },
				new string[] { "fsAllSurvey", "gpsMapControl", "fsClosedApparatus", "fsMeasurefuntion", "fsUpOrDown","fsRedomeasurement" , "fsRdpMapControl" }
			};
			for (int i = 0; i < name[0].Length; i++)
			{
				// First throws InvalidOperationException when no view has the name, so every name
				// in the table must match a loaded view.
				var a = ViewForms.First(s => s.Value.Name == name[0][i]);
				if (a.Value != null)
					try
					{
						// The view is restored to its place: Document state shows it as a tab, and
						// each auto-hide state docks it to the matching side of dockPanel1; no
						// call is made for any other state.
						if (a.Value.DockState == DockState.Document)
							a.Value.Show(dockPanel1);
						else if (a.Value.DockState == DockState.DockTopAutoHide)
							a.Value.DockTo(dockPanel1, DockStyle.Top);
						else if (a.Value.DockState == DockState.DockBottomAutoHide)
							a.Value.DockTo(dockPanel1, DockStyle.Bottom);
						else if (a.Value.DockState == DockState.DockRightAutoHide)
							a.Value.DockTo(dockPanel1, DockStyle.Right);
						else if (a.Value.DockState == DockState.DockLeftAutoHide)
							a.Value.DockTo(dockPanel1, DockStyle.Left);
					}
					catch (Exception)
					{
						// If docking throws, the view is shown in dockPanel1 as a fallback.
						a.Value.Show(dockPanel1);
					}

			}
			for (int i = 0; i < name[1].Length; i++)
			{
				var a = ViewForms.First(s => s.Value.Name == name[1][i]);
				if (a.Value != null)
					a.Value.DockHandler.Hide();

			}
			// The curve and result views are found by type, not name, and both receive every line
			// in FSurveyManager.AllSurveyLine while the waiting form is up.
			var ViewCurves = ViewForms.First(s => s.Value is fsViewCurve).Value as fsViewCurve;
			var tasks = WaitingForm.Start(ViewCurves);
			ViewCurves.ViewSurveyData(FSurveyManager.AllSurveyLine, false);
			var fsViewResult = ViewForms.First(s => s.Value is fsViewResult).Value as fsViewResult;
			fsViewResult.ViewSurveyResult(FSurveyManager.AllSurveyLine);
			WaitingForm.Stop(tasks);

		}
		/// <summary>
		/// Selects which group ToolStripMenuItem2 shows; while it keeps its initial value, that
		/// button does nothing.
		/// </summary>
		string 当前工作 = "未进行测量";
		private void ToolStripMenuItem2_Click(object sender, EventArgs e)
		{
			if (当前工作 == "未进行测量") return;

			// ToolStripMenuItem1_Click sets IsReStop to true; this handler sets it to false.
			IsReStop = false;
			foreach (var x in ViewForms)
			{
				x.Value.DockHandler.Hide();
			}
			string[][] name = new string[][] {
				new string[] { "fsViewDataStatistical", "fsViewCurve", "fsViewResult", "fsViewChooseResults", "fsStatisticalSummaryView", "fsViewFixedPointSet", "fsFindFixedpointresult" },
				new string[] { "fsAllSurvey", "gpsMapControl", "fsClosedApparatus", "fsMeasurefuntion", "fsUpOrDown","fsRedomeasurement" , "fsRdpMapControl" }
			};
			// "测量" shows row 0 and hides row 1, and "资料分析" does the reverse; any other value
			// leaves every view hidden by the loop above.
			if (当前工作 == "测量")
			{
                for (int i = 0; i < name[0].Length; i++)
                {
                    var a = ViewForms.First(s => s.Value.Name == name[0][i]);
                    if (a.Value != null)
                        try
                        {
                            if (a.Value.DockState == DockState.Document)
                                a.Value.Show(dockPanel1);
                            else if (a.Value.DockState == DockState.DockTopAutoHide)
                                a.Value.DockTo(dockPanel1, DockStyle.Top);
                            else if (a.Value.DockState == DockState.DockBottomAutoHide)
                                a.Value.DockTo(dockPanel1, DockStyle.Bottom);
                            else if (a.Value.DockState == DockState.DockRightAutoHide)
                                a.Value.DockTo(dockPanel1, DockStyle.Right);
                            else if (a.Value.DockState == DockState.DockLeftAutoHide)
                                a.Value.DockTo(dockPanel1, DockStyle.Left);
                        }
                        catch (Exception)
                        {
                            a.Value.Show(dockPanel1);
                        }

                }
                for (int i = 0; i < name[1].Length; i++)
                {
                    var a = ViewForms.First(s => s.Value.Name == name[1][i]);
                    if (a.Value != null)
                        a.Value.DockHandler.Hide();
                }
            }
            else if (当前工作 == "资料分析")
            {
                for (int i = 0; i < name[1].Length; i++)
                {
                    var a = ViewForms.First(s => s.Value.Name == name[1][i]);
                    if (a.Value != null)
                        try
                        {
                            if (a.Value.DockState == DockState.Document)
                                a.Value.Show(dockPanel1);
                            else if (a.Value.DockState == DockState.DockTopAutoHide)
                                a.Value.DockTo(dockPanel1, DockStyle.Top);
                            else if (a.Value.DockState == DockState.DockBottomAutoHide)
                                a.Value.DockTo(dockPanel1, DockStyle.Bottom);
                            else if (a.Value.DockState == DockState.DockRightAutoHide)
                                a.Value.DockTo(dockPanel1, DockStyle.Right);
                            else if (a.Value.DockState == DockState.DockLeftAutoHide)
                                a.Value.DockTo(dockPanel1, DockStyle.Left);
                        }
                        catch (Exception)
                        {
                            a.Value.Show(dockPanel1);
                        }

                }
                for (int i = 0; i < name[0].Length; i++)
                {
                    var a = ViewForms.First(s => s.Value.Name == name[0][i]);
                    if (a.Value != null)
                        a.Value.DockHandler.Hide();
                }
            }
        }
		#region CONNECT
		/// <summary>
		/// 加载蓝牙或者Wifi
		/// </summary>
		void LoadingBlueWifi(Action action, Action action1 = null)
		{
			// The fsAllSurvey view is docked back into place before the connection dialog opens,
			// using the same state-to-side rules as the toolbar handlers.
			var a = ViewForms.First(s => s.Value.Name == "fsAllSurvey");
			if (a.Value != null)
			{
				if (a.Value.DockState == DockState.Document)
					a.Value.Show(dockPanel1);
				else if (a.Value.DockState == DockState.DockTopAutoHide)
					a.Value.DockTo(dockPanel1, DockStyle.Top);
				else if (a.Value.DockState == DockState.DockBottomAutoHide)
					a.Value.DockTo(dockPanel1, DockStyle.Bottom);
				else if (a.Value.DockState == DockState.DockRightAutoHide)
					a.Value.DockTo(dockPanel1, DockStyle.Right);
				else if (a.Value.DockState == DockState.DockLeftAutoHide)
					a.Value.DockTo(dockPanel1, DockStyle.Left);
			}
			ConnectLoading connectLoading = new ConnectLoading();
			connectLoading.TopMost = true;
			// ShowDialog blocks until the dialog closes, so CommunicationMode is read only after
			// the user has chosen.
			connectLoading.ShowDialog();
			VRTKProfile vRTKProfile = null;
			// Mode 102 selects the WiFi profile; every other mode uses the Bluetooth profile.
			if (connectLoading.CommunicationMode == 102)
			{
				vRTKProfile = SettingResource.Instance().WiFiProfiles;
			}
			else
			{
				vRTKProfile = SettingResource.Instance().BlueToothProfile;

			}
			// A new FCommunicationManager replaces the shared one; action becomes its completion
			// callback, and the error callback is set only when action1 is given.
			FormControl.Instence.Communication = new FCommunicationManager();
			FormControl.Instence.Communication.IndicatorCommand_Complete = new FCommunicationManager.IndicatorCommand_CompleteHandle(action);
			if (action1 != null)
			{
				FormControl.Instence.Communication.IndicatorCommand_Err = new FCommunicationManager.IndicatorCommand_ErrHandle(action1);
			}
			// If the environment, GPS or sounder device is missing, the form switches to offline
			// collection: communication is disabled, the uplink value is set to 0 for Measuring,
			// the user is warned in red, the device set is replaced by a new FDevice, and
			// OfflineConnection runs.
			if (FormControl.Instence.SurveyDevice.Envir == null || FormControl.Instence.SurveyDevice.GPS == null || FormControl.Instence.SurveyDevice.ESounder == null)
			{
				FormControl.Instence.CommState = CommState.Disable;
				UpLinkData.SetGeneralValue(0, FCollector.Define.FDefine.UplinkVideoType.Measuring);
				Informations("请检查连接设备是否全部连接", Color.Red);
				FormControl.Instence.SurveyDevice = new FDevice();
				SetFormText("离线采集");
				OfflineConnection();
				return;
			}
		}
		/// <summary>
		/// Holds the text of the survey item last opened from the bottom toolbar.
		/// </summary>
		string filePath = "";
		private void ToolStripBottom_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Every existing view is unchecked, hidden, closed and disposed before the collection
			// is rebuilt.
			foreach (var view in ViewForms)
			{
				view.Key.Checked = false;
				view.Value.DockHandler.Hide();
				view.Value.FormClosing -= (s, args) =>
				{
					args.Cancel = false;
				};
				view.Value.Close();
				view.Value.Dispose();
			}

			// Clearing comes after the loop because changing ViewForms inside its foreach would
			// throw; InitFormsExt then supplies a new set of views.
			ViewForms.Clear();
			ViewForms = FormControl.Instence.InitFormsExt();
			// The clicked item's text is passed to OpenSurvey as the file to open, and
			// onViewSurveyData then fills the new views.
			filePath = e.ClickedItem.Text;
			OpenSurvey(e.ClickedItem.Text);
			onViewSurveyData();
			MessageBox.Show("ok");
		}

		#endregion
	}
}
