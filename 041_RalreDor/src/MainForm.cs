/*
 * Hosts the updater's borderless main window: it puts reusable child forms into two panels,
 * switches between them with two buttons and shows downloaded notices in three read-only panes
 * that slide in turn. On load it shows the version, calls CheckCurrentSoftwareInfo, wires the
 * child-form signals, places the no-package form in the update panel and the online list in the
 * available panel, and selects the installed tab. A background thread then rebuilds the shared
 * UpdateInfoSys.Instance.InformInfos list and raises startCheckInforms. That handler moves to the
 * UI thread and fills the panes. The rotation timer starts only when three or more notices exist,
 * and FormClosing unwires everything set up on load.
 */
using RalreDor.Controls;
using RalreDor.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Inform;
using UpgradeCollector.DataStruct.Patch;
using UpgradeCollector.Function;

namespace RalreDor
{

    public partial class MainForm : Form
    {

        #region filed

        #region move Window filed
        /// <summary>
        /// formMove is true from a left-button press until the left button is released. While it is
        /// set, MouseMove moves the window by adding formPoint, a negative offset from the cursor
        /// to the window origin, to the cursor position.
        /// </summary>
        bool formMove = false;
        Point formPoint;

        #endregion move Window filed

        #region explorer Close btn event Field

        /// <summary>
        /// Set while the cursor is over the close box and cleared when it leaves. pbxClose_Paint
        /// reads it to choose the border colour.
        /// </summary>
        private Boolean actived;

        #endregion

        #region get inform Filed

        /// <summary>
        /// Informs File Name.
        /// </summary>
        private string INFORM_FILENAME { get { return UpdateCommFile.INFORM_ARR[UpdateInfoSys.Instance.CurLanguage]; } }

        /// <summary>
        /// when loading get inform it's a new Thread.
        /// </summary>
       Thread checkEvent;

        #endregion

        #region update Filed

        /// <summary>
        /// container show step.
        /// </summary>
        ShowType WareOperaStep = ShowType.NoWare;

        /// <summary>
        /// container show step.
        /// </summary>
        ShowType InstallingStep = ShowType.SoftwareList;

        /// <summary>
        /// start check inform of page switch time
        /// </summary>
        public Action startCheckInforms;

        #region Tab Container

        //用于顺序切换的Tab设置
        #region tab set

        Control[] pages;                                    // Array to rotate
        /// <summary>
        /// Index into pages of the pane that is centred. RollTimer_Tick advances it through 0, 1, 2
        /// and back to 0.
        /// </summary>
        int pageIndex;                                      // Rotate page sequence
        /// <summary>
        /// Created and given its Tick handler in InitInformsStyle. It is started only by
        /// showInforms when there are three or more notices, and it is stopped in
        /// MainForm_FormClosing.
        /// </summary>
        System.Windows.Forms.Timer rollTimer;               // Tab controll
        /// <summary>
        /// Each child form is created once with the main form and reused. ChanageContainerShow
        /// moves it into a panel whenever its step is signalled.
        /// </summary>
        private InstalledWare installedWare = new InstalledWare();    //安装包
        private AutoUpdateOL autoUpdateOL = new AutoUpdateOL();   //更新安装窗体
        private AutoUpdate autoUpdate = new AutoUpdate();   //更新安装窗体
        private SorftwareListOL sorftwareListOL = new SorftwareListOL();   //更新安装窗体

        #endregion tab set

        #region tab container Animation Set
        /// <summary>
        /// move step long
        /// </summary>
        byte rate = 15;                                     // Tab flipped step size
        #endregion tab container Animation Set

        #endregion

        #endregion update Filed

        #endregion filed

