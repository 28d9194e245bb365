using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask.Properties;
using FSurveyLib;
using HCollector.DataSturct;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FProjectTask
{
	// The one-line helpers the project window's methods call that were not in the repository,
	// written after the ones beside them (ProjectInfo.CallWrappers.cs): each does what its name says on the
	// object its callers pass.
	public partial class ProjectInfo
	{
		internal static SurveyStatusType GetSurveyStatus(object task)
		{
			return ((iFlowTask)task).SurveyStatus;
		}

		internal static void SetSurveyStatus(object task, SurveyStatusType status)
		{
			((iFlowTask)task).SurveyStatus = status;
		}

		internal static void SetProjectStatus(object task, ProjectStatusType status)
		{
			((iFlowTask)task).ProjectStatus = status;
		}

		internal static void SetCurrentRefer(object task, ReferType refer)
		{
			((iFlowTask)task).CurRefer = refer;
		}

		internal static bool CreateNewFlowProject(object task, object directory, object name)
		{
			return ((iFlowTask)task).CreateNewProject((string)directory, (string)name);
		}

		/// <summary>
		/// Stops whatever the task was doing (survey or playback) before a project is closed or
		/// another one opened; the edge flag starts again from zero.
		/// </summary>
		internal static void InitializeFlowTaskState()
		{
			IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.Stop;
			IFlowSys.SetEdgeFlag = 0;
		}

		internal static void ShowMessage(object text)
		{
			MessageBox.Show((string)text);
		}

		internal static object GetCurrentLine(object manager)
		{
			return ((FSurveyLineManager)manager).CurrentLine;
		}

		internal static void SetCurrentLine(object manager, object line)
		{
			((FSurveyLineManager)manager).CurrentLine = (FSurveyLine)line;
		}

		internal static object GetSurveyLines(object manager)
		{
			return ((FSurveyLineManager)manager).Lines;
		}

		internal static bool OpenLineManagerFileWithFlag(object manager, object path, bool isMmt)
		{
			return ((FSurveyLineManager)manager).OpenFile((string)path, isMmt);
		}

		internal static bool CreateSurveyFile(object manager, object name)
		{
			return ((FSurveyLineManager)manager).CreateFile((string)name);
		}

		internal static void DisposeLineManager(object manager)
		{
			((FSurveyLineManager)manager).Dispose();
		}

		internal static void SetCurrentFlowInfo(object line, object info)
		{
			((FSurveyLine)line).CurIflowInfo = (iFlowInfo)info;
		}

		internal static object GetLineCurrentFlowInfo(object line)
		{
			return ((FSurveyLine)line).CurIflowInfo;
		}

		internal static void UpdateLineSummaryResult(object line, object info, bool isUpdateOne)
		{
			((FSurveyLine)line).UpdateSummaryResult((iFlowInfo)info, isUpdateOne);
		}

		/// <summary>
		/// The header shows the line's summary: brought up to date from the record.
		/// </summary>
		internal static void UpdateHeadInfo(object line, object info, bool isUpdateOne)
		{
			((FSurveyLine)line).UpdateSummaryResult((iFlowInfo)info, isUpdateOne);
		}

		/// <summary>
		/// Computes the record's flow data as ping pingNum of its line; false when it has none.
		/// </summary>
		internal static bool TryGetFlowData(object info, int pingNum, int endlineFlag, int lineId)
		{
			return ((iFlowInfo)info).GetIFlowData(pingNum, endlineFlag, lineId);
		}

		/// <summary>
		/// Same computation for a record put into the record tree; only records with flow data count.
		/// </summary>
		internal static bool UpdateRecordTreeView(object info, int pingNum, int endlineFlag, int lineId)
		{
			return ((iFlowInfo)info).GetIFlowData(pingNum, endlineFlag, lineId);
		}

		internal static object GetCurrentProjectPath()
		{
			return IFlowSys.CurrentProjectPath;
		}

		internal static void SetCurrentProjectPath(object path)
		{
			IFlowSys.CurrentProjectPath = (string)path;
		}

		internal static void SetHiMaxCurrentProjectPath(object path)
		{
			HiMaxSys.CurrentProjectPath = (string)path;
		}

		internal static bool IsBlankText(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		internal static object GetFileSuffix(object path)
		{
			return Path.GetExtension((string)path);
		}

		internal static void WriteRecentFileEntry(object recentFile, object path)
		{
			((RecentFile)recentFile).WriteRecentFile((string)path);
		}

		internal static void ShowFormDialog(object form)
		{
			((Form)form).ShowDialog();
		}

		internal static void InvokeOkButtonClick(object dialog, object sender, EventArgs e)
		{
			((SetupDialog)dialog).btnOk_Click(sender, e);
		}

		internal static void InvokeOnControl(object control, EventHandler handler)
		{
			((Control)control).Invoke(handler);
		}

		internal static void InvokeLoadingInfo(object handler, int value, int maximum)
		{
			((SendLoadingInfo)handler)?.Invoke(value, maximum);
		}

		internal static void SetControlLocation(object control, Point location)
		{
			((Control)control).Location = location;
		}

		internal static void SetControlHeight(object control, int height)
		{
			((Control)control).Height = height;
		}

		internal static void SetControlWidth(object control, int width)
		{
			((Control)control).Width = width;
		}

		internal static void AddControlToCollection(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}

		internal static object GetNodeText(object node)
		{
			return ((TreeNode)node).Text;
		}

		internal static Color GetBlackColor()
		{
			return Color.Black;
		}

		internal static Icon GetHydroFlowResource()
		{
			return ResourceLibrary.Properties.Resource.SLHydroFlow;
		}

		internal static string GetFontOfCurSys()
		{
			return Resources.strMicrosoftYaHei;
		}

		internal static object GetMicrosoftYaHeiFontName()
		{
			return Resources.strMicrosoftYaHei;
		}

		internal static object GetPlaybackConfigText() { return Resources.strPlaybackConfig; }
		internal static object GetFieldConfigText() { return Resources.strFieldConfig; }
		internal static object GetDataCollectText() { return Resources.strDataCollect; }
		internal static object GetStationInfoText() { return Resources.strStationInfo; }
		internal static string GetTestText() { return Resources.strTest; }
		internal static string GetNextMeasurementText() { return Resources.strNextMeasurement; }
		internal static string GetChooseMeasureFileText() { return Resources.strChooseMeasureFile; }
		internal static object GetOpenDataFailureTipText() { return Resources.strOpenDataFailureTip; }
		internal static object GetOpenDataFailText() { return Resources.strOpenDataFail; }
		internal static string GetOverwriteText() { return Resources.strOverwrite; }
		internal static string GetStringTipText() { return Resources.StringTip; }
		internal static string GetSameLineText() { return Resources.strSameLine; }
		internal static object GetPlayingBackText() { return Resources.strPlayingBack; }
	}
}

namespace FProjectTask
{
	public partial class ProjectInfo
	{
		private sealed partial class ClosureState
		{
			// Stand-in for an obfuscator runtime hook the constructor calls; it does no work for any job.
			private static void InitializeHelpers()
			{
			}
		}
	}
}

namespace FProjectTask
{
	public partial class ProjectInfo
	{
		/// <summary>
		/// Opens the survey line a tree node names (its data file name): it becomes the current
		/// line, the task takes its pending parameters, its last record becomes the current one and
		/// the display is told to show it. A name no line has does nothing.
		/// </summary>
		private void OpenLineDataByNodeInfo(object sender, TreeNodeMouseClickEventArgs e, string lineFileName)
		{
			if (surveyLineManager == null || surveyLineManager.Lines == null)
				return;
			FSurveyLine line = null;
			foreach (FSurveyLine item in surveyLineManager.Lines)
			{
				if (item.FileName == lineFileName)
				{
					line = item;
					break;
				}
			}
			if (line == null)
				return;
			SetCurrentLine(surveyLineManager, line);
			IFlowSys.IFowTask.ParaSet = (ParaSet)line.BackPara.Clone();
			if (line.DataCount > 0 && line.DataCount <= line.iFlowRecordList.Count)
			{
				SetCurrentFlowInfo(line, line.iFlowRecordList[line.DataCount - 1]);
				UpdateLineSummaryResult(line, GetLineCurrentFlowInfo(line), false);
			}
			InvokeLoadingInfo(sendLoadingInfo, 100, 100);
			ShowOrClosePlayForm?.Invoke(null, false);
			ShowOrClosePlayForm?.Invoke(line, true);
		}
	}
}
