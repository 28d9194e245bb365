namespace FReport.Properties {
    using btFy13pd5uf4WC4h18;
    
    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FReport.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ClearLogo {
            get {
                object obj = GetResourceObject(GetResourceManager(), ResourceKey(13070), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ExcelLogo {
            get {
                object obj = GetResourceObject(GetResourceManager(), ResourceKey(13092), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap FlowTable {
            get {
                object obj = GetResourceObject(GetResourceManager(), ResourceKey(13114), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap FormCloseLogo {
            get {
                object obj = GetResourceObject(GetResourceManager(), ResourceKey(13136), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon iflow {
            get {
                object obj = GetResourceObject(GetResourceManager(), ResourceKey(13166), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap PDFLogo {
            get {
                object obj = GetResourceObject(GetResourceManager(), ResourceKey(13180), resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string VelmeniaName {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13198), resourceCulture);
            }
        }
        
        internal static string VelmeniaSoftVer {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13222), resourceCulture);
            }
        }
        
        internal static string strActualTrafficRate {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13252), resourceCulture);
            }
        }
        
        internal static string strAllCheck {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13296), resourceCulture);
            }
        }
        
        internal static string strAllFile {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13322), resourceCulture);
            }
        }
        
        internal static string strAllNoCheck {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13346), resourceCulture);
            }
        }
        
        internal static string strAreaDivideByWidth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13376), resourceCulture);
            }
        }
        
        internal static string strAverage {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13420), resourceCulture);
            }
        }
        
        internal static string strAverageDischarge {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13444), resourceCulture);
            }
        }
        
        internal static string strBadDataRate {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13486), resourceCulture);
            }
        }
        
        internal static string strBoatSpeed {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13518), resourceCulture);
            }
        }
        
        internal static string strBottomDepth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13546), resourceCulture);
            }
        }
        
        internal static string strBottomTrack {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13578), resourceCulture);
            }
        }
        
        internal static string strBottomTrack1 {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13610), resourceCulture);
            }
        }
        
        internal static string strBroadBand {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13644), resourceCulture);
            }
        }
        
        internal static string strClose {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13672), resourceCulture);
            }
        }
        
        internal static string strConstNumber {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13692), resourceCulture);
            }
        }
        
        internal static string strDviceName {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13724), resourceCulture);
            }
        }
        
        internal static string strEdgeDistance {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13752), resourceCulture);
            }
        }
        
        internal static string strEndWaterLevelErr {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13786), resourceCulture);
            }
        }
        
        internal static string strExportError {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13828), resourceCulture);
            }
        }
        
        internal static string strExportSuccess {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13860), resourceCulture);
            }
        }
        
        internal static string strFileTransferSucceed {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13896), resourceCulture);
            }
        }
        
        internal static string strFlowDirection {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13944), resourceCulture);
            }
        }
        
        internal static string strFlowDischarge {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(13980), resourceCulture);
            }
        }
        
        internal static string strFlowErrTip {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14016), resourceCulture);
            }
        }
        
        internal static string strFlowRate {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14046), resourceCulture);
            }
        }
        
        internal static string strFlowRateReference {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14072), resourceCulture);
            }
        }
        
        internal static string strFlowResultTable {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14116), resourceCulture);
            }
        }
        
        internal static string strFlowSummaryTable {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14156), resourceCulture);
            }
        }
        
        internal static string strFlowVelocityReference {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14198), resourceCulture);
            }
        }
        
        internal static string strHead {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14250), resourceCulture);
            }
        }
        
        internal static string striFlowVer {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14268), resourceCulture);
            }
        }
        
        internal static string strIntellegentSettings {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14294), resourceCulture);
            }
        }
        
        internal static string strLeft {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14342), resourceCulture);
            }
        }
        
        internal static string strLeft1 {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14360), resourceCulture);
            }
        }
        
        internal static string strLeftDistance {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14380), resourceCulture);
            }
        }
        
        internal static string strLineDis1 {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14414), resourceCulture);
            }
        }
        
        internal static string strMaxCellDepth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14440), resourceCulture);
            }
        }
        
        internal static string strMaxFlowRate {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14474), resourceCulture);
            }
        }
        
        internal static string strMaxWaterDepth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14506), resourceCulture);
            }
        }
        
        internal static string strMeasureName {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14542), resourceCulture);
            }
        }
        
        internal static string strModel {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14574), resourceCulture);
            }
        }
        
        internal static string strNO {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14594), resourceCulture);
            }
        }
        
        internal static string strNoData {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14608), resourceCulture);
            }
        }
        
        internal static string strNone {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14630), resourceCulture);
            }
        }
        
        internal static string strNoSliding {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14648), resourceCulture);
            }
        }
        
        internal static string strParallelTrackDirection {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14676), resourceCulture);
            }
        }
        
        internal static string strPass {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14730), resourceCulture);
            }
        }
        
        internal static string strPathLength1 {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14748), resourceCulture);
            }
        }
        
        internal static string strPerpendicularMeanFlowVolume {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14780), resourceCulture);
            }
        }
        
        internal static string strPerpendicularProjectionAngle {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14844), resourceCulture);
            }
        }
        
        internal static string strPingCollectNum {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14910), resourceCulture);
            }
        }
        
        internal static string strPleaseCheckPath {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14948), resourceCulture);
            }
        }
        
        internal static string strPowerMethod {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(14988), resourceCulture);
            }
        }
        
        internal static string strQbottom {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15020), resourceCulture);
            }
        }
        
        internal static string strQleft {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15044), resourceCulture);
            }
        }
        
        internal static string strQright {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15064), resourceCulture);
            }
        }
        
        internal static string strQtop {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15086), resourceCulture);
            }
        }
        
        internal static string strReferenceOfWaterDepth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15104), resourceCulture);
            }
        }
        
        internal static string strRelativelyPoor {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15156), resourceCulture);
            }
        }
        
        internal static string strRemark {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15194), resourceCulture);
            }
        }
        
        internal static string strRight {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15216), resourceCulture);
            }
        }
        
        internal static string strRight1 {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15236), resourceCulture);
            }
        }
        
        internal static string strRightDistance {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15258), resourceCulture);
            }
        }
        
        internal static string strRiverDepth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15294), resourceCulture);
            }
        }
        
        internal static string strRiverWidth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15324), resourceCulture);
            }
        }
        
        internal static string strVelmeniaRecordRabular {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15354), resourceCulture);
            }
        }
        
        internal static string strSaveExcel {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15402), resourceCulture);
            }
        }
        
        internal static string strSaveFile {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15430), resourceCulture);
            }
        }
        
        internal static string strSavePDF {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15456), resourceCulture);
            }
        }
        
        internal static string strSavePdfFailed {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15480), resourceCulture);
            }
        }
        
        internal static string strSavePdfSuccess {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15516), resourceCulture);
            }
        }
        
        internal static string strSpeed {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15554), resourceCulture);
            }
        }
        
        internal static string strSquare {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15574), resourceCulture);
            }
        }
        
        internal static string strStandardDeviation {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15596), resourceCulture);
            }
        }
        
        internal static string strStandardDeviationToAverage {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15640), resourceCulture);
            }
        }
        
        internal static string strStartEdge {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15702), resourceCulture);
            }
        }
        
        internal static string strStartTime {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15730), resourceCulture);
            }
        }
        
        internal static string strStartWaterLevelErr {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15758), resourceCulture);
            }
        }
        
        internal static string strSumADCPWater {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15804), resourceCulture);
            }
        }
        
        internal static string strSumAvgBoatSpeed {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15838), resourceCulture);
            }
        }
        
        internal static string strSumAvgHeading {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15878), resourceCulture);
            }
        }
        
        internal static string strSumAvgWaterSpeed {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15914), resourceCulture);
            }
        }
        
        internal static string strSumBeamAngle {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15956), resourceCulture);
            }
        }
        
        internal static string strSumBeginTime {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(15990), resourceCulture);
            }
        }
        
        internal static string strSumBottomEstimationMethod {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16024), resourceCulture);
            }
        }
        
        internal static string strSumBottomFlow {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16084), resourceCulture);
            }
        }
        
        internal static string strSumBottomTracking {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16120), resourceCulture);
            }
        }
        
        internal static string strSumCompassFirst {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16164), resourceCulture);
            }
        }
        
        internal static string strSumCompassFirstOffset {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16204), resourceCulture);
            }
        }
        
        internal static string strSumCompassSecond {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16256), resourceCulture);
            }
        }
        
        internal static string strSumCompassSecondOffset {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16298), resourceCulture);
            }
        }
        
        internal static string strSumConstant {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16352), resourceCulture);
            }
        }
        
        internal static string strSumCount {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16384), resourceCulture);
            }
        }
        
        internal static string strSumCrosssectionalArea {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16410), resourceCulture);
            }
        }
        
        internal static string strSumCrosssectionTime {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16462), resourceCulture);
            }
        }
        
        internal static string strSumCurveDistance {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16510), resourceCulture);
            }
        }
        
        internal static string strSumDeleteBottomCount {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16552), resourceCulture);
            }
        }
        
        internal static string strSumDeleteUpperCount {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16602), resourceCulture);
            }
        }
        
        internal static string strSumDoNotSlide {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16650), resourceCulture);
            }
        }
        
        internal static string strSumEndTime {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16686), resourceCulture);
            }
        }
        
        internal static string strSumFilename {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16716), resourceCulture);
            }
        }
        
        internal static string strSumFirmwareVersion {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16748), resourceCulture);
            }
        }
        
        internal static string strSumFirstNum {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16794), resourceCulture);
            }
        }
        
        internal static string strSumFlowDirection {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16826), resourceCulture);
            }
        }
        
        internal static string strSumInstallationAngle {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16868), resourceCulture);
            }
        }
        
        internal static string strSumLastNum {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16918), resourceCulture);
            }
        }
        
        internal static string strSumLayerThickness {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16948), resourceCulture);
            }
        }
        
        internal static string strSumLeftArea {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(16992), resourceCulture);
            }
        }
        
        internal static string strSumLeftAreaCoefficient {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17024), resourceCulture);
            }
        }
        
        internal static string strSumLeftFlow {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17078), resourceCulture);
            }
        }
        
        internal static string strSumLeftShore {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17110), resourceCulture);
            }
        }
        
        internal static string strSumLeftShoreDepth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17144), resourceCulture);
            }
        }
        
        internal static string strSumLeftShoreDistance {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17188), resourceCulture);
            }
        }
        
        internal static string StrSumLeftShoreSpeed {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17238), resourceCulture);
            }
        }
        
        internal static string strSumMagneticDeclinationAngle {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17282), resourceCulture);
            }
        }
        
        internal static string strSumMaxDepth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17346), resourceCulture);
            }
        }
        
        internal static string strSumMeasureFlow {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17378), resourceCulture);
            }
        }
        
        internal static string strSumMeasureModel {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17416), resourceCulture);
            }
        }
        
        internal static string strSumPowerFunction {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17456), resourceCulture);
            }
        }
        
        internal static string strSumPowerFunctionCoefficient {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17498), resourceCulture);
            }
        }
        
        internal static string strSumProjectionAngle {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17562), resourceCulture);
            }
        }
        
        internal static string strSumRightArea {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17608), resourceCulture);
            }
        }
        
        internal static string strSumRightAreaCoefficient {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17642), resourceCulture);
            }
        }
        
        internal static string strSumRightFlow {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17698), resourceCulture);
            }
        }
        
        internal static string strSumRightShore {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17732), resourceCulture);
            }
        }
        
        internal static string strSumRightShoreDepth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17768), resourceCulture);
            }
        }
        
        internal static string strSumRightShoreDistance {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17814), resourceCulture);
            }
        }
        
        internal static string strSumRightShoreSpeed {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17866), resourceCulture);
            }
        }
        
        internal static string strSumRiverWidth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17912), resourceCulture);
            }
        }
        
        internal static string strSumSectionCalculationType {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(17948), resourceCulture);
            }
        }
        
        internal static string strSumShoreAvgCount {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18008), resourceCulture);
            }
        }
        
        internal static string strSumSoundVelocity {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18050), resourceCulture);
            }
        }
        
        internal static string strSumStartShore {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18092), resourceCulture);
            }
        }
        
        internal static string strSumStraightlineDistance {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18128), resourceCulture);
            }
        }
        
        internal static string strSumThreePointsExtension {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18184), resourceCulture);
            }
        }
        
        internal static string strSumTime {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18240), resourceCulture);
            }
        }
        
        internal static string strSumTotalFlow {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18264), resourceCulture);
            }
        }
        
        internal static string strSumUpperEstimationMethod {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18298), resourceCulture);
            }
        }
        
        internal static string strSumUpperFlow {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18356), resourceCulture);
            }
        }
        
        internal static string strSumWinRiverVersion {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18390), resourceCulture);
            }
        }
        
        internal static string strSurveyCoordInfo {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18436), resourceCulture);
            }
        }
        
        internal static string strTemplateFile {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18476), resourceCulture);
            }
        }
        
        internal static string strTemplateSave {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18510), resourceCulture);
            }
        }
        
        internal static string strText {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18544), resourceCulture);
            }
        }
        
        internal static string strThreePointEpitaxy {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18562), resourceCulture);
            }
        }
        
        internal static string strTime {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18606), resourceCulture);
            }
        }
        
        internal static string strTimeMatchingErr {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18624), resourceCulture);
            }
        }
        
        internal static string strTips {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18664), resourceCulture);
            }
        }
        
        internal static string strTotalArea {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18682), resourceCulture);
            }
        }
        
        internal static string strTotalQ1 {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18710), resourceCulture);
            }
        }
        
        internal static string strTriangular {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18734), resourceCulture);
            }
        }
        
        internal static string strWaterDepth1 {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18764), resourceCulture);
            }
        }
        
        internal static string strWaterDepthReference {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18796), resourceCulture);
            }
        }
        
        internal static string strWidth {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18844), resourceCulture);
            }
        }
        
        internal static string strYes {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18864), resourceCulture);
            }
        }

        internal static string strTip {
            get {
                return GetResourceString(GetResourceManager(), ResourceKey(18880), resourceCulture);
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Resources.ResourceManager GetResourceManager()
        {
            return ResourceManager;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ResourceKey(int id)
        {
            return (string)kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(global::System.Resources.ResourceManager manager, string key, global::System.Globalization.CultureInfo culture)
        {
            return manager.GetObject(key, culture);
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetResourceString(global::System.Resources.ResourceManager manager, string key, global::System.Globalization.CultureInfo culture)
        {
            return manager.GetString(key, culture);
        }
    }
}
