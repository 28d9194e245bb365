/*
 * Holds the data for one flow measurement: a record that bundles site details, a list of transects
 * and an array of flow totals, plus the configuration groups (system, shore, flow section, data
 * screening, signal intensity) and the site, environment, project and instrument details. The
 * classes implement ICloneable with hand-written Clone methods. Each Clone builds a fresh object
 * and copies fields one at a time, so a new field must also be added to the matching Clone. Nearly
 * all settings are kept as strings, and nothing here parses them or checks their ranges. Only
 * MeasureInstrument reads shared state: its constructor pulls initial values from a static,
 * process-wide Settings dictionary.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using FCollector;
using FCollector.Functions;

using DateTime = System.DateTime;

namespace FCollector.DataStruct
{
    #region 数据帧类型结构体
    /// <summary>
    /// MeaStruct is a value type, but transect and summary are references. Copying a MeaStruct
    /// copies only the list and array references, so both copies share, and see changes to, the
    /// same transects and flow totals. default(MeaStruct) leaves all four fields null.
    /// </summary>
    public struct MeaStruct
    {
        /// <summary>
        /// 测站信息
        /// </summary>
        public MeasureSiteInfo siteinfo;
        /// <summary>
        /// 测量数据
        /// </summary>
        public List<MEATransect> transect;
        /// <summary>
        /// 流量统计
        /// </summary>
        public Functions.FlowSum[] summary;

        public string FileName;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filename">断面名</param>
        /// <param name="siteInformation">站点</param>
        /// <param name="MEAtransect">剖面流量列表集</param>
        /// <param name="flowsummary">流量统计列表</param>
        public MeaStruct(string filename, MeasureSiteInfo siteInformation, List<MEATransect> MEAtransect,
            Functions.FlowSum[] flowsummary)
        {
            // The constructor stores its arguments exactly as given, with no null checks and no
            // copying, so the caller keeps shared references to the list and array it passed in.
            FileName = filename;
            siteinfo = siteInformation;
            transect = MEAtransect;
            summary = flowsummary;
        }

    }

    /// <summary>
    /// Every field of this struct is a reference type held as passed. The section indexes in
    /// indexArt and checkedArt are kept as text and are not parsed or validated here.
    /// </summary>
    public struct MEATransect
    {
        /// <summary>
        /// 所有计算有效测验断面
        /// </summary>
        public string indexArt;
        /// <summary>
        /// 0   1  _2   _3   4   5
        /// 无效  有效  停３　停４恒定　恒
        /// 所有计算无效检查断面
        /// </summary>
        public string checkedArt;

        public string FileName;

        /// <summary>
        /// Copies of the struct share the same ParaSet instance, because only the reference is
        /// stored.
        /// </summary>
        public ParaSet MEAConfigPara;

        public string indexOfXml;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="index">有效测验断面索引</param>
        /// <param name="check">无效检查断面索引</param>
        /// <param name="filename">断面名</param>
        /// <param name="meaConfigPara">测验配置参数</param>
        public MEATransect(string index, string check, string filename, ParaSet meaConfigPara, string indexofxml)
        {
            // The parameter order is index, check, filename, meaConfigPara, indexofxml. Four of
            // these are strings, so swapping index and check at a call site still compiles and
            // silently stores them in the wrong fields.
            FileName = filename;
            checkedArt = check;
            indexArt = index;
            indexOfXml = indexofxml;
            MEAConfigPara = meaConfigPara;
        }

    }
    #endregion

    #region 测量任务参数结构体
    /// <summary>
    /// 测站信息参数
    /// </summary>
    public class MeasureSiteInfo : ICloneable
    {
        /// <summary>
        /// 测站名称
        /// </summary>
        public String SiteName;
        /// <summary>
        /// 测站编码
        /// </summary>
        public String SiteNumber;
        /// <summary>
        /// 测次编号
        /// </summary>
        public String MeasureNum;
        /// <summary>
        /// 测量单位
        /// </summary>
        public String MeasureParty;
        /// <summary>
        /// 职工号
        /// </summary>
        public String StaffNum;
        /// <summary>
        /// 测量位置
        /// </summary>
        public String MeasureLocation;
        /// <summary>
        /// 测量日期
        /// </summary>
        public String MeasureDate;
        /// <summary>
        /// 船号
        /// </summary>
        public String BoatNum;
        /// <summary>
        /// 安装方式
        /// </summary>
        public String InstallationMethod;
        /// <summary>
        /// 国家
        /// </summary>
        public String Country;
        /// <summary>
        /// 省界
        /// </summary>
        public String Province;
        /// <summary>
        /// 市
        /// </summary>
        public String City;
        /// <summary>
        /// 县
        /// </summary>
        public String Conty;
        /// <summary>
        /// 罗盘类型
        /// </summary>
        public String CompassType;
        /// <summary>
        /// 所属系统
        /// </summary>
        public String AffiliationUnit;
        /// <summary>
        /// 测量单位
        /// </summary>
        public String MeasureUnit;
        /// <summary>
        /// 水系
        /// </summary>
        public String WaterSystem;
        /// <summary>
        /// 河名
        /// </summary>
        public String RiverName;
        /// <summary>
        /// 备注信息
        /// </summary>
        public string Note;
        /// <summary>
        /// OXP文件读取文件位置
        /// </summary>
        public String FilePath;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MeasureSiteInfo()
        {
        }

        /// <summary>
        /// Clone creates a new instance and assigns the string fields one by one. Strings are
        /// immutable, so changing a field on the copy never affects the source object.
        /// </summary>
        public object Clone()
        {
            MeasureSiteInfo msi = new MeasureSiteInfo();
            msi.BoatNum = BoatNum;
            msi.InstallationMethod = InstallationMethod;
            msi.Country = Country;
            msi.City = City;
            msi.CompassType = CompassType;
            msi.Conty = Conty;
            msi.MeasureDate = MeasureDate;
            msi.MeasureNum = MeasureNum;
            msi.MeasureParty = MeasureParty;
            msi.Province = Province;
            msi.MeasureLocation = MeasureLocation;
            msi.SiteName = SiteName;
            msi.SiteNumber = SiteNumber;
            msi.StaffNum = StaffNum;
            msi.AffiliationUnit = AffiliationUnit;
            msi.WaterSystem = WaterSystem;
            msi.RiverName = RiverName;
            msi.MeasureUnit = MeasureUnit;
            msi.Note = Note;
            return msi;
        }
    }

    /// <summary>
    /// Groups weather, wind and water-level readings. WaterLevel is sized for two readings by the
    /// constructor, and both the mean and Clone work from that array.
    /// </summary>
    public class MeasureEnvironment : ICloneable
    {
        /// <summary>
        ///气象
        /// </summary>
        public String Weather;
        /// <summary>
        ///风向
        /// </summary>
        public String Wind;
        /// <summary>
        /// 水位
        /// </summary>
        public float[] WaterLevel;
        /// <summary>
        /// 水位误差
        /// </summary>
        public float WaterLevelError;

        /// <summary>
        /// The mean is recomputed on every read by passing the whole WaterLevel array to
        /// FMath.GetAverage. Nothing is cached, so changes to individual elements show up on the
        /// next read.
        /// </summary>
        public float MeanWaterLevel
        {
            get
            {
                float averageValue = FMath.GetAverage(WaterLevel);
                return averageValue;
            }
        }
        public MeasureEnvironment()
        {
            // Clone writes indexes 0 and 1 directly into a fresh instance's array, so this
            // constructor must keep allocating at least two slots.
            WaterLevel = new float[2];
        }

        /// <summary>
        /// Clone copies the two water-level values into the new object's own array instead of
        /// sharing the reference, so editing one object's levels leaves the other unchanged. If
        /// WaterLevel has been replaced with a one-element array, reading index 1 throws
        /// IndexOutOfRangeException. With a longer array, elements past index 1 are not copied.
        /// </summary>
        public object Clone()
        {
            MeasureEnvironment mse = new MeasureEnvironment();
            mse.Weather = Weather;
            mse.Wind = Wind;
            mse.WaterLevel[0] = WaterLevel[0];
            mse.WaterLevel[1] = WaterLevel[1];
            mse.WaterLevelError = WaterLevelError;
            return mse;
        }
    }

    public class MeasureProjectInfo : ICloneable
    {
        public String FilePath;
        public MeasureProjectInfo()
        {
            // FilePath starts as an empty string rather than null. Clone carries over whatever
            // value it holds at the time.
            FilePath = "";
        }
        public object Clone()
        {
            return new MeasureProjectInfo() { FilePath = FilePath };
        }
    }

    /// <summary>
    /// Holds instrument identity text. The constructor seeds the fields from the static Settings
    /// dictionary, so Settings must be filled before an instance is created for those values to
    /// appear. Settings is shared by every instance. Its readonly modifier only prevents replacing
    /// the dictionary; entries can still be added or changed at any time.
    /// </summary>
    public class MeasureInstrument : ICloneable
    {
        /// <summary>
        /// The shared settings store the identity fields are read from, by key.
        /// </summary>
        public static readonly Dictionary<string, object> Settings = new Dictionary<string, object>();

        /// <summary>
        /// TryGetValue makes a missing key return null instead of throwing KeyNotFoundException. A
        /// key that is present with a null value also returns null.
        /// </summary>
        private static object Get(string key)
        {
            object value;
            return Settings.TryGetValue(key, out value) ? value : null;
        }

        public String SystemType;
        public String SerialNum;
        public String FirmVersion;
        public String SoftVersion;
        public String GPSType;
        public String CompassType;
        public String DepthType;
        public MeasureInstrument()
        {
            // Each looked-up value is cast to String. A missing key simply gives null, but an
            // entry holding a non-string object makes construction throw InvalidCastException. For
            // example, a boxed int stored under any of these seven keys would stop every new
            // MeasureInstrument from being built.
            SystemType = (String)Get("系统类型");
            SerialNum = (String)Get("设备序列号");
            FirmVersion = (String)Get("断面设备固件版本");
            SoftVersion = (String)Get("主机软件版本");
            GPSType = (String)Get("GPS型号");
            CompassType = (String)Get("罗盘型号");
            DepthType = (String)Get("测深仪型号");
        }
        public object Clone()
        {
            // Creating the copy through the constructor first reloads all seven fields from
            // Settings, then each one is overwritten from this instance. The clone therefore
            // matches the source object even if Settings has changed since the source was created.
            MeasureInstrument msi = new MeasureInstrument();
            msi.CompassType = CompassType;
            msi.DepthType = DepthType;
            msi.FirmVersion = FirmVersion;
            msi.GPSType = GPSType;
            msi.SerialNum = SerialNum;
            msi.SoftVersion = SoftVersion;
            msi.SystemType = SystemType;
            return msi;
        }
    }

    /// <summary>
    /// Both values are nullable ints, so null (never set) stays distinct from zero. Clone copies
    /// both values, including nulls.
    /// </summary>
    public class Extra : ICloneable
    {
        public int? Process;
        public int? Newcrc;

        public Extra()
        {
        }
        public object Clone()
        {
            return new Extra { Process = Process, Newcrc = Newcrc };
        }
    }

    /// <summary>
    /// Every setting here is a string, and there is no constructor, so unset fields stay null. The
    /// units, signs and choices noted in the field comments (metres, seconds, degrees, PSU, X or Y
    /// axis) are not enforced or converted in this class. Code that reads these fields must parse
    /// and validate the text itself.
    /// </summary>
    public class MEASystemConfig : ICloneable
    {
        //系统基本信息系
        /// <summary>
        /// 系统：配置：基本信息：ADCP安装深度
        /// </summary>
        public String ADCPDepth;
        public String Coordinate;
        public String Reference;
        /// <summary>
        /// 系统：配置：基本信息：盐度 为PSU
        /// </summary>
        public String Salinity;
        /// <summary>
        /// 系统：配置：基本信息：声速
        /// </summary>
        public String SoundVelocity;
        /// <summary>
        /// 系统：配置：基本信息：测深仪换能器吃水 为M 
        /// </summary>
        public String DepthMeter;
        /// <summary>
        /// 系统：配置：基本信息：测深仪系统修正(+:表示测深仪零位以上偏移的距离  -:表示测深仪零位以下偏移的距离) 为m
        /// </summary>
        public String DepthOffset;
        /// <summary>
        /// 系统：配置：基本信息：测深仪与声速比
        /// </summary>
        public String DepthRatio;
        /// <summary>
        /// 系统：配置：基本信息：测深仪声速修正(%)
        /// </summary>
        public String SoundCorrect;
        /// <summary>
        /// 系统：配置：基本信息：罗盘航向
        /// </summary>
        public String ExterHeading;
        //系统罗盘参数系
        /// <summary>
        /// 系统：配置：罗盘设置：罗盘的偏差 为度
        /// </summary>
        public String CompassOffSet;
        /// <summary>
        /// 系统：配置：罗盘设置：GPS延时 为S
        /// </summary>
        public String GPSTimeDelay;
        /// <summary>
        /// 系统：配置：罗盘设置：磁偏角
        /// </summary>
        public String Declination;
        /// <summary>
        /// 系统：配置：罗盘设置：正北方向 为 X轴 或者 Y轴
        /// </summary>
        public String NorthDirect;
        public String GPSMethod;
        public String EComFlag;
        //系统边界参数系
        /// <summary>
        /// 系统：配置：边界设置：盲区距离(m) 为米
        /// </summary>
        public String BlindZoneDistance;
        /// <summary>
        /// 系统：配置：边界设置：边界个数
        /// </summary>
        public String CeilNum;
        /// <summary>
        /// 系统：配置：边界设置：边界大小 为M
        /// </summary>
        public String CeilSize;
        /// <summary>
        /// 系统：配置：边界设置：模糊速度(m/s)
        /// </summary>
        public String FuzzySpeed;
        /// <summary>
        /// 系统：配置：边界设置：水体脉冲数
        /// </summary>
        public String NumberOfWaterPulses;
        /// <summary>
        /// 系统：配置：边界设置：底跟脉冲数
        /// </summary>
        public String NumberOfGroundPulses;

        /// <summary>
        /// 系统：配置：边界设置：第五波束个数 
        /// </summary>
        public String FifthBeamNumber;
        public String X_Offset;
        public String Y_Offset;
        public String EAheading;

        /// <summary>
        /// Clone copies all 26 fields, and because strings are immutable the copy is independent of
        /// the source. The assignments follow no particular order, so when adding a field, compare
        /// this list against the declarations. Any field left out comes back null in copies.
        /// </summary>
        public object Clone()
        {
            MEASystemConfig msb = new MEASystemConfig();
            msb.ADCPDepth = ADCPDepth;
            msb.CompassOffSet = CompassOffSet;
            msb.Coordinate = Coordinate;
            msb.Declination = Declination;
            msb.DepthMeter = DepthMeter;
            msb.DepthOffset = DepthOffset;
            msb.DepthRatio = DepthRatio;
            msb.ExterHeading = ExterHeading;
            msb.GPSMethod = GPSMethod;
            msb.EComFlag = EComFlag;
            msb.GPSTimeDelay = GPSTimeDelay;
            msb.NorthDirect = NorthDirect;
            msb.Reference = Reference;
            msb.Salinity = Salinity;
            msb.SoundCorrect = SoundCorrect;
            msb.SoundVelocity = SoundVelocity;
            msb.BlindZoneDistance = BlindZoneDistance;
            msb.CeilNum = CeilNum;
            msb.CeilSize = CeilSize;
            msb.FuzzySpeed = FuzzySpeed;
            msb.NumberOfWaterPulses = NumberOfWaterPulses;
            msb.NumberOfGroundPulses = NumberOfGroundPulses;
            msb.FifthBeamNumber = FifthBeamNumber;
            msb.X_Offset = X_Offset;
            msb.Y_Offset = Y_Offset;
            msb.EAheading = EAheading;
            return msb;
        }
    }

    /// <summary>
    /// Holds the start side and the left and right edge settings as text. Distances and types are
    /// stored as strings, so reading them as numbers requires parsing.
    /// </summary>
    public class MEAShoreSideConfig : ICloneable
    {
        /// <summary>
        /// 系统：配置：岸边设置：起始岸边
        /// </summary>
        public String StartSide;
        /// <summary>
        /// 系统：配置：岸边设置：岸边脉冲个数
        /// </summary>
        public String SidePingNumbers;
        /// <summary>
        /// 系统：配置：岸边设置：岸边设置：左侧距离
        /// </summary>
        public String LeftDistance;
        /// <summary>
        /// 系统：配置：岸边设置：左侧岸边类型
        /// </summary>
        public String LeftType;
        /// <summary>
        /// 系统：配置：岸边设置：右侧距离
        /// </summary>
        public String RightDistance;
        /// <summary>
        /// 系统：配置：岸边设置：右侧岸边类型 
        /// </summary>
        public String RightType;

        /// <summary>
        /// Clone copies all six shore fields. Fields that were never set stay null in the copy.
        /// </summary>
        public object Clone()
        {
            MEAShoreSideConfig msb = new MEAShoreSideConfig();
            msb.LeftDistance = LeftDistance;
            msb.LeftType = LeftType;
            msb.RightDistance = RightDistance;
            msb.RightType = RightType;
            msb.SidePingNumbers = SidePingNumbers;
            msb.StartSide = StartSide;
            return msb;
        }
    }

    /// <summary>
    /// Holds the top and bottom velocity methods and their power coefficients as text, along with
    /// the delete counts, projection angle and section area. None of these values are checked here.
    /// </summary>
    public class MEAFlowConfig : ICloneable
    {
        //系统：配置：断面设置：顶部流速计算方法
        public String TopMethod;
        /// <summary>
        /// 系统：配置：断面设置：底部流速计算方法
        /// </summary>
        public String BtmMethod;
        /// <summary>
        /// 系统：配置：断面设置：顶部流速幂系数
        /// </summary>
        public String PowerTop;
        /// <summary>
        /// 系统：配置：断面设置：底部流速幂系数 
        /// </summary>
        public String PowerBtm;
        public String TopDelNum;
        public String BtmDelNum;
        public String ProjAngel;
        public String SectArea;

        public object Clone()
        {
            // Clone copies all eight fields in a different order from their declarations. Each
            // assignment is independent, so the order has no effect.
            MEAFlowConfig msb = new MEAFlowConfig();
            msb.BtmDelNum = BtmDelNum;
            msb.BtmMethod = BtmMethod;
            msb.PowerBtm = PowerBtm;
            msb.PowerTop = PowerTop;
            msb.ProjAngel = ProjAngel;
            msb.SectArea = SectArea;
            msb.TopDelNum = TopDelNum;
            msb.TopMethod = TopMethod;
            return msb;

        }
    }

    /// <summary>
    /// Field types are mixed here: Compensation and WaterDepthSmooth are ints that default to 0,
    /// while every threshold is a string. The ranges given in the field comments (for example 0 to
    /// 25, 20 to 99, 0.005 to 0.15) are not checked when a value is assigned.
    /// </summary>
    public class MEAScreenConfig : ICloneable
    {
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：底部跟踪测线类型
        /// </summary>
        public String BottomLineType;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：底部跟踪3波束
        /// </summary>
        public String Bottom3Beams;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：水体分析3波束
        /// </summary>
        public String Water3Beams;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：剔除底跟测深为无效值
        /// </summary>
        public String DepthFliter;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：水深
        /// </summary>
        public String WeighDepth;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：底滤深度（m）为米
        /// </summary>
        public String BtmFltrDep;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：尺度补偿
        /// </summary>
        public int Compensation;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：水深平滑长度范围（0 - 25）
        /// </summary>
        public int WaterDepthSmooth;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：底部纵向质量控制阈值（20 - 99）
        /// </summary>
        public String BottomError;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：水体误差速度阈值（0 - 20）
        /// </summary>
        public String WaterError;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：底部垂向误差速度阈值（0.005 - 0.15）
        /// </summary>
        public String BottomUp;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：水体垂向误差速度阈值（0.01-0.4)
        /// </summary>
        public String WaterUp;
        /// <summary>
        /// 系统：配置：断面设置：数据筛选：鱼雷过滤
        /// </summary>
        public String FishStr;
        public String IsEstimate;
        public object Clone()
        {
            // Clone copies all fourteen fields. The two int fields are copied by value, and the
            // string fields share immutable instances.
            MEAScreenConfig msb = new MEAScreenConfig();
            msb.Bottom3Beams = Bottom3Beams;
            msb.BottomError = BottomError;
            msb.BottomLineType = BottomLineType;
            msb.BottomUp = BottomUp;
            msb.BtmFltrDep = BtmFltrDep;
            msb.DepthFliter = DepthFliter;
            msb.WeighDepth = WeighDepth;
            msb.Compensation = Compensation;
            msb.WaterDepthSmooth = WaterDepthSmooth;
            msb.FishStr = FishStr;
            msb.IsEstimate = IsEstimate;
            msb.Water3Beams = Water3Beams;
            msb.WaterError = WaterError;
            msb.WaterUp = WaterUp;
            return msb;
        }

    }

    /// <summary>
    /// Holds the signal settings (near zone, intensity scale, absorption and backscatter
    /// coefficients) as unparsed text.
    /// </summary>
    public class MEAIntensity : ICloneable
    {
        /// <summary>
        /// 系统：配置：断面设置：信号：近区(m)
        /// </summary>
        public String NearZone;
        /// <summary>
        /// 系统：配置：断面设置：信号：强度标度系数
        /// </summary>
        public String Intenscale;
        /// <summary>
        /// 系统：配置：断面设置：信号：吸收系数
        /// </summary>
        public String Absorbcoeff;
        /// <summary>
        /// 系统：配置：断面设置：信号：换能器与水体间的反射系数
        /// </summary>
        public String Backscatter;

        public object Clone()
        {
            // Clone copies all four signal fields into a new MEAIntensity instance, so the copy
            // can be edited without changing the source.
            MEAIntensity msb = new MEAIntensity();
            msb.Absorbcoeff = Absorbcoeff;
            msb.Backscatter = Backscatter;
            msb.Intenscale = Intenscale;
            msb.NearZone = NearZone;
            return msb;
        }

    }
    #endregion
}
