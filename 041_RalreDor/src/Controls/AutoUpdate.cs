/*
 * Lets the user pick an upgrade package, checks the timestamp in its file name against the
 * installed release time and optionally its SHA1, then unpacks it and copies its files into the
 * application folder on a background thread. The UpdateInfoSys singleton supplies the software
 * name, process name, release time and cache directory. It also holds the IsOutStart flag, which
 * records whether files were staged for a later restart. ButtonStyleChange writes a layout name
 * into btnCancel.Tag, and btnCancel_Click reads that tag to decide whether to signal Standby, exit
 * or restart. The worker thread updates the UI through SetPanelEnable, SetProcessInformation and
 * ChangeButtonStyle, which use Invoke once the window handle exists.
 */
using RalreDor.Properties;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using UpgradeCollector.DataStruct;
using UpgradeCollector.Function;

namespace RalreDor.Controls
{
    /// <summary>
    /// 软件升级窗体
    /// </summary>
    public partial class AutoUpdate : Form
    {
        /// <summary>
        /// True between a left-button MouseDown and MouseUp on the form; MainForm_MouseMove moves
        /// the window only while it is set.
        /// </summary>
        private bool formMove = false;
        /// <summary>
        /// Offset from the cursor to the window's top-left corner, stored negated so that adding it
        /// to the screen cursor position gives the new Location directly.
        /// </summary>
        private Point formPoint = new Point();
        /// <summary>
        /// Hover state of the close picture box, set by its MouseMove and MouseLeave handlers and
        /// read by its Paint handler to choose the border colour.
        /// </summary>
        private bool actived = false;
        //更新缓存包
        private Thread updateEvent = null;
        /// <summary>
        /// 当前软件已安装运行操作
        /// </summary>
        public Action<ShowType> SendWareInstalledOperaSignal;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoUpdate"/> class.
        /// </summary>
        public AutoUpdate()
        {
            // Builds the designer controls; the Load handler then chooses the first button layout.
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Load event of the AutoUpdate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void AutoUpdate_Load(object sender, EventArgs e)
        {
            // A non-empty CurwareName means the software to upgrade is known, so the form opens
            // with Install and Cancel; otherwise Install is hidden and only a Close button is
            // offered.
            if (UpdateInfoSys.Instance.CurwareName != "")
            {
                lblSorftwareName.Text = UpdateInfoSys.Instance.CurwareName;
                //进入更新页面
                ButtonStyleChange(ButtonType.Opera);
            }
            else
            {
                //进入选择升级包页面
                lblSorftwareName.Text = Resources.strUnCheckedQUADATIAWare;
                ButtonStyleChange(ButtonType.Cancel);
            }
        }

        #region 窗体自定义区域
        /// <summary>
        /// Handles the MouseUp event of the MainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Only the left button ends a drag, matching MouseDown, which only starts one on the
            // left button.
            if (e.Button == MouseButtons.Left)
            {
                formMove = false;
            }
        }

        /// <summary>
        /// Handles the MouseMove event of the MainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (formMove)
            {
                // MousePosition is in screen coordinates, so adding the stored negative offset
                // keeps the same point of the form under the cursor. Example: a press at e.X=30,
                // e.Y=10 with a 4x4 frame border stores (-34,-14); with the cursor at screen
                // (500,300) the form moves to (466,286).
                Point newLocation = Control.MousePosition;
                newLocation.Offset(this.formPoint.X, this.formPoint.Y);
                this.Location = newLocation;
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the MainForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            // Reset first so that a press with another button leaves no offset from an earlier
            // drag.
            this.formPoint = new Point();
            if (e.Button == MouseButtons.Left)
            {
                // e.X and e.Y are client coordinates; the frame border size is also subtracted
                // from the offset.
                int offsetX = -e.X - SystemInformation.FrameBorderSize.Width;
                int offsetY = -e.Y - SystemInformation.FrameBorderSize.Height;
                this.formPoint = new Point(offsetX, offsetY);
                formMove = true;
            }
        }
        #endregion

        #region 关闭窗体区域
        /// <summary>
        /// Handles the Click event of the pbxClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pbxClose_Click(object sender, EventArgs e)
        {
            // Clicking the close image exits the whole application, not just this form.
            Application.Exit();
        }

