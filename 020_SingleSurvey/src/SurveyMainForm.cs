using Crom.Controls.Docking;
using HCameraFuction;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using PlanLine;
using PlanLine.FunctionClass;
using SCollector;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Survey;
using DeviceDriver;
using System.IO.Ports;
using DeviceDriver.PPS;
using DeviceDriver.GpsDriver;
using SurveyLib;
using DeviceDriver.IntegratedDriver;
using SingleSurveyLib;
using Collector;
using System.ComponentModel;
using SingleSurvey.DataStruct;
using Survey.Controls;
namespace SingleSurvey
{
    public partial class SurveyMainForm : Survey.BaseForm
    {
        protected bool trackRecordMode = false;

        protected Controls.AlertInfo alertInfo;
        protected Preview cameraPreview;
        private DrawPLContainer formContainer;
        private PlanLineMainForm planLineForm;

        protected bool isCancelRecord = false;
        protected bool bPressManualMark = false;
        protected bool isNormalOnlineRecord = true;

        protected HiMaxTask currentTask;

        private ChartLayer lineLayoutLayer;
        private TrackRecordHandler trackRecordHandler;

        public Collector.PointXY CenterDeviation;
        public static bool IsSave;
        public double OffsetX;
        public double OffsetY;
        private OperateDeceiveConfigXML deceiveConfigXML;
        private double angle;
        private double distance;
        private double OffsetX1;
        private double OffsetY1;

        //  定位信息来源
        protected DeviceDriver.GpsDriver.QuadatiaGpsEx gps;
        protected DeviceDriver.PPS.PPSZDADevice PPSZDADevice;
        HCollector.DataSturct.PPSInfo currentPPS;
        bool IsNeedSynchronizedClock = true;
        protected SerialPort PPSPulseDevcie;

        //定向信息来源
        //depth info
        protected DeviceDriver.QuadatiaSounder sounder;
        //heading info from magnetic
        protected DeviceDriver.QuadatiaCompass compass;
        protected DeviceDriver.QuadatiaCompass compass2;
        //heading info from gps
        protected DeviceDriver.GpsDriver.QuadatiaGpsEx headingGps;
        protected DeviceDriver.GpsDriver.QuadatiaGpsEx headingGps2;
        //yaw info
        protected DeviceDriver.IntegratedDriver.IntegratedDevice integratedDevice;

        #region 线路渲染

        private string outPutGGA, outPutRMC;
        public static Action<GPSInfo> GetNewData;
        #endregion

        #region 刷新绘图线程
        private Thread dogTread;

        #endregion

        #region event

        private SingleRecord lastEventRecord;
        private TrackRecord lastEventTrackRecord;
        protected Collector.PointXY lastShipPosition;

        private double dsLine;
        private double dspeed;

        UserEventArgs userEventArgs;
        UserEventArgs[] alldata;

        System.Windows.Forms.Timer timerSimulate;
        System.Windows.Forms.Timer gpsHitTimer;

        EventWaitHandle checkDogEvent;

        private ResetMapImportEventHandler resetMapImportHandler;
        private SingleSurvey.DataStruct.NaviRender navRender;
        public Action<string> LayoutSave;
        private Action simpleAction;
        private Action<string> textAction;
        private EventHandler commonEventHandler;


        protected byte[] waveData = null;
        protected byte[] usvData = null;
        protected byte[] allData = null;

        #endregion

        #region  语言

        private CultureInfo currentCultureInfo;
        private CultureInfo currentUICultureInfo;
        #endregion
        #region  记录表单

        LayoutPersistor layoutPersistor;
        #endregion
        #region 刷新界面
        Alarms alarm;
        int lastUpdateSounder = 0, lastUpdatePos = 0, lastUpdateBoat = 0
             , lastUpdateAlarm = 0, lastUpdateAlarmTexts = 0, lastRAMUpdateAlarm = 0, lastLayerUpdate = 0
             , lastUpdateDepthAlarm, lastUpdateSpeedAlarm, lastUpdatePRHAlarm;


