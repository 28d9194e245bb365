using FCollector.DataStruct;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// 绘制控件
    /// </summary>
    public partial class PlotViewer : PictureBox
    {
        #region 整体变量

        #region 控制型变量

        //最大分辨个数
        private Int32 CountResolution;
        //分段绘制的数量
        private Int32 PartCount;
        //分段的颜色数
        public Int32 GradientColorCount = 32;
        //图形将要绘制的区域
        private Rectangle rect_Center;
        //图形绘制区域
        private Rectangle region_TopRuler;//上标尺区域
        private Rectangle region_BottomRuler;//底标尺区域
        private Rectangle region_LeftRuler;//左标尺区域
        private Rectangle region_RightRuler;//右标尺区
        private Rectangle region_TopColor;//上标尺色带区域
        /// <summary>
        /// 判断渐变色条是否显示，例如ADCP颜色 
        /// </summary>
        private bool m_Gradation = false;

        [DefaultValue(typeof(bool), "False")]
        [Category("渐变色条"), Description("判断渐变色条是否显示")]
        public bool IsGradation
        {
            get { return m_Gradation; }
            set { m_Gradation = value; }
        }
        private Int32 m_ColorHeight;

        #region 用于展现渐变色的内容
        /// <summary>
        /// 用于展现渐变色的内容
        /// </summary>
        private Bitmap topColor;
        /// <summary>
        /// 渐变色查找表
        /// </summary>
        private Color[] m_GradationColor;
        /// <summary>
        /// 渐变色值
        /// </summary>
        private GradientColor m_GradationData;
        [Browsable(false)]
        [Category("渐变色范围"), Description("描述渐变色最大值最小值")]
        public GradientColor GradationData
        {
            get { return m_GradationData; }
            set { m_GradationData = value; }
        }
#if REPEAT_OF_PlotViewer_2_cs
        /// <summary>
        /// 颜色列表
        /// </summary>
        private Color[] colorArr;
#endif
        #endregion

        /// <summary>
        /// 合并视图
        /// </summary>
        private Bitmap mergeViewer;
        /// <summary>
        /// 背景是否透明
        /// </summary>
        private bool m_Checked;

        private Int32 lastUpdateTime = 0;
        private Int32 updateTime = 26 * 2;
#if REPEAT_OF_PlotViewer_2_cs
        private object imageLock = new object();
#endif
        #endregion

        #region 游标绘制属性
        private PointF m_Point;//游标的屏幕坐标
        private bool m_cursor = false;//判断是否画游标

        #endregion

        #region 鼠标属性

        /// <summary>
        /// 判断鼠标是否在控件上
        /// </summary>
        private bool m_Mouse;
        /// <summary>
        /// 判断鼠标是否移动
        /// </summary>
        private bool m_Move = false;
        /// <summary>
        /// 是否是移动
        /// </summary>
        private bool m_isMove = false;
        /// <summary>
        /// 鼠标左键按下时的坐标
        /// </summary>
        private Point oldPosition = new Point();
        /// <summary>
        /// 移动变换的上一次点
        /// </summary>
        private PointF lastMovePosition = new PointF();
#if REPEAT_OF_PlotViewer_2_cs
        private object locker = new object();
#endif
        /// <summary>
        /// 上一次的ADCP剖面编号
        /// </summary>
        private int oldPingnum = 0;

        /// <summary>
        /// 获取或设置 m_DADCP
        /// </summary>
        private static float m_DADCP = 0;

        /// <summary>
        /// DADCP的时间差
        /// </summary>
        public float DADCP
        {
            get { return m_DADCP; }
            set
            {
                // The value is limited to the range 0 to 10; anything outside it resets to 0
                // instead of being clamped to the nearer bound. The backing field is static, so
                // every PlotViewer shares this value.
                if (value > 10)
                {
                    m_DADCP = 0;
                    return;
                }
                if (value < 0)
                {
                    m_DADCP = 0;
                    return;
                }
                m_DADCP = value;
            }
        }

        /// <summary>
        /// 获取或设置 m_ismousewheel
        /// </summary>
        private bool m_ismousewheel = false;

        /// <summary>
        /// 设定是否是鼠标滚轮滚动
        /// </summary>
        public bool IsMouseWheel
        {
            get { return m_ismousewheel; }
            set { m_ismousewheel = value; }
        }

        /// <summary>
        /// 判断鼠标是否在控件上
        /// </summary>
        public bool IsMouse
        {
            get { return m_Mouse; }
            set { m_Mouse = value; }
        }

        /// <summary>
        /// 判断鼠标是否按下，允许拖动画框放大
        /// </summary>
        private bool mouselsDown = false;
        /// <summary>
        /// 鼠标拖动放大的边框
        /// </summary>
        private Rectangle mouseRect = new Rectangle();

        #endregion

        #region 绘图事件操作

        private DataStruct.PlotType m_PlotMode;
        private Point[] m_Data;
        public bool FixView = false;

        #endregion

        #region 基本属性
        /// <summary>
        /// X轴最小值
        /// </summary>
        private float minX;
        /// <summary>
        /// X轴最大值
        /// </summary>
        private float maxX;
        /// <summary>
        /// Y轴最小值
        /// </summary>
        private float minY;
        /// <summary>
        /// Y轴最大值
        /// </summary>
        private float maxY;
        /// <summary>
        /// x
        /// </summary>
        private float m_HScale;
        /// <summary>
        /// y
        /// </summary>
        private float m_VScale;
        /// <summary>
        /// 创建translation变换
        /// </summary>
        private PointF translation;
        /// <summary>
        /// 缩放比例
        /// </summary>
        private float vectorScale = 10;
        /// <summary>
        /// 矢量箭头颜色
        /// </summary>
        private Color vectorColor = Color.Blue;

        //画距离的缓冲
        private Bitmap distanceViewer;
        //游标获取
        private Bitmap curserViewer;

        //整幅图
        private Bitmap wholeViewer;

        //表示两点距离的起始点和距离
        private PointF startPoint;
        private bool drawingDistance;


#if REPEAT_OF_PlotViewer_2_cs
        private List<Bitmap> dataViewerList = new List<Bitmap>();
#endif
        private Bitmap dataViewer;

        private DisplayModeType m_DisplayMode;
        private CoordModeType m_CoordMode;

#if REPEAT_OF_PlotViewer_2_cs
        private List<DisplayBaseData> m_DisplayDataList = new List<DisplayBaseData>();
#endif
        /// <summary>
        /// 操作模式
        /// </summary>
        private OperationModeType m_OperationMode;

        /// <summary>
        /// 判断传递进来的数据是否有异常值。异常值展示已定义的默认值。
        /// </summary>
        private bool m_Extremum;
        private PointF startLinePoint;
        /// <summary>
        /// 选择鼠标的屏幕坐标点
        /// </summary>
        private PointF tempPoint;
        /// <summary>
        /// 执行鼠标的结束坐标点
        /// </summary>
        private PointF endPoint;
        /// <summary>
        /// 根据鼠标滑动出来的X轴范围和Y轴范围
        /// </summary>
        private RectangleF m_CursorRange;

        #endregion

        #region 网格线属性

        /// <summary>
        /// 网格线的缓存对象
        /// </summary>
        private Bitmap gridLineViewer;

        #endregion

        #region 刻度尺属性

        /// <summary>
        /// 顶部标尺
        /// </summary>
        private Bitmap topRulerViewerH;
        /// <summary>
        /// 底部标尺
        /// </summary>
        private Bitmap bottomRulerViewerH;
        /// <summary>
        /// 刻度尺高度
        /// </summary>
        private int m_HRulerHeight;
        /// <summary>
        /// 刻度尺背景色
        /// </summary>
        private Color m_HRulerBackgroundColor;
        /// <summary>
        /// 大刻度颜色
        /// </summary>
        private Color m_HRulerMainScaleColor;
        /// <summary>
        /// 小刻度颜色
        /// </summary>
        private Color m_HRulerSubscaleColor;
        /// <summary>
        /// 刻度尺数字颜色
        /// </summary>
        private Color m_HRulerMarkColor;
        /// <summary>
        /// HRuler刻度单位
        /// </summary>
        private string m_HRulerMarkUnit;
        /// <summary>
        /// 刻度尺的显示范围
        /// </summary>
        private Range m_HRulerRange;
        /// <summary>
        /// 刻度尺的显示设置
        /// </summary>
        private HRulerType m_HRulerDisplay;
        /// <summary>
        /// 横刻度尺的文字格式
        /// </summary>
        private string m_HRulerFormat;
        /// <summary>
        /// 横向标尺
        /// </summary>
        private List<RulerMark> m_HRulerMarkList;
        /// <summary>
        /// 纵向标尺
        /// </summary>
        private List<RulerMark> m_VRulerMarkList;


        /// <summary>
        /// 是否开启自动刻度尺大小
        /// </summary>
        private bool autoRulerScale = false;
        /// <summary>
        /// 大刻度间距
        /// </summary>
        private int rulerMainScaleInterval;
        /// <summary>
        /// 小刻度间距
        /// </summary>
        private double rulerSubscaleInterval;

        /// <summary>
        /// 左侧标尺
        /// </summary>
        private Bitmap leftRulerViewerV;
        /// <summary>
        /// 右侧标尺
        /// </summary>
        private Bitmap rightRulerViewerV;
        /// <summary>
        /// 纵刻度尺宽度
        /// </summary>
        private int m_VRulerWidth;
        /// <summary>
        /// 纵刻度尺背景色
        /// </summary>
        private Color m_VRulerBackgroundColor;
        /// <summary>
        /// 纵刻度尺大刻度颜色
        /// </summary>
        private Color m_VRulerMainScaleColor;
        /// <summary>
        /// 纵刻度尺小刻度颜色
        /// </summary>
        private Color m_VRulerSubscaleColor;
        /// <summary>
        /// 纵刻度尺数字颜色
        /// </summary>
        private Color m_VRulerMarkColor;
        /// <summary>
        /// VRuler刻度单位
        /// </summary>
        private string m_VRulerMarkUnit;
        /// <summary>
        /// 纵刻度尺的显示范围
        /// </summary>
        private Range m_VRulerRange;
        /// <summary>
        /// 纵刻度尺的显示设置
        /// </summary>
        private VRulerType m_VRulerDisplay;
        /// <summary>
        /// 纵刻度尺的文字格式
        /// </summary>
        private string m_VRulerFormat;

        #endregion

        #region 数据提示属性

        /// <summary>
        /// 工具提示消息集合
        /// </summary>
        private List<ToolTipData> m_toolMsgList;
        private PointF m_lastposition;
        private bool m_isToolTip = false;

        #endregion

        #region 其他控件属性

        /// <summary>
        /// 数据提示控件
        /// </summary>
        private Label lblStatus;

        #endregion

        #endregion

        #region 事件操作变量

        private MouseDownEventHandle m_MouseDown;
        private MouseDoubleClickEventHandle m_MouseDoubleClick;

        private CheckedChangedEventHandler m_CheckedChanged;

        private TooltipChangedEventHandler m_TooltipChanged;
        private System.ComponentModel.IContainer components;

        #endregion

        #region 绘制中央主体部分

        /// <summary>
        /// 图形绘制区域中央部分整合
        /// </summary>
        private Bitmap nameViewer;
        /// <summary>
        /// 显示名称
        /// </summary>
        private string m_DisplayName;

        /// <summary>
        /// 色条色值列表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Color[] GetColorTable()
        {
            // The table holds six runs of partCount colors, so its length is 6 * (CountResolution
            // / PartCount); with CountResolution 192 and PartCount 6 each run has 32 entries and
            // the table has 192. Integer division drops any remainder, and a PartCount larger than
            // CountResolution makes partCount zero and the step divisions below throw.
            int partCount = CountResolution / PartCount;
            List<Color> myColors = new List<Color>();
            ColorType colorType = new ColorType();
            int AValue = colorType.LevelIColor.R, BValue = colorType.LevelIColor.G, CValue = colorType.LevelIColor.B;
            int DValue = colorType.LevelIIColor.R, EValue = colorType.LevelIIColor.G, FValue = colorType.LevelIIColor.B;
            int GValue = colorType.LevelIIIColor.R, HValue = colorType.LevelIIIColor.G, IValue = colorType.LevelIIIColor.B;
            int JValue = colorType.LevelIVColor.R, KValue = colorType.LevelIVColor.G, LValue = colorType.LevelIVColor.B;
            int MValue = colorType.LevelVColor.R, NValue = colorType.LevelVColor.G, OValue = colorType.LevelVColor.B;
            int PValue = colorType.LevelVIColor.R, QValue = colorType.LevelVIColor.G, RValue = colorType.LevelVIColor.B;
            int SValue = colorType.LevelVIIColor.R, TValue = colorType.LevelVIIColor.G, UValue = colorType.LevelVIIColor.B;
            // Each step is the per-entry change of one channel between two neighboring levels.
            // Integer division rounds toward zero, so a run can stop short of the next level
            // color; for example, going from 0 to 255 over 32 entries steps by 7 and the last
            // entry reaches 217, not 255.
            int ASpace = (DValue - AValue) / partCount;
            int BSpace = (GValue - DValue) / partCount;
            int CSpace = (JValue - GValue) / partCount;
            int DSpace = (MValue - JValue) / partCount;
            int ESpace = (PValue - MValue) / partCount;
            int FSpace = (SValue - PValue) / partCount;
            // The Space2 steps are for the green channel and the Space3 steps are for the blue
            // channel; the plain Space steps are for red.
            int ASpace2 = (EValue - BValue) / partCount;
            int BSpace2 = (HValue - EValue) / partCount;
            int CSpace2 = (KValue - HValue) / partCount;
            int DSpace2 = (NValue - KValue) / partCount;
            int ESpace2 = (QValue - NValue) / partCount;
            int FSpace2 = (TValue - QValue) / partCount;
            int ASpace3 = (FValue - CValue) / partCount;
            int BSpace3 = (IValue - FValue) / partCount;
            int CSpace3 = (LValue - IValue) / partCount;
            int DSpace3 = (OValue - LValue) / partCount;
            int ESpace3 = (RValue - OValue) / partCount;
            int FSpace3 = (UValue - RValue) / partCount;
            for (int i = 0; i < partCount; i++)
            {
                myColors.Add(Color.FromArgb(AValue + i * ASpace, BValue + i * ASpace2, CValue + i * ASpace3));
            }
            for (int i = 0; i < partCount; i++)
            {
                myColors.Add(Color.FromArgb(DValue + i * BSpace, EValue + i * BSpace2, FValue + i * BSpace3));
            }
            for (int i = 0; i < partCount; i++)
            {
                myColors.Add(Color.FromArgb(GValue + i * CSpace, HValue + i * CSpace2, IValue + i * CSpace3));
            }
            for (int i = 0; i < partCount; i++)
            {
                myColors.Add(Color.FromArgb(JValue + i * DSpace, KValue + i * DSpace2, LValue + i * DSpace3));
            }
            for (int i = 0; i < partCount; i++)
            {
                myColors.Add(Color.FromArgb(MValue + i * ESpace, NValue + i * ESpace2, OValue + i * ESpace3));
            }
            for (int i = 0; i < partCount; i++)
            {
                myColors.Add(Color.FromArgb(PValue + i * FSpace, QValue + i * FSpace2, RValue + i * FSpace3));
            }
            return myColors.ToArray();
        }

        /// <summary>
        /// 根据计算结果获取颜色表上最应该出现的颜色
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Color Convert(float f, GradientColor gradientColor)
        {
            // The range is half-open: a value equal to MaxColor falls outside it and is drawn
            // white like any other out-of-range value. This also keeps SearchNearest from
            // returning an index one past the end of its range.
            if (f < gradientColor.MaxColor && f >= gradientColor.MinColor)
            {
                // This indexes colorArr with a position in the range 0 to CountResolution - 1. It
                // relies on colorArr holding at least CountResolution entries, which GetColorTable
                // only gives when CountResolution is a multiple of PartCount.
                int pos = SearchNearest(f, gradientColor.MinColor, gradientColor.MaxColor, CountResolution);
                return colorArr[pos];
            }
            return Color.White;
        }

        /// <summary>
        /// 顺序折半查找
        /// </summary>
        /// <param name="f"></param>
        /// <param name="xMin"></param>
        /// <param name="xMax"></param>
        /// <param name="countResolution"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int SearchNearest(float f, float xMin, float xMax, int countResolution)
        {
            // This is a direct linear mapping, not a search. With xMin 0, xMax 10 and 192 steps, f
            // = 5 maps to (5 - 0) / (10 / 192) = 96. When xMax equals xMin the width is zero and
            // the division yields infinity or NaN.
            float part = (xMax - xMin) / countResolution;
            return (int)((f - xMin) / part);
        }

        /// <summary>
        /// 绘制色条
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawColor()
        {
            // The legend is drawn only into an existing bitmap; nothing is drawn until topColor
            // has been created.
            if (topColor == null)
            {
                return;
            }
            List<DisplayLineData> lineList = new List<DisplayLineData>();
            lock (imageLock)
            {
                // The legend frame is shifted 100 pixels left of the color region but keeps the
                // bitmap's size; its width is then split into 18 slots and its height into fifths
                // for the gradient cells.
                RectangleF rectColor = new RectangleF(new Point(region_TopColor.Location.X - 100, region_TopColor.Location.Y),
                    new Size(topColor.Width, topColor.Height));
                Point point = new Point() { X = region_TopColor.Width / 3, Y = region_TopColor.Height / 2 };
                float miniWidth = rectColor.Width / 18;
                float miniHeight = rectColor.Height / 5;
                rectColor.Inflate(1, 1);
                using (Graphics g = Graphics.FromImage(topColor))
                {
                    // SourceCopy replaces every pixel with the background, including alpha, so
                    // nothing from the last legend shows through. Blending is switched back on for
                    // the cells and text drawn over it.
                    g.CompositingMode = CompositingMode.SourceCopy;
                    g.DrawImage(GetColorBackground(), 0, 0, topColor.Width, topColor.Height);
                    g.CompositingMode = CompositingMode.SourceOver;
                    foreach (DisplayBaseData item in m_DisplayDataList)
                    {
                        DisplayHistogramData display = item as DisplayHistogramData;

                        DisplayLineData line = item as DisplayLineData;
                        // A gradient legend is drawn only for histogram data, and only when
                        // gradation display is on. It gives one cell for each pair of neighboring
                        // lookup colors.
                        if (display != null && m_Gradation == true)
                        {
                            // The label step spreads the value range over Length - 1 gaps. For
                            // example, with the range 0 to 10 and 11 colors, each step is 1.
                            float singleTextScale = (display.Gradientcolor.MaxColor - display.Gradientcolor.MinColor)
                                / (m_GradationColor.Length - 1);
                            for (int i = 0; i < m_GradationColor.Length - 1; i++)
                            {
                                float temp = 0f;
                                if (i == 0)
                                {
                                    temp = display.Gradientcolor.MinColor;
                                }
                                else if (i == m_GradationColor.Length - 1)
                                {
                                    temp = display.Gradientcolor.MaxColor;
                                }
                                else
                                {
                                    temp = display.Gradientcolor.MinColor + i * singleTextScale;
                                }
                                RectangleF miniRectColor = new RectangleF(point.X + miniWidth * i, point.Y, miniWidth
                                , miniHeight);
                                // Each cell blends horizontally from color i to color i + 1, so
                                // neighboring cells join without a visible step.
                                LinearGradientBrush brush = new LinearGradientBrush(miniRectColor,
                                                                m_GradationColor[i], m_GradationColor[i + 1], 0f);
                                try
                                {
                                    g.FillRectangle(brush, miniRectColor);
                                }
                                finally
                                {
                                    brush.Dispose();
                                }
                                using (Brush brush1 = new SolidBrush(Color.Black))
                                {
                                    using (StringFormat sf = new StringFormat())
                                    {
                                        sf.Alignment = StringAlignment.Center;
                                        sf.LineAlignment = StringAlignment.Center;
                                        g.DrawString(temp.ToString(""),
                                            SystemFonts.DefaultFont, brush1,
                                            new PointF((int)(point.X + miniWidth * i)
                                            , (float)+(rectColor.Height * 0.8)), sf);
                                        // After the last cell the maximum value is added at one
                                        // third of the legend width, so both ends of the range are
                                        // labelled.
                                        if (i == m_GradationColor.Length - 2)
                                        {
                                            g.DrawString(display.Gradientcolor.MaxColor.ToString(""),
                                                SystemFonts.DefaultFont, brush1,
                                                new PointF((int)(point.X + rectColor.Width / 3.0f),
                                                (float)+(rectColor.Height * 0.8)), sf);
                                        }
                                    }
                                }
                            }
                        }

                        // A line needs a non-empty name, must not carry the hidden-line name, and
                        // is listed only once, so several series that share a name give a single
                        // legend entry.
                        if (line != null && line.Name != "")
                        {
                            if (!string.Equals(line.Name, GetHiddenLineName()))
                            {
                                if (!IsContatinsDisplayLine(lineList, line))
                                {
                                    lineList.Add(line);
                                }
                            }
                        }
                    }
                    // The line legend is drawn after the gradient, on the same graphics and inside
                    // the same lock, so both are finished in topColor before another thread can
                    // read the bitmap.
                    DrawColorLine(lineList, g, rectColor);
                }
            }
        }

        /// <summary>
        /// 绘制数据类型所对应的线条颜色与线名
        /// </summary>
        /// <param name="lineList"></param>
        /// <param name="graphic"></param>
        /// <param name="rec"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawColorLine(List<DisplayLineData> lineList, Graphics graphic, RectangleF rec)
        {
            // dList[k] holds the start offset of entry k. Each entry takes its text width plus 15
            // pixels for the sample stroke plus a 20-pixel gap.
            int i = 0;
            float i1 = 0f;
            List<float> dList = new List<float>();
            dList.Add(0f);

            foreach (var item in lineList)
            {
                SizeF strSize = graphic.MeasureString(item.Name, SystemFonts.DefaultFont);
                i1 = i1 + strSize.Width + 15 + 20;
                dList.Add(i1);
            }
            // This centers the row of entries. The last trailing gap of 20 is added back, so the
            // free space is split evenly on both sides of the visible entries.
            float halfValue = (rec.Width - i1 + 20) / 2.0f;
            foreach (var item in lineList)
            {
                // i advances only for drawn entries, so offsets stay packed when an entry is
                // skipped; the width total above still counts every entry.
                if (item != null && item.Name != "")
                {
                    // Each entry draws a 15-pixel sample stroke in the line's pen color, width and
                    // dash style, and places the name right after it at t2, centered vertically on
                    // the stroke.
                    PointF t1 = new PointF(dList[i] + halfValue, rec.Height / 4 + 2);
                    PointF t2 = new PointF(t1.X + 15, rec.Height / 4 + 2);
                    using (Pen pen = new Pen(item.PenColor, item.PenLine))
                    {
                        pen.DashStyle = item.PenStyle;
                        graphic.DrawLine(pen, t1, t2);
                    }
                    using (Brush brush = new SolidBrush(Color.Black))
                    {
                        StringFormat sf = new StringFormat();
                        sf.Alignment= StringAlignment.Near;
                        sf.LineAlignment = StringAlignment.Center;
                        graphic.DrawString(item.Name, SystemFonts.DefaultFont, brush, t2, sf);
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// 判断线段存在与否
        /// </summary>
        /// <param name="lineList"></param>
        /// <param name="line"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsContatinsDisplayLine(List<DisplayLineData> lineList, DisplayLineData line)
        {
            bool isContains = false;
            // The check matches on name only, and the comparison is case-sensitive. An empty list
            // always gives false.
            if (lineList.Count <= 0)
            {
                isContains = false;
            }
            else
            {
                foreach (var item in lineList)
                {
                    if (item.Name.Equals(line.Name))
                    {
                        isContains = true;
                        break;
                    }
                    else
                    {
                        isContains = false;
                    }
                }
            }

            return isContains;
        }
        #endregion

        #region 基本接口宽高

        public Point[] Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        public DataStruct.PlotType PlotMode
        {
            get { return m_PlotMode; }
            set { m_PlotMode = value; }
        }

        /// <summary>
        /// 获取或设置 Checked
        /// </summary>
        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                m_Checked = value;
                // A checked viewer shows a sunken 3D border and an unchecked one a single-line
                // border, so setting this also changes the control's look.
                if (true == m_Checked)
                    BorderStyle = BorderStyle.Fixed3D;
                else
                    BorderStyle = BorderStyle.FixedSingle;
            }
        }

        #endregion

        /// <summary>
        /// 标记鼠标是否是移动状态
        /// </summary>
        public bool IsMove
        {
            get { return m_isMove; }
            set { m_isMove = value; }
        }

        public PointF CurserPoint
        {
            get { return m_Point; }
            set { m_Point = value; }
        }

        public System.Drawing.Bitmap MergeViewer
        {
            get
            {
                return mergeViewer;
            }
            // The setter ignores its value; the merged bitmap can only be read from outside.
            set
            {
            }
        }

        /// <summary>
        /// 获取或设置 m_cursor
        /// </summary>
        public bool IsCursor
        {
            get { return m_cursor; }
            set
            {
                // Changing the cursor flag redraws the viewer at once, so the cursor shows or
                // hides with no further call.
                m_cursor = value;
                InvalidateViewer();
            }
        }
    }
}
