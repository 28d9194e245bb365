/*
 * Holds the state of one measurement task: the unit type, the reference frame, survey and project
 * status, serial settings for the devices, descriptive site and instrument records, configuration
 * text and offsets. Setting Unittype or SurveyStatus runs the handlers of its event. Reading
 * CurRefer returns ParaSet.Reference cast to the reference type; setting it only passes the value
 * to OnCurReferChange handlers and stores nothing. The event accessors add and remove handlers
 * with a compare-exchange retry loop, so handlers added or removed at the same moment on different
 * threads are not lost. The constructor creates every nested settings object and gives its text
 * fields empty-string or "0" defaults.
 */
using HCollector;
using HCollector.DataSturct;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace FCollector.Functions
{
    public partial class iFlowTask
    {

        /// <summary>
        /// Backing delegate for OnUnitTypeChange; it is null while no handler is attached. The
        /// Unittype setter calls it with no arguments, so a handler has to read Unittype itself to
        /// learn the new value.
        /// </summary>
        private Action unitTypeChanged;
        /// <summary>
        /// Backing field for Unittype. The constructor writes it directly as Metric, so no
        /// unit-type event is raised during construction.
        /// </summary>
        private UnitType unittype;
        /// <summary>
        /// 测量单位制与参考系
        /// </summary>
        public UnitSystem CurUnit;
        /// <summary>
        ///  测量参考系
        /// </summary>
        private Action<FCollector.DataStruct.ReferType> curReferChanged;
        /// <summary>
        /// Backing field for SurveyStatus; it holds the enum's default value until the property is
        /// first set.
        /// </summary>
        private SurveyStatusType surveyStatus;
        /// <summary>
        /// Handlers attached through OnSurveyStatusChange; the SurveyStatus setter passes them the
        /// new status.
        /// </summary>
        private Action<SurveyStatusType> surveyStatusChanged;
        /// <summary>
        /// Backing field for ProjectStatus, which has no change event.
        /// </summary>
        private ProjectStatusType projectStatus;
  

        public event Action OnUnitTypeChange
        {
            add
            {
                // Delegates are immutable, so this snapshot cannot change under the loop; only the
                // field itself can be replaced by another thread.
                Action handler = this.unitTypeChanged;
                Action expected;
                do
                {
                    expected = handler;
                    Action action = expected + value;
                    // The swap succeeds only if the field still holds the snapshot. Otherwise
                    // CompareExchange returns the newer value, which becomes the next snapshot,
                    // and the combine is retried on it.
                    handler = Interlocked.CompareExchange<Action>(ref this.unitTypeChanged, action, expected);
                }
                while (handler != expected);
            }
            remove
            {
                Action expected;
                Action current = this.unitTypeChanged;
                do
                {
                    expected = current;
                    // Delegate.Remove drops the last occurrence of the handler. If the handler is
                    // not attached, the list is returned unchanged; removing the only handler
                    // gives null, which the property setters test for.
                    Action action = (Action)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange<Action>(ref this.unitTypeChanged, action, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// The setter raises the event on every assignment, even when the value does not change.
        /// Handlers run synchronously on the thread that performs the assignment.
        /// </summary>
        public SurveyStatusType SurveyStatus
        {

            get
            {
                return this.surveyStatus;
            }
            set
            {
                this.surveyStatus = value;
                // Copying the field to a local before the null test means a handler removed on
                // another thread between the test and the call cannot leave a null to invoke.
                Action<SurveyStatusType> action = this.surveyStatusChanged;
                if (action != null)
                {
                    action(this.surveyStatus);
                }
            }
        }
        public event Action<SurveyStatusType> OnSurveyStatusChange
        {
            add
            {
                Action<SurveyStatusType> action = this.surveyStatusChanged;
                Action<SurveyStatusType> action2;
                do
                {
                    action2 = action;
                    // Same retry pattern as OnUnitTypeChange, written with Delegate.Combine
                    // instead of the + operator.
                    Action<SurveyStatusType> value2 = (Action<SurveyStatusType>)Delegate.Combine(action2, value);
                    action = Interlocked.CompareExchange<Action<SurveyStatusType>>(ref this.surveyStatusChanged, value2, action2);
                }
                while (action != action2);
            }
            remove
            {
                Action<SurveyStatusType> action = this.surveyStatusChanged;
                Action<SurveyStatusType> action2;
                do
                {
                    action2 = action;
                    Action<SurveyStatusType> value2 = (Action<SurveyStatusType>)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange<Action<SurveyStatusType>>(ref this.surveyStatusChanged, value2, action2);
                }
                while (action != action2);
            }
        }


        /// <summary>
        /// A plain stored value with no notification; the constructor sets it to NewProject through
        /// this setter.
        /// </summary>
        public ProjectStatusType ProjectStatus
        {
            get
            {
                return projectStatus;
            }
            set
            {
                projectStatus = value;
            }
        }

        public UnitType Unittype
        {

            get
            {
                return this.unittype;
            }
            set
            {
                this.unittype = value;
                // The local copy guards against a concurrent removal, as in the SurveyStatus
                // setter.
                Action action = this.unitTypeChanged;
                if (action != null)
                {
                    action();
                }
            }
        }
        /// <summary>
        /// 当前参考系
        /// </summary>
        public FCollector.DataStruct.ReferType CurRefer
        {

            get
            {
                // The value is read from ParaSet each time, so the getter depends on ParaSet
                // having been created, which the constructor does.
                return (FCollector.DataStruct.ReferType)this.ParaSet.Reference;
            }
            set
            {
                // The setter stores nothing. With no subscribers the assigned value is dropped,
                // and later reads still return ParaSet.Reference.
                if (this.curReferChanged != null)
                {
                    this.curReferChanged(value);
                }
            }
        }

        /// <summary>
        /// 当前参考系
        /// </summary>
        public event Action<FCollector.DataStruct.ReferType> OnCurReferChange
        {
            add
            {
                Action<FCollector.DataStruct.ReferType> action = this.curReferChanged;
                Action<FCollector.DataStruct.ReferType> action2;
                do
                {
                    action2 = action;
                    Action<FCollector.DataStruct.ReferType> value2 = (Action<FCollector.DataStruct.ReferType>)Delegate.Combine(action2, value);
                    // Same compare-exchange retry as the other add accessors, here for the
                    // reference-frame handlers.
                    action = Interlocked.CompareExchange<Action<FCollector.DataStruct.ReferType>>(ref this.curReferChanged, value2, action2);
                }
                while (action != action2);
            }
            remove
            {
                Action<FCollector.DataStruct.ReferType> action = this.curReferChanged;
                Action<FCollector.DataStruct.ReferType> action2;
                do
                {
                    action2 = action;
                    // Removal follows the same retry loop; detaching the last handler leaves the
                    // field null, so later CurRefer assignments do nothing.
                    Action<FCollector.DataStruct.ReferType> value2 = (Action<FCollector.DataStruct.ReferType>)Delegate.Remove(action2, value);
                    action = Interlocked.CompareExchange<Action<FCollector.DataStruct.ReferType>>(ref this.curReferChanged, value2, action2);
                }
                while (action != action2);
            }
        }

  
        public Description projectInfo;

        public FCollector.DataStruct.IFlowDevice iFlowDevice;

        public SerialPort devicePort;

        public GpsDevice GNSSSetting;

        public PRHDevice MRUSeting;

        public SounderDevice SounderSetting;

        public bool GNSSEnable;

        public bool MRUEnable;

        public bool DepthEnable;

        /// <summary>
        /// Not set in the constructor, so it starts at 0.
        /// </summary>
        public int HaiDaDepthType;

        public SounderMessageType SounderType;

        public FCollector.DataStruct.MeasureSiteInfo measureSiteInfo;

        public FCollector.DataStruct.MeasureEnvironment measureEnvironment;

        public FCollector.DataStruct.Extra extra;

        public FCollector.DataStruct.MeasureInstrument measureInstrument;

        public FCollector.DataStruct.MEASystemConfig meaSystemConfig;

        public FCollector.DataStruct.MEAShoreSideConfig meaShoreSideConfig;

        public FCollector.DataStruct.MEAFlowConfig meaFlowConfig;

        public FCollector.DataStruct.MEAScreenConfig meaScreenConfig;

        public FCollector.DataStruct.MEAIntensity meaIntensity;

        /// <summary>
        /// The constructor sets it to 1 rather than leaving it at 0.
        /// </summary>
        public int EstimateValue;

        public CoordSystem ProjectCoord;

        public NormalBoat BoatShape;

        public FCollector.DataStruct.MeasureProjectInfo measureProjectInfo;

        public FCollector.DataStruct.ParaSet ParaSet;

        public FCollector.DataStruct.DataFileParam PD0FileSet;

        /// <summary>
        /// 是否自定义声线修正矩阵
        /// </summary>
        public bool CustMtx;

        /// <summary>
        /// 声线修正矩阵是否改变
        /// </summary>
        public bool MtxChange;

        public FCollector.DataStruct.SysPara SysPara;

        /// <summary>
        /// The constructor allocates this with 16 elements, all zero.
        /// </summary>
        public float[] Trans_Matrix_Low;

        /// <summary>
        /// Not set in the constructor, so it starts at 0.
        /// </summary>
        public int PlayBackPing;

        public FCollector.DataStruct.GPSPositionOffset Offset;

        public float OffsetZ;

        public float EAAngle;

        public string PgmVersion;

        public FCollector.DataStruct.Closedloop Closedloop;

        public bool IsAuto;

        /// <summary>
        /// Starts as an empty list, not null, so it can be added to without a null check.
        /// </summary>
        public List<float> SounderDepth;

        public List<float> SounderRange;

        /// <summary>
        /// All nested settings objects are created first. The long block after them then writes
        /// default values into their members.
        /// </summary>
        public iFlowTask()
        {
            projectInfo = new Description();
            iFlowDevice = new FCollector.DataStruct.IFlowDevice();
            devicePort = new SerialPort();
            GNSSSetting = new HCollector.DataSturct.GpsDevice();
            MRUSeting = new HCollector.DataSturct.PRHDevice();
            SounderSetting = new HCollector.DataSturct.SounderDevice();
            // The sounder message type starts as ASCII_EP; the other device choices keep their
            // types' own defaults.
            SounderType = SounderMessageType.ASCII_EP;

            measureSiteInfo = new FCollector.DataStruct.MeasureSiteInfo();
            measureEnvironment = new FCollector.DataStruct.MeasureEnvironment();
            extra = new FCollector.DataStruct.Extra();

            measureInstrument = new FCollector.DataStruct.MeasureInstrument();

            meaSystemConfig = new FCollector.DataStruct.MEASystemConfig();
            meaShoreSideConfig = new FCollector.DataStruct.MEAShoreSideConfig();
            meaFlowConfig = new FCollector.DataStruct.MEAFlowConfig();
            meaScreenConfig = new FCollector.DataStruct.MEAScreenConfig();
            meaIntensity = new FCollector.DataStruct.MEAIntensity();
            EstimateValue = 1;
            ProjectCoord = new HCollector.DataSturct.CoordSystem();
            BoatShape = new HCollector.DataSturct.NormalBoat();
            measureProjectInfo = new FCollector.DataStruct.MeasureProjectInfo();
            // ParaSet must exist before anything reads CurRefer, because that getter reads
            // ParaSet.Reference.
            ParaSet = new FCollector.DataStruct.ParaSet(true);
            PD0FileSet = new FCollector.DataStruct.DataFileParam(true);
            SysPara = new FCollector.DataStruct.SysPara(true);
            // The line parameter readers write the GPS offsets into this object, and record start
            // clones it for each new line.
            Offset = new FCollector.DataStruct.GPSPositionOffset(true);
            // Sixteen zero values; nothing in this constructor fills them.
            Trans_Matrix_Low = new float[16];
            PgmVersion = "";
            SounderDepth = new List<float>();
            // SounderRange starts empty, in the same way as SounderDepth.
            SounderRange = new List<float>(); ;
            // Assigned through the field, not the property, so no unit-type handlers are called.
            unittype = UnitType.Metric;
            CurUnit = new UnitSystem();
            // Set through the property, which has no event, so the order relative to event
            // subscription does not matter here.
            ProjectStatus = ProjectStatusType.NewProject;
            Closedloop = new FCollector.DataStruct.Closedloop();

            // All three devices default to COM1. The iFlow device uses 115200 baud, while GNSS and
            // MRU use 19200, so each must be moved to its own port before more than one is opened.
            iFlowDevice.PortName = "COM1";
            iFlowDevice.BaudRate = 115200;
            GNSSSetting.PortName = "COM1";
            GNSSSetting.BaudRate = 19200;
            MRUSeting.PortName = "COM1";
            MRUSeting.BaudRate = 19200;

            // The text fields start as empty strings rather than null, so code reading them gets
            // "" until real values are loaded.
            measureSiteInfo.BoatNum = "";

            measureSiteInfo.InstallationMethod = "";

            measureSiteInfo.City = "";

            measureSiteInfo.CompassType = "";

            measureSiteInfo.Conty = "";

            measureSiteInfo.MeasureDate = "";

            measureSiteInfo.MeasureNum = "";

            measureSiteInfo.MeasureParty = "";

            measureSiteInfo.Province = "";

            measureSiteInfo.MeasureLocation = "";

            measureSiteInfo.SiteName = "";

            measureSiteInfo.SiteNumber = "";

            measureSiteInfo.StaffNum = "";

            measureSiteInfo.Country = "";

            measureEnvironment.Weather = "";

            measureEnvironment.Wind = "";

            // Two water-level values, both zero at start.
            measureEnvironment.WaterLevel = new float[2];

            // The instrument description fields also start empty.
            measureInstrument.CompassType = "";

            measureInstrument.DepthType = "";

            measureInstrument.FirmVersion = "";

            measureInstrument.GPSType = "";

            measureInstrument.SerialNum = "";

            measureInstrument.SoftVersion = "";

            measureInstrument.SystemType = "";

            // The system configuration values are kept as text; all of them start as "" except the
            // three offset and heading fields further down.
            meaSystemConfig.ADCPDepth = "";

            meaSystemConfig.CompassOffSet = "";

            meaSystemConfig.Coordinate = "";

            meaSystemConfig.Declination = "";

            meaSystemConfig.DepthMeter = "";

            meaSystemConfig.DepthOffset = "";

            meaSystemConfig.DepthRatio = "";

            meaSystemConfig.EComFlag = "";

            meaSystemConfig.ExterHeading = "";

            meaSystemConfig.GPSMethod = "";

            meaSystemConfig.GPSTimeDelay = "";

            meaSystemConfig.NorthDirect = "";

            meaSystemConfig.Reference = "";

            meaSystemConfig.Salinity = "";

            meaSystemConfig.SoundCorrect = "";

            meaSystemConfig.SoundVelocity = "";

            meaSystemConfig.BlindZoneDistance = "";

            meaSystemConfig.CeilNum = "";

            meaSystemConfig.CeilSize = "";

            meaSystemConfig.FuzzySpeed = "";

            meaSystemConfig.NumberOfWaterPulses = "";

            meaSystemConfig.NumberOfGroundPulses = "";

            meaSystemConfig.FifthBeamNumber = "";

            // X_Offset, Y_Offset and EAheading start as the text "0", unlike the empty strings
            // around them.
            meaSystemConfig.X_Offset = "0";

            meaSystemConfig.Y_Offset = "0";

            meaSystemConfig.EAheading = "0";

            // The shore-side settings all start as empty strings.
            meaShoreSideConfig.LeftDistance = "";

            meaShoreSideConfig.LeftType = "";

            meaShoreSideConfig.RightDistance = "";

            meaShoreSideConfig.RightType = "";

            meaShoreSideConfig.SidePingNumbers = "";

            meaShoreSideConfig.StartSide = "";

            // The flow extrapolation settings all start as empty strings.
            meaFlowConfig.BtmDelNum = "";

            meaFlowConfig.BtmMethod = "";

            meaFlowConfig.PowerBtm = "";

            meaFlowConfig.PowerTop = "";

            meaFlowConfig.ProjAngel = "";

            meaFlowConfig.SectArea = "";

            meaFlowConfig.TopDelNum = "";

            meaFlowConfig.TopMethod = "";

            // The screen filter settings start as text, except Compensation and WaterDepthSmooth
            // below.
            meaScreenConfig.Bottom3Beams = "";

            meaScreenConfig.BottomError = "";

            meaScreenConfig.BottomLineType = "";

            meaScreenConfig.BottomUp = "";

            meaScreenConfig.BtmFltrDep = "";

            meaScreenConfig.DepthFliter = "";

            meaScreenConfig.FishStr = "";

            meaScreenConfig.IsEstimate = "";

            meaScreenConfig.Water3Beams = "";

            meaScreenConfig.WaterError = "";

            meaScreenConfig.WaterUp = "";

            meaScreenConfig.WeighDepth = "";

            // Compensation and WaterDepthSmooth are numeric: they start as 1 and 0, respectively.
            meaScreenConfig.Compensation = 1;

            meaScreenConfig.WaterDepthSmooth = 0;

            // The intensity settings start as empty strings.
            meaIntensity.Absorbcoeff = "";

            meaIntensity.Backscatter = "";

            meaIntensity.Intenscale = "";

            meaIntensity.NearZone = "";

            // The project file path starts empty, so there is no path until one is assigned.
            measureProjectInfo.FilePath = "";
        }
    }

}