        int updateBoatSpace = 20;
        bool updateSoundeFlag = false;
        bool updateGPSFlag = false;

        double CurrentAngle = 0d;
        #endregion
        #region 看门狗
        #endregion
        #region 调查信息

        private StringBuilder sb;
        public SingleSurveyInfo DisplayInfo;
        #endregion
        #region 图层列表
        protected List<ChartLayer> chartLayerList = new List<ChartLayer>();

        //协议图层【专业】
        protected List<ChartLayer> chartLayerListDefult = new List<ChartLayer>();
        #endregion
        #region 初始化
        //初始化
        Thread surveyInit;
        #endregion
        #region 重构
        protected Controls.StatusForm statusForm;

        #endregion
        #region event

        private bool layoutShowAsCode = false;

        System.Drawing.Point lastClientCenter;

        private SurveyEventHandler surveyEventHandler;
        private YawData yawData;

        private YawEventHandler yawEventHandler;
        #endregion
        #region 界面锁定属性

        private DogEventHandler dogEventHandler;

        #endregion

        #region  重构图层

        public LayoutShowAsXMLEventHandler LayoutShowAsXML;
        protected ProMapManager proMapLayerData;
        protected ProMapLayer proMapLayer;
        protected GridLayer gridLayer;

        #endregion
        private MyOwn myOwn;
        private LineTool2Form lineEditForm2;
        private int lastMouseMoveTick = System.Environment.TickCount;
        public Boolean IsSingleSurvey = true;
        private Point lastMouseMovePoint;
        protected EditMode editMode = EditMode.BeginRecord;


        #region 单

        private Collector.PointXY lastGeoCenter;

        #endregion

        private DisplayMode isSimpleMode = DisplayMode.Defualt;
        private IContainer components;
        protected ToolStripSeparator toolStripSeparator;
        protected ToolStripSeparator toolStripSeparator1;
        protected ToolStripButton toolStripButtonRecord;
        protected ToolStripButton toolStripButtonSwitchLine;
        public ToolStripButton toolStripButtonStop;
        protected ToolStripButton toolStripButtonLayoutMenu;
        protected ToolStripButton toolStripButtonLayout;
        protected ContextMenuStrip layoutMenu;
        protected ToolStripMenuItem toolStripMenuItemChannel;
        protected ToolStripMenuItem toolStripMenuItemArea;
        protected ToolStripMenuItem toolStripMenuItemParallel;
        protected ToolStripMenuItem toolStripMenuItemVerticlal;
        protected ToolStripMenuItem toolStripMenuItemSector;
        protected ToolStripMenuItem toolStripMenuItemSemi;
        protected ToolStripMenuItem toolStripMenuItemDrawLine;
        protected ToolStripMenuItem toolStripMenuItemPlanLineForm;
        protected ToolStripButton toolStripButtonUp;
        protected ToolStripButton toolStripButtonLineUp;
        protected ToolStripButton toolStripButtonBoat;
        protected ToolStripButton toolStripButtonThemeChange;
        protected ToolStripMenuItem toolStripMenuItemSounderForm;
        protected ToolStripSplitButton toolStripSplitButtonView;
        protected ToolStripMenuItem toolStripMenuItemStatusForm;
        protected ToolStripMenuItem toolStripMenuItemYawForm;
        protected ToolStripMenuItem toolStripMenuItemAlarm;
        protected ToolStripMenuItem toolStripMenuItemCamera;
        protected ToolStripButton toolStripButtonSurveyParam;
        protected ToolStripButton toolStripButtonSurveyLine;
        protected ToolStripButton toolStripButtonLayers;
        protected ToolStripButton toolStripButtonCamera;
        protected ToolStripButton toolStripButtonDxf;
        protected ToolStripButton toolStripButtonWindowsLayout;
        protected ContextMenuStrip windowsLayoutMenu;
        protected ToolStripMenuItem toolStripMenuItemWindowLayoutSet;
        protected ToolStripMenuItem toolStripMenuItemWindowLayoutNew;
        protected ToolStripMenuItem toolStripMenuItemWindowLayoutReset;
        protected ToolStripButton toolStripButtonNavigation;
        protected ToolStripSeparator toolStripSeparator2;
        protected ToolStripSeparator toolStripSeparator3;
        protected ToolStripButton toolStripButtonSelectLine;
        protected ToolStripButton toolStripButtonPreLine;
        protected ToolStripButton toolStripButtonNextLine;
        protected ToolStripButton toolStripButtonReverse;


