/*
 * Holds plain data records for flow processing: parameter sets for a chain of vector-averaging
 * steps (layering, smart quality control, simple quality control, extremes, smoothing, rounding),
 * vector and result records, a file-view entry and display properties for a section result. Apart
 * from constructors that set defaults and two Clone methods, these types have no behaviour, so
 * callers fill and read their public fields directly. Parameters creates one instance of each
 * step's settings, so a new Parameters has no null sub-objects.
 */
using iHDataProcess;
using System;
using System.Drawing;

namespace iHCollector.DataStruct
{
    /// <summary>
    /// 流量整编常用数据结构
    /// </summary>
    public class iHFlowStruct
    {
        /// <summary>
        /// Has no members; constructing it does nothing.
        /// </summary>
        public iHFlowStruct()
        {
        }
    }

    /// <summary>
    /// Three float coefficients that can be copied through ICloneable.
    /// </summary>
    public struct EquationCoff: ICloneable
    {
        public float B1;
        public float B2;
        public float B3;

        /// <summary>
        /// Zeroes all three coefficients, which leaves the same state as default(EquationCoff); the
        /// bool argument is not read.
        /// </summary>
        public EquationCoff(bool flag)
        {
            B1 = 0;
            B2 = 0;
            B3 = 0;
        }

        /// <summary>
        /// The struct holds only floats, so the copy is fully independent of this instance. It is
        /// returned boxed as object, and callers must unbox it to EquationCoff.
        /// </summary>
        public object Clone()
        {
            EquationCoff cloneData = new EquationCoff(true);
            cloneData.B1 = this.B1;
            cloneData.B2 = this.B2;
            cloneData.B3 = this.B3;
            return cloneData;
        }
    }

    /// <summary>
    /// 矢量平均算法相关参数
    /// </summary>
    public class Parameters
    {
        public LayerParams layer;   //分层算法参数
        public int flowType;    //分层模式，1为单层，2为双层
        public SmartQCParams SQC;   //智能质控算法参数
        public AbnormalParams abnormal; //简单质控算法参数
        public ExtremeParams extreme;   //极值算法参数
        public SmoothParams smooth; //平滑算法参数
        public RoundParams round;   //修约算法参数

        /// <summary>
        /// Each sub-object is created here, so code can read fields such as SQC.a or smooth.m on a
        /// fresh instance without null checks.
        /// </summary>
        public Parameters()
        {
            layer = new LayerParams();
            flowType = 3;
            SQC = new SmartQCParams();
            abnormal = new AbnormalParams();
            extreme = new ExtremeParams();
            smooth = new SmoothParams();
            round = new RoundParams();
        }
    }

    /// <summary>
    /// 分层算法相关参数类
    /// </summary>
    public class LayerParams
    {
        public int s;   //分层数
        public int t;   //起始角度

        public LayerParams()
        {
            s = 1;
            t = 120;
        }
    }

    /// <summary>
    /// 智能质控算法相关参数类
    /// </summary>
    public class SmartQCParams
    {
        public bool enable;//是否开启质控
        public double a;//垂直速度过大控制参数
        public double b;//水深小阈值
        public double c;//算法的非线性度
        public double d;//水深大阈值
        public double e;//波速阈值
        public int removeMode;

        /// <summary>
        /// d and removeMode are not assigned here, so they start at 0 and 0.0 until a caller sets
        /// them.
        /// </summary>
        public SmartQCParams()
        {
            enable = true;
            a = 0.5;
            b = 3;
            c = 1.5;
            e = 15;
        }
    }

    /// <summary>
    /// 简单质控算法相关参数类
    /// </summary>
    public class AbnormalParams
    {
        public bool enable;
        public double d;
        public double e;

        /// <summary>
        /// A new instance starts enabled, with d = 4 and e = 0.5.
        /// </summary>
        public AbnormalParams()
        {
            enable = true;
            d = 4;
            e = 0.5;
        }
    }

    /// <summary>
    /// 极值算法相关参数类
    /// </summary>
    public class ExtremeParams
    {
        public double f;
        public double g;
        public double h;
        public double j;
        public int mode;

        /// <summary>
        /// Only j and mode get values here (4 and 4); f, g and h stay at 0.0.
        /// </summary>
        public ExtremeParams()
        {
            j = 4;
            mode = 4;
        }
    }

    /// <summary>
    /// 平滑算法相关参数类
    /// </summary>
    public class SmoothParams
    {
        public bool enable;
        public int m;
        public int n;//大小
        public double z;//权重参数
        public int mode;//平滑类型，1为矢量平滑，2为标量平滑

        /// <summary>
        /// Starts enabled with m = n = 6; z and mode stay at 0, so the caller must choose the
        /// smoothing type.
        /// </summary>
        public SmoothParams()
        {
            enable = true;
            m = 6;
            n = 6;
        }
    }

    /// <summary>
    /// 小数修约算法相关参数类
    /// </summary>
    public class RoundParams
    {
        public int mode;

        /// <summary>
        /// Rounding mode starts at 1.
        /// </summary>
        public RoundParams()
        {
            mode = 1;
        }
    }


