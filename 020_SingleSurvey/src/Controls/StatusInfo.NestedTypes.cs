/*
 * Plain data holders for a status panel. Each readout is a BaseStruct that carries a label, an
 * AllInfo key, a raw value, a display string and a visibility flag. The group classes (GPS,
 * attitude, survey) create one BaseStruct per field in their constructors, and AllStatusInfo wraps
 * a single GPSStatus. DataRowInfo, nested in StatusInfo, holds per-row formatting defaults.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SurveyLib;
using Microsoft.Win32;
using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey.Controls
{
    public partial class StatusInfo : DockContent  
    {
        /// <summary>
        /// Mutable formatting record whose public fields callers adjust after construction. A new
        /// instance has Index 22, Size 10.5, a regular style and black colour.
        /// </summary>
        public class DataRowInfo
        {
            public int Index;
            public float Size;
            public FontStyle FontStyle;
            public Color Color;

            public DataRowInfo()
            {
                Index = 22;
                Size = 10.5f;
                FontStyle = FontStyle.Regular;
                Color = Color.Black;
            }
        }
    }

    public class AllStatusInfo
    {
        private GPSStatus _gpsStatus;
        /// <summary>
        /// The setter stores whatever instance it is given, so callers can replace the GPS group as
        /// a whole rather than editing its fields.
        /// </summary>
        public GPSStatus GPSStatusInfo
        {
            get { return _gpsStatus; }
            set { _gpsStatus = value; }
        }

        public AllStatusInfo()
        {
            // Created up front so that reading GPSStatusInfo on a new object yields a populated
            // GPSStatus rather than null.
            _gpsStatus = new GPSStatus();
        }
    }

    /// <summary>
    /// 姿态信息信息
    /// </summary>
    public class AttitudeStatus
    {
        public BaseStruct Roll;  // 横滚角
        public BaseStruct Pitch;  // 纵倾角
        public BaseStruct Heave; // 升沉量
        public BaseStruct Heading; // 船艏向

        /// <summary>
        /// Unlike GPSStatus, these items keep the BaseStruct defaults: Name is NoneInfo and Text is
        /// empty until a caller assigns them.
        /// </summary>
        public AttitudeStatus()
        {
            Roll = new BaseStruct();
            Pitch = new BaseStruct();
            Heave = new BaseStruct();
            Heading = new BaseStruct();
        }
    }

    /// <summary>
    /// 数据采集信息
    /// </summary>
    public class SurveyStatus
    {
        public BaseStruct HighDepth;  // 高精度深度值
        public BaseStruct LowDepth;  // 低精度深度值
        public BaseStruct Heading;  // 船艏向
        public BaseStruct Speed;    // 船速
        public BaseStruct WaterLevel;   // 水位值
        public BaseStruct BottomElevation;  // 底质高程
        public BaseStruct SurveyLine;   // 测线条数
        public BaseStruct DataCollection;   // 数据量统计
        public BaseStruct Marking;      // 覆盖率指标

        /// <summary>
        /// Each item is a separate instance with the NoneInfo name and empty Text, so callers must
        /// set labels themselves.
        /// </summary>
        public SurveyStatus()
        {
            HighDepth = new BaseStruct();
            LowDepth = new BaseStruct();
            Heading = new BaseStruct();
            Speed = new BaseStruct();
            WaterLevel = new BaseStruct();
            BottomElevation = new BaseStruct();
            SurveyLine = new BaseStruct();
            DataCollection = new BaseStruct();
            Marking = new BaseStruct();
        }
    }

    /// <summary>
    /// GPS信号状态信息
    /// N:北坐标    E:东坐标
    /// B:大地纬度  L:大地经度
    /// </summary>
    public class GPSStatus
    {
        public BaseStruct StarNum;
        public BaseStruct PDOP;
        public BaseStruct Time;

        public BaseStruct B;
        public BaseStruct L;
        public BaseStruct H;

        public BaseStruct N;
        public BaseStruct E;
        public BaseStruct Height;

        /// <summary>
        /// Each field pairs its AllInfo key with a localized resource label. The label is read once
        /// here, so an existing instance keeps the text of the culture active when it was built.
        /// </summary>
        public GPSStatus()
        {
            StarNum = new BaseStruct();
            StarNum.Name = AllInfo.StarNum;
            StarNum.Text = SingleSurvey.Properties.Resources.StrStatusGPSAmount;

            PDOP = new BaseStruct();
            PDOP.Name = AllInfo.PDOP;
            PDOP.Text = SingleSurvey.Properties.Resources.StrStatusGPSPDOP;

            Time = new BaseStruct();
            Time.Name = AllInfo.Time;
            Time.Text = SingleSurvey.Properties.Resources.StrStatusGPSTime;

            B = new BaseStruct();
            B.Name = AllInfo.B;
            B.Text = SingleSurvey.Properties.Resources.StrStatusGPSB;

            L = new BaseStruct();
            L.Name = AllInfo.L;
            L.Text = SingleSurvey.Properties.Resources.StrStatusGPSL;

            H = new BaseStruct();
            H.Name = AllInfo.H;
            H.Text = SingleSurvey.Properties.Resources.StrStatusGPSH;

            N = new BaseStruct();
            N.Name = AllInfo.N;
            N.Text = SingleSurvey.Properties.Resources.StrStatusGPSN;

            E = new BaseStruct();
            E.Name = AllInfo.E;
            E.Text = SingleSurvey.Properties.Resources.StrStatusGPSE;

            Height = new BaseStruct();
            Height.Name = AllInfo.Height;
            Height.Text = SingleSurvey.Properties.Resources.StrStatusGPSHeight;
        }
    }       

    public class BaseStruct
    {
        public int Number = 0;      // 排序号
        public string Text;         // 文字
        public AllInfo Name;        // 文字对应的枚举名
        /// <summary>
        /// Starts as a boxed double 0.0; being typed as object, it accepts any value a caller
        /// assigns.
        /// </summary>
        public object Value = 0.0;  // 统计信息值，用于判断是否进行信息更新
        public string ViewValue;    // 视图中显示的字符串文字
        public bool IsSelected;     // 是否显示

        public BaseStruct()
        {
            Name = AllInfo.NoneInfo;
            Text = "";
        }

        /// <summary>
        /// Sets only Name and Text. Number stays 0, Value stays 0.0, ViewValue stays null and
        /// IsSelected stays false from their initialisers.
        /// </summary>
        public BaseStruct(AllInfo name, string text)
        {
            Name = name;
            Text = text;
        }

        /// <summary>Label of the draught readout.</summary>
        public static string Get_Draught()
        {
            // Reads the resource on every call, so the result follows the resource culture current
            // at that moment.
            return SingleSurvey.Properties.Resources.StrDraught;
        }
    }
}
