/*
 * Runs a borderless updater window through checking, downloading, verifying and installing
 * patches. Each long step runs on one worker thread held in updateEvent, and starting a step
 * aborts the one before it. Workers write their outcome to
 * UpdateInfoSys.Instance.CurStatus.CheckResult and then call ShowPanelInfoByOut. That method moves
 * to the UI thread, where PanelInfoShow turns the status into panel, label and button state. The
 * Tag stored on btnCancel decides what btnCancel_Click does next, and the timer Tag decides which
 * worker a tick starts. The usual path is Load, check, a download the user starts with a SHA1
 * check, shutdown of the running program, unpack and copy, then history and backup.
 */
namespace RalreDor.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Threading;
    using UpgradeCollector.DataStruct;
    using UpgradeCollector.Function;
    using UpgradeCollector.DataStruct.Patch;

    public partial class AutoUpdateOL : Form
    {
        /// <summary>
        /// True from a left-button press on the form until its release; while it is set, MouseMove
        /// moves the window with the cursor.
        /// </summary>
        private bool formMove = false;
        /// <summary>
        /// Offset added to the screen cursor position to get the window location during a drag;
        /// MouseDown sets it from the click point.
        /// </summary>
        private Point formPoint = default(Point);
        /// <summary>
        /// The one worker thread for the current check, download or install step. Each Start method
        /// aborts and replaces it, and the close and cancel actions abort it too.
        /// </summary>
        private Thread updateEvent = null;
        /// <summary>
        /// Whether the cursor is over the close picture box; pbxClose_Paint reads it to pick the
        /// frame colour.
        /// </summary>
        private bool actived = false;
        /// <summary>
        /// Download state read by the download worker's catch block: 1 while patch files are being
        /// fetched, 0 when idle, and 2 after the user cancels, so that the abort is reported as
        /// Cancel and not as DownloadError.
        /// </summary>
        private int downloadStatus = 0;

        /// <summary>
        /// Optional callback raised with ShowType.MainUI after the user cancels a download; when it
        /// is null the cancel only aborts the worker.
        /// </summary>
        public Action<UpgradeCollector.DataStruct.ShowType> SendWareInstalledOperaSignal;

        /// <summary>
        /// Tells timer_Tick which worker to start; each tick resets the tag to None, so one Start
        /// of the timer leads to one action.
        /// </summary>
        enum TimerType
        {
            None,
            Check,
            Install
        }

        /// <summary>
        /// Creates the controls, panels, tooltips and the 500 ms timer through the designer code
        /// and wires every handler; no check starts until Load.
        /// </summary>
        public AutoUpdateOL()
        {
            InitializeComponent();
        }

        #region 窗体操作事件

        /// <summary>
        /// Gives the window the icon of the program being updated, read from
        /// &lt;StartupPath&gt;\&lt;ProcessName&gt;.EXE, then resets the view, which queues the
        /// first update check.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Icon[] icons = InfoDetection.GetExeFileImage(
                    Application.StartupPath + "\\"
                    + UpdateInfoSys.Instance.CurStatus.ProcessName + ".EXE");
            // A null or empty icon array leaves the designer icon in place.
            if (icons != null && icons.Length > 0)
            {
                this.Icon = icons[0];
            }
            ResteStatusShow();
        }

        /// <summary>
        /// Ends a drag only for the left button, the same button that started it in MouseDown.
        /// </summary>
        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                formMove = false;
            }
        }

        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (formMove)
            {
                // MousePosition is in screen coordinates, unlike the event's e.X/e.Y, so the
                // offset saved at MouseDown is added to it to get the new window origin.
                Point pt = System.Windows.Forms.Control.MousePosition;
                pt.Offset(formPoint.X, formPoint.Y);
                Location = pt;
            }
        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Reset first, so a right or middle press leaves a zero offset and starts no drag.
            formPoint = new Point();
            if (e.Button == MouseButtons.Left)
            {
                // e.X/e.Y are client coordinates, so negating them and subtracting the frame
                // border gives the offset from the cursor to the window origin. Example: a click
                // at (40,10) with a 4x4 border gives (-44,-14); with the cursor later at screen
                // (500,300), MouseMove puts the window at (456,286).
                int x = -e.X - SystemInformation.FrameBorderSize.Width;
                int y = -e.Y - SystemInformation.FrameBorderSize.Height;
                formPoint = new Point(x, y);
                formMove = true;
            }
        }
        #endregion

        #region 界面按钮事件

        /// <summary>
        /// Exits the whole application and not just this window; FormClosing still refuses while
        /// the status is Installing, and PanelInfoShow also disables this box in that state.
        /// </summary>
        private void pbxClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void pbxClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Hover image; actived is set so the next paint draws the highlighted frame.
            pbxClose.BackgroundImage = global::RalreDor.Properties.Resources.btn_Close1;
            actived = true;
        }

        private void pbxClose_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image and drops the frame highlight on the next paint.
            pbxClose.BackgroundImage = global::RalreDor.Properties.Resources.btn_Close;
            actived = false;
        }

        /// <summary>
        /// Draws a frame over the close box: ActiveCaption while hovered, otherwise the Window
        /// colour, which is also the form background colour set in the designer, so the frame
        /// blends into the form.
        /// </summary>
        private void pbxClose_Paint(object sender, PaintEventArgs e)
        {
            PictureBox closeBox = (PictureBox)sender;
            Pen borderPen = null;
            if (actived)
            {
                borderPen = new Pen(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ActiveCaption));
            }
            else
            {
                borderPen = new Pen(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window));
            }

            e.Graphics.DrawRectangle(borderPen, e.ClipRectangle.X, e.ClipRectangle.Y,
                e.ClipRectangle.X + e.ClipRectangle.Width - 1, e.ClipRectangle.Y + e.ClipRectangle.Height - 1);
        }

        /// <summary>
        /// Sets the detail text of the checking panel from any thread. Once the handle exists,
        /// Invoke runs the change on the UI thread and blocks the caller until it is done; called
        /// from the UI thread itself, it runs inline. Before the handle exists, the label is set
        /// directly.
        /// </summary>
        private void ShowCheckingInfo(string info)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) =>
                {
                    this.lblCheckInfo.Text = info;
                }));
            }
            else
            {
                this.lblCheckInfo.Text = info;
            }
        }

        /// <summary>
        /// One button serves every stage. ResteStatusShow and PanelInfoShow store a ButtonType
        /// value in its Tag, and this handler compares the Tag text with each enum name to pick an
        /// action. A Tag that matches none of them aborts any worker and exits.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (this.btnCancel.Tag.ToString().Equals(UpgradeCollector.DataStruct.ButtonType.Close.ToString()))
            {
                // Close: stop any running worker before ending the application.
                if (updateEvent != null)
                {
                    updateEvent.Abort();
                    updateEvent = null;
                }
                Application.Exit();
            }
            else if (this.btnCancel.Tag.ToString().Equals(UpgradeCollector.DataStruct.ButtonType.Retry.ToString()))
            {
                // Retry follows a NetError, WebServiceError or OtherError check result; it resets
                // the view and queues a fresh check through the timer.
                ResteStatusShow();
            }
            else if (this.btnCancel.Tag.ToString().Equals(UpgradeCollector.DataStruct.ButtonType.OK.ToString()))
            {
                // OK is set when the program is already current; nothing is running at that point,
                // so the updater just exits.
                Application.Exit();
            }
            else if (this.btnCancel.Tag.ToString().Equals(UpgradeCollector.DataStruct.ButtonType.CancelDownlaod.ToString()))
            {
                // Abort raises ThreadAbortException inside the download worker. Its catch block
                // reads downloadStatus, and the value 2 makes it report Cancel, which
                // PanelInfoShow turns into a restart button.
                if (updateEvent != null)
                {
                    updateEvent.Abort();
                    this.downloadStatus = 2;
                    updateEvent = null;
                }

                // Lets an outside listener switch its own view back to the main screen after the
                // cancel.
                if (SendWareInstalledOperaSignal != null)
                {
                    SendWareInstalledOperaSignal(UpgradeCollector.DataStruct.ShowType.MainUI);
                }
            }
            else if (this.btnCancel.Tag.ToString().Equals(UpgradeCollector.DataStruct.ButtonType.ReDownlaod.ToString()))
            {
                // ReDownlaod is set after a download error, hash error or cancel; it restarts the
                // download of the whole PatchInfos list from the first file.
                ResetDownloadShow();
            }
            else if (this.btnCancel.Tag.ToString().Equals(UpgradeCollector.DataStruct.ButtonType.ContinueUpdate.ToString()))
            {
                // ContinueUpdate is set after the running program could not be killed; the install
                // worker calls MajorExeRunningManager again because the status is no longer
                // Installing.
                StartUpzipAndCopyFile();
            }
            else if (this.btnCancel.Tag.ToString().Equals(UpgradeCollector.DataStruct.ButtonType.IsInstalledOK.ToString()))
            {
                // CopyUpgradeFileToStartPath sets IsOutStart when some files were staged in the
                // cache temp folder instead of being copied into place. In that case RalreDor.bat
                // next to this program is launched; otherwise the updated program's own exe is
                // started.
                if (UpdateInfoSys.Instance.IsOutStart)
                {
                    string startupUpdateCmd = Application.StartupPath
                        + "\\"
                        + "RalreDor"
                        + ".bat";

                    // A missing batch file only shows a message; the updater still exits below.
                    if (File.Exists(startupUpdateCmd))
                    {
                        Process.Start(startupUpdateCmd);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.strOutStartError);
                    }
                }
                else
                {
                    string startupMate = Application.StartupPath
                        + "\\"
                        + UpdateInfoSys.Instance.CurStatus.ProcessName
                        + ".exe";

                    // The exe name comes from CurStatus.ProcessName, the same name used for the
                    // icon and for the running-process check.
                    if (File.Exists(startupMate))
                    {
                        Process.Start(startupMate);
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.strUnkowStartError);
                    }
                }

                // The flag is cleared on the shared UpdateInfoSys state after the launch attempt,
                // whether or not the start succeeded.
                UpdateInfoSys.Instance.IsOutStart = false;
                Application.Exit();
            }
            else
            {
                // Covers any Tag value not handled above: stop the worker and exit.
                if (updateEvent != null)
                {
                    updateEvent.Abort();
                    updateEvent = null;
                }
                Application.Exit();
            }
        }

        /// <summary>
        /// Enabled only once PanelInfoShow has accepted a usable patch list; starts downloading
        /// every entry in PatchInfos.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            ResetDownloadShow();
        }

        #region 进度条动态处理

        /// <summary>
        /// Progress setter that can be called from any thread; Invoke runs inline when the caller
        /// is already on the UI thread, as it is inside the download and hash progress handlers.
        /// </summary>
        private void ProgressBarValueShow(float percent)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) =>
                {
                    this.SetProgressBarValue(percent);
                }));
            }
            else
            {
                SetProgressBarValue(percent);
            }
        }

        /// <summary>
        /// Treats the value as a percentage. Zero or less hides the bar and shows 0%. Values
        /// strictly between 0 and 100 set the bar to the truncated integer and the label to two
        /// decimals, so 37.5 gives bar 37 and "37.50%". Values of 100 or more fix both at 100.
        /// </summary>
        private void SetProgressBarValue(float percent)
        {
            if (percent <= 0)
            {
                this.progressBar.Visible = false;
                this.progressBar.Value = 0;
                this.lblProgressValue.Text = "0%";
            }
            else if (percent > 0 && percent < 100)
            {
                this.progressBar.Visible = true;
                this.progressBar.Value = (int)percent;
                this.lblProgressValue.Text = percent.ToString("0.00") + "%";
            }
            else
            {
                this.progressBar.Visible = true;
                this.progressBar.Value = 100;
                this.lblProgressValue.Text = "100%";
            }
        }

        #endregion

        /// <summary>
        /// Loads the install history file kept beside the program into the version-info box and
        /// shows it; a missing file leaves the box hidden, and read errors are ignored.
        /// </summary>
        private void llblLookVersionInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string hisInfoPath = Application.StartupPath + "\\" + UpdateCommFile.HIS_UPDATE_FILE_NAME;
                if (File.Exists(hisInfoPath))
                {
                    using (StreamReader reader = new StreamReader(hisInfoPath))
                    {
                        string hisInfo = reader.ReadToEnd();
                        this.tbxVersionInfo.Text = hisInfo;
                        this.tbxVersionInfo.Visible = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refuses any close request while the status is Installing; PanelInfoShow also disables
        /// the cancel button and the close box for that status.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.Installing)
            {
                e.Cancel = true;
            }
        }

        #endregion

        /// <summary>
        /// 恢复界面显示
        /// </summary>
        private void ResteStatusShow()
        {
            // The panel is chosen from the status left by the previous run before that status is
            // replaced below; the three Retry statuses all map to the checking panel.
            this.ChangePanelVisiable();

            this.btnUpdate.Visible = true;

            // An empty software name means the program to update was not identified; the view then
            // shows an error, hides the update button and starts no check.
            if (UpdateInfoSys.Instance.CurwareName != "")
            {
                this.lblSorftwareName.Text = UpdateInfoSys.Instance.CurwareName;

                this.lblCheckResult.Text = Properties.Resources.strUpdateChecking;
                this.pbxCheck.Image = global::RalreDor.Properties.Resources.info_Loading;
                this.btnUpdate.Enabled = false;

                // The check starts on the next timer tick, 500 ms later per the designer, so Load
                // returns and the window can appear before the worker begins.
                this.timer.Tag = TimerType.Check;
                this.timer.Start();
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.Checking;
            }
            else
            {
                this.lblSorftwareName.Text = Properties.Resources.strError;

                this.lblCheckResult.Text = Properties.Resources.strUnCheckWareEXE;
                this.pbxCheck.Image = global::RalreDor.Properties.Resources.info_Error;
                this.btnUpdate.Visible = false;
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.OtherError;
            }

            this.lblCheckInfo.Text = "";
            // Close is the cancel-button action until a later outcome replaces it.
            this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.Close;
            this.btnCancel.Text = Properties.Resources.strClose;
        }

        /// <summary>
        /// 在线检查更新程序
        /// </summary>
        private void StartUpdateChecking()
        {
            try
            {
                // The earlier worker is aborted first, so only one thread writes the shared status
                // at a time.
                if (updateEvent != null)
                {
                    updateEvent.Abort();
                    updateEvent = null;
                }

                // The worker downloads the remote patch index into the cache folder, keeps the
                // patches that apply, and reports IsUpdate, IsNew or an error status. Every path
                // ends with ShowPanelInfoByOut.
                updateEvent = new Thread(new ThreadStart(() =>
                {
                    #region 线程操作内容
                    string updateFilePath = UpdateInfoSys.Instance.CacheDirectory
                        + "\\"
                        + UpdateCommFile.PATCH_FILE_NAME;

                    try
                    {
                        // Cleared before the fetch, so a retry never keeps entries from an earlier
                        // check.
                        UpdateInfoSys.Instance.PatchInfos.Clear();

                        // Deletes an index left from an earlier run, so the existence test after
                        // the download can only see a fresh file; the cache folder is created when
                        // it is missing.
                        if (Directory.Exists(UpdateInfoSys.Instance.CacheDirectory))
                        {
                            if (File.Exists(updateFilePath))
                            {
                                File.Delete(updateFilePath);
                            }
                        }
                        else
                        {
                            Directory.CreateDirectory(UpdateInfoSys.Instance.CacheDirectory);
                        }

                        // No connection gives NetError, which PanelInfoShow shows with a Retry
                        // button.
                        bool isConnet = WebGetter.IsConnected();
                        if (!isConnet)
                        {
                            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.NetError;
                            ShowPanelInfoByOut();
                            return;
                        }

                        // The index is fetched from the root URL joined with "/"; patch files
                        // later add info.Url to the root with no separator added.
                        bool getInfo = WebGetter.DownloadFileByWebClient(
                                UpdateInfoSys.Instance.UpgradeRootUrl
                                + "/"
                                + UpdateCommFile.PATCH_FILE_NAME,
                                updateFilePath);

                        if (!getInfo)
                        {
                            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.WebServiceError;
                            ShowPanelInfoByOut();
                            return;
                        }

                        // A download reported as successful but leaving no file is treated as
                        // OtherError.
                        if (!File.Exists(updateFilePath))
                        {
                            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.OtherError;
                            ShowPanelInfoByOut();
                            return;
                        }

                        // Parses the index into header, software and patch sections. All three
                        // must be non-empty before any patch is considered; otherwise the program
                        // is reported as up to date.
                        PatchList patchList = new PatchList();
                        patchList.FilePath = updateFilePath;
                        MasterNode orders = patchList.FindBaseNodesInfo(patchList.header.nodePath);
                        MasterNode sorftware = patchList.FindBaseNodesInfo(patchList.sorftware.nodePath);
                        MasterNode patchs = patchList.FindPatchNodeInfo(patchList.patchs.nodePath);

                        if (orders.subNodes.Count > 0 && sorftware.subNodes.Count > 0 && patchs.parentNodes.Count > 0)
                        {
                            foreach (ParentNode parentNoe in patchs.parentNodes)
                            {
                                // The current release time is written as twelve-digit yyMMddHHmmss
                                // text and passed with the major version to JudgeUsablePatch1,
                                // which decides whether this node is kept.
                                string curUpdateTime = UpdateInfoSys.Instance.CurStatus.ReleaseTime.ToString("yyMMddHHmmss");

                                if (InfoArrange.JudgeUsablePatch1(parentNoe, UpdateInfoSys.Instance.CurStatus.MajorVersion, curUpdateTime))
                                {
                                    PatchInfo info = InfoArrange.GetPatchInfoByParentNode(parentNoe);
                                    // Entries without a file name or URL, or with a size of zero
                                    // or less, are dropped, so the download and install steps can
                                    // rely on these three fields.
                                    if (info.FileName != "" && info.FileSize > 0 && info.Url != "")
                                    {
                                        UpdateInfoSys.Instance.PatchInfos.Add(info);
                                    }
                                }
                            }

                            // Any kept patch gives IsUpdate and an empty list gives IsNew; the
                            // index file is deleted in both cases because only PatchInfos is used
                            // from here on.
                            if (UpdateInfoSys.Instance.PatchInfos.Count > 0)
                            {
                                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.IsUpdate;

                                if (File.Exists(updateFilePath))
                                {
                                    File.Delete(updateFilePath);
                                }

                                ShowPanelInfoByOut();
                            }
                            else
                            {
                                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.IsNew;

                                if (File.Exists(updateFilePath))
                                {
                                    File.Delete(updateFilePath);
                                }

                                ShowPanelInfoByOut();
                            }
                        }
                        else
                        {
                            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.IsNew;

                            if (File.Exists(updateFilePath))
                            {
                                File.Delete(updateFilePath);
                            }

                            ShowPanelInfoByOut();
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the worker, parse failures included, ends as IsNew
                        // after the index file is removed.
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.IsNew;

                        if (File.Exists(updateFilePath))
                        {
                            File.Delete(updateFilePath);
                        }

                        ShowPanelInfoByOut();
                    }
                    #endregion
                }));

                // The worker takes the UI thread's cultures, so resource strings and message boxes
                // used on it appear in the same language as the window.
                updateEvent.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                updateEvent.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                // A background thread does not keep the process alive after Application.Exit.
                updateEvent.IsBackground = true;
                updateEvent.Start();
            }
            catch (Exception)
            {
                // Reached only if the thread cannot be created or started; the failure is shown as
                // OtherError.
                updateEvent = null;
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.OtherError;
                ShowPanelInfoByOut();
            }
        }

        /// <summary>
        /// The route every worker uses to refresh the view. Invoke blocks the worker until
        /// PanelInfoShow has run on the UI thread, so the status it reads is the one just set.
        /// Before the handle exists, it runs directly.
        /// </summary>
        private void ShowPanelInfoByOut()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) =>
                {
                    PanelInfoShow();
                }));
            }
            else
            {
                PanelInfoShow();
            }
        }

        private void ResetDownloadShow()
        {
            // Downloading is set before ChangePanelVisiable so that the download panel appears.
            // The worker's first Invoke waits until this handler returns, so the button changes
            // below are made before any progress appears.
            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.Downloading;

            this.ChangePanelVisiable();

            this.lblCheckResult.Text = Properties.Resources.strStartDownloadFile;

            this.StartDownloadPatchFile();

            this.btnUpdate.Enabled = false;

            this.btnCancel.Text = Properties.Resources.strCancel;
            this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.CancelDownlaod;
        }

        /// <summary>
        /// 在线线程更新下载
        /// </summary>
        private void StartDownloadPatchFile()
        {
            try
            {
                // Aborts the earlier worker, which at this point is usually the finished check
                // thread.
                if (updateEvent != null)
                {
                    updateEvent.Abort();
                    updateEvent = null;
                }

                updateEvent = new Thread(new ThreadStart(() =>
                {
                    #region 线程操作内容
                    try
                    {
                        string localUpdateFile = "";

                        if (!Directory.Exists(UpdateInfoSys.Instance.CacheDirectory))
                        {
                            Directory.CreateDirectory(UpdateInfoSys.Instance.CacheDirectory);
                        }

                        // Marks the download phase, so the catch block can tell a user cancel (2)
                        // from a failure.
                        downloadStatus = 1;
                        // Removing before adding leaves exactly one subscription across repeated
                        // downloads. Two delegates for the same method on the same instance
                        // compare equal, so the removal matches the earlier addition.
                        WebGetter.ReturnCurFileDownloadedBytes -= new Action<long, long, string>(ProcessAndShowDownloadInfo);
                        WebGetter.ReturnCurFileDownloadedBytes += new Action<long, long, string>(ProcessAndShowDownloadInfo);
                        foreach (PatchInfo info in UpdateInfoSys.Instance.PatchInfos)
                        {
                            // The remote address is the root URL with info.Url appended as it is;
                            // the local copy goes straight into the cache folder under
                            // info.FileName.
                            string remoteUpdateFile = UpdateInfoSys.Instance.UpgradeRootUrl + info.Url;
                            localUpdateFile = UpdateInfoSys.Instance.CacheDirectory + "\\" + info.FileName;

                            // FileName comes from the remote index; a name that resolves outside
                            // the cache folder, such as "..\x.dll", stops the download with
                            // DownloadError.
                            if (!IsPathInsideFolder(UpdateInfoSys.Instance.CacheDirectory, localUpdateFile))
                            {
                                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.DownloadError;
                                ShowPanelInfoByOut();
                                return;
                            }

                            bool getInfo = WebGetter.DownloadFileByHttpWeb(
                                    remoteUpdateFile,
                                    localUpdateFile);

                            // The first failed file ends the whole download; a later ReDownlaod
                            // starts again from the first file.
                            if (!getInfo)
                            {
                                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.DownloadError;
                                ShowPanelInfoByOut();
                                return;
                            }
                        }

                        // Downloads are done, so downloadStatus goes back to 0 and the
                        // byte-progress handler is detached; verification reports through
                        // ValidAndShowDownloadInfo instead.
                        downloadStatus = 0;
                        WebGetter.ReturnCurFileDownloadedBytes -= new Action<long, long, string>(ProcessAndShowDownloadInfo);

                        // The zero-based index i is passed on as curStep, which
                        // ValidAndShowDownloadInfo expects.
                        for (int i = 0; i < UpdateInfoSys.Instance.PatchInfos.Count; i++)
                        {
                            PatchInfo info = UpdateInfoSys.Instance.PatchInfos[i];
                            localUpdateFile = UpdateInfoSys.Instance.CacheDirectory + "\\" + info.FileName;
                            // The same containment test is repeated before the file is read for
                            // hashing.
                            if (!IsPathInsideFolder(UpdateInfoSys.Instance.CacheDirectory, localUpdateFile))
                            {
                                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.HashValueError;
                                ShowPanelInfoByOut();
                                return;
                            }
                            string hashValue = DataValidation.GetSHA1HashFromFile(localUpdateFile, true);

                            // The expected and computed SHA1 texts are compared one character at a
                            // time with an ordinal, case-sensitive match. Each matching character
                            // moves the progress bar forward; a length difference or the first
                            // mismatch gives HashValueError.
                            if (info.SHA1.Length == hashValue.Length)
                            {
                                for (int j = 0; j < info.SHA1.Length; j++)
                                {
                                    string ssha1 = info.SHA1.Substring(j, 1);
                                    string ssha2 = hashValue.Substring(j, 1);
                                    if (ssha1.Equals(ssha2))
                                    {
                                        ValidAndShowDownloadInfo(j + 1, hashValue.Length, i, UpdateInfoSys.Instance.PatchInfos.Count);
                                    }
                                    else
                                    {
                                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.HashValueError;
                                        ShowPanelInfoByOut();
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.HashValueError;
                                ShowPanelInfoByOut();
                                return;
                            }
                        }

                        // All files are verified. MajorExeRunningManager runs here on the worker,
                        // may ask the user to close the running program, and sets Installing on
                        // success. The install goes through the timer because
                        // StartUpzipAndCopyFile aborts updateEvent, which at this point is this
                        // very thread.
                        if (MajorExeRunningManager())
                        {
                             StartInstallEvent();
                             // Shows the Installing panel, which disables the cancel button and
                             // the close box.
                             ShowPanelInfoByOut();
                        }
                    }
                    catch (Exception)
                    {
                        // Reached on download or hash exceptions and on the ThreadAbortException
                        // from a user cancel; downloadStatus tells the two apart.
                        if (this.downloadStatus == 2)
                        {
                            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.Cancel;
                        }
                        else
                        {
                            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.DownloadError;
                        }

                        ShowPanelInfoByOut();
                        this.downloadStatus = 0;
                    }
                    #endregion
                }));

                updateEvent.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                updateEvent.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                updateEvent.IsBackground = true;
                updateEvent.Start();
            }
            catch (Exception)
            {
                // Reached only if the thread cannot be created or started.
                updateEvent = null;
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.DownloadError;
                ShowPanelInfoByOut();
            }
        }

        /// <summary>
        /// 主程序及关联程序占用情况
        /// </summary>
        /// <returns>是否可以进行软件安装</returns>
        private bool MajorExeRunningManager()
        {
            // Starts true, so when the program is not running the install goes ahead without a
            // prompt.
            bool bRet = true;

            bool isRunning = ProcessManager.ProcessIsActive(UpdateInfoSys.Instance.CurStatus.ProcessName);
            // If the program being updated is running, the user chooses OK to kill it or Cancel to
            // stop the install.
            if (isRunning)
            {
                // 主程序占用情况
                if (System.Windows.Forms.MessageBox.Show(Properties.Resources.strProcessUnCloseTips, Properties.Resources.strProcessUnCloseTittle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // A failed kill gives KillProcessError, whose panel offers Continue so the
                    // user can close the program by hand and try again.
                    bool bKilled = ProcessManager.KillProcessByName(UpdateInfoSys.Instance.CurStatus.ProcessName);
                    if (!bKilled)
                    {
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.KillProcessError;
                        ShowPanelInfoByOut();
                        bRet = false;
                    }
                }
                else
                {
                    // Declining gives UnIsInstall, which hides the progress bar and leaves only
                    // Close.
                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.UnIsInstall;
                    ShowPanelInfoByOut();
                    bRet = false;
                }
            }

            // Installing is set only on success; StartUpzipAndCopyFile uses it to skip a second
            // check.
            if (bRet)
            {
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.Installing;
            }

            return bRet;
        }

        private void StartUpzipAndCopyFile()
        {
            try
            {
                if (updateEvent != null)
                {
                    updateEvent.Abort();
                    updateEvent = null;
                }

                updateEvent = new Thread(new ThreadStart(() =>
                {
                    #region 线程操作内容
                    try
                    {
                        // The process check runs again only when the status is not already
                        // Installing, as after Continue on a kill failure. When it returns false
                        // it has already shown its own outcome, so the worker just returns.
                        if (UpdateInfoSys.Instance.CurStatus.CheckResult != CheckStatus.Installing && (!this.MajorExeRunningManager()))
                        {
                            return;
                        }

                        // Refreshes the view for the Installing status, which disables cancel and
                        // close while files change.
                        ShowPanelInfoByOut();
                        // InfoArrange.GetPatchOrderList gives the package file names to unpack, in
                        // the order they are handled below.
                        string[] filsList = InfoArrange.GetPatchOrderList(UpdateInfoSys.Instance.PatchInfos.ToArray());

                        if (filsList != null && filsList.Length > 0)
                        {
                            // A new folder named "u" plus the yyMMddHHmmss time under the cache
                            // collects the unpacked content of every package for this run.
                            string updateFilePath = UpdateInfoSys.Instance.CacheDirectory
                                + "\\" + "u" + DateTime.Now.ToString("yyMMddHHmmss");
                            if (!Directory.Exists(updateFilePath))
                            {
                                Directory.CreateDirectory(updateFilePath);
                            }

                            for (int i = 0; i < filsList.Length; i++)
                            {
                                if (i == 0)
                                {
                                    // Shows 0% for the first package before any work; the later
                                    // calls report 50% and 100% for each package.
                                    InstallPatchsInfoShow(0f, i + 1, filsList.Length, false, filsList[i]);
                                }

                                // Example: "fix1.pkg" gives source cache\fix1.pkg and desPath
                                // cache\fix1.zip; the containment test below rejects names that
                                // resolve outside the cache.
                                string tempSourcePath = UpdateInfoSys.Instance.CacheDirectory + "\\" + filsList[i];
                                string desPath = UpdateInfoSys.Instance.CacheDirectory + "\\" + (filsList[i].Replace(".pkg", ".zip"));

                                if (!IsPathInsideFolder(UpdateInfoSys.Instance.CacheDirectory, tempSourcePath)
                                    || !IsPathInsideFolder(UpdateInfoSys.Instance.CacheDirectory, desPath))
                                {
                                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CopyFileError;
                                    ShowPanelInfoByOut();
                                    return;
                                }

                                // A stale .zip is removed, because File.Move throws when the
                                // target already exists.
                                if (File.Exists(desPath))
                                {
                                    File.Delete(desPath);
                                }

                                #region 文件解压缩
                                InstallPatchsInfoShow(50.0f, i+1, filsList.Length, false, filsList[i]);
                                // Renames the package to .zip in place; the existence test on
                                // desPath that follows confirms the rename produced the expected
                                // name.
                                File.Move(tempSourcePath, Path.ChangeExtension(tempSourcePath, ".zip")); 
                               
                                if (File.Exists(desPath))
                                {
                                    // Unpacks into the run folder, then removes the .zip, so the
                                    // downloaded package is gone after this step.
                                    PKGCompressor.UnzipFile(desPath, updateFilePath);
                                    File.Delete(desPath);

                                    // For "fix1.zip" this is cache\fix1; its content is copied
                                    // into the run folder, and the folder is deleted whether the
                                    // copy succeeds or fails.
                                    string subfilePath = desPath.Replace(".zip", "");

                                    if (GenFileProcess.CopyDirectory(subfilePath, updateFilePath))
                                    {
                                        if (Directory.Exists(subfilePath))
                                        {
                                            GenFileProcess.DeleteFolder(subfilePath);
                                        }

                                        InstallPatchsInfoShow(100.0f, i + 1, filsList.Length, false, filsList[i]);
                                    }
                                    else
                                    {
                                        if (Directory.Exists(subfilePath))
                                        {
                                            GenFileProcess.DeleteFolder(subfilePath);
                                        }

                                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CopyFileError;
                                        ShowPanelInfoByOut();
                                        return;
                                    }
                                }
                                else
                                {
                                    UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CopyFileError;
                                    ShowPanelInfoByOut();
                                    return;
                                }
                                #endregion
                            }

                            // Copies the unpacked files into place, then writes the history entry
                            // and the backup package; the backup step also deletes the run folder.
                            CopyUpgradeFileToStartPath(updateFilePath, Application.StartupPath);
                            SaveInCacheAndCheckUpdateFile(updateFilePath);

                            // The final status depends on whether any files were staged for
                            // outside start, and that decides the closing button text and the
                            // action on click.
                            if (UpdateInfoSys.Instance.IsOutStart)
                            {
                                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.InstalledOutUpdateOK;
                            }
                            else
                            {
                                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.InstalledOK;
                            }

                            ShowPanelInfoByOut();
                        }
                        else
                        {
                            // An empty or null order list means nothing can be installed and is
                            // reported as CopyFileError.
                            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CopyFileError;
                            ShowPanelInfoByOut();
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception during unpacking or copying ends as CopyFileError, which
                        // re-enables Close.
                        UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CopyFileError;
                        ShowPanelInfoByOut();
                    }
                    #endregion
                }));

                updateEvent.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                updateEvent.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                updateEvent.IsBackground = true;
                updateEvent.Start();
            }
            catch (Exception)
            {
                // Reached only if the thread cannot be created or started.
                updateEvent = null;
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CopyFileError;
                ShowPanelInfoByOut();
            }
        }

        /// <summary>
        /// 进行升级历史更新（并更新适时冗余备份）
        /// </summary>
        /// <param name="udateFilePath">升级文件索引路径</param>
        private void SaveInCacheAndCheckUpdateFile(string udateFilePath)
        {
            // All errors are swallowed, so a failure here leaves the status the caller sets
            // afterwards unchanged.
            try
            {
                // Progress-label text for each stage: history, file check, done.
                this.SaveAndCheckInfosUpdating(Properties.Resources.strSaveInstallHistory);

                string hisUpdateInfoFile = Application.StartupPath + "\\" + UpdateCommFile.HIS_UPDATE_FILE_NAME;
                // The entry text is built from CurStatus's major and second version together with
                // NewwareVersion, UpgradePackSize and UpgradeNotes, which PanelInfoShow computed
                // when the update was found.
                string newUpdateInfo = InfoArrange.GetArrangeUpdateInfo(
                  UpdateInfoSys.Instance.CurStatus.MajorVersion,
                  UpdateInfoSys.Instance.CurStatus.SecondVersion,
                  UpdateInfoSys.Instance.NewwareVersion,
                  UpdateInfoSys.Instance.UpgradePackSize,
                  UpdateInfoSys.Instance.UpgradeNotes);

                FileStream readMeFile = null;
                // An existing history file is appended to; otherwise a new one is created.
                if (File.Exists(hisUpdateInfoFile))
                {
                    readMeFile = new FileStream(hisUpdateInfoFile, FileMode.Append);
                }
                else
                {
                    readMeFile = new FileStream(hisUpdateInfoFile, FileMode.OpenOrCreate);
                }

                // Date and time use the format strings from the resources, with a GetSpace(1)
                // separator before, between and after them.
                string nowDateTime = InfoArrange.GetSpace(1) + DateTime.Now.ToString(
                    Properties.Resources.strDateFormat
                    + InfoArrange.GetSpace(1)
                    + Properties.Resources.strTimeFormat) + InfoArrange.GetSpace(1);

                string splitLine =InfoArrange.GetSplitLine(26);

                // Entry layout: split line, timestamp, split line, line break, the update text,
                // then a blank line before the next entry.
                string hisInfo = splitLine
                                        + nowDateTime
                                        + splitLine + "\r\n"
                                        + newUpdateInfo
                                        + "\r\n\r\n";

                List<byte> infoByteList = new List<byte>();
                // Encoding.UTF8.GetBytes writes no byte-order mark, so appended entries add no
                // marker in the middle of the file.
                infoByteList.AddRange(Encoding.UTF8.GetBytes(hisInfo));
                readMeFile.Write(infoByteList.ToArray(), 0, infoByteList.Count);
                infoByteList.Clear();
                readMeFile.Flush();
                readMeFile.Close();

                this.SaveAndCheckInfosUpdating(Properties.Resources.strCheckInstallFile);

                #region 文件备份
                string tempReadMeFile = Application.StartupPath + "\\" + "README" + ".txt";
                if (File.Exists(tempReadMeFile))
                {
                    File.Delete(tempReadMeFile);
                }

                // The patch index is removed from the cache if it is still there.
                string indexFile = UpdateInfoSys.Instance.CacheDirectory
                                                + "\\" + UpdateCommFile.PATCH_FILE_NAME;
                if (File.Exists(indexFile))
                {
                    File.Delete(indexFile);
                }

                // Backup name from ware type, current versions and time, for example
                // "A_v3.12_p<yyMMddHHmmss>_servicepack.zip".
                string savePackTempFileName = UpdateInfoSys.Instance.CurStatus.WareType.ToString()
                    + "_v" + UpdateInfoSys.Instance.CurStatus.MajorVersion + "." + UpdateInfoSys.Instance.CurStatus.SecondVersion
                    + "_p" + DateTime.Now.ToString("yyMMddHHmmss")
                    + "_servicepack" + ".zip";

                string saveFilePath = UpdateInfoSys.Instance.CacheDirectory
                                                + "\\" + savePackTempFileName;
                if (File.Exists(saveFilePath))
                {
                    File.Delete(saveFilePath);
                }

                // A work folder with the same name minus ".zip" is emptied and created again, then
                // filled with a copy of the run folder.
                string tempSubSavePath = saveFilePath.Replace(".zip", "");
                if (Directory.Exists(tempSubSavePath))
                {
                    GenFileProcess.DeleteFolder(tempSubSavePath);
                }
                Directory.CreateDirectory(tempSubSavePath);

                GenFileProcess.CopyDirectory(udateFilePath, tempSubSavePath);

                // The run folder is deleted once it has been copied, so only the backup keeps its
                // content.
                if (Directory.Exists(udateFilePath))
                {
                    GenFileProcess.DeleteFolder(udateFilePath);
                }

                // The backup gets its own README.txt holding just the update text, without the
                // timestamp and split lines of the history entry.
                tempReadMeFile = tempSubSavePath + "\\" + "README" + ".txt";
                if (File.Exists(tempReadMeFile))
                {
                    File.Delete(tempReadMeFile);
                }

                readMeFile = new FileStream(tempReadMeFile, FileMode.Create);

                // infoByteList was cleared after the history write, so it now holds only this
                // README text.
                infoByteList.AddRange(Encoding.UTF8.GetBytes(newUpdateInfo));
                readMeFile.Write(infoByteList.ToArray(), 0, infoByteList.Count);
                infoByteList.Clear();
                readMeFile.Flush();
                readMeFile.Close();

                PKGCompressor.GenerateZipFileFromFolder1(tempSubSavePath, saveFilePath);
                // Only a zip that was actually created replaces the work folder; it is then
                // renamed to .pkg, replacing any file of that name.
                if (File.Exists(saveFilePath))
                {
                    if (Directory.Exists(tempSubSavePath))
                    {
                        GenFileProcess.DeleteFolder(tempSubSavePath);
                    }

                    string saveFilePath1 = Path.ChangeExtension(saveFilePath, ".pkg");
                    if (File.Exists(saveFilePath1))
                    {
                        File.Delete(saveFilePath1);
                    }

                    File.Move(saveFilePath, saveFilePath1);
                }
                #endregion

                this.SaveAndCheckInfosUpdating(Properties.Resources.strCheckOver);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 剪切文件覆盖当前依赖文件
        /// </summary>
        /// <param name="updateFilePath">升级文件夹路径</param>
        /// <param name="startupPath">更新目的路径</param>
        private void CopyUpgradeFileToStartPath(string updateFilePath, string startupPath)
        {
            // The files InfoDetection.GetFileList returns for the run folder are copied one by
            // one; an empty or null list is reported as CopyFileError.
            string[] fileSrcList = InfoDetection.GetFileList(updateFilePath);
            if (fileSrcList != null && fileSrcList.Length > 0)
            {
                int fileCount = fileSrcList.Length;
                int i = 0;
                bool isFirst = true;
                int outStartCount = 0;

                for (i = 0; i < fileCount; i++)
                {
                    string filePath = Path.GetDirectoryName(fileSrcList[i]);
                    // Target folders are built by replacing the run-folder prefix in the directory
                    // text. Example: for file <run>\bin\a.dll the directory <run>\bin becomes
                    // <startup>\bin.
                    if (filePath.StartsWith(updateFilePath))
                    {
                        // Files InfoArrange.IsUpdateFile accepts are staged under cache\temp
                        // instead of being copied into the program folder, and they are counted.
                        if (InfoArrange.IsUpdateFile(fileSrcList[i]))
                        {
                            string tempDesFilePath = UpdateInfoSys.Instance.CacheDirectory + "\\temp";

                            // The first staged file empties cache\temp, so the staged set holds
                            // only files from this run.
                            if (isFirst)
                            {
                                if (Directory.Exists(tempDesFilePath))
                                {
                                    GenFileProcess.DeleteFolder1(tempDesFilePath);
                                }
                                isFirst = false;
                            }

                            string tempFilePath1 = filePath.Replace(updateFilePath, tempDesFilePath);
                            if (!Directory.Exists(tempFilePath1))
                            {
                                Directory.CreateDirectory(tempFilePath1);
                            }

                            GenFileProcess.CopyFile(fileSrcList[i], tempFilePath1);
                            outStartCount++;
                        }
                        else
                        {
                            // Every other file goes straight into the matching folder under the
                            // program folder, and any missing folder is created first.
                            string tempfilePath2 = filePath.Replace(updateFilePath, startupPath);

                            if (!Directory.Exists(tempfilePath2))
                            {
                                Directory.CreateDirectory(tempfilePath2);
                            }

                            GenFileProcess.CopyFile(fileSrcList[i], tempfilePath2);
                        }
                    }

                    string curFileName = fileSrcList[i].Replace(updateFilePath, "");
                    // Progress by file count: file 3 of 12 gives 25, which InstallPatchsInfoShow
                    // places within the 30 to 100 part of the bar.
                    float curP = (i+1) * 1.0f / fileCount * 100;
                    InstallPatchsInfoShow(curP, i+1, fileCount, true, curFileName);
                }

                // Any staged file makes the finishing step launch the batch file in place of the
                // program exe.
                if (outStartCount > 0)
                {
                    UpdateInfoSys.Instance.IsOutStart = true;
                }
                else
                {
                    UpdateInfoSys.Instance.IsOutStart = false;
                }
            }
            else
            {
                UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.CopyFileError;
                ShowPanelInfoByOut();
            }
        }

        /// <summary>
        /// Byte-progress handler raised by WebGetter during DownloadFileByHttpWeb, with the bytes
        /// received, the file total and the current file name. It does nothing before the handle
        /// exists.
        /// </summary>
        private void ProcessAndShowDownloadInfo(long downloadedBytes, long summaryBytes, string fileName)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) =>
                {
                    int curStpe = 0;
                    int sumSteps = UpdateInfoSys.Instance.PatchInfos.Count;
                    float curSumSizs = 0;

                    // Finds the one-based position of the file in PatchInfos by name; with no
                    // match the position stays 0.
                    for (int i = 0; i < sumSteps; i++)
                    {
                        if (UpdateInfoSys.Instance.PatchInfos[i].FileName.Equals(fileName))
                        {
                            curStpe = i + 1;
                            break;
                        }
                    }

                    string strInfo = Properties.Resources.strDownloadingFile1 + curStpe.ToString() + Properties.Resources.strDownloadingFile2
                        + sumSteps.ToString() + Properties.Resources.strDownloadingFile3;
                    // The unit is chosen from the total: above 1 GiB in GB, above 1 MiB in MB,
                    // above 1 KiB in KB, otherwise bytes. Example: 5,242,880 of 10,485,760 shows
                    // "5.00/10.00MB".
                    if (summaryBytes > 1024 * 1024 * 1024)
                    {
                        curSumSizs = summaryBytes / 1024f / 1024f / 1024f;
                        strInfo += (downloadedBytes / 1024f / 1024f / 1024f).ToString("0.00") + "/" + curSumSizs.ToString("0.00") + "GB";
                    }
                    else if (summaryBytes < 1024 * 1024 * 1024 && summaryBytes > 1024 * 1024)
                    {
                        curSumSizs = summaryBytes / 1024f / 1024f;
                        strInfo += (downloadedBytes / 1024f / 1024f).ToString("0.00") + "/" + curSumSizs.ToString("0.00") + "MB";
                    }
                    else if (summaryBytes < 1024 * 1024 && summaryBytes > 1024)
                    {
                        curSumSizs = summaryBytes / 1024f;
                        strInfo += (downloadedBytes / 1024f).ToString("0.00") + "/" + curSumSizs.ToString("0.00") + "KB";
                    }
                    else
                    {
                        curSumSizs = summaryBytes;
                        strInfo += downloadedBytes.ToString("0") + "/" + curSumSizs.ToString("0") + "B";
                    }

                    this.lblProgressInfo.Text = strInfo;

                    float byteStep1 = 0;
                    // Each file gets an equal share of the bar's Maximum. Example with Maximum 100
                    // and 4 files: halfway through the second file gives (2-1)*25 + 0.5*25 = 37.5.
                    float byteStep2 = this.progressBar.Maximum / (sumSteps * 1.0f);
                    float byteStep3 = downloadedBytes / (summaryBytes * 1.0f);
                    byteStep1 = (curStpe - 1) * byteStep2 + byteStep3 * byteStep2;

                    // Already on the UI thread here, so the Invoke inside ProgressBarValueShow
                    // runs inline.
                    this.ProgressBarValueShow(byteStep1);

                    // Only the last file in the list reaching its full size switches the label to
                    // the download-finished text and fills the bar.
                    if (curStpe == sumSteps && downloadedBytes == summaryBytes)
                    {
                        this.lblProgressInfo.Text = Properties.Resources.strDownloadFileOver;
                        this.ProgressBarValueShow(100);
                    }
                }));
            }
        }

        /// <summary>
        /// Verification progress: curStep is the zero-based file index, so, unlike the download
        /// handler, it is not reduced by one. Example with Maximum 100 and 2 files: character 20 of
        /// 40 in the second file gives 1*50 + 0.5*50 = 75.
        /// </summary>
        private void ValidAndShowDownloadInfo(long validedNum, long summaryValidNum, int curStep, int sumStep)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) =>
                {
                    float byteStep1 = 0;
                    float byteStep2 = this.progressBar.Maximum / (sumStep * 1.0f);
                    float byteStep3 = validedNum / (summaryValidNum * 1.0f);
                    byteStep1 = curStep * byteStep2 + byteStep3 * byteStep2;
                    
                    this.ProgressBarValueShow(byteStep1);

                    // Shows the verified text only when the last character of the last file has
                    // matched.
                    if ((curStep+1) == sumStep && validedNum == summaryValidNum)
                    {
                        this.lblProgressInfo.Text = Properties.Resources.strValidFileOver;
                        this.ProgressBarValueShow(100);
                    }
                }));
            }
        }

        /// <summary>
        /// 升级过程显示相关提示处理
        /// </summary>
        /// <param name="saveInfo">提示文本</param>
        private void SaveAndCheckInfosUpdating(string saveInfo)
        {
            // Unlike the other helpers it has no direct path before the handle exists, and null or
            // empty text leaves the label unchanged.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) =>
                {
                    if (saveInfo != null && saveInfo != "")
                    {
                        this.lblProgressInfo.Text = saveInfo;
                    }
                }));
            }
        }

        /// <summary>
        /// 文件安装或备份升级文件进度显示
        /// </summary>
        /// <param name="percent">显示百分比</param>
        /// <param name="curStep">操作进度</param>
        /// <param name="sumStep">总共配置</param>
        /// <param name="isInstall">是安装还是备份操作</param>
        /// <param name="fileName">正在操作的文件</param>
        private void InstallPatchsInfoShow(float percent, int curStep, int sumStep, bool isInstall, string fileName)
        {
            // Install progress takes two parts of the bar: the first 30% of Maximum is split
            // evenly among packages while unpacking, and the remaining 70% follows the file copy.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) =>
                {
                    float byteStep1 = 0;
                    float byteStep2 = this.progressBar.Maximum * 0.3f;
                    float byteStep3 = this.progressBar.Maximum * 0.7f;
                    if (!isInstall)
                    {
                        // Unpack example with Maximum 100 and 2 packages: package 2 at 50% gives
                        // 15 + 0.5*15 = 22.5.
                        float byteStep4 = byteStep2 / (sumStep * 1.0f);
                        byteStep1 = (curStep - 1) * byteStep4 + (percent / 100f) * byteStep4;
                        this.lblProgressInfo.Text = Properties.Resources.strUpzipUpdataFile1 + curStep.ToString() + Properties.Resources.strUpzipUpdataFile2 + sumStep.ToString() + Properties.Resources.strUpzipUpdataFile3;
                    }
                    else
                    {
                        this.lblProgressInfo.Text = Properties.Resources.strInstallingUpdataFile + fileName;
                        // Copy example with Maximum 100: file 5 of 10 (percent 50) gives 30 +
                        // 70*0.5 = 65, and the last file gives 100.
                        byteStep1 = byteStep2 + byteStep3 * (percent/ 100f);
                    }

                    // Called directly because this block already runs on the UI thread.
                    this.SetProgressBarValue(byteStep1);

                    // Reaching 100 replaces the per-file text with the installed message.
                    if (byteStep1 >= 100.0f)
                    {
                        this.lblProgressInfo.Text = Properties.Resources.strInstalled;
                    }
                }));
            }
        }

        /// <summary>
        /// 更改面板显示
        /// </summary>
        private void ChangePanelVisiable()
        {
            // Maps the status to exactly one of the four panels: error and checking states use the
            // checking panel, Cancel and the download or install states use the download panel,
            // IsNew uses the up-to-date panel, and IsUpdate uses the result panel.
            if (UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.Checking
                || UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.DownloadError
                || UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.NetError
                || UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.WebServiceError
                || UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.OtherError
                || UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.CopyFileError
                || UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.HashValueError)
            {
                this.pnlChecking.Visible = true;
                this.pnlIsNew.Visible = false;
                this.pnlDownLoad.Visible = false;
                this.pnlCheckResult.Visible = false;
            }
            else if(UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.Cancel)
            {
                this.pnlChecking.Visible = false;
                this.pnlIsNew.Visible = false;
                this.pnlDownLoad.Visible = true;
                this.pnlCheckResult.Visible = false;
            }
            else if (UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.IsNew)
            {
                this.pnlChecking.Visible = false;
                this.pnlIsNew.Visible = true;
                this.pnlDownLoad.Visible = false;
                this.pnlCheckResult.Visible = false;
            }
            else if (UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.IsUpdate)
            {
                this.pnlChecking.Visible = false;
                this.pnlIsNew.Visible = false;
                this.pnlDownLoad.Visible = false;
                this.pnlCheckResult.Visible = true;
            }
             else if (UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.Downloading
                    || UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.Installing
                    || UpdateInfoSys.Instance.CurStatus.CheckResult == CheckStatus.Validating)
            {
                this.pnlChecking.Visible = false;
                this.pnlIsNew.Visible = false;
                this.pnlDownLoad.Visible = true;
                this.pnlCheckResult.Visible = false;
            }
            else
            {
                // Any status not listed above, such as the install results, falls back to the
                // checking panel.
                this.pnlChecking.Visible = true;
                this.pnlIsNew.Visible = false;
                this.pnlDownLoad.Visible = false;
                this.pnlCheckResult.Visible = false;
            }
        }

        /// <summary>
        /// 检查结果显示面板
        /// </summary>
        private void PanelInfoShow()
        {
            // Spacing strings from InfoArrange used as filler text and as the empty-version marker
            // below.
            string space = InfoArrange.GetSpace(0);
            string space1 = InfoArrange.GetSpace(1);

            switch (UpdateInfoSys.Instance.CurStatus.CheckResult)
            {
                // Up to date: shows the current version and release date, hides the history link
                // when no history file exists, and turns the cancel button into OK.
                case CheckStatus.IsNew:
                    {
                        string lblIsNewTxt = space;
                        lblIsNewTxt += Properties.Resources.strCurWareVersion + UpdateInfoSys.Instance.CurStatus.MajorVersion + space1 + "Build" + space1 + UpdateInfoSys.Instance.CurStatus.SecondVersion + "\r\n";
                        lblIsNewTxt += Properties.Resources.strUpdateRecordTime + UpdateInfoSys.Instance.CurStatus.ReleaseTime.ToString(Properties.Resources.strDateFormat) + "\r\n";

                        this.lblCheckResult.Text = Properties.Resources.strCurrentWareIsNew;
                        this.lblIsNewTips.Text = lblIsNewTxt;

                        string hisInfoPath = Application.StartupPath + "\\" + UpdateCommFile.HIS_UPDATE_FILE_NAME;
                        if (!File.Exists(hisInfoPath))
                        {
                            this.llblLookVersionInfo.Visible = false;
                        }

                        this.ShowCheckingInfo(space);
                        this.pbxCheck.Visible = false;

                        this.btnUpdate.Visible = false;
                        this.ChangePanelVisiable();

                        this.btnCancel.Text = Properties.Resources.strOK;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.OK;
                    }
                    break;
                case CheckStatus.IsUpdate:
                    {
                         // The new version, total size and notes are worked out from the kept
                         // patches and stored on UpdateInfoSys for the install history later.
                         UpdateInfoSys.Instance.NewwareVersion = InfoArrange.GetLastVersionInfo(UpdateInfoSys.Instance.PatchInfos);
                         UpdateInfoSys.Instance.UpgradePackSize = InfoArrange.GetUpgradeFileSummarySize(UpdateInfoSys.Instance.PatchInfos);
                         UpdateInfoSys.Instance.UpgradeNotes = InfoArrange.GetUpgradeNoteInfos(UpdateInfoSys.Instance.PatchInfos);
                        // All three values must be present; a version equal to GetSpace(0) counts
                        // as missing.
                        if (UpdateInfoSys.Instance.NewwareVersion != space
                            && UpdateInfoSys.Instance.UpgradePackSize > 0
                            && UpdateInfoSys.Instance.UpgradeNotes != null
                            && UpdateInfoSys.Instance.UpgradeNotes.Length > 0)
                        {
                            this.lblCheckResult.Text = Properties.Resources.strFindANewVersion;
                            this.ShowCheckingInfo(space);
                            this.pbxCheck.Visible = false;

                            this.btnUpdate.Enabled = true;
                            this.ChangePanelVisiable();
                            this.tbxUpdateInfo.Text = InfoArrange.GetArrangeUpdateInfo(
                                                            UpdateInfoSys.Instance.CurStatus.MajorVersion,
                                                            UpdateInfoSys.Instance.CurStatus.SecondVersion,
                                                            UpdateInfoSys.Instance.NewwareVersion,
                                                            UpdateInfoSys.Instance.UpgradePackSize,
                                                            UpdateInfoSys.Instance.UpgradeNotes
                                                            );

                            // GetLineFromCharIndex at the end of the text gives the zero-based
                            // index of the last display line, so adding 1 gives the line count;
                            // more than 8 lines gets a border and a vertical scroll bar.
                            if ((this.tbxUpdateInfo.GetLineFromCharIndex(tbxUpdateInfo.TextLength) + 1) > 8)
                            {
                                this.tbxUpdateInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                                this.tbxUpdateInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                            }
                            else
                            {
                                this.tbxUpdateInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
                                this.tbxUpdateInfo.ScrollBars = System.Windows.Forms.ScrollBars.None;
                            }

                        }
                        else
                        {
                            // An incomplete summary is shown as OtherError by calling this method
                            // again; the OtherError case does not recurse, so this happens only
                            // once.
                            this.btnUpdate.Enabled = false;

                            UpdateInfoSys.Instance.CurStatus.CheckResult = CheckStatus.OtherError;
                            this.ChangePanelVisiable();
                            this.PanelInfoShow();
                        }
                    }
                    break;
                // Network failure during the check: Retry leads back to ResteStatusShow.
                case CheckStatus.NetError:
                    {
                        this.lblCheckResult.Text = Properties.Resources.strInfoSearchFailed;
                        this.ShowCheckingInfo(Properties.Resources.strCheckNetConnected);
                        this.pbxCheck.Image = global::RalreDor.Properties.Resources.info_NetError;

                        this.btnUpdate.Visible = false;
                        this.btnCancel.Text = Properties.Resources.strRetry;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.Retry;
                    }
                    break;
                // Index download failure: shown like NetError, but with the service-error image
                // and text.
                case CheckStatus.WebServiceError:
                    {
                        this.lblCheckResult.Text = Properties.Resources.strInfoSearchFailed;
                        this.ShowCheckingInfo(Properties.Resources.strNetServiceError);
                        this.pbxCheck.Image = global::RalreDor.Properties.Resources.info_ServiceError;

                        this.btnUpdate.Visible = false;
                        this.btnCancel.Text = Properties.Resources.strRetry;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.Retry;
                    }
                    break;
                // Any other check failure, including an incomplete summary: Retry starts a fresh
                // check.
                case CheckStatus.OtherError:
                    {
                        this.lblCheckResult.Text = Properties.Resources.strInfoSearchFailed;
                        this.ShowCheckingInfo(Properties.Resources.strUnknowError);
                        this.pbxCheck.Image = global::RalreDor.Properties.Resources.info_UnknowError;

                        this.btnUpdate.Visible = false;
                        this.btnCancel.Text = Properties.Resources.strRetry;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.Retry;
                    }
                    break;
                // Download failure: the error mark is removed before it is appended again, so
                // repeated failures keep only one mark on the label.
                case CheckStatus.DownloadError:
                    {
                        this.lblCheckResult.Text = Properties.Resources.strDownloadCurfileFailed;

                        this.btnUpdate.Visible = false;
                        this.btnCancel.Text = Properties.Resources.strRetry;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.ReDownlaod;

                        string curInfo = this.lblProgressInfo.Text;
                        if (curInfo.Contains(Properties.Resources.strDownlaodErrorMark))
                        {
                            curInfo = curInfo.Replace(Properties.Resources.strDownlaodErrorMark, "");
                        }

                        this.lblProgressInfo.Text = curInfo + Properties.Resources.strDownlaodErrorMark; 
                    }
                    break;
                // User cancel: the same single-mark handling with the abort mark, and a restart
                // button that downloads again.
                case CheckStatus.Cancel:
                    {
                        this.lblCheckResult.Text = Properties.Resources.strDownloadAbort;

                        this.btnUpdate.Visible = false;
                        this.btnCancel.Text = Properties.Resources.strReStart;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.ReDownlaod;

                        string curInfo = this.lblProgressInfo.Text;
                        if (curInfo.Contains(Properties.Resources.strDownlaodAbortMark))
                        {
                            curInfo = curInfo.Replace(Properties.Resources.strDownlaodAbortMark, "");
                        }

                        this.lblProgressInfo.Text = curInfo + Properties.Resources.strDownlaodAbortMark; 
                    }
                    break;
                // Verification failure: Retry downloads every file again rather than checking
                // again.
                case CheckStatus.HashValueError:
                    {
                        this.lblCheckResult.Text = Properties.Resources.strValidCurfileFailed;

                        this.btnUpdate.Visible = false;
                        this.btnCancel.Text = Properties.Resources.strRetry;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.ReDownlaod;

                        string curInfo = this.lblProgressInfo.Text;
                        if (curInfo.Contains(Properties.Resources.strDownlaodErrorMark))
                        {
                            curInfo = curInfo.Replace(Properties.Resources.strDownlaodErrorMark, "");
                        }

                        this.lblProgressInfo.Text = curInfo + Properties.Resources.strDownlaodErrorMark; 
                    }
                    break;
                // While installing, both the cancel button and the close box are disabled, and
                // FormClosing refuses to close.
                case CheckStatus.Installing:
                    {
                        this.lblCheckResult.Text = Properties.Resources.strInstall;
                        this.lblProgressInfo.Text = Properties.Resources.strInstallWarming;
                        this.btnCancel.Enabled = false;
                        this.pbxClose.Enabled = false;

                    }
                    break;
                // Install declined: the controls are enabled again, only Close remains, and the
                // progress display is hidden.
                case CheckStatus.UnIsInstall:
                    {
                        this.lblCheckResult.Text = Properties.Resources.strUdateCancel;

                        this.btnUpdate.Visible = false;
                        this.btnCancel.Enabled = true;
                        this.pbxClose.Enabled = true;
                        this.btnCancel.Text = Properties.Resources.strClose;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.Close;
                        this.lblProgressInfo.Text = space;
                        this.lblProgressName.Visible = false;
                        this.lblProgressValue.Visible = false;
                        this.progressBar.Visible = false;
                    }
                    break;
                // Kill failure: Continue reruns the install worker, which checks the process
                // again, after the message asks the user to close it.
                case CheckStatus.KillProcessError:
                    {
                        this.btnCancel.Enabled = true;
                        this.pbxClose.Enabled = true;
                        this.btnCancel.Text = Properties.Resources.strContinue;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.ContinueUpdate;
                        MessageBox.Show(Properties.Resources.strPleaseHandleClose);
                    }
                    break;
                // Unpack or copy failure: Close is offered and the progress display is hidden.
                case CheckStatus.CopyFileError:
                    {
                        this.btnCancel.Enabled = true;
                        this.pbxClose.Enabled = true;

                        this.lblCheckResult.Text = Properties.Resources.strInstallFailed;
                        this.btnCancel.Text = Properties.Resources.strClose;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.Close;
                        this.lblProgressInfo.Text = space;
                        this.lblProgressName.Visible = false;
                        this.lblProgressValue.Visible = false;
                        this.progressBar.Visible = false;
                    }
                    break;
                // Normal finish: clicking the button restarts the updated program through the
                // IsInstalledOK action.
                case CheckStatus.InstalledOK:
                    {
                        this.btnCancel.Enabled = true;
                        this.pbxClose.Enabled = true;

                        this.btnUpdate.Visible = false;
                        this.btnCancel.Text = Properties.Resources.strClose;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.IsInstalledOK;
                        this.lblCheckResult.Text = Properties.Resources.strInstallSuccessful;
                    }
                    break;
                // Finish with staged files: the same IsInstalledOK action, which then launches the
                // batch file, under a Continue label.
                case CheckStatus.InstalledOutUpdateOK:
                    {
                        this.btnCancel.Enabled = true;
                        this.pbxClose.Enabled = true;

                        this.btnUpdate.Visible = false;
                        this.btnCancel.Text = Properties.Resources.strContinue;
                        this.btnCancel.Tag = UpgradeCollector.DataStruct.ButtonType.IsInstalledOK;
                        this.lblCheckResult.Text = Properties.Resources.strPleaseContinueTip;
                    }
                    break;
            }
        }

        #region 辅助函数

        /// <summary>
        /// Resolves both paths to full form and checks the prefix without regard to case. The root
        /// gets a trailing separator, so a base of C:\cache accepts C:\cache\a.pkg but rejects
        /// C:\cache2\a.pkg and C:\cache\..\a.pkg.
        /// </summary>
        private static bool IsPathInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + "\\";
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Starts the timer on the UI thread so its tick, and so StartUpzipAndCopyFile, runs there
        /// rather than on the download worker that calls this; nothing happens if the handle does
        /// not exist.
        /// </summary>
        private void StartInstallEvent()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((o, args) =>
                {
                    this.timer.Tag = TimerType.Install;
                    this.timer.Start();
                }));
            }
        }

        #endregion

        /// <summary>
        /// One-shot dispatch: starts the worker named by the Tag, then resets the Tag to None and
        /// stops the timer, so each Start gives one worker.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if(this.timer.Tag.ToString().Equals( TimerType.Check.ToString()))
            {
                StartUpdateChecking();
            }
            else if(this.timer.Tag.ToString().Equals(TimerType.Install.ToString()))
            {
                StartUpzipAndCopyFile();
            }

            this.timer.Tag = TimerType.None;
            this.timer.Stop();
        }
    }
}
