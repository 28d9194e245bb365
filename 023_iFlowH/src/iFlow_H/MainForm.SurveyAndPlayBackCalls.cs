/*
 * Gathers static adapters that let the main window's survey and playback code work through untyped
 * object references. Most cast their arguments to a concrete type and forward to one member,
 * property, framework call or resource string. Passing an object of another type throws
 * InvalidCastException at the cast. No method keeps state; each returns straight from what it
 * wraps, so the order of calls is left to the callers. They cover device and ADP/PD0 data, survey
 * and average files, line and status handling, dialogs, timers, toolbar and recent-file menus,
 * thread culture, and telling the view forms about a line change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

using iHCollector;
using solviRio;
using solviRio.SystemSet;
using solteRio;
using QUADATIA.CommunicationLibrary;
using HCollector.FunctionClass;
using FCollector.Functions;
using iHDataProcess;
using iHCollector.DataStruct;
using System.Threading;
using iHCollector.Controls;
using solteRioDriver;
using solteRio.Connect;
using solteRio.DataPut;
using FCollector.DataStruct;
using HCollector;

namespace iFlow_H
{
    public partial class MainForm : Form
    {
        internal static object ReadWaterLevel(object connectForm)
        {
            // The WaterLevel value comes back boxed as object, so callers must cast or unbox it to
            // use it.
            return ((DeviceConnectForm)connectForm).WaterLevel;
        }

        internal static object GetOutDataPorts(object setting)
        {
            return ((SerialOutputSetting)setting).OutDataPorts;
        }

        /// <summary>
        /// Accepts any object implementing IDisposable; a null target throws NullReferenceException
        /// instead of being skipped.
        /// </summary>
        internal static void DisposeObject(object target)
        {
            ((IDisposable)target).Dispose();
        }

        internal static object CloneAdpInfo(object adpInfo)
        {
            // The result of ADPInfo.Clone is returned as object, so it has to be cast back to be
            // used.
            return ((ADPInfo)adpInfo).Clone();
        }

        internal static bool AreDateTimesEqual(DateTime first, DateTime second)
        {
            // DateTime equality compares ticks only and ignores Kind, so a local and a UTC value
            // with the same ticks count as equal.
            return first == second;
        }

        internal static object GetPd0VariableLeader(object pd0Info)
        {
            return ((HPD0Info)pd0Info).PD0VariableLeader;
        }

        internal static DateTime GetRtcTime(object leader)
        {
            // Reads RTCTime from a leader that must be an ADPDS_Fix_VariableLeader for the cast to
            // succeed.
            return ((ADPDS_Fix_VariableLeader)leader).RTCTime;
        }

        internal static bool IsTimeNotLater(DateTime first, DateTime second)
        {
            // Inclusive comparison: two equal times give true, and only a first time strictly
            // after the second gives false.
            return first <= second;
        }

        internal static bool AreDateTimesDifferent(DateTime first, DateTime second)
        {
            // Always the negation of AreDateTimesEqual for the same pair, under the same tick-only
            // comparison.
            return first != second;
        }

        internal static bool AreStringsDifferent(object first, object second)
        {
            // Both are cast to string before !=, so contents are compared, not references. Two
            // nulls compare equal, and null against any non-null string compares different.
            return (string)first != (string)second;
        }

        internal static object GetOriginalData(object adpInfo)
        {
            return ((ADPInfo)adpInfo).OriData;
        }

        internal static int GetPinNumber(object adpInfo)
        {
            return ((ADPInfo)adpInfo).PinNum;
        }

        internal static bool WriteSurveyFileWithFlag(object surveyFile, object data, byte flag)
        {
            // Overload that passes an extra flag byte to HSurveyFile.Write and returns its bool
            // unchanged; WriteSurveyFile is the form without the flag.
            return ((HSurveyFile)surveyFile).Write((byte[])data, flag);
        }

        internal static int GetHpd0InfoCount(object list)
        {
            // Only a List<HPD0Info> passes this cast; a List<HFlowInfo> throws here and needs
            // GetFlowInfoCount instead.
            return ((List<HPD0Info>)list).Count;
        }

        internal static void ClearHpd0InfoList(object list)
        {
            ((List<HPD0Info>)list).Clear();
        }

        internal static bool ReadFlowData(object flowInfo, int index, VelParam param)
        {
            // The VelParam argument is typed, so only flowInfo is cast; index and param reach
            // GetIHFlowData unchanged and its success flag is returned.
            return ((HFlowInfo)flowInfo).GetIHFlowData(index, param);
        }

        internal static int GetBuilderLength(object builder)
        {
            // Length counts chars in the builder, not bytes.
            return ((StringBuilder)builder).Length;
        }

        internal static object GetCurrentHResultData(object flowInfo)
        {
            return ((HFlowInfo)flowInfo).CurHResultData;
        }

        internal static object BuildAverageFileHead(object averageFunction, object lineName, object flowInfo, object startText, object endText)
        {
            // The three text arguments are cast to string; a null passes the cast and reaches
            // GetAVGFileHead as null.
            return ((iHCollector.Functions.AverageFunction)averageFunction).GetAVGFileHead((string)lineName, (HFlowInfo)flowInfo, (string)startText, (string)endText);
        }

        internal static object AppendText(object builder, object text)
        {
            // StringBuilder.Append returns the same builder it changed, so the result can be
            // chained or ignored.
            return ((StringBuilder)builder).Append((string)text);
        }

        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }

        internal static object ReplaceText(object builder, object oldValue, object newValue, int startIndex, int count)
        {
            // Replacement is limited to the range startIndex to startIndex+count-1. For example,
            // startIndex 0 with count equal to GetBuilderLength covers the whole current text. A
            // range outside the builder throws ArgumentOutOfRangeException.
            return ((StringBuilder)builder).Replace((string)oldValue, (string)newValue, startIndex, count);
        }

        internal static object BuildAverageFileBody(object averageFunction, object flowInfo)
        {
            return ((iHCollector.Functions.AverageFunction)averageFunction).GetAVGFileBody((HFlowInfo)flowInfo);
        }

        internal static void SaveFileData(object dataProcess, object fileName, object head, object body)
        {
            ((HDataProcess)dataProcess).FileDataSave((string)fileName, (string)head, (string)body);
        }

        internal static void AddFlowInfoToLine(object line, object flowInfo)
        {
            ((HSurveyLine)line).Add((HFlowInfo)flowInfo);
        }

        internal static object CloneFlowInfo(object flowInfo)
        {
            return ((HFlowInfo)flowInfo).Clone();
        }

        /// <summary>
        /// Assigns the given reference itself; no copy is taken here.
        /// </summary>
        internal static void SetCurrentFlowInfo(object line, object flowInfo)
        {
            ((HSurveyLine)line).CurHflowInfo = (HFlowInfo)flowInfo;
        }

        internal static bool RefreshLineInterface(object line)
        {
            return ((HSurveyLine)line).RefreshInterface();
        }

        internal static bool WriteSurveyFile(object surveyFile, object data)
        {
            // Writes the byte array without a flag byte and returns Write's result as is.
            return ((HSurveyFile)surveyFile).Write((byte[])data);
        }

        internal static object GetAsciiEncoding()
        {
            // ASCII decoding turns each byte above 127 into '?', so DecodeBytes loses any
            // non-ASCII content.
            return Encoding.ASCII;
        }

        internal static object DecodeBytes(object encoding, object data)
        {
            return ((Encoding)encoding).GetString((byte[])data);
        }

        internal static void SetNmeaData(object line, object nmeaData)
        {
            ((HSurveyLine)line).NMEAData = (string)nmeaData;
        }

        internal static void InvokeSendSerialPortData(object sender, object data)
        {
            ((SendSerialPortDatas)sender).Invoke((byte[])data);
        }

        internal static DateTime GetCurrentDateTime()
        {
            // Local wall-clock time, not UTC.
            return DateTime.Now;
        }

        internal static object GetLines(object lineManager)
        {
            return ((HSurveyLineManager)lineManager).Lines;
        }

        internal static bool CreateLineFile(object lineManager, object fileName, int mode)
        {
            // The int mode is passed to CreateFile unchanged, and its bool result is returned to
            // the caller.
            return ((HSurveyLineManager)lineManager).CreateFile((string)fileName, mode);
        }

        internal static object GetCreateFailedText()
        {
            return iFlowH.Properties.Resources.strCreatFailed;
        }

        internal static DialogResult ShowMessage(object text)
        {
            // Text-only overload: the box shows an OK button and no caption, and blocks until
            // closed.
            return MessageBox.Show((string)text);
        }

        internal static object GetManagerFailedText()
        {
            return iFlowH.Properties.Resources.strMangerFailed;
        }

        internal static object GetLevelTipsText()
        {
            return iFlowH.Properties.Resources.strLevelTips;
        }

        internal static object GetReceiverComm(object receiver)
        {
            // The receiver must be the generic ReceiveEx closed over ProtocolH_IFlow and HPD0Info;
            // another generic argument fails the cast.
            return ((ReceiveEx<ProtocolH_IFlow, HPD0Info>)receiver).Comm;
        }

        /// <summary>
        /// Paired with StopProtocolSending. Both cast the communication to ICommunication, such as
        /// the one read by GetReceiverComm.
        /// </summary>
        internal static void SetProtocolSending(object protocol, object communication)
        {
            ((ProtocolH_IFlow)protocol).SetSending((ICommunication)communication);
        }

        internal static object GetCurrentLine(object lineManager)
        {
            return ((HSurveyLineManager)lineManager).CurrentLine;
        }

        internal static void SetCurrentParam(object line, VelParam param)
        {
            ((HSurveyLine)line).CurParam = param;
        }

        internal static void SetSurveyStatus(object task, SurveyStatusType status)
        {
            ((iFlowTask)task).SurveyStatus = status;
        }

        internal static object GetStopSendText()
        {
            return iFlowH.Properties.Resources.strIsStopSend;
        }

        internal static object GetStopTipText()
        {
            return iFlowH.Properties.Resources.strStopTip;
        }

        internal static DialogResult ShowMessageWithOptions(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        internal static void CloseBinaryFile(object binaryFile)
        {
            ((CBinaryFile)binaryFile).Close();
        }

        internal static void StopProtocolSending(object protocol, object communication)
        {
            ((ProtocolH_IFlow)protocol).StopSending((ICommunication)communication);
        }

        internal static void SleepThread(int milliseconds)
        {
            // Blocks whichever thread calls it, including the UI thread, for the full number of
            // milliseconds.
            Thread.Sleep(milliseconds);
        }

        internal static void SetToolStripItemVisible(object item, bool visible)
        {
            ((ToolStripItem)item).Visible = visible;
        }

        internal static SurveyStatusType GetSurveyStatus(object task)
        {
            return ((iFlowTask)task).SurveyStatus;
        }

        internal static object GetPlayingBackTipText()
        {
            return iFlowH.Properties.Resources.strPlayingBackTip;
        }

        internal static object GetTipsText()
        {
            return iFlowH.Properties.Resources.strTips;
        }

        internal static void SetCurrentLine(object lineManager, object line)
        {
            ((HSurveyLineManager)lineManager).CurrentLine = (HSurveyLine)line;
        }

        internal static void HideDropDownMenu(object item)
        {
            ((ToolStripDropDownItem)item).HideDropDown();
        }

        internal static void SetInitialDirectory(object dialog, object directory)
        {
            ((FileDialog)dialog).InitialDirectory = (string)directory;
        }

        internal static void SetFileFilter(object dialog, object filter)
        {
            ((FileDialog)dialog).Filter = (string)filter;
        }

        internal static void SetRestoreDirectory(object dialog, bool restore)
        {
            ((FileDialog)dialog).RestoreDirectory = restore;
        }

        internal static DialogResult ShowCommonDialog(object dialog)
        {
            // Modal: returns only after the dialog closes. GetSelectedFileName gives the chosen
            // path once this reports OK.
            return ((CommonDialog)dialog).ShowDialog();
        }

        internal static object GetSelectedFileName(object dialog)
        {
            return ((FileDialog)dialog).FileName;
        }

        internal static void PerformItemClick(object item)
        {
            ((ToolStripItem)item).PerformClick();
        }

        internal static int GetFlowInfoCount(object list)
        {
            return ((List<HFlowInfo>)list).Count;
        }

        internal static object GetPlayImage()
        {
            return iFlowH.Properties.Resources.play2;
        }

        internal static void SetToolStripItemImage(object item, object image)
        {
            ((ToolStripItem)item).Image = (Image)image;
        }

        internal static void StopTimer(object timer)
        {
            ((System.Windows.Forms.Timer)timer).Stop();
        }

        internal static object GetPauseImage()
        {
            return iFlowH.Properties.Resources.pause;
        }

        internal static void StartTimer(object timer)
        {
            ((System.Windows.Forms.Timer)timer).Start();
        }

        internal static void SetTimerEnabled(object timer, bool enabled)
        {
            ((System.Windows.Forms.Timer)timer).Enabled = enabled;
        }

        internal static int GetTrackBarValue(object trackBar)
        {
            // TrackBar.Value always lies between the control's Minimum and Maximum.
            return ((TrackBar)trackBar).Value;
        }

        internal static void SetTimerInterval(object timer, int interval)
        {
            ((System.Windows.Forms.Timer)timer).Interval = interval;
        }

        internal static void SetControlToolTip(object toolTip, object control, object caption)
        {
            ((ToolTip)toolTip).SetToolTip((Control)control, (string)caption);
        }

        internal static void SaveRecentFile(object recentFile, object fileName)
        {
            ((RecentFile)recentFile).WriteRecentFile((string)fileName);
        }

        internal static object GetRecentFileList(object recentFile)
        {
            return ((RecentFile)recentFile).GetFileStringList();
        }

        internal static object GetDropDownItems(object item)
        {
            return ((ToolStripDropDownItem)item).DropDownItems;
        }

        internal static int GetArrangedElementCount(object collection)
        {
            // ToolStripItemCollection derives from ArrangedElementCollection, so the DropDownItems
            // returned by GetDropDownItems can be counted here.
            return ((System.Windows.Forms.Layout.ArrangedElementCollection)collection).Count;
        }

        internal static void RemoveItemAt(object collection, int index)
        {
            ((ToolStripItemCollection)collection).RemoveAt(index);
        }

        internal static object GetFileNameOnly(object path)
        {
            // Keeps only the part after the last directory separator, e.g. "C:\data\line1.bin"
            // gives "line1.bin".
            return Path.GetFileName((string)path);
        }

        internal static void SetToolStripItemTag(object item, object tag)
        {
            ((ToolStripItem)item).Tag = tag;
        }

        internal static void AddClickHandler(object item, object handler)
        {
            ((ToolStripItem)item).Click += (EventHandler)handler;
        }

        internal static int AddToolStripItem(object collection, object item)
        {
            // Returns the index the new item was placed at in the collection.
            return ((ToolStripItemCollection)collection).Add((ToolStripItem)item);
        }

        internal static object GetCurrentParentItem(object item)
        {
            return ((ToolStripItem)item).GetCurrentParent();
        }

        internal static object GetToolStripItems(object toolStrip)
        {
            return ((ToolStrip)toolStrip).Items;
        }

        internal static int GetToolStripItemIndex(object collection, object item)
        {
            // Returns -1 when the item is not in the collection.
            return ((ToolStripItemCollection)collection).IndexOf((ToolStripItem)item);
        }

        internal static bool FileExists(object path)
        {
            // Returns false rather than throwing for a null or empty path.
            return File.Exists((string)path);
        }

        internal static object GetErrorFileText()
        {
            return iFlowH.Properties.Resources.strErrorFile;
        }

        internal static bool IsInvokeRequired(object control)
        {
            // True when the caller is not on the thread that created the control, meaning updates
            // must be marshalled with BeginControlInvoke.
            return ((Control)control).InvokeRequired;
        }

        internal static object BeginControlInvoke(object control, object method)
        {
            // Queues the delegate on the control's thread and returns its IAsyncResult at once
            // without waiting.
            return ((Control)control).BeginInvoke((Delegate)method);
        }

        internal static object GetInvalidImage()
        {
            return iFlowH.Properties.Resources.InValid;
        }

        internal static object GetWarnImage()
        {
            return iFlowH.Properties.Resources.Warn;
        }

        internal static object GetNormalImage()
        {
            return iFlowH.Properties.Resources.Normal;
        }

        internal static void SetProjectLineManager(object projectInfo, object lineManager)
        {
            ((ProjectInfo)projectInfo).SetLineManager((HSurveyLineManager)lineManager);
        }

        internal static object GetCurrentThread()
        {
            return Thread.CurrentThread;
        }

        internal static object GetCurrentUICulture(object thread)
        {
            return ((Thread)thread).CurrentUICulture;
        }

        internal static void SetCurrentUICulture(object thread, object culture)
        {
            ((Thread)thread).CurrentUICulture = (System.Globalization.CultureInfo)culture;
        }

        internal static object GetCurrentCulture(object thread)
        {
            return ((Thread)thread).CurrentCulture;
        }

        internal static void SetCurrentCulture(object thread, object culture)
        {
            ((Thread)thread).CurrentCulture = (System.Globalization.CultureInfo)culture;
        }

        internal static void SetThreadBackground(object thread, bool isBackground)
        {
            ((Thread)thread).IsBackground = isBackground;
        }

        internal static void StartThread(object thread)
        {
            ((Thread)thread).Start();
        }

        internal static void SetSpeedContourLine(object form, object line)
        {
            ((SpeedContourForm)form).SetSurveyLine((HSurveyLine)line);
        }

        internal static void NotifyProfileTableLineChange(object form, object line)
        {
            ((ProfileTableForm)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static void NotifyEchoLineChange(object form, object line)
        {
            ((EchoForm)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static void NotifyParameterLineChange(object form, object line)
        {
            ((ParameterForm)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static void NotifyInstantSpeedLineChange(object form, object line)
        {
            ((InstantSpeedForm)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static void NotifyDepthLineChange(object form, object line)
        {
            ((DepthForm)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static void NotifyFlowDataLineChange(object form, object line)
        {
            ((FlowDataForm)form).CurrentLineChange((HSurveyLine)line);
        }

        internal static void NotifyTimeVelocityLineChange(object form, object line)
        {
            ((TimeVelocityForm)form).CurrentLineChange((HSurveyLine)line);
        }
    }
}
