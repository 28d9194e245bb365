using System.Drawing;
using System.Net;

namespace QUADATIA.TalsaTec.SounderCollection
{
    /// <summary>
    /// Settings of DFSounderParam that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class DFSounderParam
    {
        /// <summary>
        /// Start values of the settings the constructor does not set: metre units.
        /// </summary>
        private static void InitializeParam(DFSounderParam param)
        {
            // Only the two unit fields are set here. Every other field keeps its language default:
            // false, 0, null or the default struct value.
            param.Unit = Unit.Meter;
            param.DepthUnit = Unit.Meter;
        }

        public bool IsShowDepthValue;
        public bool IsAutoScale;
        public Range AmpRange;
        public Unit DepthUnit;
        public float RealSpeed;
        /// <summary>
        /// Low and high frequency are separate flags, so both or neither can be set at once.
        /// </summary>
        public bool LowFrequecy;
        public bool HighFrequecy;
        public Range Range;
        public Unit Unit;
    }

    /// <summary>
    /// Settings of DFAutoControlParam that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class DFAutoControlParam
    {
        public int AutoPowerStep;
        public int AutoGainStep;
    }

    /// <summary>
    /// Settings of DFControlStruct that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class DFControlStruct
    {
        public bool IsAutoPowerH;
        public bool IsReadOut;
        public bool IsProcessHighPulse;
        public bool IsProcessLowPulse;
        public bool IsUseGventh;
        public bool IsUseGyro;
        public bool IsUseCompass;
        public bool IsForwardID;
        public bool IsOpenPowerH;
        public bool IsOpenPowerL;
        public bool IsOpenTransducer;
        public bool IsHasHost;
        public bool IsHasScreen;
        /// <summary>
        /// Byte fields hold only 0 to 255.
        /// </summary>
        public byte ErrorValueNumL;
        public byte ErrorValueNumH;
        public float ValueGateL;
        public float ValueGateH;
        public float PercentageGateL;
        public float PercentageGateH;
        public int TransducerFreqMode;
        public int MulFreqMode;
        public int TransSource;
        public int PulsePeriodMode;
        public int PlaceNum;
        public int ChannelNum;
        public int CollectMode;
        public int ExtTriggerSource;
        public int CollectMethod;
        public bool IsUpHillAudio;
        public bool IsAutoGainTVGBL;
        public bool IsAutoThresholdL;
        public bool IsAutoPowerL;
        public bool IsAutoGainTVGBH;
        public bool IsAutoThresholdH;
        public bool CIlftTVG;
        public bool NoDrop;
        public bool AttenAdj;
        public bool PinHi;
        public bool SendOff;
        public bool Gate2Adj;
        public ChannelType Channel;
        public StorageDevice PPPMode;
        public bool AutoGainIni;
        public bool AutoPwrIni;
        /// <summary>
        /// PulseType uses the pulse type nested in DFSounderParam, while DFParams uses
        /// SounderParam.PulseModle. These are separate types, so values do not pass between them
        /// without conversion.
        /// </summary>
        public DFSounderParam.DFPulseModle PulseType;
        /// <summary>
        /// These uint fields cannot hold negative values.
        /// </summary>
        public uint TriggerFrequecy;
        public uint timeOut;
        public uint EANLevel;
        public uint EANThreshold;
        public uint SignalGate;
        public uint LevelGate0;
        public uint ThresGate0;
        public uint SigGate2;
        public uint DataRate;
        public uint SoftGain;
        public InstrumentType Instrument;
        public uint PulsePeriod;
    }

    /// <summary>
    /// Settings of PortsParam that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class PortsParam
    {
        public int DFConnectMode;
        public int DFBaudRate;
        /// <summary>
        /// The string fields start null, not empty, until assigned.
        /// </summary>
        public string DFComName;
        public bool IsSoundVelocityEnable;
        public int SoundVelocityPort;
        public string SoundVelType;
        public string SounderPortA;
        public string SounderPortB;
        public int SounderBaudRate;
        public bool UseUSV;
        public string UsvIP;
        public PortType PortType;
        public string ActualSVPFullFile;
    }

    /// <summary>
    /// Settings of ShowParam that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class ShowParam
    {
        /// <summary>
        /// Color fields start as Color.Empty, whose alpha is 0.
        /// </summary>
        public Color WaterColor;
        public bool IsShowWater;
        public Color BottomColor;
        public bool IsShowBottom;
        public Color AltitudeColor;
        public bool IsAltitude;
        public Color ScaleColor;
        public bool IsShowScale;
        public Color MarkColor;
        public bool IsShowMark;
        public bool Is3DShow;
        public double SeMin;
        public Color validWaveColor;
        /// <summary>
        /// LocationOfForm starts at (0, 0).
        /// </summary>
        public Point LocationOfForm;
        public bool TD_Enable;
        public Color BaseLineColor;
        public bool TD_CycleCheck;
        public bool TD_AutoStart;
        public Color BackColor_WH;
        public int TD_MaxFileSize;
        public Color BackColor_BK;
        /// <summary>
        /// TD_FilePath is null until assigned.
        /// </summary>
        public string TD_FilePath;
        public int ReducePoint;
        public double TD_RecTimer;
    }

