/*
 * Sets up a PictureBox-derived plot control and refreshes what it shows. The constructors seed
 * display defaults (gradient colors, scales, pan offset, flags, a status label) and paint styles,
 * then call InitialiseParam for ruler settings and the color table. InvalidateViewer is the
 * refresh entry point. While a move is in progress it redraws only the cursor; otherwise it runs
 * each layer drawer and then MergeAllMap, which stacks the layer bitmaps into one new image and
 * assigns it to Image. Any exception during a refresh is logged and swallowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    public partial class PlotViewer : PictureBox
    {
        /// <summary>
        /// The designer-free constructor applies the defaults, sets paint styles, then runs
        /// InitializeComponent before InitialiseParam.
        /// </summary>
        public PlotViewer()
        {
            this.CountResolution = 600;
            this.PartCount = 6;
            this.GradientColorCount = 20;
            // Seven gradient stops, ordered from light blue through yellow to dark red.
            m_GradationColor = new Color[] { Color.LightSkyBlue,
                                           Color.LightBlue,
                                           Color.LightGreen,
                                           Color.LightYellow,
                                           Color.Orange,
                                           Color.OrangeRed,
                                           Color.DarkRed };
            this.m_GradationData = new GradientColor();
            this.updateTime = 20;
            this.m_Point = new PointF(0, 0);
            this.m_ismousewheel = true;//滚动条放大缩小
            this.mouseRect = Rectangle.Empty;
            this.m_HScale = 1.0f;
            this.m_VScale = 1.0f;
            this.translation = new PointF(0, 0);
            this.vectorScale = 1.0f;
            this.vectorColor = Color.LightSkyBlue;
            this.drawingDistance = true;
            this.autoRulerScale = true;//自动选择适宜尺度
            // The label must exist before InitialiseParam runs, because that method sets its font
            // and adds it to Controls and would otherwise hit a null reference.
            this.lblStatus = new Label();
            this.m_DisplayName = "";

            //由于这个PlotViewer是PictureBox的派生，因此里面控件（例如：滚动条）的订阅事件之类有冲突
            //采用双缓冲技术刷新界面，所以里面的UserPaint一定为true，否则由于子控件的刷新等造成绘制
            //的图像错乱
            SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint,// 忽略擦除消息
                true);
            // SetStyle calls add up, so flags set to true by an earlier call stay set when a later
            // call names other flags.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor ,true);//透明
            InitializeComponent();
            InitialiseParam();
        }
        /// <summary>
        /// This constructor repeats the same defaults, but it calls InitialiseParam before
        /// InitializeComponent and adds lblStatus to Controls itself, as well as through
        /// InitialiseParam.
        /// </summary>
        public PlotViewer(IContainer container)
        {
            this.CountResolution = 600;
            this.PartCount = 6;
            this.GradientColorCount = 20;
            m_GradationColor = new Color[] { Color.LightSkyBlue,
                                           Color.LightBlue,
                                           Color.LightGreen,
                                           Color.LightYellow,
                                           Color.Orange,
                                           Color.OrangeRed,
                                           Color.DarkRed };
            this.m_GradationData = new GradientColor();
            this.updateTime = 20;
            this.m_Point = new PointF(0, 0);
            this.m_ismousewheel = true;//滚动条放大缩小
            this.mouseRect = Rectangle.Empty;
            this.m_HScale = 1.0f;
            this.m_VScale = 1.0f;
            this.translation = new PointF(0, 0);
            this.vectorScale = 1.0f;
            this.vectorColor = Color.LightSkyBlue;
            this.drawingDistance = true;
            this.autoRulerScale = true;//自动选择适宜尺度
            this.lblStatus = new Label();
            this.m_DisplayName = "";

            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);//透明
            // Registering with the container ties this control's disposal to the container.
            container.Add(this);
            this.Controls.Add(lblStatus);
            InitialiseParam();
            InitializeComponent();
        }

        #region 刷新

        /// <summary>
        /// 刷新图像
        /// </summary>
        public void InvalidateViewer()
        {
            try
            {
                //这里清空是由于使用了多线程主动清空数据对象出现异常的
                dataViewerList.Clear();

                // During a move only the cursor layer is redrawn, with m_Mouse raised just for
                // that call. The early return skips MergeAllMap, so the composited Image is not
                // rebuilt on this path.
                if (m_isMove == true || m_Move == true)
                {
                    m_Mouse = true;
                    DrawCursor();
                    m_Mouse = false;
                    return;
                }

                // MergeAllMap must run last because it composites whatever the layer bitmap fields
                // hold once these drawers have run.
                DrawHRuler();
                DrawVRuler();
                DrawGridData();
                DrawHistogramData();
                DrawData();
                DrawCursor();
                DrawColor();
                DrawName();

                MergeAllMap();
            }
            catch (Exception ex)
            {
                // The error is logged under the "PlotViewer" tag and not rethrown. If a failure
                // happens before the new image is assigned, the control keeps showing its previous
                // Image.
                FCollector.Functions.LogFunction.WriteRunningErrInfo("PlotViewer", ex);
            }
        }

        /// <summary>
        /// 融合top ，left ，data ，buttom，right，name
        /// </summary>
        private void MergeAllMap()
        {
            // A fresh bitmap the size of the control is built on every merge. If Width or Height
            // is 0, the Bitmap constructor throws ArgumentException, which the catch in
            // InvalidateViewer logs. The new bitmap starts fully transparent, so any layer left
            // null simply leaves its area empty.
            mergeViewer = new Bitmap(this.Width, this.Height);
            using (Graphics g = Graphics.FromImage(mergeViewer))
            {

                if (gridLineViewer != null)
                {
                    // Layers are drawn in this order: grid, color bar, rulers, data, name. Each
                    // later layer paints over earlier ones, so the data image, drawn at the same
                    // rect_Center origin as the grid, overlays it.
                    g.DrawImage(gridLineViewer, rect_Center.Location);// 网格图
                }

                //表示除非该对象为空，否则这个语句永远返回true 
                if (topColor != null)
                {
                    g.DrawImage(topColor, region_TopColor.Location);// 顶部色标图
                }
                if (topRulerViewerH != null)
                {
                    g.DrawImage(topRulerViewerH, region_TopRuler.Location); // 顶部水平尺图
                }
                if(bottomRulerViewerH !=null)
                {
                    g.DrawImage(bottomRulerViewerH, region_BottomRuler.Location); // 底部部水平尺图
                }

                if (leftRulerViewerV != null)
                {
                    g.DrawImage(leftRulerViewerV, region_LeftRuler.Location); // 左垂直尺图
                }
                if (rightRulerViewerV != null)
                {
                    g.DrawImage(rightRulerViewerV, region_RightRuler.Location); // 右垂直尺图
                }

                if (dataViewer != null)
                {
                    g.DrawImage(dataViewer, rect_Center.Location);// 数据图
                }

                if (nameViewer != null)
                {
                    // This right-aligns the name at the top edge. For example, with a control
                    // width of 800 and a name bitmap 120 wide, it is drawn at x = 680, y = 0.
                    g.DrawImage(nameViewer, (this.Width - nameViewer.Width), 0); // 数据名称
                }
            }

            // The old image is released before the new composite replaces it. mergeViewer then
            // stays in use as Image until the next merge disposes it.
            this.Image?.Dispose();

            //显示图像
            this.Image = this.mergeViewer;
        }
        /// <summary>
        /// 左键点击事件
        /// </summary>
        public event MouseDownEventHandle DownMsg;
        /// <summary>
        /// 双击事件
        /// </summary>
        public event MouseDoubleClickEventHandle DoubleClickMsg;

        public event CheckedChangedEventHandler CheckedChanged;

        #endregion

        #region 初始化参数

        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitialiseParam()
        {
            // Pixel sizes used for the layout: color bar height, vertical ruler width and
            // horizontal ruler height.
            this.m_ColorHeight = 12;
            this.m_VRulerWidth = 30;
            this.m_HRulerHeight = 15;
            this.m_VRulerBackgroundColor = Color.FromArgb(255, 240, 240, 240);
            this.m_VRulerMainScaleColor = Color.Black; //刻度颜色
            this.m_VRulerSubscaleColor = Color.Black;  //刻度颜色
            this.m_VRulerMarkColor = Color.Black;
            // The "#0.####" format always shows at least one integer digit and up to four
            // decimals. For example, 3.14159 shows as "3.1416", 0.5 as "0.5" and 2 as "2".
            this.m_VRulerFormat = "#0.####";
            this.m_VRulerMarkUnit = "";
            this.m_VRulerMarkList = new List<RulerMark>();
            this.m_VRulerDisplay = VRulerType.Both;
            this.m_HRulerBackgroundColor = Color.FromArgb(255, 240, 240, 240);
            this.m_HRulerMainScaleColor = Color.Black;
            this.m_HRulerSubscaleColor = Color.Black;
            this.m_HRulerMarkColor = Color.Black;
            this.m_HRulerFormat = "#0.####";
            this.m_HRulerMarkUnit = "";
            this.m_HRulerMarkList = new List<RulerMark>();
            this.m_HRulerDisplay = HRulerType.Both;

            lblStatus.Font = new Font("ARIAL", 9, FontStyle.Regular);
            lblStatus.ForeColor = Color.FromArgb(255, 0, 0, 0);
            lblStatus.BorderStyle = BorderStyle.None;
            this.lblStatus.Visible = true;
            this.Controls.Add(lblStatus);
            // colorArr is filled last, after the ruler settings, from GetColorTable.
            colorArr = GetColorTable();
        }

     
        #endregion

        #region 数据成员

        /// <summary>
        /// 数据图像锁
        /// </summary>
        private object locker = new object();
        /// <summary>
        /// 绘图区数据块列表
        /// </summary>
        private List<Bitmap> dataViewerList = new List<Bitmap>();


        /// <summary>
        /// 色彩
        /// </summary>
        private Color[] colorArr;
        /// <summary>
        /// 颜色柱鼠标按下的位置 
        /// </summary>
        private int m_ColorMouseDownLocation;

        /// <summary>
        /// 拷贝当前显示的弧表
        /// </summary>
        public List<DisplayBaseData> m_DisplayDataList = new List<DisplayBaseData>();

        #endregion
        #region 图像锁
        /// <summary>
        ///  图像 锁，
        /// </summary>
        private object imageLock = new object();
        #endregion
    }
}