    /// <summary>
    /// 矢量相关计算数据结构
    /// </summary>
    public class DataStructure
    {
        /// <summary>
        /// Every array starts null, and nothing here makes the 1D arrays the same length or ties
        /// their length to the rows of the 2D arrays; the code that fills them must keep them
        /// consistent.
        /// </summary>
        public double[] time;
        /// <summary>
        /// 平均流向
        /// </summary>
        public double[] Vx_avg;
        /// <summary>
        /// 平均横向
        /// </summary>
        public double[] Vy_avg;
        /// <summary>
        /// 平均合速度
        /// </summary>
        public double[] Vxy_avg;
        /// <summary>
        /// 各分层平均流向
        /// </summary>
        public double[,] Vx_layer;
        /// <summary>
        /// 各分层平均横向
        /// </summary>
        public double[,] Vy_layer;
        public double[,] AMP;
        /// <summary>
        /// Creates no arrays; each one must be assigned before it is indexed.
        /// </summary>
        public DataStructure()
        {
        }
    }

    /// <summary>
    /// One snapshot of a flow measurement: level, area, velocities, total flow, timing and per-cell
    /// velocities.
    /// </summary>
    public class HResultData : ICloneable
    {
        /// <summary>
        /// 当前水位
        /// </summary>
        public float CurLevel;
        /// <summary>
        /// 当前面积
        /// </summary>
        public float CurArea;
        /// <summary>
        /// 当前流速
        /// </summary>
        public float CurLocalVel;
        /// <summary>
        /// 平均流速
        /// </summary>
        public float CurAverageVel;
        /// <summary>
        /// 当前流量
        /// </summary>
        public float TotalFlow;
        /// <summary>
        /// 起始测验时间
        /// </summary>
        public System.DateTime StartTime;
        /// <summary>
        /// 测验历时
        /// </summary>
        public double Time;
        /// <summary>
        /// 当前流速时间
        /// </summary>
        public System.DateTime CurTime;
        /// <summary>
        /// X方向流速
        /// </summary>
        public float VelX;
        /// <summary>
        /// Y方向流速
        /// </summary>
        public float VelY;
        /// <summary>
        /// 相邻ADCP数据包数
        /// </summary>
        public int PingNum;

        /// <summary>
        /// ADCP坐标系下每个单元信息，只有XY两个方向流速
        /// </summary>
        public VelocityCellStruct[] AllVelData;

        /// <summary>
        /// This is a shallow copy. All scalar and DateTime fields are copied by value, but
        /// AllVelData refers to the same array, so writing an element through the clone also
        /// changes the original. Assigning a new array to one object does not affect the other.
        /// </summary>
        public object Clone()
        {
            HResultData hd = new HResultData();
            hd.CurLevel = this.CurLevel;
            hd.CurArea = this.CurArea;
            hd.CurLocalVel = this.CurLocalVel;
            hd.CurAverageVel = this.CurAverageVel;
            hd.TotalFlow = this.TotalFlow;
            hd.StartTime = this.StartTime;
            hd.Time = this.Time;
            hd.CurTime = this.CurTime;
            hd.VelX = this.VelX;
            hd.VelY = this.VelY;
            hd.PingNum = this.PingNum;
            hd.AllVelData = this.AllVelData;
            return hd;
        }
    }

    /// <summary>
    /// 文件基础结构，用于标识具体类型以及存储文件时的具体数据
    /// </summary>
    public class HBaseStruct
    {
        /// <summary>
        /// 在文件视图中的序号
        /// </summary>
        public int Number;
        /// <summary>
        /// 文件视图中显示的文字
        /// </summary>
        public string Text;
        /// <summary>
        /// 文件类型
        /// </summary>
        public AllParam Name;
        /// <summary>
        /// 当前序号对应文件的相应数值，比如采集过程对应的是百分比
        /// </summary>
        public double Value;

        /// <summary>
        /// Display text for the entry; the three-argument constructor fills it from its string
        /// argument, while Value stays numeric.
        /// </summary>
        public string ViewValue;
        /// <summary>
        /// 当前文件选中标志，只有已经选中以后才能够处理
        /// </summary>
        public bool IsSelected;

        /// <summary>
        /// Leaves Text and ViewValue null, Number and Value at 0 and IsSelected false.
        /// </summary>
        public HBaseStruct()
        {
        }

        /// <summary>
        /// The string argument goes to ViewValue, not to Value, which is reset to 0 together with
        /// Number. IsSelected keeps its default of false, so the entry has to be selected before it
        /// is processed.
        /// </summary>
        public HBaseStruct(AllParam name, string text, string value)
        {
            this.Number = 0;
            this.Text = text;
            this.Name = name;
            this.Value = 0;
            this.ViewValue = value;
        }
    }

    /// <summary>
    /// 也是一个文件制结构，断面计算成果文件专用的数据结构模式
    /// </summary>
    public class HPropertyData
    {
        /// <summary>
        /// 最小X
        /// </summary>       
        public float MinX;
        /// <summary>
        /// 最小Y
        /// </summary>  
        public float MinY;
        /// <summary>
        /// 最大Y
        /// </summary>
        public float MaxY;
        /// <summary>
        /// 最大X
        /// </summary>
        public float MaxX;
        /// <summary>
        /// 最小值
        /// </summary>
        public float MinData;
        /// <summary>
        /// 最大值
        /// </summary>
        public float MaxData;
        /// <summary>
        /// 矢量颜色
        /// </summary>
        public System.Drawing.Color VectorColor;

        /// <summary>
        /// 矢量比例尺
        /// </summary>
        public float VectorScale;

        /// <summary>
        /// Extents and data range start at zero, so they must be set before they can describe a
        /// real section. Vectors are drawn blue with scale 1.
        /// </summary>
        public HPropertyData()
        {
            MinX = MinY = MaxX = MaxY = 0;
            MinData = MaxData = 0;
            VectorColor = Color.Blue;
            VectorScale = 1;
        }
    }
}