        //构造函数
        #region constructor
        public MainForm()
        {
            // InitializeComponent must run first, because InitInformsStyle reads tabPnl1-3 and
            // rtbox1-3, which are null until the designer code creates them.
            InitializeComponent();
            //样式设置
            InitInformsStyle();
        }
        //初始化页面刷新样式
        private void InitInformsStyle()
        {
            //滚动窗体
            pages = new Control[] { this.tabPnl1, this.tabPnl2, this.tabPnl3 };
            //样式切换第0个
            pageIndex = 0;
            //页面切换方法
            PageTurning(pageIndex);
            rtbox1.SetReadMode();
            rtbox2.SetReadMode();
            rtbox3.SetReadMode();
            //设置计时器
            if (rollTimer == null)
            {
                rollTimer = new System.Windows.Forms.Timer();
            }
            // 5000 ms, so a new pane slides in every five seconds once the timer runs. Attaching
            // Tick here does not start the timer.
            rollTimer.Interval = 5000;          // 设置滚动时间
            rollTimer.Tick += RollTimer_Tick;
        }

        #endregion constructor

        //加载时
        #region when loading

        #region Form Load

        private void MainForm_Load(object sender, EventArgs e)
        {
            //显示当前程序版本信息
            this.lblVersionValue.Text = System.Windows.Forms.Application.ProductVersion;

            //调查打包程序是否在新建包内、
            //若存在，说明程序存在更新却又安装失败的情况，若不存在，说明安装成功，需要进行安装包存档
            InfoArrange.CheckCurrentSoftwareInfo(System.Windows.Forms.Application.StartupPath);


            //关联事件
            SignalEventConnectSet(true);

            #region show Container

            //切换更新产品安装列表
            ChanageContainerShow(WareOperaStep);

            //切换正在安装的列表
            ChanageContainerShow(InstallingStep);

            //模拟点击
            this.btnInstalled.PerformClick();

            #endregion show Container

            //开始获取通知信息
            startGetInforms();
        }

        #region Inform Show setting

        /// <summary>
        /// get inform In New Thread
        /// </summary>
        private void startGetInforms()
        {
            // If creating or starting the thread throws, the catch clears checkEvent and still
            // raises startCheckInforms, so the panes show whatever the list currently holds.
            try
            {
                //如果旧线程存在,关闭线程
                if (checkEvent != null)
                {
                    // A previous fetch thread is aborted before a new one is created, so a
                    // repeated call does not leave an older fetch running beside it.
                    checkEvent.Abort();
                    checkEvent = null;
                }

                checkEvent = new Thread(() =>
                {
                    // The cache file name comes from INFORM_FILENAME, which picks the entry of
                    // UpdateCommFile.INFORM_ARR for the current language.
                    string informFile = UpdateInfoSys.Instance.CacheDirectory + "\\" + INFORM_FILENAME;
                    try
                    {
                        // The list is cleared first, so every early return below leaves it empty.
                        // showInforms then writes the no-notice text into all three panes.
                        UpdateInfoSys.Instance.InformInfos.Clear();
                        //如果目标缓存文件不存在，创建，如果存在，尝试删除同名文件
                        if (Directory.Exists(UpdateInfoSys.Instance.CacheDirectory))
                        {
                            // An old cached copy is deleted so that the File.Exists check after
                            // the download cannot succeed because of a stale file.
                            if (File.Exists(informFile)) { File.Delete(informFile); }
                        }
                        else
                        {
                            Directory.CreateDirectory(UpdateInfoSys.Instance.CacheDirectory);
                        }

                        //判断网络是否已关闭,如果为真，返回网络已关闭检查通知
                        if (!WebGetter.IsConnected()) { startCheckInforms?.Invoke();return; }

                        //判断下载公告是否下载成功,如果为真，返回下载失败
                        if (!WebGetter.DownloadFileByWebClient(UpdateInfoSys.Instance.InformRootUrl + "/" + INFORM_FILENAME, informFile))
                        {
                            // Every failure path still raises startCheckInforms, so the panes are
                            // always refreshed, even if only with the no-notice text.
                            startCheckInforms?.Invoke();
                            return;
                        }


                        //二次判断下载公告是否下载成功,如果为真，返回下载失败
                        if (!File.Exists(informFile)) { startCheckInforms?.Invoke(); return; }

                        //将公告信息加载
                        var informList = new InformList { FilePath = informFile };

                        //首先获取基础结点的位置信息，获取SoftList的一级下级子父集结点信息
                        var getSfList = informList.FindBaseNodesInfo(informList.header.nodePath);
                        //获取公告业务逻辑结点
                        var getInforms = informList.FindInformNodeInfo(informList.informs.nodePath);
                        //判断获得的公告信息下级结点是否为空
                        if ((getSfList.subNodes.Count > 0) && (getInforms.parentNodes.Count > 0))
                        {
                            //对公告类的下一级父集结点进行处理
                            foreach (ParentNode liData in getInforms.parentNodes)
                            {
                                //如果软件的支持平台且判断是否为支持的操作系统
                                if (InfoArrange.JudgeNewableInfo(liData))
                                {
                                    //如果判断通过(都为真），获得需要操作的软件信息。
                                    InformInfo thisInfo = InfoArrange.GetInformInfoByParentNode(liData);
                                    //新建产品信息加入列表
                                    UpdateInfoSys.Instance.InformInfos.Add(thisInfo);
                                }
                            }
                        }
                        //根据检索出来的数据将软件优先排序
                        InfoArrange.SortNoticeByDate();

                        //返回完成消息
                        startCheckInforms?.Invoke();
                    }
                    catch (Exception)
                    {
                        // A failed fetch still refreshes the panes from whatever the list holds.
                        try { startCheckInforms?.Invoke(); } catch (Exception) { }
                    }
                }
                );
                // The worker copies the UI thread's culture settings, so culture-dependent lookups
                // and formatting inside it match the form's language.
                checkEvent.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                checkEvent.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                // A background thread does not keep the process alive after Application.Exit.
                checkEvent.IsBackground = true;
                checkEvent.Start();
            }
            catch (Exception ex)
            {
                checkEvent = null;
                string returnMsg = ex.Message;
                startCheckInforms?.Invoke();
            }
        }

