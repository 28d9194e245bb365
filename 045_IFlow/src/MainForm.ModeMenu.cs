using FCollector;
using FCollector.Controls;
using FCollector.DataStruct;
using FProjectTask;
using FReport;
using FSurvey;
using FSurveyLib;
using PlanLine;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using PrintService = iHCollector.Functions.PrintService;
using PrintSettings = FReport.Functions.PrintSettings;

namespace IFlow
{
	/// <summary>
	/// MainForm 的摘要说明。
	/// </summary>
	public partial class MainForm : System.Windows.Forms.Form
	{
		#region 窗口
		#region 按钮

		/// <summary>
		/// 检查更新
		/// </summary>
		private void tsmiUpdateCheck_Click(object sender, System.EventArgs e)
		{
			string CheckUpdatePath = null;
			CheckUpdatePath = Marshal.PtrToStringAnsi(CheckUpdateCore.GetModuleFileNameA(CheckUpdateCore.GetCurrentModule(), CheckUpdateCore.MAXCHARSIZE));
			// When the module path returns nothing that exists, the check ends quietly with no
			// message.
			if (!CheckUpdatePath.FileOrDirectoryExists())
			{
				return;
			}
			Process ps = new Process();
			try
			{
				string arg = "";
				#region 1022
				// Russian and English each use their own argument string; every other language
				// uses the default one.
				switch (IFlowSys.CurrentLanguage)
				{
					case Languages.RusSian:
						{
							arg = IFlowStringRes.MainForm_UpdateCheckCmd_r;
							break;
						}
					case Languages.English:
						{
							arg = IFlowStringRes.MainForm_UpdateCheckCmd_e;
							break;
						}
					default:
						{
							arg = IFlowStringRes.MainForm_UpdateCheckCmd;
							break;
						}
				}
				#endregion

				ProcessStartInfo pro = new ProcessStartInfo(CheckUpdatePath, arg);
				ps.StartInfo = pro;
				ps.Start();
			}
			finally
			{
				// Disposing the Process object only frees the local handle; the started updater
				// keeps running.
				ps.Dispose();
			}
		}

		/// <summary>
		/// 更新软件开发者模式
		/// </summary>
		private void UpdateSorftwareDeveloperMode()
		{
			string DeviceDriverPath = null;
			string IFlowSimulatorPath = null;
			Application.DoEvents();
			resetMainWindows();
			// The status handler runs with the current task status so the menus match the layout
			// rebuilt by resetMainWindows.
			IFowTask_OnSurveyStatusChange(IFlowSys.IFowTask.SurveyStatus);
			DeviceDriverPath = Path.GetDirectoryName(Marshal.PtrToStringAnsi(CheckUpdateCore.GetModuleFileNameA(CheckUpdateCore.GetCurrentModule(), CheckUpdateCore.MAXCHARSIZE)));
			// In developer mode the simulator key file is written next to the module path, and the
			// directory is created first when it is missing; outside developer mode the file is
			// deleted if it exists, so the mode switch shows up as that file being present or
			// absent.
			if (iFlowWareSetting.DeveloperMode)
			{
				if (!DeviceDriverPath.FileOrDirectoryExists())
				{
					Directory.CreateDirectory(DeviceDriverPath);
				}
				CreateDeveloperKey(Path.Combine(DeviceDriverPath, IFlowStringRes.iFlowSimulator));
			}
			else if (DeviceDriverPath.FileOrDirectoryExists())
			{
				IFlowSimulatorPath = Path.Combine(DeviceDriverPath, IFlowStringRes.iFlowSimulator);
				if (IFlowSimulatorPath.FileOrDirectoryExists())
				{
					File.Delete(IFlowSimulatorPath);
				}
			}
		}

