using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FSurvey.Controls;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    public partial class MainForm : Form
    {
#if REPEAT_OF_FULLER_COPY // type ColorHelpers: the fuller copy in 045 MainForm.SurveyDataCalls.cs is built
        private sealed partial class ColorHelpers
        {
            internal static void SetForeColor(object item, Color color)
            {
                ((ToolStripItem)item).ForeColor = color;
            }

            internal static Color GetGreenColor()
            {
                return Color.Green;
            }

            internal static Color GetOrangeColor()
            {
                return Color.Orange;
            }

            internal static Color GetBlackColor()
            {
                return Color.Black;
            }
        }
#endif

        // 文件加载进度
        private sealed class LoadingFileState
        {
            public MainForm Owner;
            public int ProgressMaximum;
            public int ProgressValue;

            /// <summary>
            /// Signature matches EventHandler so it can be passed to Invoke and run on the UI
            /// thread; Owner must be set first.
            /// </summary>
            internal void RunProgressStateMachine(object sender, EventArgs e)
            {
                Owner.tspbFileLoadingbar.Visible = true;
                Owner.tspbFileLoadingbar.Maximum = ProgressMaximum;
                Owner.tspbFileLoadingbar.Value = ProgressValue;
                // The bar hides itself once Value reaches Maximum, e.g. Maximum 10 and Value 10;
                // Maximum is assigned before Value so the new value is not rejected for exceeding
                // the old maximum.
                if (Owner.tspbFileLoadingbar.Value == Owner.tspbFileLoadingbar.Maximum)
                {
                    Owner.tspbFileLoadingbar.Visible = false;
                }
            }
        }

        // 测线文件错误列表提示
        private sealed class ErrorReportBuilder
        {
            public List<string> ErrorLineList;
            public MainForm Owner;

            internal void BuildErrorReport(object sender, EventArgs e)
            {
                // With no failed line files nothing is shown and the progress bar is left as it
                // is.
                if (ErrorLineList.Count <= 0)
                {
                    return;
                }

                // Forcing Maximum and Value to 1 leaves the bar in a finished state before it is
                // hidden, so a later progress update starts from a consistent value.
                Owner.tspbFileLoadingbar.Maximum = 1;
                Owner.tspbFileLoadingbar.Value = 1;
                Owner.tspbFileLoadingbar.Visible = false;

                string message = Properties.Resources.strLineFileListHeader;
                foreach (string line in ErrorLineList)
                {
                    message = message + line + ResourceHelperHost.ResourceKeyLookup.ol99ukmDA(2182);
                }
                // Drops the last character appended by the loop, so the closing text follows the
                // final line name directly instead of a trailing separator.
                message = message.Substring(0, message.Length - 1);
                message = message + ResourceHelperHost.ResourceKeyLookup.ol99ukmDA(2188);
                message = message + Properties.Resources.strLineFileListEnder;
                MessageBox.Show(message);
            }
        }

        /// <summary>
        /// Holds the method group targets cached in the static delegate fields; a single Instance
        /// serves them all.
        /// </summary>
        [Serializable]
        private sealed class FormActionHelpers
        {
            public static readonly FormActionHelpers Instance = new FormActionHelpers();
            public static Comparison<FileInfo> CompareByLastWrite;
            public static Func<FSurveyLine, string> SurveyLineNameSelectorOne;
            public static Func<FSurveyLine, string> SurveyLineNameSelectorTwo;
            public static Func<FSurveyLine, string> SurveyLineNameSelectorThree;
            public static Func<iFlowInfo, byte[]> FlowDataSelectorOne;
            public static Func<iFlowInfo, byte[]> FlowDataSelectorTwo;
            public static Action<KeyValuePair<ToolStripMenuItem, DockContent>> CheckMenuAction;
            public static Action<KeyValuePair<ToolStripMenuItem, DockContent>> UncheckMenuAction;
            public static Action<KeyValuePair<ToolStripMenuItem, DockContent>> HideDockAction;

            internal int CompareFilesByLastWrite(FileInfo f1, FileInfo f2)
            {
                // Arguments are swapped, so sorting puts the most recently written file first.
                return DateTime.Compare(f2.LastWriteTime, f1.LastWriteTime);
            }

            internal string SelectFileNameOne(FSurveyLine line)
            {
                return line.FileName;
            }

            internal string SelectFileNameTwo(FSurveyLine line)
            {
                return line.FileName;
            }

            internal string SelectFileNameThree(FSurveyLine line)
            {
                return line.FileName;
            }

            internal byte[] GetFlowBytesOne(iFlowInfo info)
            {
                return info.OriADPData.OriData;
            }

            internal byte[] GetFlowBytesTwo(iFlowInfo info)
            {
                return info.OriADPData.OriData;
            }

            internal void CheckMenuItem(KeyValuePair<ToolStripMenuItem, DockContent> pair)
            {
                pair.Key.Checked = true;
            }

            internal void UncheckMenuItem(KeyValuePair<ToolStripMenuItem, DockContent> pair)
            {
                pair.Key.Checked = false;
            }

            internal void HideDockContent(KeyValuePair<ToolStripMenuItem, DockContent> pair)
            {
                pair.Value.DockHandler.Hide();
            }
        }

        // 设备连接等待窗口
        private sealed class ConnectCallbacks
        {
            public ConnectLoading connectLoading;

            /// <summary>
            /// ShowDialog blocks the calling thread until CloseConnectLoading closes the window;
            /// TopMost keeps it above the main window while waiting.
            /// </summary>
            internal void ShowConnectLoadingModal()
            {
                connectLoading.TopMost = true;
                connectLoading.ShowDialog();
            }

            internal void CloseConnectLoading(object sender, EventArgs e)
            {
                connectLoading.Close();
            }
        }

        // 停止发送
        private sealed class QFlowStopHandler
        {
            public bool IsStoped;
            public MainForm Owner;

            internal void RunStopSequence(object sender, EventArgs e)
            {
                // Only a confirmed stop disables the stop buttons and restarts the discharge
                // timer; otherwise nothing changes.
                if (!IsStoped)
                {
                    return;
                }

                Owner.IsReStop = IsStoped;
                Owner.tsbStopSend.Enabled = false;
                Owner.tsmiStopSend.Enabled = false;
                Owner.ResetStopStatus();

                if (IFlowSys.IsQFlow)
                {
                    // The timer is created lazily on first use, so it is checked for null before
                    // Start.
                    if (Owner.QFlowTimer == null)
                    {
                        Owner.InitQflowTimer();
                    }
                    Owner.QFlowTimer.Start();
                }
            }
        }

        // 回放开关
        private sealed partial class PlayBackToggleHandler
        {
            public FSurveyLine fSurveyLine;
            public bool IsShow;
            public MainForm Owner;

            internal void RunPlayBackSequence(object sender, EventArgs e)
            {
                // Non-short-circuit & evaluates both operands; the branch runs only with a line to
                // play and IsShow true.
                if (fSurveyLine != null & IsShow)
                {
                    // An existing playback form is closed and disposed before a new one is built,
                    // so only one playback form is ever held in playBackForm.
                    if (Owner.playBackForm != null)
                    {
                        Owner.PlayBackButtonIsConn(!IsShow);
                        CloseForm(Owner.playBackForm);
                        DisposeComponent(Owner.playBackForm);
                        Owner.playBackForm = null;
                        Owner.PlayBackButtonIsable(!IsShow);
                    }

                    Owner.playBackForm = new PlayBacks1(fSurveyLine, Owner.tbPlyabackBar, Owner.tsbPlay);
                    // Each opening adds the handler again; the closing branch removes one
                    // instance, so repeated opening without closing leaves extra subscriptions.
                    Owner.speedContourForm.RefreshCurPinForPlayBack += new Action<int>(Owner.RefreshCurPinPlayBack);
                    Owner.PlayBackButtonIsConn(IsShow);
                    Owner.PlayBackButtonIsable(IsShow);
                }
                else if (fSurveyLine == null && !IsShow)
                {
                    if (Owner.playBackForm != null)
                    {
                        Owner.PlayBackButtonIsConn(IsShow);
                        CloseForm(Owner.playBackForm);
                        DisposeComponent(Owner.playBackForm);
                        Owner.playBackForm = null;
                    }

                    Owner.PlayBackButtonIsable(IsShow);
                    // Removing a delegate that was never added has no effect, so this is harmless
                    // when playback was not running.
                    Owner.speedContourForm.RefreshCurPinForPlayBack -= new Action<int>(Owner.RefreshCurPinPlayBack);
                    // Resets the survey status of the current task to the enum's default value
                    // when playback ends.
                    SetSurveyStatus(IFlowSys.IFowTask, default(SurveyStatusType));
                }
            }
        }
    }
}
