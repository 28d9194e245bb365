/*
 * Shows the software packages available online, then downloads, checks and launches the one the
 * user picks. A timer animates a loading message and, on its third tick, starts a worker thread.
 * The worker fetches a package list and a logo into the cache folder, filters the packages into
 * the shared package list and reports a result code. That code lands in the status field, which
 * later ticks turn into a message or the panel list. Picking a panel opens a download view whose
 * worker fetches the file, compares its SHA1 text with the expected value and may start the
 * installer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using RalreDor.Properties;
using UpgradeCollector;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Pack;
using UpgradeCollector.DataStruct.Patch;
using UpgradeCollector.Function;
using UpgradeCollector.Controls.Component;

namespace RalreDor.Controls
{
    public partial class SorftwareListOL : Form
    {
        //return index: success(1), WebAddress error(2),  download error(3), file not exist(4), no enableable package(5), unknown error(-1)
        private  Int32 status = 0;

        /// <summary>
        /// Single worker slot shared by the list fetch and the pack download. Starting either,
        /// Cancel and closing all abort whatever thread it still holds, so a new start replaces the
        /// previous worker.
        /// </summary>
        private Thread backEvent = null;

        /// <summary>
        /// Dot count for the loading animation. It cycles 1, 2, 3 and is reset to 3 whenever the
        /// timer stops, so a later animation starts again at one dot.
        /// </summary>
        private int dotNum = 3;
        /// <summary>
        /// Every panel added to the list, kept so FormClosing can detach showWareDownloadPanel from
        /// each of them.
        /// </summary>
        private List<WarePanel> warePanels;
        /// <summary>
        /// Package shown in the download view. It is set from the clicked panel's id, given its
        /// target folder in checkPathAndStartDownload, and read by the worker, the installer and
        /// the release-notes link.
        /// </summary>
        private PackInfo selectedPack;
        /// <summary>
        /// Mirrors the checkbox. The download worker reads it only after verification succeeds, so
        /// toggling it during a download still counts.
        /// </summary>
        private Boolean autoInstall;

        /// <summary>
        /// Result sink for the list fetch, using the codes listed above status. It is invoked on
        /// the worker thread, and the attached handler marshals to the UI thread.
        /// </summary>
        public Action<Int32> showWareLoadingInforms;
        public Action showWareListPanel;
        /// <summary>
        /// Receives panel states -2 to 2 from the download worker; see chageDownloadPnlStatus.
        /// </summary>
        public Action<Int32> sendDownloadStatus;
        /// <summary>
        /// Raised from the worker after the user confirms the auto-install box.
        /// </summary>
        public Action staringWareInstall;

        public SorftwareListOL()       
        {
            // InitializeComponent must run first because InitFunction reconfigures the timer it
            // creates; the designer's 900 ms interval is replaced by 600 ms.
            InitializeComponent();
            InitFunction();
        }   

        private void InitFunction()
        {
            // Tag holds the number of ticks left before the fetch starts: 2 → 1 → 0. The tick that
            // sees 0 starts the worker and sets -1, so with 600 ms ticks the fetch begins about
            // 1.8 s after Load.
            tmRefresh.Interval = 600;
            tmRefresh.Tick += TmRefresh_Tick;
            tmRefresh.Tag = 2;

            // Wires each public delegate to this form's handler; FormClosing removes the same
            // four.
            showWareLoadingInforms += showWareLoadingResult;
            warePanels = new List<WarePanel>();
            showWareListPanel += showWareAvailableListPanel;
            selectedPack = default(PackInfo);
            sendDownloadStatus += changeDownloadStatus;
            autoInstall = true;
            staringWareInstall += startInstallWare;
        }

        private void SorftwareListOL_Load(object sender, EventArgs e)
        {
            // Starting the timer is the only trigger for loading the list.
            tmRefresh.Start();
        }

        private void SorftwareListOL_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Ends any running worker before the handlers it reports to are detached.
            if (backEvent != null)
            {
                backEvent.Abort();
                backEvent = null;
            }
            showWareLoadingInforms -= showWareLoadingResult;

            if (warePanels.Count > 0)
            {
                foreach (WarePanel panel in warePanels)
                {
                    // Pairs with the += in showWareList, so the panels stop referring back to this
                    // form.
                    panel.showWareDownLoadPnl -= showWareDownloadPanel;
                }
            }

            showWareListPanel -= showWareAvailableListPanel;
            sendDownloadStatus -= changeDownloadStatus;
            staringWareInstall -= startInstallWare;
        }       

        /// <summary>
        /// Runs processDownload on a background thread that copies the UI thread's cultures, so
        /// resource strings and formatting on the worker match the form. IsBackground lets the
        /// process end without waiting for it. If creating the thread throws, backEvent is left
        /// null and nothing is reported, so status remains 0.
        /// </summary>
        private void startGetWaresInfo()
        {
            try
            {
                if (backEvent != null)
                {
                    backEvent.Abort();
                    backEvent = null;
                }
                backEvent = new Thread(new ThreadStart(processDownload));
                backEvent.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backEvent.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backEvent.IsBackground = true;
                backEvent.Start();
            }
            catch (Exception ex)
            {
                backEvent = null;
                String infor = ex.Message;
            }            
        }

        private void processDownload()
        {
            // Pack list and logo live directly in the cache folder, under names from
            // UpdateCommFile.
            String packFilePath = UpdateInfoSys.Instance.CacheDirectory + "\\" + UpdateCommFile.PACK_FILE_NAME;
            String logoFilePath = UpdateInfoSys.Instance.CacheDirectory + "\\" + UpdateCommFile.LOGO_FILE_NAME;
            try
            {
                // Stale copies from an earlier run are removed first, so the existence checks
                // below only see files fetched now.
                if (Directory.Exists(UpdateInfoSys.Instance.CacheDirectory))
                {
                    if (File.Exists(packFilePath))
                    {
                        File.Delete(packFilePath);
                    }
                    if (File.Exists(logoFilePath))
                    {
                        File.Delete(logoFilePath);
                    }
                }
                else
                {
                    Directory.CreateDirectory(UpdateInfoSys.Instance.CacheDirectory);
                }

                // Code 2 means there is no network; no download is attempted.
                if (!WebGetter.IsConnected())
                {
                    if (showWareLoadingInforms != null)
                    {
                        showWareLoadingInforms(2);
                    }
                    return;
                }

                String packUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "/" + UpdateCommFile.PACK_FILE_NAME;
                String logoUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "/packs/Icon/" + UpdateCommFile.LOGO_FILE_NAME;
                // The || short-circuits: if the pack list fails to download, the logo is never
                // requested. Either failure gives code 3.
                if (!WebGetter.DownloadFileByWebClient(packUrl, packFilePath) || !WebGetter.DownloadFileByWebClient(logoUrl, logoFilePath))
                {
                    if (showWareLoadingInforms != null)
                    {
                        showWareLoadingInforms(3);
                    }
                    return;
                }

                if (!File.Exists(packFilePath) || !File.Exists(logoFilePath))
                {
                    if (showWareLoadingInforms != null)
                    {
                        showWareLoadingInforms(4);
                    }
                    return;
                }

                // The list counts only if the header and software nodes have sub-nodes and the
                // packs node has parent nodes. Otherwise the result is code 5, the same as when no
                // package survives filtering.
                Packages packages = new Packages() { FilePath = packFilePath };
                MasterNode headerNode = packages.FindBaseNodesInfo(packages.header.nodePath);
                MasterNode sorftwareNode = packages.FindBaseNodesInfo(packages.sorftware.nodePath);
                MasterNode packsNode = packages.FindPatchNodeInfo(packages.packs.nodePath);
                if (headerNode.subNodes.Count > 0 && sorftwareNode.subNodes.Count > 0 && packsNode.parentNodes.Count > 0)
                {
                    List<PackInfo> packs = new List<PackInfo>();
                    // Each parent node becomes a PackInfo. Those lacking a file name, a positive
                    // size or a URL are dropped before ArrangeUsablePackage, which receives the
                    // list by ref with the installed major version.
                    foreach (ParentNode node in packsNode.parentNodes)
                    {
                        PackInfo pack = InfoArrange.GetPackageByParentNode(node);
                        if (pack.FileName != "" && pack.FileSize > 0 && pack.PackUrl != "")
                        {
                            packs.Add(pack);
                        }
                    }

                    InfoArrange.ArrangeUsablePackage(ref packs, UpdateInfoSys.Instance.CurStatus.MajorVersion);
                    // On success the parsed list file is deleted but the logo is kept, because
                    // showWareList and changeWarePanel load it from the cache later.
                    if (packs.Count > 0)
                    {
                        if (File.Exists(packFilePath))
                        {
                            File.Delete(packFilePath);
                        }
                        // Appends to the shared package list that showWareList draws and
                        // showWareDownloadPanel searches.
                        UpdateInfoSys.Instance.Packages.AddRange(packs);
                        if (showWareLoadingInforms != null)
                        {
                            showWareLoadingInforms(1);
                        }
                        return;
                    }

                    if (File.Exists(packFilePath))
                    {
                        File.Delete(packFilePath);
                    }
                    if (showWareLoadingInforms != null)
                    {
                        showWareLoadingInforms(5);
                    }
                    return;
                }

                if (File.Exists(packFilePath))
                {
                    File.Delete(packFilePath);
                }
                if (showWareLoadingInforms != null)
                {
                    showWareLoadingInforms(5);
                }
            }
            catch (Exception ex)
            {
                // Any exception maps to code -1 after the pack file is removed; the timer shows
                // the exception message for that code.
                String infor = ex.Message;
                if (File.Exists(packFilePath))
                {
                    File.Delete(packFilePath);
                }
                if (showWareLoadingInforms != null)
                {
                    showWareLoadingInforms(-1);
                }
            }
        }

        /// <summary>
        /// Download worker for selectedPack. It reports 1 at start, -1 if the HTTP download fails,
        /// -2 on a hash mismatch and 2 after a full match. An exception inside only detaches the
        /// progress handler and sends no code, so the panel keeps its downloading state.
        /// </summary>
        private void startDownloadWares()
        {
            try
            {
                if (backEvent != null)
                {
                    backEvent.Abort();
                    backEvent = null;
                }
                backEvent = new Thread(new ThreadStart(() => {
                    String filePath="";
                    try
                    {
                        // Removing before adding keeps a single subscription of this handler, even
                        // when an earlier run returned before its own removal, as the
                        // download-failure return below does.
                        WebGetter.ReturnCurFileDownloadedBytes -= ProcessAndShowDownloadInfo;
                        WebGetter.ReturnCurFileDownloadedBytes += ProcessAndShowDownloadInfo;
                        //modify status
                        if (sendDownloadStatus != null)
                        {                            
                            sendDownloadStatus(1);
                        }

                        // UpgradeRootUrl and PackUrl are joined with no separator, unlike the list
                        // URLs in processDownload. The file lands in the folder set by
                        // checkPathAndStartDownload, and any old copy there is deleted first.
                        String url = UpdateInfoSys.Instance.UpgradeRootUrl + selectedPack.PackUrl;
                        filePath = selectedPack.FilePath + "\\" + selectedPack.FileName;
                        if (File.Exists(filePath))
                        {
                            File.Delete(filePath);
                        }

                        if (!WebGetter.DownloadFileByHttpWeb(url, filePath))
                        {
                            if (sendDownloadStatus != null)
                            {
                                sendDownloadStatus(-1);
                            }
                            return;
                        }
                        WebGetter.ReturnCurFileDownloadedBytes -= ProcessAndShowDownloadInfo;

                        //validate pack
                        string localHash = DataValidation.GetSHA1HashFromFile(filePath, true);
                        // Lengths must match before the character loop, which would otherwise
                        // index past the end of the shorter string.
                        if (selectedPack.SHA1.Length != localHash.Length)
                        {
                            if (sendDownloadStatus != null)
                            {
                                sendDownloadStatus(-2);
                            }
                            return;
                        }
                        
                        // Compares one character at a time, ordinal and case-sensitive, and moves
                        // the bar after each match. With a 40-character hash, 10 matching
                        // characters put the bar at a quarter of Maximum. The first mismatch
                        // reports -2.
                        for (Int32 i = 0; i < selectedPack.SHA1.Length; i++)
                        {
                            string source = selectedPack.SHA1.Substring(i, 1);
                            string localDigit = localHash.Substring(i, 1);
                            if (source.Equals(localDigit))
                            {
                                ValidAndShowDownloadInfo(i + 1, localHash.Length);
                            }
                            else
                            {
                                if (sendDownloadStatus != null)
                                {
                                    sendDownloadStatus(-2);
                                }
                                return;
                            }
                        }
                        //modify status
                        if (sendDownloadStatus != null)
                        {
                            // State 2 shows the Install button even if the auto-install box below
                            // is declined.
                            sendDownloadStatus(2);
                        }

                        //start intall ware
                        if (autoInstall)
                        {
                            // The confirmation box is shown modally from this worker thread. Only
                            // an OK result starts the installer, through staringWareInstall, which
                            // marshals to the UI thread.
                            using (AutoCloseBox box = new AutoCloseBox(Resources.strTips, Resources.strWillInstall, 5))
                            {
                                if (box.ShowDialog() == DialogResult.OK)
                                {
                                    if (staringWareInstall != null)
                                    {
                                        staringWareInstall();
                                    }
                                }
                            }                            
                        }
                    }
                    catch (Exception e)
                    {
                        string erroInfo = e.Message;
                        WebGetter.ReturnCurFileDownloadedBytes -= ProcessAndShowDownloadInfo;
                        return;
                    }
                }));
                backEvent.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                backEvent.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                backEvent.IsBackground = true;
                backEvent.Start();
            }
            catch (Exception ex)
            {
                backEvent = null;
                String infor = ex.Message;
            }
        }     

        /// <summary>
        /// Called on the fetch worker. Invoke blocks that worker until showWareList finishes on the
        /// UI thread; without a handle, showWareList runs on the calling thread directly.
        /// </summary>
        private void showWareLoadingResult(Int32 index)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e1, e2) => 
                {
                    showWareList(index);
                }));
                return;
            }

            showWareList(index);
           
        }

        private void showWareList(Int32 index)
        {
            // Only code 1 builds the list. Every code, failures included, is still stored in
            // status at the end for the timer to act on.
            if (index == 1)
            {
                //显示软件列表
                //载入Logo
                String logoFilePath = UpdateInfoSys.Instance.CacheDirectory + "\\" + UpdateCommFile.LOGO_FILE_NAME;
                Int32 count = UpdateInfoSys.Instance.Packages.Count;

                // The file image is copied into a Bitmap and disposed, so the cached file is not
                // held open. The single copy is shared by every panel.
                Image logoImg;
                using (Image logoFileImg = Image.FromFile(logoFilePath))
                {
                    logoImg = new Bitmap(logoFileImg);
                }
                // IsHas and IsEnd make each section title appear once, before the first trial
                // package and the first release package in list order. In mixed order, later
                // packages sit under whichever title precedes them.
                Boolean IsEnd = false;
                Boolean IsHas = false;

                for (Int32 i = 0; i < count; i++)
                {
                    PackInfo pack = UpdateInfoSys.Instance.Packages[i];
                    WarePanel panel = new WarePanel();
                    if (pack.Trial)
                    {
                        if (!IsHas)
                        {
                            WareTitle title = new WareTitle();
                            title.SetTitle(Resources.strTrialVersion);
                            flpWareList.Controls.Add(title);
                            IsHas = true;
                        }

                        String version = pack.Ver + "." + pack.VNum;
                        // The panel's id is VNUM as text; showWareDownloadPanel matches on the
                        // same string to find the package again.
                        panel.setWareInfo(UpdateInfoSys.Instance.CurwareName, version, pack.Sketch, logoImg, pack.VNUM.ToString());
                        flpWareList.Controls.Add(panel);
                    }
                    else
                    {
                        if (!IsEnd)
                        {
                            WareTitle title = new WareTitle();
                            title.SetTitle(Resources.strReleaseVersion);
                            flpWareList.Controls.Add(title);
                            IsEnd = true;
                        }

                        String version = pack.Ver + "." + pack.VNum;
                        panel.setWareInfo(UpdateInfoSys.Instance.CurwareName, version, pack.Sketch, logoImg, pack.VNUM.ToString());
                        flpWareList.Controls.Add(panel);
                    }
                    
                    panel.showWareDownLoadPnl += showWareDownloadPanel;
                    warePanels.Add(panel);
                }
            }
            
            // The timer polls this field. When Invoke was used, it is written on the UI thread.
            status = index;
        }

        /// <summary>
        /// Panel click handler. It picks the first package whose VNUM text equals id and switches
        /// to the download view; if none matches, List.Find yields default(PackInfo).
        /// </summary>
        private void showWareDownloadPanel(String id)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    selectedPack = UpdateInfoSys.Instance.Packages.Find(s =>
                     {
                         return s.VNUM.ToString().Equals(id);
                     });

                    changeWarePanel(true);
                }));
                return;
            }

            selectedPack = UpdateInfoSys.Instance.Packages.Find(s =>
             {
                 return s.VNUM.ToString().Equals(id);
             });

            changeWarePanel(true);            
        }

        /// <summary>
        /// Returns from the download view to the list, marshalled like the other delegate handlers.
        /// </summary>
        private void showWareAvailableListPanel()
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e1, s) => {
                    changeWarePanel(false);
                }));

                return;
            }

            changeWarePanel(false);
        }

        

        /// <summary>
        /// Switches between the list and the download view. Both directions end in state 0, which
        /// clears progress and restores the Download button.
        /// </summary>
        private void changeWarePanel(Boolean isDown)
        {
            if (isDown)
            {
                //modify logo
                String logoFilePath = UpdateInfoSys.Instance.CacheDirectory + "\\" + UpdateCommFile.LOGO_FILE_NAME;
                // The logo is reloaded from the cache, and copying it lets the file handle close.
                using (Image logoFileImg = Image.FromFile(logoFilePath))
                {
                    pbxLogo.BackgroundImage = new Bitmap(logoFileImg);
                }

                //modify info
                lblWareName.Text = UpdateInfoSys.Instance.CurwareName;
                lblVersion.Text = selectedPack.Ver + "." + selectedPack.VNum;
                // Shows the date part only, in year-month-day order.
                lblReleaseTime.Text = selectedPack.ReleaseTime.ToString("yyyy-MM-dd");
                lblFileSize.Text = InfoArrange.GetFileSizeString(selectedPack.FileSize);

                //默认缓存路径
                if (tbxCachePath.Text.Equals(String.Empty))
                {
                    tbxCachePath.Text = UpdateInfoSys.Instance.CacheDirectory;
                }

                //modify visible
                pnlWareDownload.Visible = true;
                flpWareList.Visible = false;
            }
            else
            {
                //modify visible
                pnlWareDownload.Visible = false;
                flpWareList.Visible = true;
            }

            chageDownloadPnlStatus(0);
        }

        /// <summary>
        /// Called from the download worker and marshalled like the other handlers.
        /// </summary>
        private void changeDownloadStatus(Int32 status)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e1, s) => {
                    chageDownloadPnlStatus(status);
                }));

                return;
            }

            chageDownloadPnlStatus(status);
        }

        /// <summary>
        /// Applies one panel state. States -1 and -2 append their error text to the current
        /// progress text and switch the button to Retry; 0 resets everything; 1 locks the path
        /// controls and hides the button; 2 shows Install. The Tag strings set here are what
        /// btnOperation_Click switches on.
        /// </summary>
        private void chageDownloadPnlStatus(Int32 status)
        {
            switch (status)
            {
                //pack check exception
                case -2:
                    {
                        lblInfoLabel.Visible = true;
                        lblInfo.Visible = true;
                        String infoContext = lblInfo.Text;
                        String errContext = Resources.strPackCheckErr;
                        // EndsWith stops the same error from being appended twice when Retry fails
                        // again before any progress text replaces it.
                        if (!infoContext.EndsWith(errContext))
                        {
                            infoContext += errContext;
                        }
                        lblInfo.Text = infoContext;
                        lblStepLabel.Visible = true;
                        pbDownloadBar.Visible = true;
                        lblStepValue.Visible = true;
                        btnOperation.Text = Resources.strRetry;
                        btnOperation.Tag = "Retry";
                        btnOperation.Visible = true;

                        lblCacheTips.Text = String.Empty;
                        tbxCachePath.Enabled = true;
                        btnChoose.Enabled = true;
                    }
                    break;
                //download exception
                case -1:
                    {
                        lblInfoLabel.Visible = true;
                        lblInfo.Visible = true;
                        String infoContext = lblInfo.Text;
                        String errContext = Resources.strPackDownloadingErr;
                        if (!infoContext.EndsWith(errContext))
                        {
                            infoContext += errContext;
                        }
                        lblInfo.Text = infoContext;
                        lblStepLabel.Visible = true;
                        pbDownloadBar.Visible = true;
                        lblStepValue.Visible = true;
                        btnOperation.Text = Resources.strRetry;
                        btnOperation.Tag = "Retry";
                        btnOperation.Visible = true;

                        lblCacheTips.Text = String.Empty;
                        tbxCachePath.Enabled = true;
                        btnChoose.Enabled = true;
                    }
                    break;
                //show before download 
                case 0:
                    {
                        lblInfoLabel.Visible = false;
                        lblInfo.Visible = false;
                        lblInfo.Text = String.Empty;
                        lblStepLabel.Visible = false;
                        pbDownloadBar.Visible = false;
                        pbDownloadBar.Value = 0;
                        lblStepValue.Visible = false;
                        lblStepValue.Text = String.Empty;

                        lblCacheTips.Text = String.Empty;
                        btnOperation.Text = Resources.strDownload;
                        btnOperation.Tag = "Download";
                        btnOperation.Visible = true;
                        tbxCachePath.Enabled = true;
                        btnChoose.Enabled = true;
                    }
                    break;
                // downloading
                case 1:
                    {
                        // The lblInfo text is left as is, because progress callbacks overwrite it.
                        lblInfoLabel.Visible = true;
                        lblInfo.Visible = true;                        
                        lblStepLabel.Visible = true;
                        pbDownloadBar.Visible = true;                        
                        lblStepValue.Visible = true;

                        lblCacheTips.Text = String.Empty;
                        btnOperation.Visible = false;
                        tbxCachePath.Enabled = false;
                        btnChoose.Enabled = false;
                    }
                    break;
                //download over
                case 2:
                    {
                        // The path controls are not re-enabled here. They stay locked from state 1
                        // until state 0, -1 or -2.
                        lblInfoLabel.Visible = true;
                        lblInfo.Visible = true;
                        lblInfo.Text = Resources.strDownloadFileOver1;

                        lblStepLabel.Visible = false;
                        pbDownloadBar.Visible = false;
                        
                        lblStepValue.Visible = false;

                        lblCacheTips.Text = String.Empty;
                        btnOperation.Text = Resources.strInstall1;
                        btnOperation.Tag = "Install";
                        btnOperation.Visible = true;
                    }
                    break;
                default:
                    break;
            }
        }

        //start download pack
        private void ProcessAndShowDownloadInfo(Int64 downloadedBytes, Int64 summaryBytes, String fileName)
        {
            // Progress callback from WebGetter on the download thread; nothing is shown while the
            // form has no handle.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e1, s) => {
                    lblInfo.Text = Resources.strDownloadingFile + fileName + Resources.strDownloadedSize
                    + InfoArrange.GetFileSizeString(downloadedBytes);

                    // Scales the byte ratio to the bar's Maximum: 3,000,000 of 12,000,000 bytes
                    // with Maximum 100 gives 25, shown as 25.00%. A summary of 0 gives infinity or
                    // NaN, which SetProgressBarValue treats as 100.
                    float rateNum = downloadedBytes / (summaryBytes * 1.0f);
                    float value = pbDownloadBar.Maximum * rateNum;

                    // ProgressBarValueShow calls Invoke again; from the UI thread that call runs
                    // synchronously.
                    ProgressBarValueShow(value);

                    if (downloadedBytes == summaryBytes)
                    {
                        lblInfo.Text = Resources.strDownloadFileOver;
                        ProgressBarValueShow(100);
                    }
                }));
            }
            
        }

        //start Validate pack
        private void ValidAndShowDownloadInfo(Int64 validedNum, Int64 summaryValidNum)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e1, s) => {
                    // Uses the same scaling for verification: validedNum matched characters out of
                    // summaryValidNum.
                    float rateNum = validedNum / (summaryValidNum * 1.0f);
                    float value = pbDownloadBar.Maximum * rateNum;

                    ProgressBarValueShow(value);

                    if (validedNum == summaryValidNum)
                    {
                        lblInfo.Text = Resources.strValidFileOver1;
                        ProgressBarValueShow(100); 
                    }
                }));
            }
        }

        private void ProgressBarValueShow(float percent)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e1, s) => {
                    SetProgressBarValue(percent);
                }));

                return;
            }

            SetProgressBarValue(percent);
        }

        private void SetProgressBarValue(float percent)
        {
            // Works in three ranges. At or below 0 the bar is hidden. Between 0 and 100 the bar
            // gets the truncated value while the label keeps two decimals, so 37.856 gives 37 and
            // 37.86%. At 100 or more the value is clamped to 100.
            if (percent <= 0)
            {
                pbDownloadBar.Visible = false;
                pbDownloadBar.Value = 0;
                lblStepValue.Text = "0%";
            }
            else if (percent > 0 && percent < 100)
            {
                pbDownloadBar.Visible = true;
                pbDownloadBar.Value = (Int32)percent;
                lblStepValue.Text = percent.ToString("0.00") + "%";
            }
            else
            {
                pbDownloadBar.Visible = true;
                pbDownloadBar.Value = 100;
                lblStepValue.Text = "100%";
            }
        }

        private void TmRefresh_Tick(Object sender, EventArgs e)
        {
            // Polls status. Code 0 animates and counts down to the fetch; every other value stops
            // the timer and detaches this handler, so the result is shown once. Code 4 shares the
            // unknown-error text with any unlisted code.
            if (status == -1)
            {
                tmRefresh.Tick -= TmRefresh_Tick;
                tmRefresh.Stop();
                lblTips.Text = Resources.strExceptionError;
                dotNum = 3;
            }
            else if (status == 0)
            {
                // Cycles the dots 1, 2, 3, 1 and so on.
                if (dotNum == 3)
                {
                    dotNum = 1;

                }
                else
                {
                    dotNum += 1;
                }

                String dot = String.Empty;
                for (Int32 i = 0; i < dotNum; i++)
                {
                    dot += ".";
                }

                lblTips.Text = Resources.strIsLoading + dot;
                Int32 ticksLeft = (Int32)tmRefresh.Tag;
                // After the fetch has started, Tag is -1, so later ticks only animate until status
                // changes.
                if (ticksLeft == 0)
                {                   
                    startGetWaresInfo();
                    tmRefresh.Tag = -1;
                }
                else if (ticksLeft > 0)
                {
                    ticksLeft -= 1;
                    tmRefresh.Tag = ticksLeft;
                }
            }
            else if (status == 1)
            {
                // Success hides the loading labels and shows the panel list.
                tmRefresh.Tick -= TmRefresh_Tick;
                tmRefresh.Stop();
                lblTips.Text = Resources.strIsLoadingOK;

                lblTips.Visible = false;                
                lblOLList.Visible = false;
                lblTips.Text = String.Empty;
                flpWareList.Visible = true;
                dotNum = 3;
                flpWareList.Focus();
            }
            else if (status == 2)
            {
                tmRefresh.Tick -= TmRefresh_Tick;
                tmRefresh.Stop();
                lblTips.Text = Resources.strNetServiceError;
                dotNum = 3;
            }
            else if (status == 3)
            {
                tmRefresh.Tick -= TmRefresh_Tick;
                tmRefresh.Stop();
                lblTips.Text = Resources.strIsLoadingErr;
                dotNum = 3;
            }
            else if (status == 4)
            {
                tmRefresh.Tick -= TmRefresh_Tick;
                tmRefresh.Stop();
                lblTips.Text = Resources.strUnknowError;
                dotNum = 3;
            }
            else if (status == 5)
            {
                tmRefresh.Tick -= TmRefresh_Tick;
                tmRefresh.Stop();
                lblTips.Text = Resources.strNoAviablePack;
                dotNum = 3;
            }
            else
            {
                tmRefresh.Tick -= TmRefresh_Tick;
                tmRefresh.Stop();
                lblTips.Text = Resources.strUnknowError;
                dotNum = 3;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Aborts any worker in the slot and returns to the list, which resets the download
            // view to state 0.
            if (backEvent != null)
            {
                backEvent.Abort();
                backEvent = null;
            }
            if (showWareListPanel != null)
            {
                showWareListPanel();
            }
        }
        
        private void btnOperation_Click(object sender, EventArgs e)
        {
            // This local status shadows the field. It holds the button Tag, set by
            // chageDownloadPnlStatus or by the designer.
            String status = btnOperation.Tag.ToString();
            String cachePath = tbxCachePath.Text;

            switch (status)
            {
                //install
                case "Install":
                    {
                        InstallWarePackagse();
                    }
                    break;
                //Retry
                case "Retry":
                    {
                        // Retry and Download take the same path; the worker deletes any earlier
                        // copy of the file first.
                        checkPathAndStartDownload(cachePath);
                    }
                    break;
                //Download
                case "Download":
                    {
                        checkPathAndStartDownload(cachePath);
                    }
                    break;
                default:
                    break;

            }
        }

        private void checkPathAndStartDownload(String path)
        {
            // An invalid path, or one that cannot be created, is rejected with a message under the
            // path box before any worker starts.
            if (!GenFileProcess.IsValidPath(path))
            {
                lblCacheTips.Text = Resources.strInvalidPath;
                return;
            }

            if (!Directory.Exists(path))
            {
                if(!GenFileProcess.CreateDir(path))
                {
                    lblCacheTips.Text = Resources.strInvalidPath;
                    return;
                }
            }

            // The accepted path is stored on selectedPack, so the worker and InstallWarePackagse
            // use the same folder.
            selectedPack.FilePath = path;
            //start download
            startDownloadWares();
        }

        private void startInstallWare()
        {
            // Handles staringWareInstall, which is raised on the download worker.
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler((e1, s) => {
                    InstallWarePackagse();
                }));

                return;
            }

            InstallWarePackagse();
        }

        private void InstallWarePackagse()
        {
            // Starts the downloaded file through the shell and then exits the whole application;
            // if the file is gone, only a message is shown.
            String filePath = selectedPack.FilePath + "\\" + selectedPack.FileName;
            if (File.Exists(filePath))
            {
                //启动下载文件
                Process.Start(filePath);
                //停止当前应用
                Application.Exit();
            }
            else
            {
                MessageBox.Show(Resources.strPacksExistErr);
            }
        }

        private void btnChoose_Click(object sender, EventArgs e)
        {
            // Setting Text on OK raises TextChanged, which refreshes the free-space label.
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.ShowNewFolderButton = true;
            folder.Description = Resources.strPleaseSelectCachePath;
            if (folder.ShowDialog() == DialogResult.OK)
            {
                tbxCachePath.Text = folder.SelectedPath;
            }
        }

        private void tbxCachePath_TextChanged(object sender, EventArgs e)
        {
            String path = tbxCachePath.Text;
            // Uses the first character as the drive, so "D:\Cache" queries "D". A result of 0 or
            // less leaves the previous value on screen.
            if (!path.Equals(String.Empty) && GenFileProcess.IsValidPath(path))
            {
                Int64 space = GenFileProcess.GetHardDiskFreeSpace(path.Substring(0, 1));
                if (space > 0)
                {
                    lblAviable.Text = InfoArrange.GetFileSizeString(space);
                }
            }
        }

        private void lklWebLoaction_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address with the shell's default handler.
            Process.Start(UpdateInfoSys.Instance.InformRootUrl + "/" + UpdateCommFile.PERMIT_FILE_NAME);
        }

        private void lklReleaseInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the release notes of the package in the download view; NoteUrl is appended to
            // the root without a separator.
            Process.Start(UpdateInfoSys.Instance.UpgradeRootUrl + selectedPack.NoteUrl);
        }

        private void cbxStartInstall_CheckedChanged(object sender, EventArgs e)
        {
            // The download worker reads this after verification.
            autoInstall = cbxStartInstall.Checked;
        }

    }
}
