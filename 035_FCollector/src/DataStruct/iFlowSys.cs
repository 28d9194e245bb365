using FCollector.Functions;
using HCollector.FunctionClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FCollector.DataStruct
{
    /// <summary>
    /// 系统全局变量静态类
    /// </summary>
    public static partial class IFlowSys
    {
        /// <summary>
        /// 当前软件版本号
        /// </summary>
        public static string SoftwareVersion = "";
        /// <summary>
        /// 当前工程软件版本号
        /// </summary>
        public static string ProjectSoftwareVersion = "";
        /// <summary>
        /// 当前软件编译时间
        /// </summary>
        public static string SoftwareCompileTime = "";

        private static string currentProjectPath = "";
        /// <summary>
        /// 当前工程文件全路径
        /// </summary>
        public static string CurrentProjectPath
        {
            get { return currentProjectPath; }
            set
            {
                // The event fires only on a real change; assigning the same path again raises
                // nothing, and the sender is null because the class is static.
                if (currentProjectPath != value)
                {
                    currentProjectPath = value;
                    currentProjectChanged?.Invoke(null, new EventArgs());
                }

            }
        }
        public static int CurrentLanguage;

        /// <summary>
        /// 文件历史记录全路径
        /// </summary>
        public static string FileHistoryPath = "";
        /// <summary>
        /// 打开文件默认路径
        /// </summary>
        public static string OpenFileInitPath = "";
        /// <summary>
        /// 业务文件默认路径（键控、GPS、QFlow等）
        /// </summary>
        public static string OpenSurveyFileInitPath = "";
        /// <summary>
        /// 屏蔽热键状态
        /// </summary>
        public static bool UseHotKey;
        /// <summary>
        /// Backing delegate for CurrentProjectChanged; it is null while nobody is subscribed, which
        /// is why the setter invokes it with ?.
        /// </summary>
        private static EventHandler currentProjectChanged;
        public static event EventHandler CurrentProjectChanged
        {
            add
            {
                EventHandler handler2;
                EventHandler handler = currentProjectChanged;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler2, value);
                    // Lock-free add: combine onto the handler read earlier and publish only if the
                    // field still holds that same instance; if another thread changed it in
                    // between, CompareExchange returns the newer value and the loop retries, so no
                    // concurrent subscription is lost.
                    handler = System.Threading.Interlocked.CompareExchange(ref currentProjectChanged, handler3, handler2);
                }
                while (handler != (object)handler2);
            }
            remove
            {
                EventHandler handler2;
                EventHandler handler = currentProjectChanged;
                do
                {
                    handler2 = handler;
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler2, value);
                    // Same compare-and-retry pattern as add; removing a handler that was never
                    // added leaves the invocation list unchanged, and the loop then exits on the
                    // first pass.
                    handler = System.Threading.Interlocked.CompareExchange(ref currentProjectChanged, handler3, handler2);
                }
                while (handler != (object)handler2);
            }
        }
        /// <summary>
        /// 本软件当前运行的Dll和Exe程序集出现的错误，通过委托将信息传输到第三方程序接收
        /// </summary>
        public static Action<string, Exception> SendCurRunnningErrInfo;

        /// <summary>
        /// 默认的工程文件根目录
        /// </summary>
        public static string ProjectsDirectoy = "";

        /// <summary>
        /// 默认的工程文件根目录
        /// </summary>
        public static string ProjectsTabFilePath = "";

        /// <summary>
        /// CE设备交互类
        /// </summary>
        public static iFlowTask IFowTask = new iFlowTask();

        /// <summary>
        /// 软件记算的大地坐标文件输出目录
        /// </summary>
        public static string GeoPathDirectoy = "";


        /// <summary>
        /// 黄海85高程面坝体文件
        /// </summary>
        public static string DefaultDamPath = "";

        /// <summary>
        /// 本软件用到的船型 路径
        /// </summary>
        public static string DefaultShipFile = "";

        /// <summary>
        /// 椭球文件 路径
        /// </summary>
        public static string EllipseFilePath = "";

        /// <summary>
        /// PR视频数据路径
        /// </summary>
        public static string CurrentData = "";

        /// <summary>
        /// 当前工程所在目录
        /// </summary>
        public static string CurProjectPath = "";

        /// <summary>
        /// DSP缓存目录
        /// </summary>
        public static string DSPCachePath = "";

        /// <summary>
        /// FPGA缓存目录
        /// </summary>
        public static string FPGACachePath = "";

        /// <summary>
        /// 当前选择的坐标系
        /// </summary>
        public static HiMaxCoord CurrentCoord = new HiMaxCoord();
        /// <summary>
        /// 显示项管理器
        /// </summary>
        public static WindowManager Windows = new WindowManager();

        /// <summary>
        /// 命令控制 只支持基本命令无需回调
        /// </summary>
        public static iFlowSendCMD SendCMD = new iFlowSendCMD();
        /// <summary>
        /// Prefix of each "CODE=value" parameter command GetCMD builds, and the value sent for a
        /// parameter left at its initial value (the device then keeps its own). Both are empty:
        /// a command goes out as plain "CODE=value".
        /// </summary>
        public const string WM_COPYDATA_PARAM = "";
        public const string WM_COPYDATA_NULLVALUE = "";
        /// <summary>
        /// 用户系统业务选项
        /// </summary>
        public static BusiOptionSet USysBusiOption = new BusiOptionSet();

        /// <summary>
        /// 发送的自定义指令
        /// </summary>
        public static string CustomCMD = "";
        /// <summary>
        /// 校准状态，0-正在校准 1-完成校准
        /// </summary>
        public static bool PoseCheck;

        public static string PgmPath;

        /// <summary>
        /// 当前处于哪个步骤
        /// </summary>
        public static int CalibrationIndex;
        /// <summary>
        /// 当前显示配置
        /// </summary>
        public static DisplayConfig CurrentDispalyConfig;


        /// <summary>
        /// 颠船数据当前右边ping容量
        /// </summary>
        public static int PingNum;
        /// <summary>
        /// 颠船数据最少2圈最大180(5min,ADCP频率0.5Hz)，连接0.5Hz,主机1-106Hz
        /// </summary>
        public static int DS_PingMinNum;

        /// <summary>
        /// 颠船数据最多2圈最大180(5min,ADCP 频率0.5Hz)，连接0.5Hz,主机1 - 106Hz
        /// </summary>
        public static int DS_PingMaxNum;
        /// <summary>
        /// 数据存储最大容量（ADCP最大频率为1.06Hz，时长5min，连续Ping）
        /// </summary>
        public static int TotalByteMaxLength = 28080000;
        /// <summary>
        /// 颠船最大ping数
        /// </summary>
        public static int MaxPingNum = 3600;

        /// <summary>
        /// 0软件导出，1默认文件导出
        /// </summary>
        public static int PDType;
        /// <summary>
        /// 默认导出文件路径
        /// </summary>
        public static string PDDataPath = "";
        /// <summary>
        /// 是否启用某一类修正False=启用
        /// </summary>
        public static bool FrameSelect;
        /// <summary>
        /// 是否切换工程False=未切换
        /// </summary>
        public static bool ChangeProject;
        /// <summary>
        /// 快速打开工程 0 没有点 1已经打开一个工程  2已经关闭一个工程
        /// </summary>
        public static int QuickProjectFlag;

        /// <summary>
        /// 垂直方向上FlowCheck是否启用
        /// </summary>
        public static bool IsFVertical;

        /// <summary>
        /// 固定垂线
        /// </summary>
        public static bool IsFixedSection = false;

        /// <summary>
        /// 固定的垂线
        /// </summary>
        public static DataTable dataTableSection;

        /// <summary>
        /// 固定垂线计数
        /// </summary>
        public static int sectionNum = 1;

        /// <summary>
        /// 固定垂线提示
        /// </summary>
        public static bool sectionTip = true;

        /// <summary>
        /// 设备序列号
        /// </summary>
        public static string SerialNum;
        /// <summary>
        /// 发包频率
        /// </summary>
        public static string Frequency;
        /// <summary>
        /// DSP固件版本
        /// </summary>
        public static string DSPSoftVersion;
        /// <summary>
        /// FPGA固件版本
        /// </summary>
        public static string FPGASoftVersion;

        /// <summary>
        /// 当前通讯设备 串口设备COMDevice
        /// </summary>
        public static object Device;
        /// <summary>
        /// 当前命令
        /// </summary>
        public static string CurCommd = "";
        /// <summary>
        /// 不支持的命令
        /// </summary>
        public static List<string> BadCommdList = new List<string>();

        /// <summary>
        /// 工作模式：单体机1200、双拼机3000、双拼机600、Q3000
        /// </summary>
        public static iFlowWorkMode WorkMode = iFlowWorkMode.RP1200;
        /// <summary>
        /// 上一次的边际系数
        /// </summary>
        public static int LastEdgeValue;
        /// <summary>
        /// 是否由系统内操作 确保0为非系统变更 1S为动态截止距离 2水边距离 3边界水深 4边际系数，用于设置后默认记录再更改
        /// </summary>
        public static int SetEdgeFlag;
        /// <summary>
        /// 当前Ping序列
        /// </summary>
        public static int CurPing;
        /// <summary>
        /// 当前水位,左右岸水位
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public static float[] curWaterLevel = new float[2];
        /// <summary>
        /// 每个ensemble获取时间
        /// </summary>
        public static int Duration = 30;

        /// <summary>
        /// PD6产品计算的流量 0--整体计算， 1--分段计算计算
        /// </summary>
        public static int DischargeMethod = 1;

        /// <summary>
        /// 垂线流速测量时删除的垂线数目
        /// </summary>
        public static float[] VerticalAlpha = new float[] { 0.707f, 0.707f };

        /// <summary>
        /// 流量测验的边界深度
        /// </summary>
        public static float[] EdgeDepth = new float[2];
        /// <summary>
        /// 线文件导入存储的Ensemble数据
        /// </summary>
        public static string LineResultData = "";
        /// <summary>
        /// 处理好的数据缓存起来，Ping最大数量为 MaxPingNum
        /// </summary>
        public static IntPtr baseParaptr;
        /// <summary>
        /// 水流数据部分
        /// </summary>
        public static IntPtr waterParaptr;
        /// <summary>
        /// 船速数据
        /// </summary>
        public static IntPtr boatParaptr;
        /// <summary>
        /// 流量数据
        /// </summary>
        public static IntPtr flowParaptr;

        /// <summary>
        /// 基本数据结构体大小
        /// </summary>
        public static int baseParaSize;
        /// <summary>
        /// 水流数据结构体大小
        /// </summary>
        public static int waterParaSize;
        /// <summary>
        /// 船速数据结构体大小
        /// </summary>
        public static int boatParaSize;
        /// <summary>
        /// 流量结构体大小
        /// </summary>
        public static int flowParaSize;

        /// <summary>
        /// PR通讯显示的时间，没有与校准直接关系
        /// </summary>
        public static DateTime TFDatetime;

        /// <summary>
        /// U盘导出
        /// </summary>
        public static bool IsUDiskOrigin;
        /// <summary>
        /// U盘导出GEO结果
        /// </summary>
        public static bool IsUDiskResult;
        /// <summary>
        /// 保存Origin类型
        /// </summary>
        public static int SaveResultOrigin = 2;

        /// <summary>
        /// 测流模式 False表示测深 True表示测流
        /// </summary>
        public static bool IsQFlow;


        /// <summary>
        /// 固件升级数据
        /// </summary>
        public static byte[] UpdateFileBytes = new byte[] { };


        /// <summary>
        /// 输出磁偏角
        /// </summary>
        public static float Heading;

        /// <summary>
        /// GPGGA对象
        /// </summary>
        public static GPGGA GPGGA;

        public static int PinIndex;
        /// <summary>
        /// 设备状态 0-未准备 1-已准备 2-准备百分比 3-正在测大回 4-正在测流
        /// </summary>
        public static int DeviceState;
        /// <summary>
        /// 以.MMT.CCommd.txt读取XX.MMT时可执行的固定指令
        /// </summary>
        public static List<string> MMTFixedCommd = new List<string>();

        /// <summary>
        /// 以.MMT.UCCommd.txt读取XX.MMT时可执行的可变指令
        /// </summary>
        public static List<string> MMTUCommd = new List<string>();

        /// <summary>
        /// 1选择成果日期 2选择校准内容 用于区分大回和流量校准
        /// </summary>
        public static int ApplyType = 1;

        /// <summary>
        /// 当前软件类型
        /// </summary>
        public static iFlowType SoftwareType = iFlowType.Unknow;
        /// <summary>
        /// 当前监测模式
        /// </summary>
        public static iFlowTypeDsg iFlowTypeDsg = iFlowTypeDsg.iFlow;

        public static bool IsPD0Transfer;

        /// <summary>
        /// 通知外部界面当前选择的线，为空表示当前选择的项不存于线
        /// </summary>
        public static Action<string> OnCheckedLineName;

        private static string curOperaLineNam = "";
        /// <summary>
        /// 当前选择的线名 
        /// </summary>
        public static string IsSelectLineName
        {
            // The getter is private, so outside code can only set the selected line name and has
            // to learn it through OnCheckedLineName.
            private get { return curOperaLineNam; }
            set
            {
                // Unlike CurrentProjectPath, the notification is sent on every assignment, even
                // when the value is unchanged, so setting the same line again still refreshes
                // listeners.
                if (curOperaLineNam != value)
                {
                    curOperaLineNam = value;
                }
                OnCheckedLineName?.Invoke(curOperaLineNam);
            }
        }
        /// <summary>
        /// 指南针是否调零，False未调零，True已调零
        /// </summary>
        public static bool CompassIsZero;

        /// <summary>
        /// 获取工程文件对应的坝体文件
        /// </summary>
        /// <param name="projectRoot"></param>
        /// <returns></returns>
        public static string GetProjectDamPath(string projectRoot)
        {
            return GetProjectDamPath(projectRoot, "");
        }
        /// <summary>
        /// 获取工程文件对应的坝体文件
        /// </summary>
        /// <param name="projectRoot">工程文件路径</param>
        /// <param name="damName">坝体文件名称</param>
        /// <returns></returns>
        public static string GetProjectDamPath(string projectRoot, string damName)
        {
            string geoPath;
            string damPath;

            // Every failure path returns "" and never null, so callers can test with
            // string.IsNullOrEmpty.
            if (string.IsNullOrWhiteSpace(projectRoot))
            {
                return "";
            }
            if (!Directory.Exists(projectRoot))
            {
                return "";
            }

            // geoPath already ends with a backslash, so paths built from it below contain a
            // doubled separator (for example "Geo File\\\\x.dam"); Windows path handling tolerates
            // this.
            geoPath = projectRoot + "\\Geo File\\";
            // 安卓工程则先复制坝体文件到GEO文件夹
            if (File.Exists(projectRoot + "\\Android.prj"))
            {
                // Must run before the Directory.Exists check below, because the copy may create
                // the Geo File folder; with the order swapped, a mobile-device project opened for
                // the first time would return "".
                CopyAndroidProjectDamToGeoData(projectRoot, geoPath);
            }
            if (!Directory.Exists(geoPath))
            {
                return "";
            }

            // 指定了坝体文件名称且文件存在则直接返回
            if (!string.IsNullOrWhiteSpace(damName))
            {
                // A named dam file wins over the newest one, but if it is missing the method falls
                // through to the newest-file search instead of failing.
                damPath = geoPath + "\\" + damName + ".dam";
                if (File.Exists(damPath))
                {
                    return damPath;
                }
            }

            // 在GEO文件夹中查找最新的坝体文件
            FileInfo[] info = new DirectoryInfo(geoPath).GetFiles("*.dam");
            // An empty Geo File folder yields "" rather than an exception, matching the other
            // not-found cases.
            if (info.Length == 0)
            {
                return "";
            }
            // Sorts newest first by LastWriteTime, so info[0] is the most recently written .dam
            // file; when two files share a timestamp, which of them wins is not defined.
            Array.Sort(info, delegate (FileInfo f1, FileInfo f2) { return f2.LastWriteTime.CompareTo(f1.LastWriteTime); });
            return info[0].FullName;
        }

        private static void CopyAndroidProjectDamToGeoData(object projectRoot, object geoPath)
        {
            // Only the project root itself is searched, not subfolders; with no .dam file there
            // nothing is copied and no Geo File folder is created.
            var info = new DirectoryInfo((string)projectRoot).GetFiles("*.dam");
            if (info.Length == 0) return;
            Array.Sort(info, delegate (FileInfo f1, FileInfo f2) { return f2.LastWriteTime.CompareTo(f1.LastWriteTime); });

            // The copy keeps the source file name, so a later newer file with a different name is
            // copied alongside the old one instead of replacing it.
            string fileName = (string)geoPath + "\\" + info[0].Name;

            //first time copy it
            if (!Directory.Exists((string)geoPath))
            {
                // A freshly created folder cannot hold the target file, so the date comparison is
                // skipped and the copy always happens.
                Directory.CreateDirectory((string)geoPath);
            }
            else
            {
                FileInfo file = new FileInfo(fileName);
                // Copies only when the target is absent or older than the source; equal timestamps
                // count as already up to date, so repeated calls do not rewrite the file.
                if (file.Exists && file.LastWriteTime >= info[0].LastWriteTime)
                {
                    return;
                }
            }

            // overwrite is true because an older copy with the same name may exist in Geo File.
            File.Copy(info[0].FullName, fileName, true);
        }
    }
}
