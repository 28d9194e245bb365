/*
 * Holds the plotter's data ranges and pixel-per-unit scales, and lays out its drawing areas.
 * ChangeRegion splits the control into a top colour band, up to four ruler strips and a central
 * plot rectangle, and makes one bitmap per non-empty area. It then calls GetTransParam so the
 * scales match the new central rectangle. GetMaxMin widens the shared maxX/minX/maxY/minY fields
 * from line data but does not recompute the scales, so GetTransParam must run after it before the
 * new ranges take effect. ChangeLineShowSize rescales one vector's end point in place by
 * VectorScale.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;
using System.ComponentModel;

namespace FCollector.Controls
{
    public partial class PlotViewer : PictureBox
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotViewer));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.White;
            this.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(this, "$this");
            this.Click += new System.EventHandler(this.PlotViewer_Click);
            this.DoubleClick += new System.EventHandler(this.PlotViewer_DoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PlotViewer_MouseDown);
            this.MouseEnter += new System.EventHandler(this.PlotViewer_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.PlotViewer_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PlotViewer_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PlotViewer_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Setting MaxX only stores the field: it neither redraws nor recomputes the scales, so
        /// GetTransParam (reached through ChangeRegion) must run before the new range shows. The
        /// DefaultValue attribute only guides the designer's reset and serialization; it does not
        /// initialise the field.
        /// </summary>
        [System.ComponentModel.Category("坐标数据")]
        [System.ComponentModel.Description("绘制坐标系下x方向最大值")]
        [System.ComponentModel.DefaultValue(typeof(float), "1")]
        public float MaxX
        {
            set { maxX = value; }
            get { return maxX; }
        }

        /// <summary>
        /// Same store-only behaviour as MaxX; GetMaxMin can later lower this value to a smaller
        /// point but never raises it.
        /// </summary>
        [System.ComponentModel.Category("坐标数据")]
        [System.ComponentModel.Description("绘制坐标系下x方向最小值")]
        [System.ComponentModel.DefaultValue(typeof(float), "0")]
        public float MinX
        {
            set { minX = value; }
            get { return minX; }
        }

        /// <summary>
        /// Same store-only behaviour as MaxX; GetMaxMin can only raise it.
        /// </summary>
        [System.ComponentModel.Category("坐标数据")]
        [System.ComponentModel.Description("绘制坐标系下y方向最大值")]
        [System.ComponentModel.DefaultValue(typeof(float), "1")]
        public float MaxY
        {
            set { maxY = value; }
            get { return maxY; }
        }

        /// <summary>
        /// Same store-only behaviour as MaxX; GetMaxMin can only lower it.
        /// </summary>
        [System.ComponentModel.Category("坐标数据")]
        [System.ComponentModel.Description("绘制坐标系下y方向最小值")]
        [System.ComponentModel.DefaultValue(typeof(float), "0")]
        public float MinY
        {
            set { minY = value; }
            get { return minY; }
        }


        /// <summary>
        /// Multiplier that ChangeLineShowSize applies to each vector's length: 1 keeps the length,
        /// 2 doubles it, and a negative value points the end the opposite way.
        /// </summary>
        [System.ComponentModel.Browsable(false)]        
        [System.ComponentModel.DefaultValue(typeof(float), "1.0")]
        public float VectorScale
        {
            set { vectorScale = value; }
            get { return vectorScale; }
        }

        [System.ComponentModel.Browsable(false)]        
        [System.ComponentModel.DefaultValue(typeof(float), "#FF0000FF")]
        public System.Drawing.Color VectorColor
        {
            set { vectorColor = value; }
            get { return vectorColor; }
        }


        /// <summary>
        /// Horizontal pixels per data unit. The setter redraws only when float.Equals reports a
        /// real change, so assigning the same value does nothing. GetTransParam writes the backing
        /// field directly and so does not call InvalidateViewer.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public float HScale
        {
            set
            {
                if (!m_HScale.Equals(value))
                {
                    m_HScale = value;
                    InvalidateViewer();
                }
            }
            get { return m_HScale; }
        }

        /// <summary>
        /// Vertical counterpart of HScale, with the same change check and redraw.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public float VScale
        {
            set
            {
                if (!m_VScale.Equals(value))
                {
                    m_VScale = value;
                    InvalidateViewer();
                }
            }
            get { return m_VScale; }
        }

        /// <summary>
        /// 修改各个绘图区域
        /// </summary>
        void ChangeRegion()
        {
            // Start with an 8-pixel margin on every side. For a 200x150 control the centre begins
            // at (8,8) with size 184x134, and every band below is carved out of this.
            Point pos_Center = new Point(8, 8);//中心绘图区域的开始x方向坐标
            Size size_Center = new Size(this.Width - 16, this.Height - 16);//中心绘图区域大小
            try
            {
                #region 渐变棒
                // With the gradient bar on, 30 pixels are reserved for it. With it off,
                // m_ColorHeight keeps whatever value it already holds, because it is not reset to
                // zero here.
                if (m_Gradation)
                {
                    m_ColorHeight = 30;
                }
                size_Center.Height -= m_ColorHeight;
                pos_Center.Y += m_ColorHeight;
                // The colour band covers the top margin plus the bar height, using the
                // margin-trimmed width taken before the rulers narrow the centre. With the bar on
                // in a 200x150 control it is 184x38.
                region_TopColor = new Rectangle(0, 0, size_Center.Width, pos_Center.Y);
                #endregion

                // A top ruler pushes the centre down, and every shown horizontal ruler shortens
                // it. With ruler height 20 and Both, the example moves from Y 38 and height 104 to
                // Y 58 and height 64.
                switch (m_HRulerDisplay)
                {
                    case HRulerType.Both:
                        {
                            pos_Center.Y += m_HRulerHeight;
                            size_Center.Height -= m_HRulerHeight * 2;
                        }
                        break;
                    case HRulerType.Bottom:
                        {
                            size_Center.Height -= m_HRulerHeight;
                        }
                        break;
                    case HRulerType.Top:
                        {
                            pos_Center.Y += m_HRulerHeight;
                            size_Center.Height -= m_HRulerHeight;
                        }
                        break;
                }

                // Same carving horizontally: with ruler width 30 and Both, X goes from 8 to 38 and
                // width from 184 to 124, giving rect_Center (38,58,124,64).
                switch (m_VRulerDisplay)
                {
                    case VRulerType.Both:
                        {
                            pos_Center.X += m_VRulerWidth;
                            size_Center.Width -= m_VRulerWidth * 2;
                        }
                        break;
                    case VRulerType.Left:
                        {
                            pos_Center.X += m_VRulerWidth;
                            size_Center.Width -= m_VRulerWidth;
                        }
                        break;
                    case VRulerType.Right:
                        {
                            size_Center.Width -= m_VRulerWidth;
                        }
                        break;
                }
                rect_Center = new Rectangle(pos_Center, size_Center);

                #region 标尺区域
                //标尺显示            
                //水平
                region_TopRuler = new Rectangle();
                region_BottomRuler = new Rectangle();
                // Ruler strips sit against the finished centre rectangle and span only its width,
                // so the corners stay empty. In the example the top ruler is (38,38,124,20) and
                // the bottom one (38,122,124,20). Any other display value leaves both rectangles
                // empty, as reset just above.
                switch (m_HRulerDisplay)
                {
                    case HRulerType.Both:
                        {
                            region_TopRuler = new Rectangle(rect_Center.X, rect_Center.Y - m_HRulerHeight, rect_Center.Width, m_HRulerHeight);
                            region_BottomRuler = new Rectangle(rect_Center.X, rect_Center.Height + rect_Center.Y, rect_Center.Width, m_HRulerHeight);
                        }
                        break;
                    case HRulerType.Bottom:
                        {
                            region_TopRuler = new Rectangle();
                            region_BottomRuler = new Rectangle(rect_Center.X, rect_Center.Height + rect_Center.Y, rect_Center.Width, m_HRulerHeight);
                        }
                        break;
                    case HRulerType.Top:
                        {
                            region_TopRuler = new Rectangle(rect_Center.X, rect_Center.Y - m_HRulerHeight, rect_Center.Width, m_HRulerHeight);
                            region_BottomRuler = new Rectangle();
                        }
                        break;
                }
                //垂直
                region_LeftRuler = new Rectangle();
                region_RightRuler = new Rectangle();
                // Vertical strips span only the centre's height. In the example the left ruler is
                // (8,58,30,64) and the right one (162,58,30,64).
                switch (m_VRulerDisplay)
                {
                    case VRulerType.Both:
                        {
                            region_LeftRuler = new Rectangle(rect_Center.X - m_VRulerWidth, rect_Center.Y, m_VRulerWidth, rect_Center.Height);
                            region_RightRuler = new Rectangle(rect_Center.X + rect_Center.Width, rect_Center.Y, m_VRulerWidth, rect_Center.Height);
                        }
                        break;
                    case VRulerType.Left:
                        {
                            region_LeftRuler = new Rectangle(rect_Center.X - m_VRulerWidth, rect_Center.Y, m_VRulerWidth, rect_Center.Height);
                            region_RightRuler = new Rectangle();
                        }
                        break;
                    case VRulerType.Right:
                        {
                            region_LeftRuler = new Rectangle();
                            region_RightRuler = new Rectangle(rect_Center.X + rect_Center.Width, rect_Center.Y, m_VRulerWidth, rect_Center.Height);
                        }
                        break;
                }
                #endregion

                #region 创建视图
                //color
                if (region_TopColor.Width > 0 && region_TopColor.Height > 0)
                {
                    // A bitmap is made only for an area with positive width and height, because
                    // Bitmap throws ArgumentException for zero or negative sizes. An area that
                    // collapses, for example when the control is smaller than its margins and
                    // rulers, gets null instead, so anything drawing these fields must handle
                    // null.
                    topColor = new Bitmap(region_TopColor.Width, region_TopColor.Height);
                }
                else
                {
                    topColor = null;
                }
                //gridviewer
                if (rect_Center.Width > 0 && rect_Center.Height > 0)
                {
                    // The grid layer and the data layer further down are both sized exactly to
                    // rect_Center, so the two match pixel for pixel.
                    gridLineViewer = new Bitmap(rect_Center.Width, rect_Center.Height);
                }
                else
                {
                    gridLineViewer = null;
                }
                //topRuler
                if (region_TopRuler.Width > 0 && region_TopRuler.Height > 0)
                {
                    topRulerViewerH = new Bitmap(region_TopRuler.Width, region_TopRuler.Height);
                }
                else
                {
                    topRulerViewerH = null;
                }
                //bottomRuler
                if (region_BottomRuler.Width > 0 && region_BottomRuler.Height > 0)
                {
                    bottomRulerViewerH = new Bitmap(region_BottomRuler.Width, region_BottomRuler.Height);
                }
                else
                {
                    bottomRulerViewerH = null;
                }
                //leftRuler
                if (region_LeftRuler.Width > 0 && region_LeftRuler.Height > 0)
                {
                    leftRulerViewerV = new Bitmap(region_LeftRuler.Width, region_LeftRuler.Height);
                }
                else
                {
                    leftRulerViewerV = null;
                }
                //rightRuler
                if (region_RightRuler.Width > 0 && region_RightRuler.Height > 0)
                {
                    rightRulerViewerV = new Bitmap(region_RightRuler.Width, region_RightRuler.Height);
                }
                else
                {
                    rightRulerViewerV = null;
                }
                //data
                if (rect_Center.Width > 0 && rect_Center.Height > 0)
                {
                    dataViewer = new Bitmap(rect_Center.Width, rect_Center.Height);
                }
                else
                {
                    dataViewer = null;
                }
                #region 名称
                if (size_Center.Width > 0 && size_Center.Height > 0)
                {
                    // The name bitmap has a fixed 130x20 size whatever the layout. size_Center
                    // holds the same size as rect_Center, so it is created exactly when the centre
                    // area is non-empty.
                    nameViewer = new Bitmap(130, 20);
                }
                else
                {
                    nameViewer = null;
                }
                #endregion
                #endregion                
            }
            catch (Exception ex)
            {
                // A failure while building the areas is only written to the console. Execution
                // still continues to GetTransParam, which then uses whatever rect_Center was last
                // assigned.
                Console.WriteLine(ex.Message);
            }
            // The scales are recomputed after every layout change because they depend on
            // rect_Center's pixel size.
            GetTransParam();
        }

        /// <summary>
        /// 获取数据中的最大值和最小值
        /// </summary>
        /// <returns></returns>
        private bool GetMaxMin()
        {
            // Without a data list no bounds are read, and false tells the caller so.
            if (m_DisplayDataList == null)
            {
                return false;
            }
            try
            {
                // Bounds are widened from the current field values and are never reset first, so
                // they only grow. With minX 0, maxX 1 and points whose X lies in 2..5, minX stays
                // 0 and maxX becomes 5. The scales are not updated here; GetTransParam must run
                // afterwards.
                foreach (DisplayBaseData data in m_DisplayDataList)
                {
                    #region 计算
                    // The exact type test skips every other DisplayBaseData, including classes
                    // derived from DisplayLineData. A null item or a null Data array throws, and
                    // the catch turns that into false while keeping whatever widening earlier
                    // items already made.
                    if (typeof(DisplayLineData) == data.GetType())
                    {
                        PointF[] points = (data as DisplayLineData).Data;
                        // Both branches apply the same four comparisons to each point; only the
                        // loop form differs. A NaN coordinate fails every comparison and so never
                        // moves a bound.
                        if (m_Extremum)
                        {
                            #region 中间值
                            int counter = 0;
                            PointF point = PointF.Empty;
                            while (true)
                            {
                                if (counter >= points.Length)
                                {
                                    break;
                                }
                                point = points[counter];
                                #region Max\Min
                                if (maxX < point.X)
                                {
                                    maxX = point.X;
                                }
                                if (minX > point.X)
                                {
                                    minX = point.X;
                                }
                                if (maxY < point.Y)
                                {
                                    maxY = point.Y;
                                }
                                if (minY > point.Y)
                                {
                                    minY = point.Y;
                                }
                                #endregion 

                                counter++;
                            }                            
                            #endregion 
                        }
                        else
                        {
                            #region 节点值
                            foreach (PointF point in points)
                            {
                                #region Max\Min
                                if (maxX < point.X)
                                {
                                    maxX = point.X;
                                }
                                if (minX > point.X)
                                {
                                    minX = point.X;
                                }
                                if (minY > point.Y)
                                {
                                    minY = point.Y;
                                }
                                if (maxY < point.Y)
                                {
                                    maxY = point.Y;
                                }
                                #endregion 
                            }
                            #endregion 
                        }
                    }
                    #endregion 
                }
                // True means the whole list was scanned without error, even when it held no line
                // data.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取显示参数
        /// </summary>
        /// <returns></returns>
        private bool GetTransParam()
        {
            try
            {
                // A zero range falls back to a scale of 1, which avoids the division. Otherwise
                // the centre width is spread over the range: 124 pixels over X 0..5 gives 24.8
                // pixels per unit. A range with max below min gives a negative scale.
                if (maxX - minX == 0)
                {
                    m_HScale = 1f;
                }
                else
                {
                    // The int width is promoted to float, so this division keeps fractions.
                    m_HScale = rect_Center.Width / (maxX - minX);
                }
                if (maxY - minY == 0)
                {
                    m_VScale = 1f;
                }
                else
                {
                    m_VScale = rect_Center.Height / (maxY - minY);
                }
                #region 换算数据
                // The range minimums are stored as the offset that goes with the scales. All three
                // values are written straight to fields, bypassing the HScale/VScale setters, so
                // no redraw is requested here.
                translation = new PointF(minX, minY);
                #endregion 
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 改变数据转化为显示数据
        /// </summary>
        /// <param name="startP"></param>
        /// <param name="endP"></param>
        void ChangeLineShowSize(PointF startP, ref PointF endP)
        {
            // Rescales the vector from startP to endP by VectorScale while keeping its direction,
            // and writes the new end back through ref; startP is unchanged. For start (0,0), end
            // (3,4) and scale 2, L is 10 and the end becomes (6,8).
            double L;//为箭头长度
            double theta;//为斜角            
            #region 计算箭头尺寸
            L = Math.Sqrt(Math.Pow(endP.Y - startP.Y, 2) + Math.Pow(endP.X - startP.X, 2));
            L *= VectorScale;
            #endregion 
            // When the vector is vertical (equal X), the else branch keeps the sign of
            // endP.Y - startP.Y. For start (0,0), end (0,-4)
            // and scale 1, the new end is (0,-4).
            if (endP.X - startP.X != 0)
            {
                // Atan2 uses the signs of both differences, so a vector pointing left keeps its
                // quadrant. From the origin, end (-3,4) gives an angle near 127 degrees, and the
                // rescaled end keeps a negative X.
                theta = Math.Atan2(endP.Y - startP.Y, endP.X - startP.X);

                #region 计算显示数据
                endP.X =(float) (startP.X + L * Math.Cos(theta));
                endP.Y = (float)(startP.Y + L * Math.Sin(theta));
                #endregion 

            }
            else
            {
                // When start and end coincide, L is 0 and the end stays where it was.
                endP.Y = (float)(startP.Y + (endP.Y - startP.Y < 0 ? -L : L));
            }
        }
    }

}