		/// <summary>
		/// 打印预览
		/// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiPrintPreview_Click, tsmiFlowTable_Click, FlowResult_FormClosed: the fuller copy in 010 MainForm.RecordAndHelpMenu.cs is built
		private void tsmiPrintPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
				printPreviewDialog.Document = printdocument;
				printdocument.DefaultPageSettings.Margins = ((PrintSettings)GetPrintSettingsInstance()).PrintDocumentForAll.DefaultPageSettings.Margins;
				printdocument.DefaultPageSettings.Landscape = true;
				printdocument.DefaultPageSettings.PaperSize = ((PrintSettings)GetPrintSettingsInstance()).PrintDocumentForAll.DefaultPageSettings.PaperSize;
				printdocument.OriginAtMargins = ((PrintSettings)GetPrintSettingsInstance()).PrintDocumentForAll.OriginAtMargins;
				// Removing the handler before adding it keeps exactly one subscription, since this
				// method runs on every preview and the document is shared; without the removal
				// each preview would draw every page once more.
				printdocument.PrintPage -= printDocumentForAll_PrintPage;
				printdocument.PrintPage += printDocumentForAll_PrintPage;

				// The first ToolStrip of the built-in preview dialog is its toolbar, and its first
				// item is the stock print button, which is hidden and replaced at index 0 by a
				// button that prints through PrintResultReport; the export button then takes index
				// 1.
				ToolStrip toolStrip = printPreviewDialog.Controls.OfType<ToolStrip>().First();
				toolStrip.Items[0].Visible = false;
				ToolStripButton printButton = new ToolStripButton();
				printButton.Image = GetPrintImage2();
				printButton.ToolTipText = GetPrintText();
				printButton.Click += PrintResultReport;
				toolStrip.Items.Insert(0, printButton);
				ToolStripButton exportButton = new ToolStripButton();
				exportButton.Image = GetSaveFileImage();
				exportButton.ToolTipText = GetExportTipText();
				exportButton.Click += Export;
				toolStrip.Items.Insert(1, exportButton);

				printPreviewDialog.Text = GetFlowReportPreviewText();
				printPreviewDialog.ShowIcon = false;

				// The scan runs from the last content back to the first. A floating content that
				// can take focus wins at once and ends the loop, while an activated docked content
				// only sets activeContent and the scan goes on, so a floating window further
				// toward the front can still replace it.
				for (int i = dockPanel1.Contents.Count - 1; i >= 0; i--)
				{
					if (dockPanel1.Contents[i] is DockContent dockContent)
					{
						if (dockContent.DockState == DockState.Float && dockContent.CanFocus)
						{
							activeContent = dockContent;
							break;
						}
						if (dockContent.DockHandler.IsActivated)
						{
							activeContent = dockContent;
						}
					}
				}
				printPreviewDialog.FormClosing += printPreviewDialog_FormClosing;

				// Only the five table captions swap in a document built from their grid; any other
				// content keeps the shared print document set up above.
				if (activeContent != null)
				{
					PrintService printService = new PrintService();
					GetViewData getViewData = new GetViewData();
					string strName = activeContent.Name;
					// 当前选择的内容为数据表
					if (strName == IFlowStringRes.PingTableCaption)
					{
						printPreviewDialog.Document = printService.PrintDataTableContent(
							getViewData.GetViewDataGridView(singlePingTableForm.dataViewer1));
					}
					else if (strName == IFlowStringRes.GPSTableCaption)
					{
						printPreviewDialog.Document = printService.PrintDataTableContent(
							getViewData.GetViewDataGridView(gpsTableForm.dataViewer1));
					}
					else if (strName == IFlowStringRes.DotTableCaption)
					{
						printPreviewDialog.Document = printService.PrintDataTableContent(
							getViewData.GetViewDataGridView(sequentialForm.dataViewer1));
					}
					else if (strName == IFlowStringRes.WaterProfileGridViewCaption)
					{
						printPreviewDialog.Document = printService.PrintDataTableContent(
							getViewData.GetViewDataGridView(profileAverageForm.dataViewer1));
					}
					else if (strName == IFlowStringRes.FlowTableCaption)
					{
						printPreviewDialog.Document = printService.PrintDataTableContent(
							getViewData.GetViewDataGridView(rateOfFlowTable.dataViewer1));
					}
				}

