namespace FReport.Properties {
    // Entries the code reads that the generated Resources.Designer.cs lacks; their texts are in
    // Resources.resx (the name itself where no text is known).
    internal partial class Resources {
        
        /// <summary>
        /// Each key string must match its Resources.resx entry character for character, including
        /// the Chinese part; ResourceManager.GetString returns null for an unknown key rather than
        /// throwing.
        /// </summary>
        internal static string FSLDataGridView_Delete_CheckRow_已计算 {
            get {
                // Nothing is cached here; every read of the property performs a new lookup.
                return ResourceManager.GetString("FSLDataGridView_Delete_CheckRow_已计算", resourceCulture);
            }
        }
        
        internal static string FlowSummary_DataGrid_Average_平均值 {
            get {
                return ResourceManager.GetString("FlowSummary_DataGrid_Average_平均值", resourceCulture);
            }
        }
        
        internal static string FlowSummary_DataGrid_Average_平均标准偏差 {
            get {
                return ResourceManager.GetString("FlowSummary_DataGrid_Average_平均标准偏差", resourceCulture);
            }
        }
        
        /// <summary>
        /// LeftToRight and RightToLeft are separate keys, so each direction needs its own entry.
        /// </summary>
        internal static string LeftToRight {
            get {
                return ResourceManager.GetString("LeftToRight", resourceCulture);
            }
        }
        
        internal static string RightToLeft {
            get {
                return ResourceManager.GetString("RightToLeft", resourceCulture);
            }
        }
        
        internal static string startMeasurementPosition {
            get {
                return ResourceManager.GetString("startMeasurementPosition", resourceCulture);
            }
        }
        
        internal static string strADCPVersion {
            get {
                return ResourceManager.GetString("strADCPVersion", resourceCulture);
            }
        }
        
        internal static string strApprovalPerson {
            get {
                return ResourceManager.GetString("strApprovalPerson", resourceCulture);
            }
        }
        
        internal static string strArea {
            get {
                return ResourceManager.GetString("strArea", resourceCulture);
            }
        }
        
        internal static string strAvgDepth {
            get {
                return ResourceManager.GetString("strAvgDepth", resourceCulture);
            }
        }
        
        internal static string strAvgSpeed {
            get {
                return ResourceManager.GetString("strAvgSpeed", resourceCulture);
            }
        }
        
        internal static string strBankCondition {
            get {
                return ResourceManager.GetString("strBankCondition", resourceCulture);
            }
        }
        
        internal static string strBankSlope {
            get {
                return ResourceManager.GetString("strBankSlope", resourceCulture);
            }
        }
        
