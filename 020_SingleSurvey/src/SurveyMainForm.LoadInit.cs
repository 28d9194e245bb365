/*
 * Builds and starts the single-boat survey main form. The constructor sets default view modes,
 * timers, a wait handle and the data holders, then builds the designer controls and registers two
 * menu items with layoutPersistor under their numeric menu IDs. OnLoad subscribes to sounder
 * changes, zooms the chart and starts SurveyInit on a background thread. SurveyInit loads record
 * data on that thread and runs its start, progress and end steps on the UI thread through Invoke,
 * in that order. ThemeSet recolours the chart, toolbars, status bar, top-level controls and layout
 * menu from HiMaxSys.themestyle.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HCollector.FunctionClass;
using Survey;
using SingleSurveyLib;
using SingleSurvey.DataStruct;
using HCollector.DataSturct;
using System.Threading;
using HCollector.Controls;
using System.Windows.Forms;
using SingleSurvey.Controls;
using System.Drawing;
using Survey.Controls;
using SurveyLib;
using Collector;
using SingleSurvey.Properties;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 界面初始化
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="showAsCode">是否以代码显示</param>
        public SurveyMainForm(bool showAsCode)
        {
            layoutPersistor = new LayoutPersistor();
            alarm = HiMaxSys.CurrentDisplayConfig.AlarmsParam;
            deceiveConfigXML = new OperateDeceiveConfigXML();
            IsNorthUp = true;//定义船首向上模式
            IsLineUp = true;//定义航线向上模式
            FollowBoat = true;
            headingType = HeadingType.headingOther;//船首方向模式
            currentTask = HiMaxSys.ProjectTask;
            currentPPS = new PPSInfo();//PPS信息
            IsNeedSynchronizedClock = true;//是否需要自动同步时钟标志位
            outPutFormatList = new List<OutPortFormat>();//输出端口数据格式集合
            userEventArgs = new UserEventArgs();
            // Starts as an empty array rather than null.
            alldata = new UserEventArgs[0];
            navRender = new SingleSurvey.DataStruct.NaviRender();
            timerSimulate = new System.Windows.Forms.Timer();//模拟定位定时器
            gpsHitTimer = new System.Windows.Forms.Timer();//GPS信号检测定时器
            // Manual reset and created unsignalled: once set, it stays signalled for every waiter
            // until it is reset.
            checkDogEvent = new EventWaitHandle(false, EventResetMode.ManualReset);
            //设置当前线程的区域信息
            currentCultureInfo = Thread.CurrentThread.CurrentCulture;
            currentUICultureInfo = Thread.CurrentThread.CurrentUICulture;
            updateBoatSpace = 200;
            sb = new StringBuilder();
            #region 源文件支持
            chartLayerList = new List<Collector.ChartLayer>();
            chartLayerListDefult = new List<Collector.ChartLayer>();
            #endregion
            yawData = new YawData();
            proMapLayerData = new ProMapManager();
            IsSingleSurvey = true;//设置当前模式是否为单船模式
            lastMinScree = Int32.MaxValue;

            ChildType = 1;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            //初始化层叠窗口
            InitializeComponent();

            // Stop starts disabled because nothing is running yet.
            toolStripButtonStop.Enabled = false;
            chartLayersViewer.RedrawEvent += new ControlLib.LayerViewer.Redraw(chartLayersViewer_RedrawEvent);
            toolStripButtonZoomAll.Click += new EventHandler(toolStripButtonZoomAll_Click);

            // 业务层相关设置
            SurveyInfo = new SingleSurveyInfo();
            surveyLineManager = new SingleSurveyLineManager();
            chartLayersViewer.MouseWheelFrequencyLimit = 50;

            // The button shows the style it switches to: the dark theme shows the Classic text and
            // image, and any other theme shows the Win7 ones.
            if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Dark)
            {
                toolStripButtonThemeChange.ToolTipText = Properties.Resources.ThemeStyleClassicText;
                toolStripButtonThemeChange.Image = Properties.Resources.ThemeStyleClassic;
            }
            else
            {
                toolStripButtonThemeChange.ToolTipText = Properties.Resources.ThemeStyleWin7Text;
                toolStripButtonThemeChange.Image = Properties.Resources.ThemeStyleWin7;
            }

            layoutShowAsCode = showAsCode;  //初始化界面方式
            //右键控件保存
            if (layoutPersistor.PerformClickPersist.ContainsKey(((int)MenuID.toolStripMenuItemAlarm).ToString()))
            {
                layoutPersistor.PerformClickPersist.Remove(((int)MenuID.toolStripMenuItemAlarm).ToString());
            }
            layoutPersistor.PerformClickPersist.Add(((int)MenuID.toolStripMenuItemAlarm).ToString(), toolStripMenuItemAlarm);
            if (layoutPersistor.PerformClickPersist.ContainsKey(((int)MenuID.toolStripMenuItemCamera).ToString()))
            {
                layoutPersistor.PerformClickPersist.Remove(((int)MenuID.toolStripMenuItemCamera).ToString());
            }
            layoutPersistor.PerformClickPersist.Add(((int)MenuID.toolStripMenuItemCamera).ToString(), toolStripMenuItemCamera);
        }
        #endregion

        #region 属性
        protected override CreateParams CreateParams
        {
            get
            {
                // OR-ing keeps every extended style set by the base class and only adds this flag.
                CreateParams _params = base.CreateParams;
                _params.ExStyle |= 0x00000200; //WS_EX_CLIENTEDGE
                return _params;
            }
        }
        #endregion

        #region 初始化加载进界面
        /// <summary>
        /// 界面加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Returning here also skips base.OnLoad, so the Load event is not raised in the
            // designer.
            if (DesignMode)
            {
                return;
            }
            base.OnLoad(e);
            // The sounder event is subscribed and the survey handler called only when the window
            // handle exists; the null-conditional call does nothing if no handler is attached.
            if (IsHandleCreated)
            {
                ((SingleSurveyInfo)SurveyInfo).SingleSounderChanged += new EventHandler(DrawSounderStatus);
                surveyEventHandler?.Invoke((SingleSurveyInfo)SurveyInfo);
            }
            if (IsHandleCreated)
            {
                dogEventHandler?.Invoke(false);
            }
            // Doubles the current scale about the client centre; for example, a scale of 1000
            // becomes 2000.
            chartLayersViewer.ZoomView(chartLayersViewer.CoordinateLayer.CurrentScale * 2, chartLayersViewer.ClientCenter);

            //启动时钟同步线程
            surveyInit = new Thread(new ThreadStart(this.SurveyInit));
            surveyInit.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            surveyInit.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            surveyInit.IsBackground = true;
            surveyInit.Start();

            if (HiMaxSys.SoftwareType == HiMaxType.Survey)
            {
                toolStripButtonBoat.ToolTipText += "";
                toolStripButtonUp.ToolTipText += "";
                toolStripButtonZoomIn.ToolTipText += "";
                toolStripButtonZoomOut.ToolTipText += "";
                toolStripButtonZoomAll.ToolTipText += "";
            }
        }

        /// <summary>
        /// 主题设置
        /// </summary>
        private void ThemeSet()
        {
            // A non-empty MapInfo means a chart is loaded, so the chart's colour mode is set.
            // Otherwise only the viewer's background colour changes. Themes other than Day and
            // Dark leave MapColor unchanged.
            if (chartViewerLayer.MapInfo.Length > 0)
            {
                chartViewerLayer.TransparentColor = chartLayersViewer.CoordinateLayer.TransparentColor;
                if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Day)
                {
                    chartViewerLayer.MapColor = Collector.ColorMode.Day;
                }
                else if (HiMaxSys.themestyle.Type == ThemeStyle.ThemeStyleMode.Dark)
                {
                    chartViewerLayer.MapColor = Collector.ColorMode.Night;
                }
            }
            else
            {
                chartLayersViewer.BackColor = HiMaxSys.themestyle.ChartlayerviewrColor;
            }
            toolStrip1.OverflowButton.DropDown.BackColor = HiMaxSys.themestyle.Backgroudcolor;

            //工具栏背景色设置
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (item is ToolStripButton)
                {
                    item.ForeColor = HiMaxSys.themestyle.ControlForeColor;
                    item.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                }
                else if (item is ToolStripSplitButton)
                {
                    item.ForeColor = HiMaxSys.themestyle.ControlForeColor;
                    item.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    // A white foreground means a dark background, so the light drop-down arrow
                    // image is used. Any other foreground gets the dark arrow.
                    if (item.ForeColor == Color.White)
                    {
                        item.Image = Properties.Resources.DropDownLight;
                    }
                    else
                    {
                        item.Image = Properties.Resources.DropDownDark;
                    }
                    // The loop casts every drop-down entry to ToolStripMenuItem, so these
                    // drop-downs are expected to hold only menu items.
                    foreach (ToolStripMenuItem menuItem in ((ToolStripSplitButton)item).DropDownItems)
                    {
                        menuItem.ForeColor = HiMaxSys.themestyle.ControlForeColor;
                        menuItem.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    }
                }
            }
            // This is set after the toolbar loop. If the record button is one of toolStrip1's
            // items, the red colour is not overwritten by the theme colour.
            if (SurveyInfo.Recording)
            {
                this.toolStripButtonRecord.ForeColor = Color.Red;
            }
            this.statusStrip1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            foreach (ToolStripItem ctrl in this.statusStrip1.Items)
            {
                if (ctrl is ToolStripStatusLabel)
                {
                    ctrl.ForeColor = HiMaxSys.themestyle.ControlForeColor;
                    ctrl.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                }
            }
            // Only the form's direct child controls are covered here; controls nested inside them
            // are not visited by this loop.
            foreach (Control ctrl in this.Controls)
            {
                //设置界面该控件的颜色
                ctrl.ForeColor = HiMaxSys.themestyle.ControlForeColor;
                //设置界面该控件的风格
                ctrl.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            }
            foreach (ToolStripItem control in layoutMenu.Items)
            {
                if (control is ToolStripMenuItem)
                {
                    control.ForeColor = HiMaxSys.themestyle.ControlForeColor;
                    control.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                }
            }
        }
        #endregion

        #region 加载初始化界面
        /// <summary>
        /// 测量开始时初始化
        /// </summary>
        protected virtual void SurveyInit()
        {
            // This runs on the worker thread. Invoke blocks until the UI thread has finished each
            // step, so the start, chart, progress and end steps run strictly in that order.
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(SurveyInitBegin));
            }
            // Record data is loaded on the worker thread, before ChartDataInit runs on the UI
            // thread.
            surveyLineManager.LoadRecordData();
            // Unlike the other Invoke calls, this one is not guarded by IsHandleCreated. The bool
            // result of ChartDataInit is not used here.
            Invoke(new Func<bool>(ChartDataInit));
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(SurveyInitProgress));
            }
            if (proMapLayer != null)
            {
                // The layer is redrawn only when LoadData reports success; on false, the layer is
                // left as it was.
                if (proMapLayerData.LoadData()) proMapLayer.Invalidate();
            }
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(SurveyInitEnd));
            }
        }
        #endregion
    }
}
