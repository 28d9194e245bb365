/*
 * Links the docking panel's sub-windows to menu items, reacts to project and survey-line changes,
 * and moves callbacks raised on other threads onto the UI thread. When the project changes,
 * InitProject builds a fresh survey line manager, disposing the old one first, and a background
 * thread then loads lines. The manager's current-line event pushes the selected line into every
 * sub-window and updates the status bar text. MenuitemForm pairs each menu item with its docked
 * window, and a checked item means that window is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FCollector.Functions;
using FDeviceDriver;
using FSurveyLib;
using WeifenLuo.WinFormsUI.Docking;

using FCollector.DataStruct;


namespace IFlow
{
	public partial class FixedPointOfVerticalForm : Form
	{
		#region Form Style Save and Load             
		private void SetfFormView()
		{
			// GetFormName returns two arrays: index 0 holds names of Document-state windows and
			// index 1 holds all others. Any menu item whose window name appears in either array
			// gets checked.
			string[][] NewForms = GetFormName(dockPanel1);
			for (int y = 0; y < NewForms.Length; y++)
			{
				for (int x = 0; x < NewForms[y].Length; x++)
				{
					List<KeyValuePair<ToolStripMenuItem, DockContent>> a2 = MenuitemForm.Where(i => i.Value.Name == NewForms[y][x]).ToList();
					a2.ForEach(i => i.Key.Checked = true);
				}
			}
		}
		public string[][] GetFormName(DockPanel dockpanel)
		{
			List<string[]> DockContentList = new List<string[]>();// 保存名字，刷新布局用
			List<string> DocumentList = new List<string>(), DockContentList2 = new List<string>();
			// Walks Contents from last to first, so names come out in reverse order; null entries
			// are skipped.
			for (int z = dockpanel.Contents.Count - 1; z >= 0; z--)
			{
				if (dockpanel.Contents[z] == null)
				{
					continue;
				}
				IDockContent dockContent = dockpanel.Contents[z];
				if (dockContent.DockHandler.DockState == DockState.Document)
				{
					DocumentList.Add(dockContent.DockHandler.Form.Name);
				}
				else
				{
					DockContentList2.Add(dockContent.DockHandler.Form.Name);
				}
			}
			// Adding order fixes index 0 as documents and index 1 as every other dock state.
			DockContentList.Add(DocumentList.ToArray());
			DockContentList.Add(DockContentList2.ToArray());
			return DockContentList.ToArray();
		}
		private void DockWindow()
		{
			// Layout is suspended so that docking several windows does not relayout after each
			// one.
			dockPanel1.SuspendLayout(true);
			fVerticalSpeedContourForm.Show(dockPanel1, DockState.Document);
			fVerticalProfileTable.Show(dockPanel1, DockState.Document);
			// Docking relative to a Pane needs that pane to exist, so the contour form must be
			// shown first. The profile form takes the bottom 0.4 of its area and is then split 0.5
			// to the right for the speed profile.
			fVerticalProfileForm.Show(fVerticalSpeedContourForm.Pane, DockAlignment.Bottom, 0.4);
			fVerticalSpeedProfileForm.Show(fVerticalProfileForm.Pane,
				DockAlignment.Right, 0.5);
			fVerticalSpeedContourForm.Activate();
			fVerticalSpeedContourForm.Focus();
			fVerticalParameterForm.Show(dockPanel1, DockState.DockLeft);
			projectInfo.Show(fVerticalParameterForm.Pane, DockAlignment.Bottom, 0.4);
			dockPanel1.ResumeLayout(true, true);
		}
		/// <summary>
		/// 菜单和窗口关联
		/// </summary>
		/// <param name="sender"></param>
		private void FormtoMenu(object sender)
		{
			List<KeyValuePair<ToolStripMenuItem, DockContent>> list =
				MenuitemForm.Where(a => a.Key == (sender as ToolStripMenuItem)).ToList();
			// Toggle: a checked item hides its window and unchecks itself; otherwise the window is
			// shown in dockPanel1 and the item is checked.
			if ((sender as ToolStripMenuItem).Checked)
			{
				list.ForEach(a => a.Value.Hide());
				(sender as ToolStripMenuItem).Checked = false;
			}
			else
			{
				list.ForEach(a => a.Value.Show(dockPanel1));
				(sender as ToolStripMenuItem).Checked = true;
			}
		}
		#endregion
		#region 进度显示 
		private void OnRecordRunningErrInfo(string loaction, Exception info)
		{
			// Off the UI thread, the arguments are copied and the call is queued with BeginInvoke,
			// returning without waiting.
			if (InvokeRequired)
			{
				string _loaction = loaction;
				Exception _info = info;
				this.BeginInvoke(new EventHandler(delegate
					{
						kernel_OnRecordRunningErrInfo(_loaction, _info);
					}));
				return;
			}
			kernel_OnRecordRunningErrInfo(loaction, info);
		}
		#endregion
		private void ProjectInfo_OnProjectChange()
		{
			InitProject();
			// InitProject runs first on the calling thread, then lines load on a background thread
			// that copies the UI cultures and will not keep the process alive.
			thread = new Thread(SurveyManagerLoadLine);
			thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			thread.IsBackground = true;
			thread.Start();
		}

		private void InitProject()
		{
			InitSurveyManager();
			projectInfo.Line = surveyManager;
		}
		private void InitSurveyManager()
		{
			// Handlers are detached before Dispose so the old manager no longer calls into this
			// form.
			if (surveyManager != null)
			{
				surveyManager.OnCurLineChange -= SurveyManager_OnCurLineChange;
				surveyManager.OnCurSurveyFileChange -= SurveyManager_OnCurSurveyFileChange;
				surveyManager.Dispose();
				DisposeIntPtr();
			}
			surveyManager = new FSurveyLineManager();
			surveyManager.OnCurLineChange += SurveyManager_OnCurLineChange;
			surveyManager.OnCurSurveyFileChange += SurveyManager_OnCurSurveyFileChange;

			// The task status is reset to gunReady only when a device exists and its analyzer is
			// in the Work state.
			if (iflowDevice != null && iflowDevice.DataAnalyzer.State == DeviceState.Work)
			{
				FCollector.DataStruct.IFlowSys.IFowTask.Init(SurveyStatusType.gunReady);
			}
			InitIntPtr();
		}
		private void SurveyManager_OnCurLineChange(FSurveyLine obj)
		{
			surveyLine = obj;
			// The sub-windows receive the line on whatever thread raised the event; only the label
			// update below is marshalled.
			fVerticalSpeedContourForm.Data(surveyLine);
			fVerticalProfileForm.Data(surveyLine);
			fVerticalSpeedProfileForm.Data(surveyLine);
			fVerticalParameterForm.Data(surveyLine);
			fVerticalProfileTable.Data(surveyLine);
			if (InvokeRequired)
			{
				// Invoke blocks until the UI thread sets the label; a null line clears it.
				this.Invoke(new System.EventHandler(delegate
				{
					if (surveyLine != null)
					{
						tssCurrentLine.Text = surveyLine.FileName;
					}
					else
					{
						tssCurrentLine.Text = "";
					}
				}));
			}
			else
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
		private void SurveyManager_OnCurSurveyFileChange(FCollector.Functions.FSurveyFile obj)
		{
			surveyFile = obj;
		}
		private void InitAndLoadingNewProject()
		{
			// An existing manager loads all lines and resets the sub-windows with the current line
			// before InitProject replaces it.
			if (this.surveyManager != null)
			{
				surveyManager.LoadAllLines();
				ResetAllSubWindowsStatus(surveyLine);
			}
			InitProject();
			surveyLine = new FSurveyLine();
			// The manager's directory is synced to the project's line file before the empty new
			// line is selected.
			if (surveyManager.fileDirectory != projectInfo.LineFile)
			{
				surveyManager.fileDirectory = projectInfo.LineFile;
			}
			surveyManager.SelectLine(surveyLine);
		}
		/// <summary>
		/// 恢复子窗口状态
		/// </summary>
		private void ResetAllSubWindowsStatus(FSurveyLine line)
		{
			fVerticalSpeedContourForm.ResetStatus(line);
			fVerticalSpeedProfileForm.ResetStatus(line);
			fVerticalProfileForm.ResetStatus(line);
			fVerticalParameterForm.ResetStatus(line);
		}
		private void SurveyManager_OnLoadingFile(int loaded, int total)
		{
			// Off the UI thread, the handler re-posts itself with the same counts through
			// BeginInvoke.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new System.EventHandler(delegate
				{
					SurveyManager_OnLoadingFile(loaded, total);
				}));
			}
		}
		private void SurveyManager_OnLoadingFileErrTip(List<string> ErrorLineList)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new System.EventHandler(delegate
					{
						SurveyManager_OnLoadingFileErrTip(ErrorLineList);
					}));
			}
		}

		#region 工具栏菜单
		/// <summary>
		/// 新建项目
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiNewProject_Click(object sender, EventArgs e)
		{
			projectInfo.newProject.PerformClick();
		}
		/// <summary>
		/// 打开项目
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiOpenProject_Click(object sender, EventArgs e)
		{
			// The File menu drop-down is closed before the project-open button is clicked, and the
			// log file is shown afterwards.
			mnsFile.HideDropDown();
			projectInfo.tsnOpenProject.PerformClick();
			ShowLogFile();
		}
		#endregion
	}
}