        internal static string strBlindZoneDistance {
            get {
                return ResourceManager.GetString("strBlindZoneDistance", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is strBolthSpeed as written; renaming the property alone does not change the
        /// resx key it reads.
        /// </summary>
        internal static string strBolthSpeed {
            get {
                return ResourceManager.GetString("strBolthSpeed", resourceCulture);
            }
        }
        
        internal static string strBreadth {
            get {
                return ResourceManager.GetString("strBreadth", resourceCulture);
            }
        }
        
        internal static string strCheckingPerson {
            get {
                return ResourceManager.GetString("strCheckingPerson", resourceCulture);
            }
        }
        
        internal static string strComputingPerson {
            get {
                return ResourceManager.GetString("strComputingPerson", resourceCulture);
            }
        }
        
        internal static string strCorrectedDepth {
            get {
                return ResourceManager.GetString("strCorrectedDepth", resourceCulture);
            }
        }
        
        internal static string strDataFilePath {
            get {
                return ResourceManager.GetString("strDataFilePath", resourceCulture);
            }
        }
        
        internal static string strDischarge {
            get {
                return ResourceManager.GetString("strDischarge", resourceCulture);
            }
        }
        
        internal static string strEffectiveBottomRangePulses {
            get {
                return ResourceManager.GetString("strEffectiveBottomRangePulses", resourceCulture);
            }
        }
        
        internal static string strEffectiveSalinity {
            get {
                return ResourceManager.GetString("strEffectiveSalinity", resourceCulture);
            }
        }
        
        internal static string strEffectiveWaterPulses {
            get {
                return ResourceManager.GetString("strEffectiveWaterPulses", resourceCulture);
            }
        }
        
        internal static string strElementNumber {
            get {
                return ResourceManager.GetString("strElementNumber", resourceCulture);
            }
        }
        
        internal static string strElementSizes {
            get {
                return ResourceManager.GetString("strElementSizes", resourceCulture);
            }
        }
        
        internal static string strEndMeasurementPosition {
            get {
                return ResourceManager.GetString("strEndMeasurementPosition", resourceCulture);
            }
        }
        
        internal static string strEndPosition {
            get {
                return ResourceManager.GetString("strEndPosition", resourceCulture);
            }
        }
        
        internal static string strEndTime {
            get {
                return ResourceManager.GetString("strEndTime", resourceCulture);
            }
        }
        
        internal static string strFileName {
            get {
                return ResourceManager.GetString("strFileName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is strFiletXTcSV exactly, with this casing.
        /// </summary>
        internal static string strFiletXTcSV {
            get {
                return ResourceManager.GetString("strFiletXTcSV", resourceCulture);
            }
        }
        
        internal static string strForward {
            get {
                return ResourceManager.GetString("strForward", resourceCulture);
            }
        }
        
        internal static string strGpsOption {
            get {
                return ResourceManager.GetString("strGpsOption", resourceCulture);
            }
        }
        
        internal static string strInflowRiver {
            get {
                return ResourceManager.GetString("strInflowRiver", resourceCulture);
            }
        }
        
        internal static string strLine {
            get {
                return ResourceManager.GetString("strLine", resourceCulture);
            }
        }
        
        internal static string strMachineID {
            get {
                return ResourceManager.GetString("strMachineID", resourceCulture);
            }
        }
        
        internal static string strMagCompensationType {
            get {
                return ResourceManager.GetString("strMagCompensationType", resourceCulture);
            }
        }
        
        /// <summary>
        /// strMaxDeep and strMaxDepth are two distinct keys; each must exist in the resx for its
        /// reader to get text.
        /// </summary>
        internal static string strMaxDeep {
            get {
                return ResourceManager.GetString("strMaxDeep", resourceCulture);
            }
        }
        
        /// <summary>
        /// Kept apart from strMaxDeep; merging them would change which text one group of callers
        /// reads.
        /// </summary>
        internal static string strMaxDepth {
            get {
                return ResourceManager.GetString("strMaxDepth", resourceCulture);
            }
        }
        
        internal static string strMaxSpeed {
            get {
                return ResourceManager.GetString("strMaxSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        /// strMean and strMeanDepth are independent keys, and neither falls back to the other.
        /// </summary>
        internal static string strMean {
            get {
                return ResourceManager.GetString("strMean", resourceCulture);
            }
        }
        
        internal static string strMeanDepth {
            get {
                return ResourceManager.GetString("strMeanDepth", resourceCulture);
            }
        }
        
        internal static string strMeasuredMarginCount {
            get {
                return ResourceManager.GetString("strMeasuredMarginCount", resourceCulture);
            }
        }
        
        internal static string strMeasurementDate {
            get {
                return ResourceManager.GetString("strMeasurementDate", resourceCulture);
            }
        }
        
        internal static string strMeasurementDevice {
            get {
                return ResourceManager.GetString("strMeasurementDevice", resourceCulture);
            }
        }
        
        internal static string strMeasurementPersonnel {
            get {
                return ResourceManager.GetString("strMeasurementPersonnel", resourceCulture);
            }
        }
        
        internal static string strMeasurementTime {
            get {
                return ResourceManager.GetString("strMeasurementTime", resourceCulture);
            }
        }
        
        internal static string strMeter {
            get {
                return ResourceManager.GetString("strMeter", resourceCulture);
            }
        }
        
        internal static string strMidCurLine {
            get {
                return ResourceManager.GetString("strMidCurLine", resourceCulture);
            }
        }
        
        internal static string strMoorConfiguration {
            get {
                return ResourceManager.GetString("strMoorConfiguration", resourceCulture);
            }
        }
        
        internal static string strMov {
            get {
                return ResourceManager.GetString("strMov", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is named strNull; a missing entry also yields null, which is a different result
        /// from whatever text this entry holds.
        /// </summary>
        internal static string strNull {
            get {
                return ResourceManager.GetString("strNull", resourceCulture);
            }
        }
        
        internal static string strNumber {
            get {
                return ResourceManager.GetString("strNumber", resourceCulture);
            }
        }
        
        internal static string strOperationPerson {
            get {
                return ResourceManager.GetString("strOperationPerson", resourceCulture);
            }
        }
        
        internal static string strPoint {
            get {
                return ResourceManager.GetString("strPoint", resourceCulture);
            }
        }
        
        internal static string strProjectName {
            get {
                return ResourceManager.GetString("strProjectName", resourceCulture);
            }
        }
        
        internal static string strRemarks {
            get {
                return ResourceManager.GetString("strRemarks", resourceCulture);
            }
        }
        
        internal static string strReverse {
            get {
                return ResourceManager.GetString("strReverse", resourceCulture);
            }
        }
        
        internal static string strRunSoftTime {
            get {
                return ResourceManager.GetString("strRunSoftTime", resourceCulture);
            }
        }
        
        internal static string strRunSoftware {
            get {
                return ResourceManager.GetString("strRunSoftware", resourceCulture);
            }
        }
        
        internal static string strShiftFlow {
            get {
                return ResourceManager.GetString("strShiftFlow", resourceCulture);
            }
        }
        
        internal static string strShore {
            get {
                return ResourceManager.GetString("strShore", resourceCulture);
            }
        }
        
        internal static string strStartPosition {
            get {
                return ResourceManager.GetString("strStartPosition", resourceCulture);
            }
        }
        
        internal static string strVesselSpeed {
            get {
                return ResourceManager.GetString("strVesselSpeed", resourceCulture);
            }
        }
        
        internal static string strWaterLevelFile {
            get {
                return ResourceManager.GetString("strWaterLevelFile", resourceCulture);
            }
        }
        
        internal static string strWeatherCondition {
            get {
                return ResourceManager.GetString("strWeatherCondition", resourceCulture);
            }
        }
    }
}