        #region 方法
        //显示线布方向面板
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripMenuItemPlanLineForm_Click(object sender, EventArgs e)
        {
            // A new planning window is made on each click and the field keeps only the newest one,
            // so several windows can be open over the same planLineLayer at once.
            planLineForm = new PlanLineMainForm(planLineLayer);
            planLineForm.IsSurveyOpen = true;
            // Opens the window at the cursor's screen position, near the menu item that was
            // clicked.
            planLineForm.Location = Control.MousePosition;

            // The planning window raises DrawRefEvent when the chart must redraw its planned
            // lines; the handler reloads the point list and refreshes the viewer.
            planLineForm.DrawRefEvent += new PlanLineMainForm.DrawHandler(planLineForm_DrawRefEvent);

            planLineForm.FormBorderStyle = FormBorderStyle.Sizable;
            // Owner set to the main form keeps the window above it and closes it when the main
            // form closes; TopMost also keeps it above other applications.
            planLineForm.Owner = this;
            planLineForm.TopMost = true;
            // Show is modeless, so the user can still work on the chart while the planning window
            // is open.
            planLineForm.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void planLineForm_DrawRefEvent()
        {
            // The plan line layer is redrawn before Refresh, so the redraw shows
            // the current planned lines and not the previous ones.
            planLineLayer.Invalidate();
            chartLayersViewer.Refresh();
        }

        //线路界面刷新测线布置方式
#if OTHER_MAP_ENGINE // toolStripMenuItemRefreshPlanLine_Click: uncalled; table_SetPointList is no member here
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripMenuItemRefreshPlanLine_Click(object sender, EventArgs e)
        {
            // Does the same as planLineForm_DrawRefEvent: rebuild the point list, then redraw the
            // chart.
            planLineLayer.Invalidate();
            chartLayersViewer.Refresh();
        }
#endif

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripMenuItemDrawLine_Click(object sender, EventArgs e)
        {
            //图层渲染参考线属性
            toolStripButtonDrawLine.Visible = true;
            toolStripButtonLayout.Visible = false;

            // Called directly with a fresh sender and empty args, as if the line drawn event had
            // been raised.
            toolStripButtonDrawLine_Click(new object(), new EventArgs());
        }

        //绘图图层显示参考线方向面板
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripButtonLayout_MouseEnter(object sender, EventArgs e)
        {
            // Hovering over any of the three buttons marks all of them checked, so they light up
            // as one group. MouseLeave clears all three again.
            toolStripButtonLayout.Checked = true;
            toolStripButtonLayoutMenu.Checked = true;
            toolStripButtonDrawLine.Checked = true;
        }

        //图层渲染测线布置参考线离开鼠标/移过参考线，参考按钮消除
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripButtonLayout_MouseLeave(object sender, EventArgs e)
        {
            toolStripButtonLayout.Checked = false;
            toolStripButtonLayoutMenu.Checked = false;
            toolStripButtonDrawLine.Checked = false;
        }

        //图层渲染创建参考线选择Menu
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void toolStripButtonLayoutMenu_Click(object sender, EventArgs e)
        {
            // Sums the widths of the visible items to the left of the layout menu button, so the
            // menu opens just below that button and not at the start of the toolbar; hidden items
            // are skipped because they take no space.
            int i = 0;

            foreach (ToolStripItem item in toolStrip1.Items)
            {
                // Stops at the menu button itself, so its own width and the items after it are not
                // counted; if the button were not on toolStrip1, the sum would cover the whole
                // toolbar.
                if (item == toolStripButtonLayoutMenu) break;
                if (item.Visible) i += item.Width;
            }
            // Point (i, toolStrip1.Height) is in toolbar coordinates, at the bottom edge;
            // PointToScreen turns it into screen coordinates as ContextMenuStrip.Show expects.
            // With buttons 24 and 30 pixels wide before it and a 25 pixel high toolbar, the menu
            // opens at toolbar (54, 25).
            layoutMenu.Show(toolStrip1.PointToScreen(new System.Drawing.Point(i, toolStrip1.Height)));
        }
        //图层渲染创建参考线选择特别Menu
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripSplitButtonLayout_Click(object sender, EventArgs e)
        {
            // Tag holds the menu item last chosen in the toolStripButtonDraw..._Click handlers, so
            // a click repeats that layout. The tests compare references, so a Tag set to any other
            // object, or left null, matches no branch and nothing opens.
            if (toolStripButtonLayout.Tag == toolStripMenuItemChannel)
            {
                ShowLineLayouForm(DrawLineOperation.DoChannelLine);

                return;
            }

            if (toolStripButtonLayout.Tag == toolStripMenuItemArea)
            {
                ShowLineLayouForm(DrawLineOperation.DoAreaLine);
                return;
            }
            if (toolStripButtonLayout.Tag == toolStripMenuItemParallel)
            {
                ShowLineLayouForm(DrawLineOperation.DoParallelLine);
                return;
            }

            if (toolStripButtonLayout.Tag == toolStripMenuItemVerticlal)
            {
                ShowLineLayouForm(DrawLineOperation.DoVerticlalLine);
                return;
            }
            if (toolStripButtonLayout.Tag == toolStripMenuItemSector)
            {
                ShowLineLayouForm(DrawLineOperation.DoSectorLine);
                return;
            }

            // The Semi item opens the semicircle layout.
            if (toolStripButtonLayout.Tag == toolStripMenuItemSemi)
            {
                ShowLineLayouForm(DrawLineOperation.DoSemiLine);

            }
        }
        //图层渲染创建参考线选择参考布置线
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawChannelLines_Click(object sender, EventArgs e)
        {
            // Once a layout type is picked, the draw line button is hidden and the layout button
            // shows in its place; toolStripMenuItemDrawLine_Click does the reverse.
            toolStripButtonDrawLine.Visible = false;
            toolStripButtonLayout.Visible = true;
            ShowLineLayouForm(DrawLineOperation.DoChannelLine);
            // Tag, Image and Text are set after the layout window is shown. The button then
            // carries the chosen item, and toolStripSplitButtonLayout_Click reopens the same
            // layout type from it.
            toolStripButtonLayout.Tag = sender;
            // The cast assumes this handler is only wired to a ToolStripMenuItem; any other sender
            // throws InvalidCastException after the layout window has already opened.
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }
        //图层渲染创建区域参考线选择参考布置线
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawAreaLines_Click(object sender, EventArgs e)
        {
            toolStripButtonDrawLine.Visible = false;
            toolStripButtonLayout.Visible = true;
            ShowLineLayouForm(DrawLineOperation.DoAreaLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;
        }
        //图层渲染创建区域参考线选择参考布置线
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawParallelLines_Click(object sender, EventArgs e)
        {
            toolStripButtonDrawLine.Visible = false;
            toolStripButtonLayout.Visible = true;
            ShowLineLayouForm(DrawLineOperation.DoParallelLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;

        }
        //图层渲染创建区域参考线选择参考布置线
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void toolStripButtonDrawVerticlalLines_Click(object sender, EventArgs e)
        {
            toolStripButtonDrawLine.Visible = false;
            toolStripButtonLayout.Visible = true;
            ShowLineLayouForm(DrawLineOperation.DoVerticlalLine);
            toolStripButtonLayout.Tag = sender;
            toolStripButtonLayout.Image = ((ToolStripMenuItem)sender).Image;
            toolStripButtonLayout.Text = ((ToolStripMenuItem)sender).Text;

        }
        #endregion
    }
}
