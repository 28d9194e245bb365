namespace iHCollector.DataStruct
{
    /// <summary>
    /// The instrument settings under the names the parameter form uses. Each names one command of
    /// the set: the form writes the command text ("Ens 20", "Bld 50", ...) here and reads the
    /// loaded value back from the ini_ field of the same command.
    /// </summary>
    public partial class iHFlowCommand
    {
        /// <summary>
        /// Defaults of the flow-zero, parameter-save, result-save and origin-save commands.
        /// </summary>
        public string ini_LV = "";
        public string ini_FR = "";
        public string ini_MN = "";
        public string ini_FN = "";

        /// <summary>
        /// Each alias reads and writes the command field itself, so the form and the command set
        /// share one store, and Clone copies these through the fields.
        /// </summary>
        public string CellCount { get { return WN; } set { WN = value; } }
        public string BlindRange { get { return WF; } set { WF = value; } }
        public string ImpulseNumToWater { get { return WP; } set { WP = value; } }
        public string CellSize { get { return WS; } set { WS = value; } }
        public string FuzzySpeed { get { return WV; } set { WV = value; } }
        public string TimePing { get { return TP; } set { TP = value; } }
        public string TimeEnsemble { get { return TE; } set { TE = value; } }
        public string VerticalPing { get { return VP; } set { VP = value; } }
        public string ImpulseNumToEarth { get { return BP; } set { BP = value; } }
        public string ADCPDepth { get { return IE; } set { IE = value; } }
        public string Bank { get { return IB; } set { IB = value; } }
        public string SoundSpeed { get { return EC; } set { EC = value; } }
        public string Salinity { get { return ES; } set { ES = value; } }
        public string Temperature { get { return ET; } set { ET = value; } }
        public string Pitch { get { return EP; } set { EP = value; } }
        public string Roll { get { return ER; } set { ER = value; } }
        public string TransducerDepth { get { return ED; } set { ED = value; } }
        public string VelocityType { get { return EX; } set { EX = value; } }
        public string DataFormat { get { return PD; } set { PD = value; } }
        public string PingNumMax { get { return IF; } set { IF = value; } }
        public string StartTime { get { return TF; } set { TF = value; } }
        public string OpenMode { get { return CL; } set { CL = value; } }
        public string FlowCalculate { get { return IO; } set { IO = value; } }
        /// <summary>
        /// The sensor-source command ("EZ" and seven flags); xStr is its loaded default.
        /// </summary>
        public string SendCMD1 { get { return EZ; } set { EZ = value; } }
        /// <summary>
        /// xStr stands for ini_EZ, the loaded default, not EZ; writing it changes the default, not
        /// the command that is sent.
        /// </summary>
        public string xStr { get { return ini_EZ; } set { ini_EZ = value; } }

        /// <summary>
        /// These four have no command field behind them and start as "" so the form can read them
        /// before anything is set.
        /// </summary>
        public string FlowZero { get; set; } = "";
        public string SaveParam { get; set; } = "";
        public string MsMzNum { get; set; } = "";
        public string OriginSave { get; set; } = "";

        /// <summary>
        /// Velocity method, its coefficients and the cell range, as set by the velocity form.
        /// </summary>
        public string Method { get; private set; } = "";
        /// <summary>
        /// The setters are private: outside code changes Method, Coeff and Cell only through
        /// SetMethod, SetCoeff and SetCell.
        /// </summary>
        public string Coeff { get; private set; } = "";
        public string Cell { get; private set; } = "";

        public void SetMethod(string method) { Method = method; }
        public void SetCoeff(string coeff) { Coeff = coeff; }
        public void SetCell(string cell) { Cell = cell; }

        /// <summary>
        /// GNSS receiver settings, kept per serial-port section of the configuration file.
        /// </summary>
        public string Code { get; set; }
        public string MaxPDOP { get; set; }
        public string Mode { get; set; }
        public string CodeEpochInterval { get; set; }
        public string Residual_Rtk { get; set; }
        public string Interval { get; set; }
        public string PositionEpochInterval { get; set; }
        public string Residual_Network { get; set; }
        public string Sensitivity { get; set; }
        public string BubbleType { get; set; }
        public string MaxAccuracy { get; set; }
        public string MinEffecSats { get; set; }
        public string ReceiverElevationCutoffAngle { get; set; }
        public string MaxMinEffecSats { get; set; }
        public string GrossErrorDetection { get; set; }
        public string BubbleSensitiveArea { get; set; }
        public string MinGrossErrDetSats { get; set; }
        public string EpochInterval { get; set; }
        public string Min_Ele_Sats { get; set; }
        public string DifferentialDataPort { get; set; }
        public string PDOP_Switch { get; set; }
        public string MaxSdne { get; set; }
        public string MaxSdne1 { get; set; }
        public string MaxSdne2 { get; set; }
        public string MaxSdne3 { get; set; }
        public string LevelTypeBB { get; set; }
        public string Velocity { get; set; }
        public string SatDataWriteInterval { get; set; }

        /// <summary>
        /// Clone's share for the members above that do not stand for a command of the set.
        /// </summary>
        private void CopySettingsTo(iHFlowCommand cmd)
        {
            // Every member of this file that is not an alias must be listed here. One left out is
            // not carried into the clone and keeps its initial value there. Strings are immutable,
            // so sharing the reference is enough.
            cmd.FlowZero = FlowZero;
            cmd.SaveParam = SaveParam;
            cmd.MsMzNum = MsMzNum;
            cmd.OriginSave = OriginSave;
            cmd.Method = Method;
            cmd.Coeff = Coeff;
            cmd.Cell = Cell;
            cmd.Code = Code;
            cmd.MaxPDOP = MaxPDOP;
            cmd.Mode = Mode;
            cmd.CodeEpochInterval = CodeEpochInterval;
            cmd.Residual_Rtk = Residual_Rtk;
            cmd.Interval = Interval;
            cmd.PositionEpochInterval = PositionEpochInterval;
            cmd.Residual_Network = Residual_Network;
            cmd.Sensitivity = Sensitivity;
            cmd.BubbleType = BubbleType;
            cmd.MaxAccuracy = MaxAccuracy;
            cmd.MinEffecSats = MinEffecSats;
            cmd.ReceiverElevationCutoffAngle = ReceiverElevationCutoffAngle;
            cmd.MaxMinEffecSats = MaxMinEffecSats;
            cmd.GrossErrorDetection = GrossErrorDetection;
            cmd.BubbleSensitiveArea = BubbleSensitiveArea;
            cmd.MinGrossErrDetSats = MinGrossErrDetSats;
            cmd.EpochInterval = EpochInterval;
            cmd.Min_Ele_Sats = Min_Ele_Sats;
            cmd.DifferentialDataPort = DifferentialDataPort;
            cmd.PDOP_Switch = PDOP_Switch;
            cmd.MaxSdne = MaxSdne;
            cmd.MaxSdne1 = MaxSdne1;
            cmd.MaxSdne2 = MaxSdne2;
            cmd.MaxSdne3 = MaxSdne3;
            cmd.LevelTypeBB = LevelTypeBB;
            cmd.Velocity = Velocity;
            cmd.SatDataWriteInterval = SatDataWriteInterval;
        }
    }
}