        /// <summary>
        /// 检查并显示公告信息
        /// </summary>
        private void checkAndShowInforms()
        {
            //如果窗口句柄已创建
            if (this.IsHandleCreated)
                this.Invoke((EventHandler)((s, e) =>
                {
                    // showInforms writes to controls, so it must run on the UI thread. Invoke runs
                    // it there and blocks the worker until it finishes.
                    showInforms();
                }));
            else
            {
                // Before the window handle exists Invoke cannot marshal the call, so the method
                // runs directly on the calling thread.
                showInforms();
            }
        }

        /// <summary>
        /// 页面显示公告信息
        /// </summary>
        private void showInforms()
        {
            //公告信息
            int theNoticeCount = UpdateInfoSys.Instance.InformInfos.Count;
            //如果信宿大于0，将公告信息显示出来
            //首先最简单的情况，如果公告数量小于3且大于0，则逆序显示公告信息。并不启用计时器
            if ((theNoticeCount > 0) && (theNoticeCount < 3))
            {
                // Notices are read from the end of the list, after SortNoticeByDate. With a count
                // of 2, all three panes show index 1 and the timer stays off. In the branch below,
                // a count of 5 puts indices 4, 3 and 2 into rtbox1, rtbox2 and rtbox3, and entries
                // 0 and 1 are not displayed.
                InfoArrange.SetInformContentStyle(UpdateInfoSys.Instance.InformInfos[theNoticeCount - 1], ref this.rtbox1);
                InfoArrange.SetInformContentStyle(UpdateInfoSys.Instance.InformInfos[theNoticeCount - 1], ref this.rtbox2);
                InfoArrange.SetInformContentStyle(UpdateInfoSys.Instance.InformInfos[theNoticeCount - 1], ref this.rtbox3);
            }
            //如果公告信息大于三条，则判断开启计时器，进行循环翻页，每页三条信息翻页点
            else if (theNoticeCount >= 3)
            {
                //所以说逆序显示的第一条信息展示在第一个面板
                InfoArrange.SetInformContentStyle(UpdateInfoSys.Instance.InformInfos[theNoticeCount - 1], ref this.rtbox1);
                //第二条信息展示在第二个面板
                InfoArrange.SetInformContentStyle(UpdateInfoSys.Instance.InformInfos[theNoticeCount - 2], ref this.rtbox2);
                //第三条信息展示在第三个面板
                InfoArrange.SetInformContentStyle(UpdateInfoSys.Instance.InformInfos[theNoticeCount - 3], ref this.rtbox3);

                //打开计时器
                this.rollTimer.Start();
            }
            //其他情况，数量等于零
            else
            {
                // When the count is zero, each pane shows the resource placeholder text.
                this.rtbox1.Text = Resources.strNoInform;
                this.rtbox2.Text = Resources.strNoInform;
                this.rtbox3.Text = Resources.strNoInform;
            }
        }