    /// <summary>
    /// Settings of ColorScheme that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class ColorScheme
    {
        public ColorScheme.ColorMode ColorMode_;
        /// <summary>
        /// These arrays are allocated on every construction, so a fresh instance never has them
        /// null. Scheme1 and CurveQuality hold 12 entries and Scheme2 and SounderQuality 5. Every
        /// entry starts as default(Color), which is Color.Empty.
        /// </summary>
        public Color[] Scheme1 = new Color[12];
        public Color[] Scheme2 = new Color[5];
        public int MainColor;
        public Color[] CurveQuality = new Color[12];
        public Color[] SounderQuality = new Color[5];
    }

    /// <summary>
    /// Settings of SounderParam that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class SounderParam
    {
        public double Velocity;
        public int H_Power;
        public int H_Gain;
        public double H_Threshold;
        public double L_Threshold;
        public int L_Power;
        public int L_Gain;
        public SounderModle Model;
        public double FftRate;
        public bool IsAutoPulse;
        public Range RangeMain;
        public Unit Unit;
        public Range RangeSub;
        public double BlankingDepth;
        public double GateWidth;
        public int Format;
        public int Mode;
        public Range EchoRange;
        public int ColorLevel;
        public double BottomTraceHeight;
        public int SounderGain1;
        public int SounderGain2;
        public int SounderGain3;
        public int SounderGain4;
        public int ThresholdOut;
        public int SingleScope;
        public Range ColorRange;
        public double Absorption;
        public bool IsVolScope;
        public int BottomPauseMultiple;
        public int BottomPauseValue;
    }

    /// <summary>
    /// Settings of AutoControlParam that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class AutoControlParam
    {
        public int AutoSpeed;
        public int AutoRange;
        public int AutoStep;
        public int AutoGainLv;
        public int AutoPowerLv;
        public int AutoThresholdLv;
    }

    /// <summary>
    /// Settings of DFParams that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class DFParams
    {
        public int GainIdenCycle;
        public int PresentationIdenCycle;
        public int GainConfirmIntervalTime;
        public int DelayChangePulse;
        public int NeglectNum;
        public int GainMaxL;
        public int GainMinL;
        public int GainMaxH;
        public int GainMinH;
        public int GainStep;
        /// <summary>
        /// These two fields are typed SounderParam.PulseModle, unlike the int cycle and gain fields
        /// around them.
        /// </summary>
        public SounderParam.PulseModle PulseIdenCycle;
        public SounderParam.PulseModle PulseModeH;
        public int GainH;
        public int GainL;
        public int RangeH;
        public int RangeL;
        public bool IsAutoGainH;
        public int AutoGainHLv;
        public int AutoPowerHLv;
        public bool IsAutoThresholdH;
        public int AutoThresholdHLv;
        public int AutoGainHLvRange1;
        public int AutoGainHLvRange2;
        public int AutoGainHLvRange3;
        public int AutoGainHLvRange4;
        public int DFPulseWidth;
        public bool IsAutoGainL;
        public int AutoGainLLv;
        public int AutoPowerLLv;
        public bool IsAutoThresholdL;
        public int AutoThresholdLLv;
        public int AutoGainLLvRange1;
        public int AutoGainLLvRange2;
        public int AutoGainLLvRange3;
        public int AutoGainLLvRange4;
        public int DFPulseWidthR;
    }

    /// <summary>
    /// Settings of MarkParam that the configuration file sections (SounderConfig) read and write.
    /// </summary>
    public partial class MarkParam
    {
        /// <summary>
        /// ChooseMethods and Method are short, limited to -32768 to 32767.
        /// </summary>
        public short ChooseMethods;
        public bool IsKeepSaveOpenAutoLine;
        public bool IsShowMarkPosition;
        public bool IsShowMarkNumber;
        public string MarkText;
        public bool IsOpenAutoLine;
        public short Method;
        public int Mark;
        public string MarkContextA;
        public string MarkContextB;
        public Color MarkForeColorA;
        public Color MarkForeColorB;
        public string MarkFace;
        public Color MarkBackColorA;
        public Color MarkBackColorB;
        public float MarkFontSize;
    }

}
