/*
 * Rebuilds the serial output objects from port settings, toggles docked windows from menu items,
 * and opens a project file before loading its survey lines on a background thread. It also
 * provides static helpers that take plain object arguments and cast them to docking, WinForms,
 * device or project types before calling them; a wrong argument type throws InvalidCastException.
 * UpdateOutputDeviceSetting indexes outDataPorts and OutputDevice with the same counter, so
 * OutputDevice must be at least as long as outDataPorts. FileOpen runs in a fixed order: split the
 * path into shared IFlowSys fields, check the name, load the task or project file, fall back to
 * listing data files when no lines were read, then InitProject, ProjectChange and the completion
 * action.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using System.Collections.Generic;

using WeifenLuo.WinFormsUI.Docking;
using iHCollector.DataStruct;
using iHCollector.Functions;

using iHCollector.Controls;
using solviRio;
using solviRio.SystemSet;
using solteRio;
using solteRio.DataPut;
using iHDataProcess;
using solteRio.Connect;
using solteRioDriver;
using System.IO.Ports;

namespace iFlow_H 
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// For each port index, an existing output object is detached from both data events and
		/// cleared before it is dropped, so a rebuilt object never sits beside a stale
		/// subscription. An enabled port then gets a fresh object with its port name and baud rate,
		/// and a disabled port is left with a null entry.
		/// </summary>
		private void UpdateOutputDeviceSetting()
        {
        	//更新数据输出设备
        	for (int i = 0; i < outDataPorts.Length;i++)
            {
            	//根据输出设备状态，是否开启
            	if (outDataPorts[i].status)
            	{
            		//确定协议处理对象是否存在
            		if (OutputDevice[i] != null)
            		{
            			//解除委托绑定
            			SendPD19Datas -= OutputDevice[i].WriteDataToPort;
            			
            			// Both events are unhooked whichever one the object was bound to; removing
            			// a handler that was never added leaves the event unchanged.
            			SendPD23Datas -= OutputDevice[i].WriteDataToPort;
            			
            			ClearQuadatiaOutput(OutputDevice[i]);
            			
            			//删除ADCP协议处理对象
            			OutputDevice[i] = null;
            		}
            		
            		// Created for every enabled port, even when neither output flag below is set;
            		// such an object is then fed by neither event.
            		OutputDevice[i] = new QuadatiaHIFlow_Output();
            		
            		//设置连接的端口名称
            		SetPortName(OutputDevice[i], outDataPorts[i].outPort.PortName);
            		
            		//设置连接的端口波特率
            		SetBaudRate(OutputDevice[i], outDataPorts[i].outPort.BaudRate);
            		
            		//绑定委托
            		if (outDataPorts[i].outData[(string)GetResourceString(5832)])  //绑定使用委托SendPD19Datas的事件
            		{
            			SendPD19Datas += OutputDevice[i].WriteDataToPort;
            		}
            		
            		// The two flags are checked separately, so one object can receive data from
            		// both events.
            		if (outDataPorts[i].outData[(string)GetResourceString(5844)]) //绑定使用委托SendPD23Datas的事件
            		{
            			SendPD23Datas += OutputDevice[i].WriteDataToPort;
            		}
            	}
            	else  //端口关闭
            	{
            		// Same teardown as the enabled branch, without creating a replacement.
            		if (OutputDevice[i] != null)
            		{
            			//解除委托绑定
            			SendPD19Datas -= OutputDevice[i].WriteDataToPort;
            			
            			SendPD23Datas -= OutputDevice[i].WriteDataToPort;
            			
            			ClearQuadatiaOutput(OutputDevice[i]);
            			
            			//删除ADCP协议处理对象
            			OutputDevice[i] = null;
            		}
            	}                      	
            }
        }     
		
		/// <summary>
		/// The check state of the sender menu item decides the action. If it is checked, every
		/// matching dock content is hidden and the check is cleared; otherwise each match is shown
		/// and the item is checked, so the check mark follows the windows' visibility.
		/// </summary>
		void FormtoMenu(object sender)
		{
			DockMenuClosure closure = new DockMenuClosure();
			closure.sender = sender;
			closure.Owner = this;
			// Collected into a list so List.ForEach can apply the hide or show step to every pair
			// whose menu item matches the sender.
			List<KeyValuePair<ToolStripMenuItem, DockContent>> menuisvisable = 
				MenuitemForm.Where(closure.MatchesSender)
				.ToList();
			if(IsMenuItemChecked(closure.sender as ToolStripMenuItem)){
				menuisvisable.ForEach(DelegateCache.Instance.HideDockContent);
				(closure.sender as ToolStripMenuItem).Checked = false;
			}else{
				menuisvisable.ForEach(closure.ShowDock);
				(closure.sender as ToolStripMenuItem).Checked = true;
			}
		}
		
		void FileOpen(string filepath)
		{
			string args = "",filename="";
			try
			{
				// Any exception while splitting the path is shown and ends the open before
				// anything is loaded; fields assigned before the failing call keep their new
				// values.
				args = (string)GetDirectoryName(filepath);
				filename = (string)GetFileNameStem(filepath);
				FCollector.DataStruct.IFlowSys.CurProjectPath = filepath;
				FCollector.DataStruct.IFlowSys.CurrentData = (string)GetFileSuffix(filepath);
			}
			catch(Exception ex) 
			{
				ShowMessage(ex.ToString());
				return;
			}
			char[] m = (char[])GetInvalidFileNameChars();
			// An empty file stem, or one containing any character from the invalid file-name set,
			// stops the open with a message.
			if(AreStringsEqual(filename,"") || IndexOfAnyInvalidChar(filename,m)>=0)
			{
				ShowMessage(GetInvalidSymbolString());
				return;
			}
			
			// Maps each survey line file path to its VelParam. It is filled only by
			// ReadProjectFile or by the fallback below, and is then handed to the loading thread.
			Dictionary<string, VelParam> prLineVel = new Dictionary<string, VelParam>();
			SetCustomCommand(FCollector.DataStruct.IFlowSys.SendCMD, new string[0]);
			
			// The extension picks the loader. The first resource string loads task parameters from
			// the file, and the second builds a ConfigXML and reads line settings into prLineVel.
			// Any other extension loads neither, so prLineVel stays empty and the fallback
			// supplies the lines.
			if(AreStringsEqual(GetFileExtension(filepath),GetResourceString(2988)))
			{
				LoadTaskParam(FCollector.DataStruct.IFlowSys.IFowTask, filepath);
			}
			else if(AreStringsEqual(GetFileExtension(filepath),GetResourceString(3000)))
			{
		        iHCollector.DataStruct.iHFlowSys.ProjectConfig = new iHCollector.DataStruct.pgmDataStruct.ConfigXML(filepath);
		        iHCollector.DataStruct.iHFlowSys.ProjectConfig.ReadProjectFile(args,ref prLineVel);
			}
			// The current project path gets the directory, while CurProjectPath above keeps the
			// full file path.
			SetCurrentProjectPath(args);
			
			//工程数据检测
			if(GetVelParamCount(prLineVel)==0)
			{
				FileInfo[] fs = null;
				// For the matching data type, the opened file itself is the only line. Otherwise
				// the directory is searched with a pattern: three matching files give three
				// entries.
				if(AreStringsEqual(FCollector.DataStruct.IFlowSys.CurrentData,GetResourceString(2976)))
				{
					fs = new FileInfo[]{ new FileInfo(FCollector.DataStruct.IFlowSys.CurProjectPath) };
				}
				else
				{
					fs = (FileInfo[])GetFiles2(new DirectoryInfo(args), GetResourceString(5856));
				}
				
				// With no files there is nothing to load, so the method returns before
				// InitProject. Task or project settings read above stay loaded.
				if(fs.Length==0)
				{
					ShowMessage(GetNoFileString());
					return;
				}
				
				// One VelParam instance is used for every file added below. It takes the project's
				// settings for a config file and the constructor's values otherwise.
				VelParam vel = new VelParam(true);
				if(AreStringsEqual(GetFileExtension(filepath),GetResourceString(3000)))
				{
					iHCollector.DataStruct.iHFlowSys.ProjectConfig.GetParamConfig(ref vel);
				}
				foreach(FileInfo f in fs)
				{
					// Keys are full paths, so the loader receives absolute file names.
					prLineVel.Add((string)GetFullName(f),vel);
				}
			}
			
			// Runs before ProjectChange, so the survey and line managers are set up before the
			// loading thread starts.
			InitProject();
			//ProjectChange
			ProjectChange(prLineVel);
			// Runs right after the thread starts, without waiting for the survey files to finish
			// loading.
			ShowProjectName();
			
			//load project
			FCollector.DataStruct.IFlowSys.OpenFileInitPath = filepath;
			SetSurveyStatus(FCollector.DataStruct.IFlowSys.IFowTask, FCollector.Functions.SurveyStatusType.LoadOtherProject);
			
			// The action is read once into a local, so the null check and the call see the same
			// value. It runs on this thread, not on the loading thread.
			Action action = completionAction;
			if(action!=null){
				InvokeAction(action);
			}
		}
		
		/// <summary>
		/// Starts the loading workflow on a new thread that carries the form and line map in a
		/// closure. The caller's culture and UI culture are copied over so formatting and resource
		/// lookups match the UI thread. The thread is a background thread, so it does not keep the
		/// process alive on exit. The thread field holds only the most recently started one.
		/// </summary>
		private void ProjectChange( Dictionary<string, VelParam> lines)
		{
			// 新建工程			
			SurveyLoadClosure closure = new SurveyLoadClosure();
			closure.Form = this;
			closure.lines = lines;
			thread = new Thread(closure.LoadSurveyFilesWorkflow);
			thread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			thread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
			thread.IsBackground = true;			
			thread.Start();
		}
		
		void SurveyManager_OnLoadingFile(int arg1, int arg2)
		{		
		}
	
		void InitProject()
		{
			InitSurveyManager();
			// 子窗体数据设置
			SetProjectLineManager(projectInfo,surveyManager);
		}
		
		/// <summary>
		/// If either argument is null, Delegate.Combine returns the other; both must share a
		/// delegate type.
		/// </summary>
		internal static object CombineDelegates(object first, object second)
		{
			return Delegate.Combine((Delegate)first, (Delegate)second);
		}
		
		/// <summary>
		/// Delegate.Remove removes the last matching invocation list. It returns the source
		/// unchanged when there is no match and null when nothing remains.
		/// </summary>
		internal static object RemoveDelegate(object source, object value)
		{
			return Delegate.Remove((Delegate)source, (Delegate)value);
		}
		
		internal static object GetStartupPath()
		{
			return Application.StartupPath;
		}
		
		/// <summary>
		/// Looks up a string by integer index in the shared string table; callers cast the result
		/// to string.
		/// </summary>
		internal static object GetResourceString(int index)
		{
			return ResourceHelpers.StringTable.GetString(index);
		}
		
		internal static object ConcatStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}
		
		internal static void StartLogging()
		{
			FCollector.Functions.LogFunction.StartLog();
		}
		
		internal static bool LoadDeviceParameters(object task, object path)
		{
			return ((FCollector.Functions.iFlowTask)task).LoadDeviceParam((string)path);
		}
		
		internal static bool SaveDeviceParameters(object task, object path)
		{
			return ((FCollector.Functions.iFlowTask)task).SaveDeviceParam((string)path);
		}
		
		internal static void SetControlVisible(object control, bool visible)
		{
			((Control)control).Visible = visible;
		}
		
		internal static object GetCurrentProjectPath()
		{
			return FCollector.DataStruct.IFlowSys.CurrentProjectPath;
		}
		
		internal static void SetItemText(object item, object text)
		{
			((ToolStripItem)item).Text = (string)text;
		}
		
		internal static object GetItemText(object item)
		{
			return ((ToolStripItem)item).Text;
		}
		
		internal static void StartDeviceLog(object path)
		{
			iHCollector.Functions.HLogFunction.StartLog((string)path);
		}
		
		internal static void SetItemEnabled(object item, bool enabled)
		{
			((ToolStripItem)item).Enabled = enabled;
		}
		
		internal static void SetMenuItemChecked(object item, bool isChecked)
		{
			((ToolStripMenuItem)item).Checked = isChecked;
		}
		
		/// <summary>
		/// Pair with ResumePanelLayout so layout work is batched between the two calls.
		/// </summary>
		internal static void SuspendPanelLayout(object panel, bool allWindows)
		{
			((DockPanel)panel).SuspendLayout(allWindows);
		}
		
		internal static void ShowContentInPanel(object content, object panel, DockState state)
		{
			((DockContent)content).Show((DockPanel)panel, state);
		}
		
		internal static object GetContentPane(object content)
		{
			return ((DockContent)content).Pane;
		}
		
		internal static void ShowContentInPane(object content, object pane, DockAlignment alignment, double proportion)
		{
			((DockContent)content).Show((DockPane)pane, alignment, proportion);
		}
		
		internal static object GetContentDockPanel(object content)
		{
			return ((DockContent)content).DockPanel;
		}
		
		internal static void SetDockLeftPortion(object panel, double portion)
		{
			((DockPanel)panel).DockLeftPortion = portion;
		}
		
		internal static void SetContentHidden(object content, bool hidden)
		{
			((DockContent)content).IsHidden = hidden;
		}
		
		internal static void ActivateContent(object content)
		{
			((DockContent)content).Activate();
		}
		
		internal static void BringControlToFront(object control)
		{
			((Control)control).BringToFront();
		}
		
		internal static void ResumePanelLayout(object panel, bool performLayout, bool allWindows)
		{
			((DockPanel)panel).ResumeLayout(performLayout, allWindows);
		}
		
		internal static void SetContentPane(object content, object pane)
		{
			((DockContent)content).PanelPane = (DockPane)pane;
		}
		
		internal static bool IsContentHidden(object content)
		{
			return ((DockContent)content).IsHidden;
		}
		
		internal static object GetPanelContents(object panel)
		{
			return ((DockPanel)panel).Contents;
		}
		
		internal static int GetContentCount(object contents)
		{
			return ((DockContentCollection)contents).Count;
		}
		
		internal static object GetContentAt(object contents, int index)
		{
			return ((DockContentCollection)contents)[index];
		}
		
		/// <summary>
		/// The handler exposes hidden state and the hosted form for any IDockContent, not only
		/// DockContent.
		/// </summary>
		internal static object GetContentHandler(object content)
		{
			return ((IDockContent)content).DockHandler;
		}
		
		internal static bool IsHandlerHidden(object handler)
		{
			return ((DockContentHandler)handler).IsHidden;
		}
		
		internal static object GetHandlerForm(object handler)
		{
			return ((DockContentHandler)handler).Form;
		}
		
		internal static object GetControlName(object control)
		{
			return ((Control)control).Name;
		}
		
		/// <summary>
		/// ToArray copies the elements into a new array, so later list changes do not affect it.
		/// </summary>
		internal static object ListToStringArray(object list)
		{
			return ((List<string>)list).ToArray();
		}
		
		internal static object ListToStringArrayArray(object list)
		{
			return ((List<string[]>)list).ToArray();
		}
		
		internal static void RefreshTimeSeriesDock(object form)
		{
			((solviRio.TimeSeriesForm)form).DockWindowRefresh();
		}
		
		internal static DialogResult ShowFormDialog(object form)
		{
			return ((Form)form).ShowDialog();
		}
		
		internal static object GetDeviceAdcp(object form)
		{
			return ((solteRio.Connect.DeviceConnectForm)form).ADCP;
		}
		
		/// <summary>
		/// The handler must be an HPD0Info.GetNewPD0DataHandle, or the cast throws.
		/// </summary>
		internal static void RemoveGetNewPD0Handler(object info, object handler)
		{
			((iHCollector.DataStruct.HPD0Info)info).GetNewPD0Data -= (iHCollector.DataStruct.HPD0Info.GetNewPD0DataHandle)handler;
		}
		
		internal static void AddGetNewPD0Handler(object info, object handler)
		{
			((iHCollector.DataStruct.HPD0Info)info).GetNewPD0Data += (iHCollector.DataStruct.HPD0Info.GetNewPD0DataHandle)handler;
		}
		
		internal static HDeviceState GetProtocolState(object protocol)
		{
			return ((ProtocolH_IFlow)protocol).State;
		}
		
		internal static void SetProtocolState(object protocol, HDeviceState state)
		{
			((ProtocolH_IFlow)protocol).State = state;
		}
		
		/// <summary>
		/// Calls the OK button's click handler directly, running its logic without a user click.
		/// </summary>
		internal static void ClickSaveFileOk(object form, object sender, object args)
		{
			((solviRio.SystemSet.SummaryForm)form).btOK_Click(sender, (EventArgs)args);
		}
		
		/// <summary>
		/// A null argument throws NullReferenceException, which is why FileOpen checks for null
		/// before calling.
		/// </summary>
		internal static void InvokeAction(object action)
		{
			((Action)action)();
		}
	}	
}
