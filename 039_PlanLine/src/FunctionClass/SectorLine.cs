/*
 * Generates fan lines around each start point. For every center in planStartLine, radial segments
 * are laid out from a start bearing to an end bearing at a fixed angular step, each running from
 * the inner radius to the outer radius. The angle setters fold inputs into 0-360, and the interval
 * and radius setters silently keep the old value when given an out-of-range one. SectorOutR is
 * only accepted when it exceeds the current inner radius, so the inner radius should be set first.
 * ComulateLine reads these fields and returns one two-point array per fan line.
 */
using System;
using System.Collections.Generic;
using Collector;

namespace PlanLine.FunctionClass
{
    /// <summary>
    /// 扇面线
    /// </summary>
    public class SectorLine:PlanLineCls
    {
        private double sectorStartAngle;/*扇线的其始执*/
        private double sectorEndAngle;/*扇线的终止角*/
        private double sectorInterval;/*扇线之间的角度间隔*/
        private double sectorInnerR;/*扇线最小半径*/
        private double sectorOutR;/*扇线的最大半径*/
        /// <summary>
        /// 取得扇线起始角度,以起始点和原点连线,及Y轴正半轴所成夹角
        /// </summary>
        public double SectorStartAngle
        {
            get 
            {
                return this.sectorStartAngle;
            }
            set 
            {
                double noraml_degree;
                if (value > 360 || value < 0)
                {
                    //将值折算到0-360度之间
                    noraml_degree = (value / 360 - (int)(value / 360)) * 360;
                    if (noraml_degree < 0) noraml_degree += 360;
                    this.sectorStartAngle = noraml_degree;
                }
                else
                {
                    //当值在0-360度之间，则直接赋值
                    this.sectorStartAngle = value;
                }
                
            }
        }
        /// <summary>
        /// 取得扇线终止角度
        /// </summary>
        public double SectorEndAngle
        {
            get
            {
                
                return this.sectorEndAngle;
            }
            set
            {
                double noraml_degree;
                // As with the start angle, only values outside 0-360 are folded here, so an end of
                // 360 is kept as 360.
                if (value > 360 || value < 0)
                {
                    //将值折算到0-360度之间
                    noraml_degree = (value / 360 - (int)(value / 360)) * 360;
                    if (noraml_degree < 0) noraml_degree += 360;
                    this.sectorEndAngle = noraml_degree;
                }
                else
                {
                    //当值在0-360度之间，则直接赋值
                    this.sectorEndAngle = value;
                }
            }
        }
        /// <summary>
        /// 取得扇线之间夹角
        /// </summary>
        public double SectorInterval
        {
            get
            {
                
                return this.sectorInterval;
            }
            set
            {
                // Intervals below 1 degree are ignored and the previous value (0 until set) is
                // kept, which makes ComulateLine skip every point.
                if (value >= 1) 
                {
                    this.sectorInterval = value;
                }
            }
        }
        /// <summary>
        /// 取得扇线内径
        /// </summary>
        public double SectorInnerR
        {
            get
            {
                
                return this.sectorInnerR;
            }
            set
            {
                if (value >= 0)
                {
                    this.sectorInnerR = value;
                }
            }
        }
        /// <summary>
        /// 取得扇线外径
        /// </summary>
        public double SectorOutR
        {
            get
            {
                
                return this.sectorOutR;
            }
            set
            {
                // Compared with the inner radius as it stands now, so setting the outer radius
                // before the inner one can reject it.
                if (value > this.sectorInnerR)
                {
                    this.sectorOutR = value;
                }
            }
        }

        #region IPlanLineOperation 成员

        /// <summary>
        /// 返回扇形放样对应类型
        /// </summary>
        public override DrawLineOperation LineType
        {
            get { return DrawLineOperation.DoSectorLine; }
        }

        /// <summary>
        /// 生成扇面线坐标数据
        /// </summary>
        /// <param name="result">返回的扇面线坐标序列</param>
        /// <returns>生成扇线成功返回true,不成功返回false</returns>
        public override bool ComulateLine(ref List<PointXY[]> result)
        {
            try
            {
                result = new List<PointXY[]>();
                double angle;
                for (int i = 0; i < planStartLine.Count; i++)
                {
                    try
                    {

                        #region 修改SectorEndAngle和SectorStartAngle的值(使得(SectorStartAngle)<(SectorEndAngle)，并在0-360度之间

                        // The setters normally keep the angles within 0-360; these checks undo the
                        // +360 added to the end angle for the previous center point, so each point
                        // starts from the same values.
                        if (sectorStartAngle > 360)
                        {
                            sectorStartAngle -= 360;
                        }
                        if (sectorEndAngle > 360)
                        {
                            sectorEndAngle -= 360;
                        }
                        if (sectorStartAngle < 0 || sectorEndAngle < 0 || sectorInterval <= 0)
                        {
                            continue;
                        }
                        // A range that wraps through north is unwrapped: start 300 and end 60
                        // become 300 to 420, giving lines at 300, 330, 360, 390 and 420 for a
                        // 30-degree step.
                        if (sectorEndAngle < sectorStartAngle)
                        {
                            sectorEndAngle += 360;
                        }
                        #endregion
                        angle = sectorStartAngle;
                        // The end angle is inclusive, so a 0-90 range with a 30-degree step yields
                        // four lines.
                        while (sectorEndAngle >= angle) /*当设计角度小于等于终止角度*/
                        {
                            /*当设计角度小于或等于终止角度，依次取扇线内外端点的设计角度（方位角）*/
                            PointXY[] centerpoints = new PointXY[2];
                            // Bearings are measured clockwise from north: cosine feeds the north
                            // offset and sine the east offset, so 90 degrees points due east.
                            // Element 0 is the inner endpoint, element 1 the outer.
                            centerpoints[0].dNorth = planStartLine[i].dNorth + sectorInnerR * Math.Cos(angle * Math.PI / 180d);
                            centerpoints[0].dEast = planStartLine[i].dEast + sectorInnerR * Math.Sin(angle * Math.PI / 180d);
                            centerpoints[1].dNorth = planStartLine[i].dNorth + sectorOutR * Math.Cos(angle * Math.PI / 180d);
                            centerpoints[1].dEast = planStartLine[i].dEast + sectorOutR * Math.Sin(angle * Math.PI / 180d);
                            result.Add(centerpoints);//将扇线端点加入到生成的扇面线数组中

                            angle += sectorInterval;//将角度间隔添加到下一条扇线探设计角度上
                        }
                    }
                    catch { }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }


        #endregion
    }
}