        #endregion Inform Show setting

        #endregion Form Load

        #region Tab Container

        #region 页面切换控制方法

        /// <summary>
        /// 事件调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RollTimer_Tick(object sender, EventArgs e)
        {

            // 翻页序号
            pageIndex++;

            // 循环滚动显示
            if (pageIndex >= 3)
            {
                // 滚动到最后一个，返回第一个页面
                pageIndex = 0;
            }

            PageTurning(pageIndex);
        }

        /// <summary>
        /// 翻页方法
        /// </summary>
        /// <param name="pageIndex"></param>
        public void PageTurning(int pageIndex)
        {

            // The index is stored so that a caller outside the timer also sets where the next tick
            // continues from.
            this.pageIndex = pageIndex;
            for (int i = 0; i < this.pages.Length; i++)
            {
                Control pnl = this.pages[i];
                Point location;
                if (i == pageIndex)
                {
                    // The selected pane is centred by halving the size difference. For example, a
                    // 300x100 container with a 280x80 pane gives location (10, 10).
                    Size inSize = this.pnlInformContainer.Size - pnl.Size;
                    location = new Point(inSize.Width / 2, inSize.Height / 2);
                    pnl.LocationGradualChange(location, 5);
                }
                else if (i < pageIndex)
                {
                    Size inSize = this.pnlInformContainer.Size - pnl.Size;
                    // Panes before the selected one go to x = -width, just off the left edge.
                    // Panes after it go to x = form width, past the right edge. Each keeps the
                    // vertically centred y, so a turn slides panes across horizontally.
                    location = new Point(0 - pnl.Width, inSize.Height / 2);
                }
                else
                {
                    Size inSize = this.pnlInformContainer.Size - pnl.Size;
                    //移动距离
                    location = new Point(this.Width, inSize.Height / 2);
                }

                // Each pane's target is passed to LocationGradualChange with rate (15) as the step
                // argument.
                pnl.LocationGradualChange(location, this.rate);
            }
        }

        #endregion 页面切换控制方法

        #endregion Tab Container

        #region signal link event

        /// <summary>
        /// 信号连接设置
        /// </summary>
        /// <param name="isCon">是否设置为相连</param>
        private void SignalEventConnectSet(bool isCon)
        {
            // This is called with true once in MainForm_Load and with false in
            // MainForm_FormClosing, so each handler is attached and detached in matching pairs.
            if (isCon)
            {
               //装包未操作事件
                this.installedWare.SendWareInstalledOperaSignal += WareOperaStepChanage;
                //更新未操作事件
                this.autoUpdate.SendWareInstalledOperaSignal += WareOperaStepChanage;
                this.autoUpdateOL.SendWareInstalledOperaSignal += WareOperaStepChanage;
                //公告开始检查事件
                this.startCheckInforms += checkAndShowInforms;
            }
            else
            {
                //装包未操作事件
                this.installedWare.SendWareInstalledOperaSignal -= WareOperaStepChanage;
                //更新未操作事件
                this.autoUpdate.SendWareInstalledOperaSignal -= WareOperaStepChanage;
                autoUpdateOL.SendWareInstalledOperaSignal -= WareOperaStepChanage;
                //公告开始检查事件
                this.startCheckInforms -= checkAndShowInforms;
            }
        }

        #endregion signal link event

        #region FormClosing method