        /// <summary>
        /// Handles the MouseMove event of the pbxClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void pbxClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover image swap and the actived flag together drive the highlighted border that
            // pbxClose_Paint draws.
            pbxClose.BackgroundImage = Resources.btn_Close1;
            actived = true;
        }

        /// <summary>
        /// Handles the MouseLeave event of the pbxClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pbxClose_MouseLeave(object sender, EventArgs e)
        {
            // Restores the normal image and clears the flag, so the next paint uses the Window
            // colour.
            pbxClose.BackgroundImage = Resources.btn_Close;
            actived = false;
        }

        /// <summary>
        /// Handles the Paint event of the pbxClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        private void pbxClose_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = null;
            // Picks ActiveCaption while the pointer hovers and Window otherwise; on this form's
            // Window background the second colour makes the border blend in.
            if (actived)
            {
                pen = new Pen(Color.FromKnownColor(KnownColor.ActiveCaption));
            }
            else
            {
                pen = new Pen(Color.FromKnownColor(KnownColor.Window));
            }
            e.Graphics.DrawRectangle(pen, e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.X + e.ClipRectangle.Width - 1, e.ClipRectangle.Y + e.ClipRectangle.Height - 1);
        }
        #endregion

        #region 按钮区域
        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Tag holds the ButtonType name written by ButtonStyleChange, so the action follows
            // the last layout. Opera raises SendWareInstalledOperaSignal with Standby, Cancel
            // exits, and Continue restarts. Load always sets a Tag before the button can be
            // clicked.
            if (btnCancel.Tag.ToString().Equals(ButtonType.Opera.ToString()))
            {
                // The delegate is optional; with no subscriber, clicking in the Opera layout does
                // nothing.
                if (SendWareInstalledOperaSignal != null)
                {
                    SendWareInstalledOperaSignal(ShowType.Standby);
                }
            }
            else if (btnCancel.Tag.ToString().Equals(ButtonType.Cancel.ToString()))
            {
                Application.Exit();                
            }
            else if (btnCancel.Tag.ToString().Equals(ButtonType.Continue.ToString()))
            {
                // IsOutStart is set when the last install staged files under CacheDirectory\temp;
                // in that case a batch file in the startup folder is launched instead of the
                // upgraded program.
                if (UpdateInfoSys.Instance.IsOutStart)
                {
                    #region 重启更新
                    // ".BAT".ToLower() gives ".bat", so the path is StartupPath\RalreDor.bat.
                    string startPath = Application.StartupPath + @"\RalreDor" + ".BAT".ToLower();
                    if (File.Exists(startPath))
                    {
                        Process.Start(startPath);
                    }
                    else
                    {
                        MessageBox.Show(Resources.strOutStartError);
                    }
                    #endregion Restart
                }
                else
                {
                    #region 重启软件
                    // Otherwise the upgraded program itself is started from
                    // StartupPath\<ProcessName>.exe, where ProcessName comes from CurStatus.
                    string startPath = Application.StartupPath + @"\" + UpdateInfoSys.Instance.CurStatus.ProcessName + ".EXE".ToLower();
                    if (File.Exists(startPath))
                    {
                        Process.Start(startPath);
                    }
                    else
                    {
                        MessageBox.Show(Resources.strUnkowStartError);
                    }
                    #endregion Restart
                }
                // The flag is cleared and the application exits whether or not the start
                // succeeded, so Continue acts only once.
                UpdateInfoSys.Instance.IsOutStart = false;
                Application.Exit();
            }
        }

        /// <summary>
        /// button style change
        /// </summary>
        /// <param name="type">窗体类型</param>
        private void ButtonStyleChange(ButtonType type)
        {
            // Shows or hides the buttons and writes the layout name into btnCancel.Tag for
            // btnCancel_Click to read. It touches controls directly, so it must run on the UI
            // thread; ChangeButtonStyle is the wrapper for other threads.
            switch (type)
            {
                case ButtonType.Opera:
                    btnInstall.Visible = true;
                    btnCancel.Visible = true;
                    btnCancel.Tag = ButtonType.Opera.ToString();
                    btnCancel.Text = Resources.strCancel;
                    break;
                case ButtonType.Cancel:
                    btnInstall.Visible = false;
                    btnCancel.Visible = true;
                    btnCancel.Tag = ButtonType.Cancel.ToString();
                    btnCancel.Text = Resources.strClose;
                    break;
                case ButtonType.Continue:
                    btnInstall.Visible = false;
                    btnCancel.Visible = true;
                    btnCancel.Tag = ButtonType.Continue.ToString();
                    btnCancel.Text = Resources.strReStart;
                    break;
                // Finish stores the Continue tag, so clicking it restarts exactly as Continue
                // does; only the caption differs, strContinue instead of strReStart.
                case ButtonType.Finish:
                    btnInstall.Visible = false;
                    btnCancel.Visible = true;
                    btnCancel.Tag = ButtonType.Continue.ToString();
                    btnCancel.Text = Resources.strContinue;
                    break;
            }
        }

        /// <summary>
        /// Changes the name of the button style.
        /// </summary>
        /// <param name="type">The type.</param>
        private void ChangeButtonStyle(ButtonType type)
        {
            // Invoke needs a window handle; before the handle exists the change runs directly on
            // the calling thread. Invoke blocks the caller until the UI thread has applied the
            // change.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e, s) => { ButtonStyleChange(type); }));
            }
            else
            {
                ButtonStyleChange(type);
            }
        }
        #endregion

        #region 选择文件

        /// <summary>
        /// Handles the Click event of the btnFileChoose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnFileChoose_Click(object sender, EventArgs e)
        {
            // The dialog is set up again on each click: it starts in the program folder, allows
            // one file and uses the package filter from the resources.
            openFileDialog.InitialDirectory = Application.StartupPath;
            openFileDialog.Multiselect = false;
            openFileDialog.Title = Resources.strFileChoose;
            openFileDialog.Filter = Resources.strPKGFileter;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // If the dialog is cancelled, the path already typed in the text box is kept.
                tbxInstallPKG.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the cbxValidate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void cbxValidate_CheckedChanged(object sender, EventArgs e)
        {
            // The SHA1 field is shown only while validation is checked; btnInstall reads the
            // field's text but uses it only when the box is checked.
            if (cbxValidate.Checked)
            {
                lblSHA1.Visible = true;
                tbxSHA1.Visible = true;
            }
            else
            {
                lblSHA1.Visible = false;
                tbxSHA1.Visible = false;
            }
        }
        #endregion

        #region 升级文件
        /// <summary>
        /// Handles the Click event of the btnInstall control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            // Buttons are disabled first. Each early exit re-enables them and restores the Opera
            // layout, or the Cancel layout when the running program is not closed. On success they
            // stay disabled until the worker thread finishes.
            SetPanelEnable(false);
            //pkg文件存储路径
            string filePath = tbxInstallPKG.Text;
            //是否验证SHA1
            bool sha1ischecked = cbxValidate.Checked;
            //SHA1值
            string sha1 = tbxSHA1.Text;
            // An empty or missing path ends with strPKGFilePathIsError.
            if (filePath != "" && File.Exists(filePath))
            {
                ProcessInformationShow(Resources.strStartCheckFile, false);
                string fileShortName = Path.GetFileNameWithoutExtension(filePath);
                string[] fileInfo = null;
                // The file name without extension must contain an underscore; its parts are then
                // searched for the timestamp.
                if (fileShortName.Contains("_"))
                {
                    fileInfo = fileShortName.Split('_');
                }
                else
                {
                    ProcessInformationShow(Resources.strIllegalFileName, false);
                    SetPanelEnable(true);
                    ChangeButtonStyle(ButtonType.Opera);
                    return;
                }
                string dateStr = "";
                // Takes the first part that starts with a lowercase 'p' and has exactly 13
                // characters: 'p' followed by 12 characters for yyMMddHHmmss (1 + 12 = 13). If no
                // part matches, dateStr stays empty and the name is rejected below.
                if (fileInfo!=null&&fileInfo.Length>0)
                {
                    foreach (string item in fileInfo)
                    {
                        if (item.StartsWith("p"))
                        {
                            if (item.Length == 13)
                            {
                                dateStr = item;
                                break;
                            }                           
                        }                        
                    }                    
                }
                //日期格式
                string[] formats = { "yyMMddHHmmss" };
                DateTime dt;
                // Substring(1) drops the leading 'p'. The exact parse with the invariant culture
                // fails for anything that is not twelve digits in that pattern, and such a name
                // gets the same illegal-name message.
                if (dateStr != "" && DateTime.TryParseExact(dateStr.Substring(1, dateStr.Length - 1), formats, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                {
                    // Only a package strictly newer than the installed ReleaseTime is accepted; an
                    // equal or older one gets strPKGFileNotUseful.
                    if (UpdateInfoSys.Instance.CurStatus.ReleaseTime< dt)
                    {
                        ProcessInformationShow(Resources.strStartVerifying, false);
                        #region 判断是否要验证SHA1
                        // The SHA1 check runs only when the checkbox is ticked, and an empty value
                        // is then rejected rather than skipped.
                        if (sha1ischecked)
                        {
                            if (sha1 == "")
                            {
                                ProcessInformationShow(Resources.strSHA1IsNULL, false);
                                SetPanelEnable(true);
                                ChangeButtonStyle(ButtonType.Opera);
                                return;
                            }
                            else
                            {
                                // The entered value is lower-cased and then compared exactly, as
                                // an ordinal comparison, with the string returned by
                                // GetSHA1HashFromFile.
                                sha1 = sha1.ToLower();
                                string checkvalue = DataValidation.GetSHA1HashFromFile(filePath, false);
                                if (!sha1.Equals(checkvalue))
                                {
                                    ProcessInformationShow(Resources.strSHA1NotPass, false);
                                    SetPanelEnable(true);
                                    ChangeButtonStyle(ButtonType.Opera);
                                    return;
                                }
                                else
                                {
                                    ProcessInformationShow(Resources.strSHA1Pass, false);
                                }
                            }
                        }
                        #endregion Verificate
                        ProcessInformationShow(Resources.strStartIntsall, false);
                        #region 升级进入
                        // MajorExeRunningManager may show a modal question. If the user declines
                        // or the process cannot be ended, the install stops with the Cancel
                        // layout, in which Install is hidden.
                        if (MajorExeRunningManager())
                        {
                            // Returns as soon as the worker starts; the worker re-enables the
                            // buttons and sets the final layout.
                            StartInstallFile(filePath);
                        }
                        else
                        {
                            ProcessInformationShow(Resources.strInstallAbord, false);
                            SetPanelEnable(true);
                            ChangeButtonStyle(ButtonType.Cancel);
                        }
                        #endregion Install
                    }
                    else
                    {
                        ProcessInformationShow(Resources.strPKGFileNotUseful, false);
                        SetPanelEnable(true);
                        ChangeButtonStyle(ButtonType.Opera);
                    }
                }
                else
                {
                    ProcessInformationShow(Resources.strIllegalFileName, false);
                    SetPanelEnable(true);
                    ChangeButtonStyle(ButtonType.Opera);
                }
            }
            else
            {
                ProcessInformationShow(Resources.strPKGFilePathIsError, false);
                SetPanelEnable(true);
                ChangeButtonStyle(ButtonType.Opera);
            }
        }
        /// <summary>
        /// Starts the install.
        /// </summary>
        /// <param name="pkgFilePath">The PKG file path.</param>
        private void StartInstallFile(string pkgFilePath)
        {
            try
            {
                // A previous worker is aborted and replaced before a new one starts, so the form
                // tracks only one install thread.
                if (updateEvent != null)
                {
                    updateEvent.Abort();
                    updateEvent = null;
                }
                updateEvent = new Thread(() =>
                {
                    try
                    {
                        //解压包文件存储路径
                        string caches = UpdateInfoSys.Instance.CacheDirectory + @"\local";
                        //解压包文件名称
                        string cacheFileNew = Path.ChangeExtension(pkgFilePath, ".ZIP".ToLower());
                        //去除原有路径中存在的解压包
                        if (File.Exists(cacheFileNew))
                        {
                            // A .zip file with the same name is removed first, because File.Copy
                            // without the overwrite flag throws if the target exists.
                            File.Delete(cacheFileNew);
                        }
                        //拷贝cachefile文件到cachefileNew文件
                        File.Copy(pkgFilePath, cacheFileNew);
                        // The package copy with the .zip extension is unpacked into
                        // CacheDirectory\local and then deleted.
                        if (File.Exists(cacheFileNew))
                        {
                            //解压缩包
                            PKGCompressor.UnzipFile(cacheFileNew, caches);
                            //进程滚动条设为满
                            SetProcessInformation(Resources.strUnzipOver, false);
                            //删除缓存的原解压包文件
                            File.Delete(cacheFileNew);
                            // caches is pointed at CacheDirectory\<package name without
                            // extension>, and the files under that folder are the ones installed;
                            // the same prefix is later replaced to build target paths.
                            caches = UpdateInfoSys.Instance.CacheDirectory + @"\" + Path.GetFileNameWithoutExtension(cacheFileNew);
                            //需要替换的文件
                            string[] repalceFiles = InfoDetection.GetFileList(caches);
                            // A null or empty file list gives strInstallError and returns to the
                            // Opera layout.
                            if (repalceFiles != null && repalceFiles.Length > 0)
                            {
                                int length = repalceFiles.Length;
                                string newDirectory = Application.StartupPath;
                                // newTemp makes the staging folder be cleared only once, just
                                // before the first flagged file. Files left by an earlier run are
                                // removed, but files staged during this run are kept.
                                bool newTemp = true;
                                int stagedCount = 0;
                                for (int i = 0; i < length; i++)
                                {
                                    string dir = Path.GetDirectoryName(repalceFiles[i]);
                                    // A file whose folder does not start with caches is not
                                    // copied, but it still counts toward the progress percentage.
                                    if (dir.StartsWith(caches))
                                    {
                                        // Files flagged by IsUpdateFile are staged under
                                        // CacheDirectory\temp rather than copied over the
                                        // application. stagedCount counts them for the restart
                                        // decision.
                                        if (InfoArrange.IsUpdateFile(repalceFiles[i]))
                                        {
                                            string stagingDir = UpdateInfoSys.Instance.CacheDirectory + @"\temp";
                                            if (newTemp)
                                            {
                                                if (Directory.Exists(stagingDir))
                                                {
                                                    //清空文件夹目录下文件
                                                    GenFileProcess.DeleteFolder1(stagingDir);
                                                }
                                                newTemp = false;
                                            }
                                            // Replacing the caches prefix keeps the relative
                                            // layout: caches\bin\a.dll is staged as
                                            // CacheDirectory\temp\bin\a.dll.
                                            string newDir = dir.Replace(caches, stagingDir);
                                            if (!Directory.Exists(newDir))
                                            {
                                                Directory.CreateDirectory(newDir);
                                            }
                                            GenFileProcess.CopyFile(repalceFiles[i], newDir);
                                            stagedCount++;
                                        }
                                        else
                                        {
                                            // All other files go straight into the startup folder
                                            // under the same relative path, e.g. caches\bin\a.dll
                                            // goes to StartupPath\bin\a.dll.
                                            string newDir = dir.Replace(caches, newDirectory);
                                            if (!Directory.Exists(newDir))
                                            {
                                                Directory.CreateDirectory(newDir);
                                            }
                                            GenFileProcess.CopyFile(repalceFiles[i], newDir);
                                        }
                                    }
                                    string tempFileName = repalceFiles[i].Replace(caches, "");
                                    // The division is done in float, so fractions survive: at i=2
                                    // with length 8, 3*100/8 gives 37.5, shown as "37.5%".
                                    float percent = ((i + 1) * 100 / (float)length);
                                    string info = Resources.strStepPercent + percent.ToString("0.0") + "%, " + Resources.strInstallFile + " ..." + tempFileName;
                                    SetProcessInformation(info, false);
                                }
                                // The unpacked folder is removed once all files are handled; the
                                // staging folder is kept for the restart.
                                if (Directory.Exists(caches))
                                {
                                    //最后清空缓存的升级文件
                                    GenFileProcess.DeleteFolder(caches);
                                }
                                SetPanelEnable(true);
                                // If any file was staged, IsOutStart is set and the Finish layout
                                // offers a restart through the batch file; otherwise the install
                                // is reported complete and the Close layout is shown.
                                if (stagedCount > 0)
                                {
                                    UpdateInfoSys.Instance.IsOutStart = true;
                                    SetProcessInformation(Resources.strPleaseContinueTip, false);
                                    ChangeButtonStyle(ButtonType.Finish);
                                }
                                else
                                {
                                    UpdateInfoSys.Instance.IsOutStart = false;
                                    SetProcessInformation(Resources.strInstallOver, false);
                                    ChangeButtonStyle(ButtonType.Cancel);
                                }
                            }
                            else
                            {
                                SetProcessInformation(Resources.strInstallError, false);
                                SetPanelEnable(true);
                                ChangeButtonStyle(ButtonType.Opera);
                            }
                        }
                        else
                        {
                            SetProcessInformation(Resources.strInstallError, false);
                            SetPanelEnable(true);
                            ChangeButtonStyle(ButtonType.Opera);
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the worker only re-enables the buttons; no message is
                        // shown and the layout stays as it was.
                        SetPanelEnable(true);
                    }
                });
                // The worker takes the UI thread's cultures, so the resource strings it loads and
                // the percentages it formats match the interface language.
                updateEvent.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                updateEvent.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                // As a background thread it does not keep the process alive; Application.Exit ends
                // it even in the middle of an install.
                updateEvent.IsBackground = true;
                updateEvent.Start();
            }
            catch (Exception)
            {
                // Reached only if creating or starting the thread throws; the buttons are made
                // usable again.
                updateEvent = null;
                SetPanelEnable(true);
            }
        }

        /// <summary>
        /// Majors the exe running manager.
        /// </summary>
        /// <returns></returns>
        private bool MajorExeRunningManager()
        {
            // Returns true when the target process is not running, or when the user chose OK and
            // it was ended. Returns false when the user cancels or the kill fails. It shows a
            // MessageBox, so it runs on the UI thread from btnInstall_Click.
            bool isFinind = true;
            //Kill对应程序进程
            if (ProcessManager.ProcessIsActive(UpdateInfoSys.Instance.CurStatus.ProcessName))
            {
                if (MessageBox.Show(Resources.strProcessUnCloseTips, Resources.strProcessUnCloseTittle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (!ProcessManager.KillProcessByName(UpdateInfoSys.Instance.CurStatus.ProcessName))
                    {
                        isFinind = false;
                    }
                }
                else
                {
                    isFinind = false;
                }
            }
            return isFinind;
        }

        /// <summary>
        /// 设置是否可用
        /// </summary>
        private void PanelEnableShow(bool enable)
        {
            // Toggles only the four action controls; the path and SHA1 text boxes stay editable
            // during an install.
            btnCancel.Enabled = enable;
            btnFileChoose.Enabled = enable;
            cbxValidate.Enabled = enable;
            btnInstall.Enabled = enable;
        }

        /// <summary>
        /// 设置是否可用
        /// </summary>
        private void SetPanelEnable(bool enable)
        {
            // Same marshalling rule as ChangeButtonStyle: Invoke once the handle exists, a direct
            // call before that.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e, s) => { PanelEnableShow(enable); }));
            }
            else
            {
                PanelEnableShow(enable);
            }
        }

        /// <summary>
        /// pkg文件升级进程
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="isClear">if set to <c>true</c> [is clear].</param>
        private void ProcessInformationShow(string info, bool isClear)
        {
            // isClear replaces the whole log; otherwise the line is appended with CRLF. Every call
            // in this form passes false, so the log keeps growing across attempts.
            if (isClear)
            {
                tbxInstallInfo.Text = info;
            }
            else
            {
                tbxInstallInfo.AppendText(info + "\r\n");
            }

        }

        /// <summary>
        /// 设置升级进度
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="isClear">if set to <c>true</c> [is clear].</param>
        private void SetProcessInformation(string info, bool isClear)
        {
            // The worker thread's way to write to the log; Invoke blocks until the UI thread has
            // appended the text.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e, s) => { ProcessInformationShow(info, isClear); }));
            }
            else
            {
                ProcessInformationShow(info, isClear);
            }

        }
        #endregion

    }
}
