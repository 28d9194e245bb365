/*
 * Handles MainForm's device, survey and keyboard events and keeps the toolbar, status strip and
 * docked view windows in step with them. Device state changes are moved onto the UI thread, and
 * the status icon and buttons are then set from the protocol's current state. Creating a project
 * builds the survey manager and runs the init workflow on a background thread. A change of current
 * line is passed to every view form and subscribes to that line's ping updates, which drive the
 * ping counter. Shortcut keys act as menu clicks and are bound only while the form is active and
 * UseHotKey is set from the ini file.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using iHCollector;
using iHCollector.Controls;
using iHCollector.DataStruct;
using iHCollector.Functions;
using solteRio;
using solteRio.TestSet;
using solteRioDriver;
using solviRio;
using solviRio.SystemSet;
using WeifenLuo.WinFormsUI.Docking;
using HSurveyLine = iHCollector.Controls.HSurveyLine;

namespace iFlow_H
{
	public partial class MainForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
			// The clicked item's position in its parent menu is used as the index into
			// historyFilePathArr, so the menu and the array must stay in the same order; the third
			// item reads historyFilePathArr[2].
			int historyFileIdx = toolStripMenuItem.GetCurrentParent().Items.IndexOf(toolStripMenuItem);
			if (File.Exists(historyFilePathArr[historyFileIdx]))
			{
				FileOpen(historyFilePathArr[historyFileIdx]);
			}
			else
			{
				// A missing file is dropped from both the menu and historyFilePathArr, so later
				// items keep matching their paths in the array.
				this.tsmOpenProject.DropDownItems.RemoveAt(historyFileIdx);
				historyFilePathArr = historyFilePathArr.Where((p, i) => i != historyFileIdx).ToArray();
				MessageBox.Show((string)GetErrorFileText());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DataAnalyzer_OnStateChange(HDeviceState state)
		{
			// State events may arrive on a non-UI thread. BeginInvoke queues the update without
			// blocking the thread that raised the event.
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler(delegate
				{
					updateConnectStatus(state);
				}));
			}
			else
			{
				updateConnectStatus(state);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void updateConnectStatus(HDeviceState state)
		{
			// The icon and buttons follow the state read back from the device's DataAnalyzer, not
			// the state argument passed in.
			HDeviceState hDeviceState = GetProtocolState(adcpDevice.DataAnalyzer);
			// Disconnected or ConnectFailed shows the invalid icon and Muting shows the warning
			// icon, and both enable Connect. Any other state shows the normal icon and enables
			// Stop. No branch disables a button.
			if (hDeviceState == HDeviceState.Disconnected || hDeviceState == HDeviceState.ConnectFailed)
			{
				this.tssDeviceStatus.Image = (System.Drawing.Image)GetInvalidImage();
				this.tsConnect.Enabled = true;
			}
			else if (hDeviceState == HDeviceState.Muting)
			{
				this.tssDeviceStatus.Image = (System.Drawing.Image)GetWarnImage();
				this.tsConnect.Enabled = true;
			}
			else
			{
				this.tssDeviceStatus.Image = (System.Drawing.Image)GetNormalImage();
				this.tsbStop.Enabled = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MainForm_ProjectCreateCompleted(bool obj)
		{
			// The survey manager is created first because SetProjectLineManager is handed the new
			// instance.
			InitSurveyManager();
			SetProjectLineManager(projectInfo, surveyManager);
			// The init workflow runs off the UI thread, and the thread is kept in the thread
			// field. Copying both cultures keeps its localized text and number formats the same as
			// the UI. IsBackground lets the process exit without waiting for it.
			thread = new Thread(delegate()
			{
				RunProjectInitWorkflow(obj);
			});
			thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			thread.IsBackground = true;
			thread.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SurveyManager_OnCurSurveyFileChange(HSurveyFile obj)
		{
			// The new survey file is attached to the line held in surveyLine, which
			// SurveyManager_OnCurLineChange sets.
			surveyLine.Surveyfile = obj;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SurveyManager_OnCurLineChange(HSurveyLine obj)
		{
			// Every view form gets the same line, even when it is null. Only a non-null line is
			// subscribed to for ping index changes.
			this.surveyLine = obj;
			SetSpeedContourLine(this.speedContourForm, this.surveyLine);
			NotifyProfileTableLineChange(this.profileTableForm, this.surveyLine);
			NotifyEchoLineChange(this.echoForm, this.surveyLine);
			NotifyParameterLineChange(this.parameterForm, this.surveyLine);
			NotifyInstantSpeedLineChange(this.instantSpeedForm, this.surveyLine);
			NotifyDepthLineChange(this.depthForm, this.surveyLine);
			NotifyFlowDataLineChange(this.flowDataForm, this.surveyLine);
			NotifyTimeVelocityLineChange(this.timeVelForm, this.surveyLine);
			NotifyMonitorLineChanged(this.monitorForm, this.surveyLine);
			NotifyVelocityLineChanged(this.velocityVectorForm, this.surveyLine);
			NotifyPd19LineChanged(this.showPD19Data, this.surveyLine);
			NotifyTimeSeriesLineChanged(this.timeSeriesForm, this.surveyLine);
			if (this.surveyLine != null)
			{
				this.surveyLine.OnCurHflowInfoChange += SurveyLine_OnCurHflowInfoChange;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SurveyLine_OnCurHflowInfoChange(object sender)
		{
			// Events whose sender is not an HSurveyLine are ignored.
			HSurveyLine hSurveyLine = sender as HSurveyLine;
			if (hSurveyLine == null)
			{
				return;
			}
			// Once the form has a handle, Invoke runs the label update on the UI thread and blocks
			// until it is done. Before that, the text is set directly. The counter is one-based:
			// m_CurIndex 0 shows "1".
			if (IsHandleCreated)
			{
				Invoke(new EventHandler(delegate
				{
					this.tsbPingNum.Text = (hSurveyLine.m_CurIndex + 1).ToString();
				}));
			}
			else
			{
				this.tsbPingNum.Text = (hSurveyLine.m_CurIndex + 1).ToString();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RegisterAndBindHotKey()
		{
			// Add and Subtract are the numeric keypad keys and are bound to tsbNext and tsbLast.
			this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.F1, Keys.None), F1_OnHotKey);
			this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.F5, Keys.None), F5_OnHotKey);
			this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.F6, Keys.None), F6_OnHotKey);
			this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.W, Keys.Control), Ctrl_W_OnHotKey);
			this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.O, Keys.Control), Ctrl_O_OnHotKey);
			this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.P, Keys.Control), Ctrl_P_OnHotKey);
			this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.Add, Keys.None), Add_OnHotKey);
			this.hotkey.RegisterHotKey(new HotKey.KeyItem(Keys.Subtract, Keys.None), Subtract_OnHotKey);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UnRegisterAndBindHotKey()
		{
			// Each unregister call uses the same key and handler as its register call so that each
			// binding is matched and removed.
			this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.F1, Keys.None), F1_OnHotKey);
			this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.F5, Keys.None), F5_OnHotKey);
			this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.F6, Keys.None), F6_OnHotKey);
			this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.W, Keys.Control), Ctrl_W_OnHotKey);
			this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.O, Keys.Control), Ctrl_O_OnHotKey);
			this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.P, Keys.Control), Ctrl_P_OnHotKey);
			this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.Add, Keys.None), Add_OnHotKey);
			this.hotkey.UnRegisterHotKey(new HotKey.KeyItem(Keys.Subtract, Keys.None), Subtract_OnHotKey);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void F1_OnHotKey(object sender, EventArgs e)
		{
			// Each hotkey handler calls PerformClick on a menu or toolbar item, so a shortcut runs
			// the same Click handler as a mouse click.
			tsmUserGuide.PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void F5_OnHotKey(object sender, EventArgs e)
		{
			tsmStart.PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void F6_OnHotKey(object sender, EventArgs e)
		{
			tsmStop.PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Ctrl_W_OnHotKey(object sender, EventArgs e)
		{
			tsmNewProject.PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Ctrl_O_OnHotKey(object sender, EventArgs e)
		{
			tsmOpenProject.PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Ctrl_P_OnHotKey(object sender, EventArgs e)
		{
			tsmiPrintPreview.PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Add_OnHotKey(object sender, EventArgs e)
		{
			tsbNext.PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Subtract_OnHotKey(object sender, EventArgs e)
		{
			tsbLast.PerformClick();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GettingHotKeySetInfos()
		{
			// A missing UseHotKey entry reads as "False", so hotkeys stay off unless the ini file
			// enables them.
			if (!Global.IniFileOperation.ReadValue(ConfigClass.getDefaultIniSection(), "UseHotKey", "False").ToBoolean())
			{
				iHFlowSys.UseHotKey = false;
			}
			else
			{
				iHFlowSys.UseHotKey = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MainForm_Deactivate(object sender, EventArgs e)
		{
			if (iHFlowSys.UseHotKey)
			{
				// Hotkeys are released while the form is inactive so the keys reach other windows,
				// and MainForm_Activated binds them again.
				UnRegisterAndBindHotKey();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MainForm_Activated(object sender, EventArgs e)
		{
			if (iHFlowSys.UseHotKey)
			{
				RegisterAndBindHotKey();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmDeviceUpgrade_MouseDown(object sender, MouseEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmDeviceUpgrade_Click(object sender, EventArgs e)
		{
			// An upgrade needs a device and no survey in progress; otherwise a message is shown
			// and nothing opens. The upgrade dialog is modal and receives the current device.
			if (adcpDevice == null)
			{
				MessageBox.Show(GetPleaseSetComText());
				return;
			}
			if (GetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask) == FCollector.Functions.SurveyStatusType.Survey)
			{
				MessageBox.Show(GetWorkingNotOperateText());
				return;
			}
			UpgradeDeviceForm form = new UpgradeDeviceForm(adcpDevice);
			form.ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmDepth_Click(object sender, EventArgs e)
		{
			// The view menu items pass themselves to FormtoMenu, which works out from the sender
			// which view to act on.
			FormtoMenu(sender);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmFlow_Click(object sender, EventArgs e)
		{
			FormtoMenu(sender);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmDefault_Click(object sender, EventArgs e)
		{
			// The default layout docks the windows before SetfFormView applies the view settings.
			DockWindow();
			SetfFormView();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmTimeVel_Click(object sender, EventArgs e)
		{
			FormtoMenu(sender);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tsmiTimeSeries_Click(object sender, EventArgs e)
		{
			FormtoMenu(sender);
		}
	}
}