        /// <summary>
        /// Unwiring makes startCheckInforms null, so a fetch thread that finishes during shutdown
        /// invokes nothing. Stopping the timer keeps PageTurning from running while the form
        /// closes.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SignalEventConnectSet(false);

            if (rollTimer != null)
            {
                if (rollTimer.Enabled)
                {
                    rollTimer.Stop();
                }
                rollTimer.Tick -= RollTimer_Tick;
            }
        }

        #endregion FormClosing method

        #endregion when loading

        //移动界面
        #region move Window

        #region Mouse Down.Move.Up
        /// <summary>
        /// 鼠标释放
        /// </summary>
        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release ends the drag, matching MouseDown, which starts a drag
            // only for the left button.
            if (e.Button == MouseButtons.Left)
                formMove = false;
        }
        /// <summary>
        /// 鼠标动作
        /// </summary>
        private void MainForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (formMove)
            {
                // MousePosition is in screen coordinates. Adding the stored offset turns the
                // cursor position into the window's new top-left corner.
                Point mousePos = MousePosition;
                mousePos.Offset(formPoint.X, formPoint.Y);
                Location = mousePos;
            }
        }
        /// <summary>
        /// 鼠标按下
        /// </summary>
        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            // formPoint is reset on every press. A press with any other button leaves it at (0,0)
            // and does not start a drag.
            formPoint = new Point();
            int offsetX;
            int offsetY;
            if (e.Button == MouseButtons.Left)
            {

                // The offset is minus the click point minus the frame border. Example: a click at
                // (40, 10) with a 4x4 border gives (-44, -14), and with the cursor at screen (500,
                // 300) the window moves to (456, 286). e.X and e.Y are relative to whichever
                // control raised the event: the form, pnlContainer or lblTittle.
                offsetX = -e.X - SystemInformation.FrameBorderSize.Width;
                offsetY = -e.Y - SystemInformation.FrameBorderSize.Height;
                formPoint = new Point(offsetX, offsetY);
                formMove = true;
            }
        }

        #endregion Mouse Down.Move.Up

        #endregion move Window

        //关闭系统
        #region Close window

        private void pbxClose_Click(object sender, EventArgs e)
        {
            // Application.Exit closes all open forms, which raises MainForm_FormClosing and its
            // cleanup.
            Application.Exit();
        }

        #endregion Close window

        #region Close window Event

        private void pbxClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Hovering swaps in the highlighted image and sets actived for the border drawn in
            // pbxClose_Paint.
            this.pbxClose.BackgroundImage = Resources.btn_Close1;
            this.actived = true;
        }

        private void pbxClose_MouseLeave(object sender, EventArgs e)
        {
            this.pbxClose.BackgroundImage = Resources.btn_Close;
            this.actived = false;
        }

        private void pbxClose_Paint(object sender, PaintEventArgs e)
        {
            var pb = (PictureBox)sender;
            Pen blackPen = null;
            if (this.actived)
                blackPen = new Pen(Color.FromKnownColor(KnownColor.ActiveCaption));
            else
                blackPen = new Pen(Color.FromKnownColor(KnownColor.Window));

            // DrawRectangle takes x, y, width, height. For a clip at the origin, for example
            // 24x24, this draws a 23x23 outline, so the right and bottom lines stay inside the
            // box.
            e.Graphics.DrawRectangle(blackPen, e.ClipRectangle.X, e.ClipRectangle.Y,
                e.ClipRectangle.X + e.ClipRectangle.Width - 1, e.ClipRectangle.Y + e.ClipRectangle.Height - 1);
        }

        #endregion Close window Event

        //安装过程页面显示处理方法
        #region Container show method

        #region Connect Event change  method

        /// <summary>
        /// Set container Show when Software operation step change haveing signal.
        /// </summary>
        /// <param name="step"></param>
        private void WareOperaStepChanage(ShowType step)
        {
            // The step is recorded before the panel switches. Signals from child forms may come
            // from other threads, so the switch is marshalled with Invoke once the handle exists.
            WareOperaStep = step;
            //如果窗口句柄已创建
            if (this.IsHandleCreated)
                this.Invoke((EventHandler)((s, e) =>
                {
                    ChanageContainerShow(step);
                }));
            else
            {
                ChanageContainerShow(step);
            }
        }

        /// <summary>
        /// set container show when installing
        /// </summary>
        /// <param name="step"></param>
        private void InstallStepChanage(ShowType step)
        {
            // This mirrors WareOperaStepChanage but records the step in InstallingStep instead.
            InstallingStep = step;
            //如果窗口句柄已创建
            if (this.IsHandleCreated)
                this.Invoke((EventHandler)((s, e) =>
                {
                    ChanageContainerShow(step);
                }));
            else
            {
                ChanageContainerShow(step);
            }
        }

        #endregion Connect Event change  method

        /// <summary>
        /// change Container show form
        /// </summary>
        /// <param name="step"></param>
        private void ChanageContainerShow(ShowType step)
        {
            // NoWare, InstallingOL and InstallingText put their form into the update panel (0).
            // SoftwareList uses the available panel (1). Any other value changes nothing.
            switch (step)
            {
                //无安装包
                case ShowType.NoWare:
                    ReplaceForm(this.installedWare, 0);
                    this.installedWare.Show();
                    break;
                //在线更新
                case ShowType.InstallingOL:
                    ReplaceForm(this.autoUpdateOL, 0);
                    this.autoUpdateOL.Show();
                    break;
                //本地更新
                case ShowType.InstallingText:
                    ReplaceForm(this.autoUpdate, 0);
                    this.autoUpdate.Show();
                    break;
                //在线产品列表
                case ShowType.SoftwareList:
                    ReplaceForm(this.sorftwareListOL, 1);
                    this.sorftwareListOL.Show();
                    break;
            }
        }

        /// <summary>
        /// 替换窗口
        /// </summary>
        /// <param name="fm"></param>
        /// <param name="pnlNum"></param>
        private void ReplaceForm(Form fm, int pnlNum)
        {
            // A form can only be added to another control's Controls collection when TopLevel is
            // false. Dock Fill then sizes it to the panel.
            fm.TopLevel = false;
            fm.FormBorderStyle = FormBorderStyle.None;
            //窗体锚点
            fm.Dock = System.Windows.Forms.DockStyle.Fill;
            //窗体居中
            fm.StartPosition = FormStartPosition.CenterParent;

            switch (pnlNum)
            {
                case 0:
                    // Clearing removes the form that was shown before, so each panel holds one
                    // child form at a time. The removed form is not disposed and can be added
                    // again later.
                    this.pnlUpdateContainer.Controls.Clear();
                    this.pnlUpdateContainer.Controls.Add(fm);
                    break;
                case 1:
                    this.pnlAvailableContainer.Controls.Clear();
                    this.pnlAvailableContainer.Controls.Add(fm);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Page Change By Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, EventArgs e)
        {
            // Both buttons share this handler and are told apart by Name. The installed tab shows
            // the update panel and the available tab shows the list panel, and the selected button
            // is coloured Teal. MainForm_Load simulates a click on btnInstalled, so the update
            // panel is visible at start.
            var thisBtn = sender as Button;
            if (null != thisBtn)
            {

                if (thisBtn.Name.Equals("btnInstalled"))
                {
                    this.btnInstalled.ForeColor = Color.FromKnownColor(KnownColor.Teal);
                    this.btnAvailable.ForeColor = Color.FromKnownColor(KnownColor.DarkSlateGray);
                    this.pnlUpdateContainer.Visible = true;
                    this.pnlAvailableContainer.Visible = false;
                }
                if (thisBtn.Name.Equals("btnAvailable"))
                {
                    this.btnInstalled.ForeColor = Color.FromKnownColor(KnownColor.DarkSlateGray);
                    this.btnAvailable.ForeColor = Color.FromKnownColor(KnownColor.Teal);
                    this.pnlUpdateContainer.Visible = false;
                    this.pnlAvailableContainer.Visible = true;
                }
            }
        }

        #endregion Container show method

    }
}
