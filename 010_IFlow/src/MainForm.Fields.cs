using System;
using System.Collections.Generic;
using System.Threading;
using DeviceDriver;
using DeviceDriver.GpsDriver;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceDriver;
using HCollector.DataSturct;
using ResourceLibrary.Common;

namespace IFlow
{
    // Fields of the form that its members use but neither copy declares; types as the members assign and read them.
    public partial class MainForm
    {
        // devices (set from the device container on connect)
        private QuadatiaIFlow iflowDevice;
        private IFlowDevice iflowComSetting;
        private QuadatiaIFlow_Server adcpNetDevice;
        private QuadatiaGpsEx gnssDevice;
        private QuadatiaSounder sounderDevice;
        private QuadatiaCompass mruDevice;

        // sounder depths and their qualities, paired by index (SounderDevice_OnData, GetSounderDepthEffectValue)
        private List<double> depthList = new List<double>();
        private List<byte> quality = new List<byte>();
        private List<HeadingInfo> headingBuffer = new List<HeadingInfo>();
        private int pingIndex;
        private int GetSatSTimes;

        // backing fields of the events of MainForm.DataEventsAndHotKeys.cs
        private SendSerialPortDatas primarySerialSender;
        private SendSerialPortDatas secondarySerialSender;
        private SendSerialPortDatas sendPd7DatasHandler;
        private SaveiFlowInfoDatas iFlowInfoSaver;
        private SaveGNSSDatas saveGnssDatasHandler;

        private FSurveyFile surveyFile;
        private FGNSSFile gnssFile;

        private System.Windows.Forms.Timer srrTimer;
        private System.Windows.Forms.Timer StopSendTimer;
        private System.Windows.Forms.Timer QFlowTimer;
        private System.Windows.Forms.Timer commCheckTimer;
        private Thread monitorPort;
        private Thread thread;
        private DateTime StopCmdSendTime;

        private RecentFile recentFile;
        private string historyFilePath { get { return projectInfo.historyFilePath; } } // the recent-projects file the project window (030) keeps
        private string[] historyFilePathArr;
        private UserInfo userInfo;

        private bool isSettingEdge;
        private bool writeKey;
        private bool IsReStop;
        private bool connectStatus;
        private bool reopenNewProjectAfterDeviceConnect;
        private bool threadKey;
        private bool pendingResetStopSend;
        private bool pendingResetStopSendValue;
        private bool isInPageSetting;
        private bool StartFlag;
        private bool NoSending;
    }
}
