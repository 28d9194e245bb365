/*
 * Shows the current project's survey lines as a checkable tree and, when the user starts a sync,
 * downloads one data file from the device. It then compares that file's records by ping number
 * with the records of each checked line, and rewrites the local .dat file of checked lines whose
 * pings differ. The sync button drives the flow: it derives the file name from the "MS:" custom
 * command, awaits DownloadFileAsync, handshakes again, then calls CompareAndSyncV2.
 * DownloadFileAsync turns the device's transfer events into one task result; its handlers, timeout
 * and poll loop share a stream and counters under _downloadLock. Selection flows from the tree
 * checkboxes into each line's IsSelect, which CompareAndSyncV2 reads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using FSurveyLib;
using FCollector.DataStruct;
using QUADATIA.CommunicationLibrary;
using System.ComponentModel;
using FCollector.Functions;
using ResourceLibrary.Common;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Linq;
using System.Text.RegularExpressions;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using FDeviceDriver;

namespace FProjectTask
{
    /// <summary>
    /// 同步 - 用于校对记录数据完整性
    /// </summary>
    public class DataSync : Form
    {
        /// <summary>
        /// 丢失数据重新下载的记录块
        /// </summary>
        public class LineData
        {
            /// <summary>
            /// 测线id
            /// </summary>
            public int LineId { get; set; }
            /// <summary>
            /// 测线名称
            /// </summary>
            public string FileName { get; set; }
            /// <summary>
            /// 记录开始桩号
            /// </summary>
            public int StartPingNum { get; set; }
            /// <summary>
            /// 记录结束桩号
            /// </summary>
            public int EndPingNum { get; set; }
            /// <summary>
            /// 记录桩号集合
            /// </summary>
            public HashSet<int> PingNumSet { get; set; }
            /// <summary>
            /// 开始记录时间
            /// </summary>
            public DateTime StartRecordTime { get; set; }
            /// <summary>
            /// 结束记录时间
            /// </summary>
            public DateTime EndRecordTime { get; set; }

            /// <summary>
            /// Starts each instance with an empty set, so PingNumSet is non-null unless a caller
            /// assigns null; CompareAndSyncV2 replaces it with the line's distinct local pings.
            /// </summary>
            public LineData()
            {
                PingNumSet = new HashSet<int>();
            }
        }

        /// <summary>
        /// Supplies the lines shown in the tree and compared during sync. It must be assigned
        /// before the form loads, because DataSync_Load adds no line nodes while it is null and the
        /// sync button then reports no data.
        /// </summary>
        public FSurveyLineManager fSurveyLineManager = null;

        /// <summary>
        /// Device link used for the download, the reconnect handshake and the final state reset; it
        /// is passed in through the constructor.
        /// </summary>
        private QuadatiaIFlow iflowDevice;
        private FSurveyFile fSurveyFile;

        /// <summary>
        /// Container released in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TreeView treeView1;
        private Button btnSync;
        private Button btnCancel;
        private Panel panelWait;
        private Label lblStatus;
        /// <summary>
        /// Runs as a marquee (set in InitializeComponent), so it shows activity rather than a
        /// percentage.
        /// </summary>
        private ProgressBar progressBar1;

        /// <summary>
        /// 同步完成后是否需要重新加载工程的标记
        /// </summary>
        public bool NeedReloadProjectAfterSync { get; private set; } = false;

        #region 事件处理
        /// <summary>
        /// Builds the controls, then adds the measure-info node under the first root node, which
        /// the resource-loaded tree must already contain; DataSync_Load later adds the line nodes
        /// under this node.
        /// </summary>
        public DataSync(QuadatiaIFlow quadatiaIFlow)
        {
            this.iflowDevice = quadatiaIFlow;
            InitializeComponent();
            TreeNode measureInfoNode = new TreeNode();
            measureInfoNode.Text = Properties.Resources.strMeasureInfo;
            treeView1.Nodes[0].Nodes.Add(measureInfoNode);

            // Created here so the lock exists before any download handler can run.
            _downloadLock = new object();
        }

        private void DataSync_Load(object sender, EventArgs e)
        {
            // Removes any line nodes already under the measure-info node before rebuilding them.
            treeView1.Nodes[0].Nodes[0].Nodes.Clear();
            treeView1.CheckBoxes = true;
            // Without a project path nothing else is set up: the tree keeps its checkboxes but
            // gets no owner drawing, no check handler and no line nodes.
            if (string.IsNullOrWhiteSpace(IFlowSys.CurrentProjectPath))
            {
                return;
            }

            var parentDir = new System.IO.DirectoryInfo(IFlowSys.CurrentProjectPath);
            // Labels the root with the name of the folder that contains the project folder; for a
            // project path ending in Jobs\River1, the root reads "Jobs".
            treeView1.Nodes[0].Text = parentDir.Parent.Name;
            // Owner drawing lets treeView_DrawNode remove the checkbox from nodes with ImageIndex
            // 6 while the system still paints each node.
            treeView1.DrawMode = TreeViewDrawMode.OwnerDrawAll;
            treeView1.DrawNode += new DrawTreeNodeEventHandler(treeView_DrawNode);
            // The root and the measure-info node get ImageIndex 6, so they are drawn without
            // checkboxes; only line nodes keep one.
            treeView1.Nodes[0].ImageIndex = 6;
            treeView1.Nodes[0].Nodes[0].ImageIndex = 6;
            // Hooked before line nodes are added; from then on each checkbox change on a line node
            // updates that line's IsSelect.
            treeView1.AfterCheck += new TreeViewEventHandler(CheckBox_Click);

            int sum = 0;
            if (fSurveyLineManager == null)
            {
                return;
            }

            FSurveyLine[] lines = fSurveyLineManager.Lines;
            for (int i = 0; i < lines.Length; i++)
            {
                var surveyLine = lines[i];
                TreeNode treeNode = new TreeNode();
                // Each line node starts out checked.
                treeNode.Checked = true;
                // Line nodes are labelled and named with the resource prefix plus a running index
                // (prefix0, prefix1, ...), not with the file name. The file name sits on the child
                // node, which CheckBox_Click uses to find the line.
                treeNode.Text = $"{Properties.Resources.strTest}{sum}";
                treeNode.Name = $"{Properties.Resources.strTest}{sum}";
                // CheckBox_Click tests these Tag strings to tell line nodes from file nodes.
                treeNode.Tag = "ItemLine";

                TreeNode fileNode = new TreeNode();
                fileNode.Text = $"{surveyLine.FileName}";
                fileNode.Name = $"{surveyLine.FileName}";
                fileNode.Tag = "ItemFile";
                // ImageIndex 6 makes the file node lose its checkbox, so only the parent line node
                // is checkable.
                fileNode.ImageIndex = 6;
                treeNode.Nodes.Add(fileNode);
                treeView1.Nodes[0].Nodes[0].Nodes.Add(treeNode);
                sum++;
            }

            treeView1.Nodes[0].Expand();
            treeView1.Nodes[0].Nodes[0].Expand();
        }

        /// <summary>
        /// Runs for every node because of OwnerDrawAll. It strips the checkbox from nodes with
        /// ImageIndex 6, then lets the system draw the node as usual.
        /// </summary>
        public void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Node.ImageIndex == 6)
                HideCheckBox(treeView1, e.Node);
            e.DrawDefault = true;
        }

        /// <summary>
        /// Sends the tree's window a message carrying a TVITEM for this node's handle, with the
        /// given mask and state mask and a zero state. treeView_DrawNode calls it for the nodes
        /// that must show no checkbox.
        /// </summary>
        public void HideCheckBox(TreeView tvw, TreeNode node)
        {
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = 8;
            tvi.stateMask = 61440;
            tvi.state = 0;
            SendMessage(tvw.Handle, 4415, IntPtr.Zero, ref tvi);
        }

        private void CheckBox_Click(object sender, TreeViewEventArgs e)
        {
            // Only nodes tagged "ItemLine" change the selection; file nodes and untagged nodes are
            // ignored.
            if (e.Node.Tag == null)
            {
                return;
            }

            if (e.Node.Tag.ToString() == "ItemLine")
            {
                // Compares the line node's first child (its file node) with each line's FileName.
                // Every line with that name gets the node's checked state, so lines sharing a file
                // name are selected or cleared together.
                for (int i = 0; i < fSurveyLineManager.Lines.Length; i++)
                {
                    if (e.Node.FirstNode.Text != fSurveyLineManager.Lines[i].FileName)
                    {
                        continue;
                    }

                    fSurveyLineManager.Lines[i].IsSelect = e.Node.Checked;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// One lock per form, shared by the download handlers, the timeout and the poll loop. It
        /// guards the stream, expectedSize and received, and is also held while the saved file's
        /// length is read.
        /// </summary>
        private readonly object _downloadLock;

        /// <summary>
        /// Runs the whole sync on the UI thread between awaits: validate, download, reconnect,
        /// compare and rewrite. Any exception from these steps is logged and shown, and the finally
        /// block always restores the device state and the buttons.
        /// </summary>
        private async void btnSync_Click(object sender, EventArgs e)
        {
            // Without lines there is nothing to compare, so no download is started.
            if (fSurveyLineManager == null || fSurveyLineManager.Lines == null || fSurveyLineManager.Lines.Count() == 0)
            {
                MessageBox.Show(Properties.Resources.strNoData, Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            // The target is the MS code from the custom commands plus ".000"; a missing or
            // unparsable command stops here.
            string targetFileName = GetTargetFileNameFromProjectCmd();
            if (string.IsNullOrWhiteSpace(targetFileName))
            {
                MessageBox.Show(Properties.Resources.DataSyncErrResolveMs, Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            ShowWaitPanel(Properties.Resources.DataSyncStatusDownloading);
            // Both buttons stay disabled until the finally block, so the sync cannot be started
            // twice or the form closed mid-download.
            btnSync.Enabled = false;
            btnCancel.Enabled = false;
            try
            {
                // Downloads go to a subfolder named by the strTest resource, under the project
                // folder or, when there is no project path, under the application folder.
                // CreateDirectory does nothing if the folder exists.
                string outDir = IFlowSys.CurrentProjectPath ?? Application.StartupPath;
                outDir = System.IO.Path.Combine(outDir, Properties.Resources.strTest);
                Directory.CreateDirectory(outDir);

                UpdateWaitStatus(Properties.Resources.DataSyncStatusDownloading);
                // Waits up to 600 seconds; a null or empty result means the transfer failed, timed
                // out or could not start.
                string savePath = await DownloadFileAsync(targetFileName, outDir, 600);
                if (string.IsNullOrEmpty(savePath))
                {
                    MessageBox.Show(Properties.Resources.DataSyncErrDownloadTimeout, Properties.Resources.StringTip, MessageBoxButtons.OK);
                    return;
                }

                UpdateWaitStatus(Properties.Resources.DataSyncStatusReconnecting);
                // Handshakes again after the transfer and before comparing.
                iflowDevice.DataAnalyzer.Handshake(iflowDevice.Comm);

                UpdateWaitStatus(Properties.Resources.DataSyncStatusComparing);
                // CompareAndSyncV2 shows its own messages and may close the form; the finally
                // block still runs afterwards.
                CompareAndSyncV2(savePath);
            }
            catch (Exception ex)
            {
                IFlowSys.SendCurRunnningErrInfo?.Invoke("Key:" + GetType().FullName + ".数据校对入口异常", ex);
                MessageBox.Show(string.Format(Properties.Resources.DataSyncErrSyncFailed, ex.Message),
                    Properties.Resources.StringTip, MessageBoxButtons.OK);
            }
            finally
            {
                // Runs on every exit path, including the early returns inside the try.
                ResetDeviceStateAfterSync();
                HideWaitPanel();
                btnSync.Enabled = true;
                btnCancel.Enabled = true;
            }
        }

        /// <summary>
        /// 显示等待面板
        /// </summary>
        /// <param name="statusText">状态文本（默认为空）</param>
        private void ShowWaitPanel(string statusText = null)
        {
            // Marshals to the UI thread when called from another thread, then returns, so the body
            // runs only on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ShowWaitPanel), statusText);
                return;
            }

            // A null or blank text falls back to the generic processing status.
            if (string.IsNullOrWhiteSpace(statusText))
            {
                statusText = Properties.Resources.DataSyncStatusProcessing;
            }

            lblStatus.Text = statusText;

            // The panel is added to Controls last, which puts it at the back of the z-order, so it
            // must be brought to the front to cover the tree and buttons.
            panelWait.BringToFront();
            panelWait.Visible = true;
        }

        /// <summary>
        /// 更新等待面板的状态文本
        /// </summary>
        private void UpdateWaitStatus(string statusText)
        {
            // The download's progress handler may call this off the UI thread; Invoke blocks the
            // caller until the label is set.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(UpdateWaitStatus), statusText);
                return;
            }
            lblStatus.Text = statusText;
        }

        /// <summary>
        /// 隐藏等待面板
        /// </summary>
        private void HideWaitPanel()
        {
            // Marshals like ShowWaitPanel. Hiding only toggles visibility, so the next sync can
            // show the panel again.
            if (InvokeRequired)
            {
                Invoke(new Action(HideWaitPanel));
                return; // 直接返回
            }
            panelWait.Visible = false;
        }

        #region 数据校对同步逻辑
        /// <summary>
        /// 【V2 — 差量下载】比较、定位并同步缺失的数据块
        /// </summary>
        private void CompareAndSyncV2(string filePath)
        {
            // Also guards against a file that no longer exists, because the file is read further
            // down.
            if (string.IsNullOrEmpty(filePath))
            {
                MessageBox.Show(Properties.Resources.DataSyncErrDownloadedFileMissing, Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            if (!System.IO.File.Exists(filePath))
            {
                MessageBox.Show(Properties.Resources.DataSyncErrDownloadedFileMissing, Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            // The sync is blocked only when both codes are present and differ; if either cannot be
            // read, the check is skipped. Example: command "MS:7" gives "007", and a downloaded
            // file "007_<stamp>" gives "007", so they match.
            string expectedMsCode = GetExpectedMsCode();
            string actualMsCode = GetMsCodeFromFilePath(filePath);
            if (!string.IsNullOrWhiteSpace(expectedMsCode) &&
                !string.IsNullOrWhiteSpace(actualMsCode) &&
                !expectedMsCode.Equals(actualMsCode, StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(
                    string.Format(Properties.Resources.DataSyncErrMsMismatch, expectedMsCode, actualMsCode),
                    Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            if (fSurveyLineManager == null ||
                fSurveyLineManager.Lines == null ||
                fSurveyLineManager.Lines.Count() == 0)
            {
                MessageBox.Show(Properties.Resources.DataSyncErrNoSelectedSurveyLine, Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            // Only lines whose IsSelect is true take part; CheckBox_Click sets IsSelect from the
            // tree checkboxes.
            var selectedLines = fSurveyLineManager.Lines
                .Where(o => o.IsSelect)
                .ToList();

            if (selectedLines == null || selectedLines.Count == 0)
            {
                MessageBox.Show(Properties.Resources.DataSyncErrNoSelectedSurveyLine, Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            // 第一步：统计本地测线已记录的桩号范围与时间窗口
            var linePings = new Dictionary<FSurveyLine, LineData>();
            // Builds one LineData per selected line, keyed by the line object. Lines with neither
            // valid pings nor a usable edge range get no entry and are skipped in every later
            // step.
            foreach (var surveyLine in selectedLines)
            {
                if (surveyLine == null)
                {
                    continue;
                }

                // Prefers records flagged IsRecord. If none qualify, every record with ping header
                // data is used instead, so a line with no flagged records is still compared.
                List<iFlowInfo> allRecords = surveyLine.iFlowRecordList ?? new List<iFlowInfo>();
                List<iFlowInfo> validRecords = allRecords
                    .Where(x => x != null && x.IsRecord && x.OriADPData != null && x.OriADPData.VariableLeader != null)
                    .ToList();
                if (validRecords.Count == 0)
                {
                    validRecords = allRecords
                        .Where(x => x != null && x.OriADPData != null && x.OriADPData.VariableLeader != null)
                        .ToList();
                }

                // Records without a positive ping number are dropped and duplicates removed, so
                // PingNumSet holds distinct pings.
                List<int> pingList = validRecords
                    .Select(x => TryGetOriginalPingNum(x, out var ping) ? (int?)ping : null)
                    .Where(ping => ping.HasValue)
                    .Select(ping => ping.Value)
                    .Distinct()
                    .ToList();

                // When no ping is found, the line is kept only if its edge base pings form a
                // range: StartEdgeBasePingNum above zero and EndEdgeBasePingNum above it.
                if (pingList.Count == 0)
                {
                    if (surveyLine.StartEdgeBasePingNum <= 0 ||
                        surveyLine.EndEdgeBasePingNum <= surveyLine.StartEdgeBasePingNum)
                    {
                        continue;
                    }
                }

                // Record times not later than the cutoff in TryGetRecordTime are left out. If none
                // remain, both time bounds stay MinValue and PickBestRecord falls back to its
                // first candidate.
                List<DateTime> recordTimes = validRecords
                    .Select(x => TryGetRecordTime(x, out var recordTime) ? recordTime : DateTime.MinValue)
                    .Where(recordTime => recordTime != DateTime.MinValue)
                    .ToList();

                // Worked example: local pings 101, 102 and 104 with edge base pings 100 and 110
                // give min 101 and max 104. The start edge 100 + 1 = 101 keeps min at 101, and the
                // end edge widens max to 110. The range 101 to 110 then decides which downloaded
                // records are considered. Without pings, the range runs from start edge + 1 to end
                // edge.
                int minPingNum = pingList.Count > 0 ? pingList.Min() : surveyLine.StartEdgeBasePingNum + 1;
                int maxPingNum = pingList.Count > 0 ? pingList.Max() : surveyLine.EndEdgeBasePingNum;
                // The start edge lowers the minimum only when edge + 1 does not exceed the
                // maximum, so this step cannot invert the range.
                if (surveyLine.StartEdgeBasePingNum > 0 && surveyLine.StartEdgeBasePingNum + 1 <= maxPingNum)
                {
                    minPingNum = Math.Min(minPingNum, surveyLine.StartEdgeBasePingNum + 1);
                }
                if (surveyLine.EndEdgeBasePingNum > 0)
                {
                    maxPingNum = Math.Max(maxPingNum, surveyLine.EndEdgeBasePingNum);
                }

                linePings[surveyLine] = new LineData()
                {
                    LineId = surveyLine.lineId,
                    FileName = surveyLine.FileName?.ToString(),
                    StartPingNum = minPingNum,
                    EndPingNum = maxPingNum,
                    PingNumSet = new HashSet<int>(pingList),
                    StartRecordTime = recordTimes.Count > 0 ? recordTimes.Min() : DateTime.MinValue,
                    EndRecordTime = recordTimes.Count > 0 ? recordTimes.Max() : DateTime.MinValue
                };
            }

            // No line produced usable ping data, so there is nothing to compare against.
            if (linePings.Count == 0)
            {
                MessageBox.Show(Properties.Resources.DataSyncErrNoValidPingData,
                    Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            // Reads the downloaded file into one line holding all its records. The reader is
            // closed on each return path below and after the rewrite.
            FSurveyFile fSurveyFile = new FSurveyFile();
            FSurveyLine downloadedLine = fSurveyFile.ReadADPFile(filePath, 0, 0);
            if (downloadedLine == null ||
                downloadedLine.iFlowRecordList == null ||
                downloadedLine.iFlowRecordList.Count == 0)
            {
                fSurveyFile.Close();
                MessageBox.Show(Properties.Resources.DataSyncErrNoDataInDownloadedFile, Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            // 第二步：对比下载文件，判断每条测线是否存在缺失
            var syncRecordsBySelectedLine = new Dictionary<FSurveyLine, List<iFlowInfo>>();
            var missingCacheBySelectedLine = new Dictionary<FSurveyLine, bool>();
            bool hasMissing = false;
            // For each line, picks the downloaded records inside its ping range and marks the line
            // as differing when the distinct downloaded pings and the local pings are not the same
            // set. Example: local {101, 102, 104} against downloaded 101 to 110 gives 10 versus 3
            // pings, so the line is rewritten; identical sets leave it untouched.
            foreach (var surveyLine in selectedLines)
            {
                if (!linePings.TryGetValue(surveyLine, out var lineData))
                {
                    continue;
                }

                // The chosen records are cached, so the rewrite step does not search the download
                // again.
                List<iFlowInfo> syncRecords = GetSyncRecords(downloadedLine.iFlowRecordList, lineData);
                syncRecordsBySelectedLine[surveyLine] = syncRecords;

                var downloadedPings = new HashSet<int>();
                foreach (var record in syncRecords)
                {
                    if (TryGetOriginalPingNum(record, out var pingNum))
                    {
                        downloadedPings.Add(pingNum);
                    }
                }

                // Equal counts plus every local ping found means the two sets are equal, because
                // the downloaded set has no duplicates.
                bool sameCount = downloadedPings.Count == lineData.PingNumSet.Count;
                bool allFound = lineData.PingNumSet.All(downloadedPings.Contains);
                bool missing = !sameCount || !allFound;
                missingCacheBySelectedLine[surveyLine] = missing;
                if (missing)
                {
                    hasMissing = true;
                }
            }

            // If no line differs, nothing is deleted or written and no reload is flagged.
            if (!hasMissing)
            {
                fSurveyFile.Close();
                MessageBox.Show(Properties.Resources.DataSyncMsgSyncDoneNoMissing,
                    Properties.Resources.StringTip, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The project path is needed to locate the .dat and .gps files to rewrite.
            if (string.IsNullOrWhiteSpace(IFlowSys.CurrentProjectPath))
            {
                fSurveyFile.Close();
                MessageBox.Show(Properties.Resources.DataSyncErrInvalidProjectPath, Properties.Resources.StringTip, MessageBoxButtons.OK);
                return;
            }

            // 第三步：重写缺失数据的测线文件
            int totalRestored = 0;
            // Rewrites only lines flagged as differing. totalRestored counts every record written
            // across all of them, including local records written back.
            foreach (var surveyLine in selectedLines)
            {
                if (!missingCacheBySelectedLine.TryGetValue(surveyLine, out var isMissing) || !isMissing)
                {
                    continue;
                }

                // Skips entries without a ping set or with an inverted range.
                if (!linePings.TryGetValue(surveyLine, out var lineData) ||
                    lineData.PingNumSet == null ||
                    lineData.StartPingNum > lineData.EndPingNum)
                {
                    continue;
                }

                // The local file is deleted and written again from the downloaded records, with the
                // local records whose ping the download lacks kept among them.
                string localPath = Path.Combine(IFlowSys.CurrentProjectPath, surveyLine.FileName + ".dat");
                if (File.Exists(localPath))
                {
                    File.Delete(localPath);
                }

                // A .gps file with the same base name, if present, supplies GPS samples keyed by
                // time; when a time repeats, the first sample read is kept. It is read before the
                // .dat file is written and is not itself rewritten.
                string cachedGpsPath = Path.Combine(IFlowSys.CurrentProjectPath, surveyLine.FileName + ".gps");
                Dictionary<DateTime, GPSInfo> cachedGpsSamples = null;
                if (File.Exists(cachedGpsPath))
                {
                    var cachedRemoteSamples = GpsDataHelper.ReadGpsDataFromFile(cachedGpsPath);
                    if (cachedRemoteSamples != null && cachedRemoteSamples.Count > 0)
                    {
                        cachedGpsSamples = new Dictionary<DateTime, GPSInfo>();
                        foreach (var sample in cachedRemoteSamples)
                        {
                            if (!cachedGpsSamples.ContainsKey(sample.Time))
                            {
                                cachedGpsSamples[sample.Time] = sample;
                            }
                        }
                    }
                }

                // Opening in write mode starts the new .dat file; the finally block closes it even
                // if a write throws.
                FSurveyFile tmpFile = new FSurveyFile();
                tmpFile.Open(localPath, OpenMode.OM_Write);
                try
                {
                    // If the cache has no entry, the selection is made again with the same range
                    // and time rules.
                    if (!syncRecordsBySelectedLine.TryGetValue(surveyLine, out var syncRecords))
                    {
                        syncRecords = GetSyncRecords(downloadedLine.iFlowRecordList, lineData);
                    }

                    // Local pings that the download lacks are written back from the line's own
                    // records, in ping order, so that the rewrite loses none of them.
                    var downloadedPingSet = new HashSet<int>(syncRecords.Select(r => TryGetOriginalPingNum(r, out var p) ? p : 0));
                    // Example: a download holding pings 101 to 110 except 105, with local pings
                    // {101, 105}, adds local 105, so the file holds 101 to 110 in order.
                    // Downloaded records without a ping enter the lookup set as 0, which never
                    // matches a local ping.
                    syncRecords = syncRecords
                        .Concat((surveyLine.iFlowRecordList ?? new List<iFlowInfo>()).Where(x => TryGetOriginalPingNum(x, out var p) && lineData.PingNumSet.Contains(p) && !downloadedPingSet.Contains(p)))
                        .OrderBy(x => TryGetOriginalPingNum(x, out var p) ? p : 0)
                        .ToList();

                    foreach (var record in syncRecords)
                    {
                        if (record?.OriADPData?.VariableLeader == null)
                        {
                            continue;
                        }

                        // Each written record is flagged IsRecord, so a later comparison selects
                        // these records first.
                        record.IsRecord = true;

                        // The record is written before its GPS sample, so each GPS sample follows
                        // the record it belongs to.
                        tmpFile.Write1(record);
                        totalRestored++;

                        if (cachedGpsSamples == null || record.CurSingleData == null)
                        {
                            continue;
                        }

                        // Matches GPS by the record's CurTime read as Unix seconds; only a sample
                        // whose time is exactly equal is written.
                        DateTime gpsTime = TimestampHelper.FromUnixTimeSeconds((long)record.CurSingleData.CurTime);
                        if (cachedGpsSamples.TryGetValue(gpsTime, out var cachedGps))
                        {
                            tmpFile.Write(cachedGps);
                        }
                    }
                }
                finally
                {
                    tmpFile.Close();
                }
            }

            // Marks the project for reload, reports how many records were written and closes the
            // form.
            fSurveyFile.Close();
            NeedReloadProjectAfterSync = true;
            MessageBox.Show(string.Format(Properties.Resources.DataSyncMsgSyncDoneWithCount, totalRestored),
                Properties.Resources.StringTip, MessageBoxButtons.OK, MessageBoxIcon.Information);

            Close();
        }

        /// <summary>
        /// 获取需要写入本地文件的缺失记录。
        /// 同一桩号如果存在多条记录，优先选择命中原始记录时间窗口的条目
        /// </summary>
        private static List<iFlowInfo> GetSyncRecords(List<iFlowInfo> records, object lineData)
        {
            var syncRecords = new List<iFlowInfo>();
            // lineData must be a LineData, because IsInRecordWindow and PickBestRecord cast it;
            // null input returns an empty list.
            if (records == null || lineData == null)
            {
                return syncRecords;
            }

            // 按桩号分组，收集每个桩号的记录
            var recordsByPing = new Dictionary<int, List<iFlowInfo>>();
            // Keeps only records whose ping lies within StartPingNum to EndPingNum, grouped by
            // ping in download order.
            foreach (var record in records)
            {
                if (IsInRecordWindow(record, lineData) && TryGetOriginalPingNum(record, out var pingNum))
                {
                    if (!recordsByPing.TryGetValue(pingNum, out var list))
                    {
                        list = new List<iFlowInfo>();
                        recordsByPing[pingNum] = list;
                    }
                    list.Add(record);
                }
            }

            // 每个桩号选一条记录：优先选择命中时间窗口的那条，否则选第一条
            foreach (int ping in recordsByPing.Keys.OrderBy(ping => ping))
            {
                // The result is sorted by ping and holds one record per ping.
                var bestRecord = PickBestRecord(recordsByPing[ping], lineData);
                if (bestRecord != null)
                {
                    syncRecords.Add(bestRecord);
                }
            }

            return syncRecords;
        }

        /// <summary>
        /// 从同桩号的多条记录中选择时间命中原始记录窗口的那条
        /// </summary>
        private static iFlowInfo PickBestRecord(List<iFlowInfo> records, object lineData)
        {
            // A single candidate is returned without checking its time.
            if (records == null || records.Count == 0) return null;
            if (records.Count == 1) return records[0];

            // 尝试选择命中原始记录时间窗口的记录
            DateTime start = ((LineData)lineData).StartRecordTime;
            DateTime end = ((LineData)lineData).EndRecordTime;

            // The window is used only when both bounds are known and ordered, and it is widened by
            // 30 seconds on each side. Example: a local window of 10:00:00 to 10:05:00 accepts
            // times from 09:59:30 to 10:05:30, and the first candidate in download order inside it
            // wins.
            if (start != DateTime.MinValue && end != DateTime.MinValue && end >= start)
            {
                var matchWindow = new
                {
                    start = start.AddSeconds(-30),
                    end = end.AddSeconds(30)
                };
                var matched = records.FirstOrDefault(record =>
                {
                    if (!TryGetRecordTime(record, out var recordTime))
                    {
                        return false;
                    }

                    return recordTime >= matchWindow.start && recordTime <= matchWindow.end;
                });
                if (matched != null)
                {
                    return matched;
                }
            }

            // 回退方案：选第一条记录
            return records[0];
        }

        /// <summary>
        /// Checks the ping range only, not time. The bounds are inclusive, so with a range of 101
        /// to 110 both 101 and 110 pass.
        /// </summary>
        private static bool IsInRecordWindow(object record, object lineData)
        {
            if (record == null || lineData == null)
            {
                return false;
            }

            if (!TryGetOriginalPingNum(record, out var pingNum))
            {
                return false;
            }

            return pingNum >= ((LineData)lineData).StartPingNum && pingNum <= ((LineData)lineData).EndPingNum;
        }

        /// <summary>
        /// Reads the ping number from the record's variable leader. Zero or negative values,
        /// objects that are not iFlowInfo, missing headers and values Convert.ToInt32 cannot
        /// convert all return false instead of throwing. pingNum may hold a non-positive value when
        /// false is returned.
        /// </summary>
        private static bool TryGetOriginalPingNum(object record, out int pingNum)
        {
            pingNum = 0;
            try
            {
                if (record == null)
                {
                    return false;
                }

                var oriADPData = ((iFlowInfo)record).OriADPData;
                if (oriADPData?.VariableLeader == null)
                {
                    return false;
                }

                pingNum = Convert.ToInt32(oriADPData.VariableLeader.PingNum);
                return pingNum > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the variable leader's RTC time. A time not later than the fixed cutoff is treated
        /// as absent, and any failure returns false instead of throwing.
        /// </summary>
        private static bool TryGetRecordTime(object record, out DateTime recordTime)
        {
            recordTime = DateTime.MinValue;
            try
            {
                if (record == null)
                {
                    return false;
                }

                var oriADPData = ((iFlowInfo)record).OriADPData;
                if (oriADPData?.VariableLeader == null)
                {
                    return false;
                }

                recordTime = oriADPData.VariableLeader.RTCTime;
                return recordTime > new DateTime(2000, 1, 1);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Bridges the device's file-transfer events into one task. Handlers write incoming chunks
        /// to a new file, and the first of four triggers completes the task with the saved path or
        /// null. The triggers are received bytes reaching the announced size, the device's
        /// verification result, the timeout, and a poll loop seeing the file on disk reach that
        /// size.
        /// </summary>
        private Task<string> DownloadFileAsync(string targetFileName, string outDir, int timeoutSeconds)
        {
            // Continuations run asynchronously, so the awaiting sync code does not resume inside a
            // device event handler.
            var tcs = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);

            // With no analyzer there is no transfer, so the task finishes at once with null.
            var da = iflowDevice?.DataAnalyzer;
            if (da == null)
            {
                tcs.SetResult(null);
                return tcs.Task;
            }

            // The file name gets a timestamp, so each download writes to a new file.
            string savePath = BuildDownloadSavePath(outDir, targetFileName);
            FileStream fs = null;
            // State shared by the closures: expectedSize stays -1 until a size is known, received
            // counts bytes written, completed flips once to 1, and targetTransferStarted becomes 1
            // once the target transfer is seen.
            int expectedSize = -1;
            int received = 0;
            int completed = 0;
            int targetTransferStarted = 0;

            // 先定义处理器变量，再赋值
            Action<string, int> fileInfoHandler = null;
            Action<byte[], string, int> dataHandler = null;
            Action<string[], int> sendingStrsHandler = null;
            Action<string, bool> verificationHandler = null;

            // Compares base names without extension, ignoring case, so "007.000" and "007.DAT"
            // count as the same file.
            bool IsTargetFile(string fn)
            {
                if (string.IsNullOrWhiteSpace(fn))
                {
                    return false;
                }

                var incoming = Path.GetFileNameWithoutExtension(fn).Trim();
                var current = Path.GetFileNameWithoutExtension(targetFileName).Trim();
                if (string.IsNullOrWhiteSpace(incoming))
                {
                    return false;
                }

                return string.Equals(incoming, current, StringComparison.OrdinalIgnoreCase);
            }

            // Once the target transfer has started, chunks and verification results are accepted
            // whatever file name they carry.
            bool IsConfiguredTargetTransfer(string fn)
            {
                return IsTargetFile(fn) || Interlocked.CompareExchange(ref targetTransferStarted, 0, 0) != 0;
            }

            // Each removal is wrapped separately, so one failure does not leave the other handlers
            // attached. SendingStrs is removed with Delegate.Remove and assigned back rather than
            // with -=.
            void Unsubscribe()
            {
                try { da.SendFileDataInfo -= fileInfoHandler; } catch { }
                try { da.SendSerialPortFileData -= dataHandler; } catch { }
                try { da.SendingStrs = (Action<string[], int>)Delegate.Remove(da.SendingStrs, sendingStrsHandler); } catch { }
                try { da.SendDataVerificationResult -= verificationHandler; } catch { }
            }

            // The Interlocked exchange lets only the first caller finish; later calls from other
            // triggers return at once. The stream is flushed and released under the lock, so no
            // handler writes to it while it closes.
            void Complete(string result)
            {
                if (Interlocked.Exchange(ref completed, 1) != 0)
                {
                    return;
                }

                Unsubscribe();
                lock (_downloadLock)
                {
                    try { if (fs != null) { fs.Flush(); } } catch { }
                    try { if (fs != null) { fs.Dispose(); } } catch { }
                    fs = null;
                }

                tcs.TrySetResult(result);
            }

            // When file info for the target arrives, opens a fresh file (replacing any earlier
            // stream) and resets the size and byte count; info for other files is ignored.
            fileInfoHandler = (fn, size) =>
            {
                if (!IsTargetFile(fn))
                {
                    return;
                }

                try
                {
                    lock (_downloadLock)
                    {
                        if (completed != 0)
                        {
                            return;
                        }

                        Interlocked.Exchange(ref targetTransferStarted, 1);

                        if (fs != null) { fs.Dispose(); }
                        fs = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);

                        expectedSize = size;
                        received = 0;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    IFlowSys.SendCurRunnningErrInfo?.Invoke("Key:同步丢失数据.校对文件信息异常", ex);
                    // Any failure while opening the file ends the download with null.
                    Complete(null);
                }
            };

            // Only updates the status text with the first string, prefixed by the transferring
            // resource for flag 1, the downloading resource for flag 0, and nothing for other
            // flags; it never ends the download.
            sendingStrsHandler = (stepInfo, flag) =>
            {
                if (completed != 0 || stepInfo == null || stepInfo.Length == 0)
                {
                    return;
                }

                var fn = stepInfo[0];
                if (string.IsNullOrWhiteSpace(fn))
                {
                    return;
                }

                try
                {
                    var typeText = flag == 1
                        ? Properties.Resources.DataSyncStatusTransferring
                        : flag == 0
                            ? Properties.Resources.DataSyncStatusDownloading
                            : string.Empty;
                    UpdateWaitStatus(typeText + fn);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    IFlowSys.SendCurRunnningErrInfo?.Invoke("Key:同步丢失数据.显示传输进度异常", ex);
                }
            };

            // Writes each chunk of the target transfer. If no file info arrived first, the first
            // chunk opens the file and takes its size as the expected size.
            dataHandler = (data, fn, size) =>
            {
                if (completed != 0)
                {
                    return;
                }

                if (data == null || data.Length == 0)
                {
                    return;
                }

                if (!IsConfiguredTargetTransfer(fn))
                {
                    return;
                }

                try
                {
                    bool completeNow;
                    lock (_downloadLock)
                    {
                        if (completed != 0)
                        {
                            return;
                        }

                        Interlocked.Exchange(ref targetTransferStarted, 1);
                        if (fs == null)
                        {
                            fs = new FileStream(savePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                            expectedSize = size;
                            received = 0;
                        }

                        // A later chunk can still supply the size when none was known.
                        if (expectedSize <= 0 && size > 0)
                        {
                            expectedSize = size;
                        }

                        fs.Write(data, 0, data.Length);
                        received += data.Length;
                        // Example: with an expected size of 4096 and 1024-byte chunks, the fourth
                        // chunk brings received to 4096 and completes the task with the path.
                        completeNow = expectedSize > 0 && received >= expectedSize;
                    }

                    // Complete runs after this lock is released and takes the lock again to close
                    // the stream.
                    if (completeNow)
                    {
                        Complete(savePath);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    IFlowSys.SendCurRunnningErrInfo?.Invoke("Key:同步丢失数据.写入文件异常", ex);
                    Complete(null);
                }
            };

            // The device's verification result ends the download: success returns the path,
            // failure returns null, even if fewer bytes than expected arrived.
            verificationHandler = (fn, ok) =>
            {
                if (completed != 0 || !IsConfiguredTargetTransfer(fn))
                {
                    return;
                }

                Complete(ok ? savePath : null);
            };

            // Handlers are attached before the commands are sent, so events raised during the
            // request are not missed.
            da.SendFileDataInfo += fileInfoHandler;
            da.SendSerialPortFileData += dataHandler;
            da.SendingStrs += sendingStrsHandler;
            da.SendDataVerificationResult += verificationHandler;

            try
            {
                // Opens the device disk and requests the target file; a failure here ends the task
                // with null right away.
                da.SendOpenDisk(iflowDevice.Comm);
                da.HandshakeMT(iflowDevice.Comm, new[] { targetFileName });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                IFlowSys.SendCurRunnningErrInfo?.Invoke("Key:同步丢失数据.下载文件异常", ex);
                Complete(null);
                return tcs.Task;
            }

            // After the timeout, an unfinished download still succeeds if the file on disk already
            // reaches the expected size; otherwise the task ends with null.
            Task.Delay(TimeSpan.FromSeconds(timeoutSeconds)).ContinueWith(_ =>
            {
                if (completed != 0)
                {
                    return;
                }

                bool reachedExpectedSize = false;
                try
                {
                    lock (_downloadLock)
                    {
                        reachedExpectedSize = expectedSize > 0 &&
                            File.Exists(savePath) &&
                            new FileInfo(savePath).Length >= expectedSize;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

                Complete(reachedExpectedSize ? savePath : null);
            });

            // Polls every 300 ms once the transfer has started and completes as soon as the saved
            // file is at least the expected size. The loop exits once any trigger has completed
            // the download.
            Task.Run(async () =>
            {
                while (completed == 0)
                {
                    await Task.Delay(300).ConfigureAwait(false);
                    if (completed != 0)
                    {
                        return;
                    }

                    if (Interlocked.CompareExchange(ref targetTransferStarted, 0, 0) == 0)
                    {
                        continue;
                    }

                    try
                    {
                        long length = 0;
                        lock (_downloadLock)
                        {
                            if (File.Exists(savePath))
                            {
                                length = new FileInfo(savePath).Length;
                            }
                        }

                        if (expectedSize > 0 && length >= expectedSize)
                        {
                            Complete(savePath);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            });

            return tcs.Task;
        }

        /// <summary>
        /// Example: a custom command "MS:7" gives code "007" and target "007.000"; with no MS
        /// command the result is null.
        /// </summary>
        private string GetTargetFileNameFromProjectCmd()
        {
            string msCode = GetExpectedMsCode();
            if (string.IsNullOrWhiteSpace(msCode))
            {
                return null;
            }

            return msCode + ".000";
        }

        /// <summary>
        /// Inserts a local timestamp, to the second, between name and extension, so "007.000"
        /// becomes "007_&lt;yyyyMMdd_HHmmss&gt;.000". A blank name becomes "DATA" and a missing
        /// extension becomes ".000".
        /// </summary>
        private static string BuildDownloadSavePath(string outDir, string targetFileName)
        {
            string baseName = Path.GetFileName(targetFileName);
            if (string.IsNullOrWhiteSpace(baseName))
            {
                baseName = "DATA";
            }

            string name = Path.GetFileNameWithoutExtension(baseName);
            if (string.IsNullOrWhiteSpace(name))
            {
                name = "DATA";
            }

            string ext = Path.GetExtension(baseName);
            if (string.IsNullOrWhiteSpace(ext))
            {
                ext = ".000";
            }

            string stamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
            string tmpName = name + "_" + stamp + ext;
            return Path.Combine(outDir, tmpName);
        }

        /// <summary>
        /// Takes the first custom command that starts with "MS:" after leading spaces, in any case;
        /// a null command list or no match gives null.
        /// </summary>
        private string GetExpectedMsCode()
        {
            string msCmd = IFlowSys.SendCMD.CustomCMD?.FirstOrDefault(cmd =>
                !string.IsNullOrWhiteSpace(cmd) &&
                cmd.TrimStart().StartsWith("MS:", StringComparison.OrdinalIgnoreCase));
            return ExtractMsCode(msCmd);
        }

        /// <summary>
        /// A name made only of 1 to 8 digits is returned whole; otherwise the first run of digits
        /// is used, so "007_&lt;stamp&gt;" gives "007". A name without digits gives null.
        /// </summary>
        private string GetMsCodeFromFilePath(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return null;
            }

            string fileName = Path.GetFileNameWithoutExtension(filePath);
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return null;
            }

            var match = Regex.Match(fileName, @"^(?<ms>\d{1,8})$", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                return match.Groups[1].Value;
            }

            match = Regex.Match(fileName, @"(\d+)");
            if (match.Success)
            {
                return match.Groups[1].Value;
            }

            return null;
        }

        /// <summary>
        /// Takes one to three digits right after "MS:" and left-pads them to three: "MS:7" gives
        /// "007", "MS:42" gives "042", and "MS:1234" gives "123".
        /// </summary>
        private string ExtractMsCode(string msCmd)
        {
            if (string.IsNullOrWhiteSpace(msCmd))
            {
                return null;
            }

            var match = Regex.Match(msCmd, @"MS:(\d{1,3})", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                return null;
            }

            return match.Groups[1].Value.PadLeft(3, '0');
        }

        /// <summary>
        /// Sets the analyzer back to the Start state. It is called from the sync's finally block,
        /// so it runs after success, failure and early return alike.
        /// </summary>
        private void ResetDeviceStateAfterSync()
        {
            if (iflowDevice != null && iflowDevice.DataAnalyzer != null)
            {
                iflowDevice.DataAnalyzer.State = DeviceState.Start;
            }
        }

        #endregion
        #endregion

        #region UI组件初始化

        /// <summary>
        /// Releases the designer container, then the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and applies their layout and text from the form's resources. The
        /// tree's first root node is also loaded from resources, and the constructor relies on it
        /// being there.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataSync));
            treeView1 = new TreeView();
            btnSync = new Button();
            btnCancel = new Button();
            panelWait = new Panel();
            lblStatus = new Label();
            progressBar1 = new ProgressBar();
            panelWait.SuspendLayout();
            SuspendLayout();
            // 
            // treeView1
            // 
            resources.ApplyResources(treeView1, "treeView1");
            treeView1.Name = "treeView1";
            treeView1.Nodes.AddRange(new TreeNode[] { (TreeNode)resources.GetObject("treeView1.Nodes") });
            // 
            // btnSync
            // 
            resources.ApplyResources(btnSync, "btnSync");
            btnSync.Name = "btnSync";
            btnSync.UseVisualStyleBackColor = true;
            btnSync.Click += btnSync_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // panelWait
            // 
            panelWait.BackColor = Color.White;
            panelWait.Controls.Add(lblStatus);
            panelWait.Controls.Add(progressBar1);
            resources.ApplyResources(panelWait, "panelWait");
            panelWait.Name = "panelWait";
            // 
            // lblStatus
            // 
            resources.ApplyResources(lblStatus, "lblStatus");
            lblStatus.Name = "lblStatus";
            // 
            // progressBar1
            // 
            resources.ApplyResources(progressBar1, "progressBar1");
            this.progressBar1.MarqueeAnimationSpeed = 30;
            progressBar1.Name = "progressBar1";
            this.progressBar1.Style = ProgressBarStyle.Marquee;
            // 
            // DataSync
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnCancel);
            Controls.Add(btnSync);
            Controls.Add(treeView1);
            Controls.Add(panelWait);
            this.Name = "DataSync";
            this.ShowIcon = false;
            this.Load += DataSync_Load;
            panelWait.ResumeLayout(false);
            panelWait.PerformLayout();
            ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// Managed copy of the native tree item, passed by reference to SendMessage. The field
        /// order and sequential layout must match the native structure, and CharSet.Auto marshals
        /// lpszText as the platform's string type.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        public struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;

            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;

            public int iImage;
            public int iSelectedImage;
            public int cChildren;

            public IntPtr lParam;
        }

        /// <summary>
        /// Declares the user32 SendMessage overload that passes a TVITEM by reference; HideCheckBox
        /// uses it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(
           IntPtr hWnd,
           int Msg,
           IntPtr wParam,
           ref TVITEM lParam);
    }
}