				// Contour, project and navigation windows are never previewed; each of them gets
				// its own message in the last branch instead.
				if (activeContent != null
					&& activeContent.Name != IFlowStringRes.ADCPContourCaption
					&& activeContent.Name != IFlowStringRes.ProjectFormCaption
					&& activeContent.Name != IFlowStringRes.NavigationFormCaption)
				{
					printPreviewDialog.WindowState = FormWindowState.Maximized;
					printPreviewDialog.ShowDialog();
				}
				else if (activeContent == null || activeContent.Name == "")
				{
					FMessageBox.Show(GetUnselectedPrintWindowsMessage());
				}
				else
				{
					string strInfo = activeContent.Name;
					if (strInfo == IFlowStringRes.ADCPContourCaption)
					{
						FMessageBox.Show(GetUnsupportedParamPrintMessage());
					}
					else if (strInfo == IFlowStringRes.ProjectFormCaption)
					{
						FMessageBox.Show(GetUnsupportProjectFormPrintText());
					}
					else if (strInfo == IFlowStringRes.NavigationFormCaption)
					{
						FMessageBox.Show(GetUnsupportNavigationFormPrintText());
					}
				}
			}
			catch (Exception ex)
			{
				string nameSpace = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
				string reflectedTypeName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
				string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
				string strMethodDescription = nameSpace + ":" + reflectedTypeName + ":" + methodName;
				// Errors are reported only through SendCurRunnningErrInfo; when no handler is set
				// the exception is dropped and the preview just does not open.
				IFlowSys.SendCurRunnningErrInfo?.Invoke(strMethodDescription, ex);
			}
		}

		/// <summary>
		/// 流量表
		/// </summary>
		private void tsmiFlowTable_Click(object sender, System.EventArgs e)
		{
			// Only one flow result window exists at a time; the FormClosed handler clears the
			// field so the next click opens a fresh one.
			if (flowResult == null)
			{
				flowResult = new FlowResult(surveyManager);
				flowResult.StartPosition = FormStartPosition.CenterScreen;
				flowResult.Show();
				flowResult.Owner = this;
				flowResult.FormClosed += FlowResult_FormClosed;
			}
		}

		private void FlowResult_FormClosed(object sender, FormClosedEventArgs e)
		{
			flowResult = null;
		}
#endif
		/// <summary>
		/// 通用模式
		/// </summary>
		private void tsmiCommonMode_Click(object sender, System.EventArgs e)
		{
			// Window mode closes every MDI child before LoadWindow rebuilds the layout, so no
			// child stays open from the earlier layout.
			modeFlag = 0;
			if (this.MdiChildren.Length != 0)
			{
				Form[] mdiChildren = this.MdiChildren;
				for (int i = 0; i < mdiChildren.Length; i++)
				{
					mdiChildren[i].Close();
				}
			}
			dockPanel1.Visible = false;
			this.IsMdiContainer = true;
			LoadWindow();
		}
		/// <summary>
		/// 还原
		/// </summary>
		private void DockClose()
		{
			Form DockForm;

			if (dockPanel1.Contents.Count != 0)
			{
				// Only the first docked content is checked, and it is closed only when it is the
				// contour window.
				DockForm = dockPanel1.Contents[0] as Form;
				if (DockForm.Name == IFlowStringRes.ADCPContourCaption)
				{
					DockForm.Close();
				}
			}
		}

		/// <summary>
		/// 停靠模式
		/// </summary>
		private void tsmiDockMode_Click(object sender, System.EventArgs e)
		{
			DockClose();
			modeFlag = 1;
			dockPanel1.Visible = true;
			// The scroll minimum is reset to zero so no scroll area left from window mode stays in
			// place once the dock panel fills the form.
			this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.IsMdiContainer = true;
			DockWindow();
		}
		/// <summary>
		/// 新建 —— 工程
		/// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiNewProject_Click: the fuller copy in 010 MainForm.ModeAndAssistMenus.cs is built
		private void tsmiNewProject_Click(object sender, System.EventArgs e)
		{
			projectInfo.newProject.PerformClick();
		}
#endif
		/// <summary>
		/// 规划断面
		/// </summary>
		private void tsmiPlanLine_Click(object sender, System.EventArgs e)
		{
			// Line planning needs an open project; without a project path the user is told and
			// nothing opens.
			if (GetCurrentProjectPath() == null)
			{
				FMessageBox.Show((string)GetCheckProjectText());
				return;
			}
			PlanLine.PlanLineFormContainer pl = new PlanLineFormContainer();
			pl.Owner = this;
			pl.Text = this.Text;
			pl.Icon = this.Icon;
			pl.Show();
		}
		#endregion
		#endregion
	}
}
