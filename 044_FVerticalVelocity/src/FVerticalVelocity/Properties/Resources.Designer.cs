namespace FVerticalVelocity.Properties {
    using System;
    
    
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        internal Resources() {
            InitializeModule();
        }
        
        private static object resourceMan;
        
        private static object resourceCulture;
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("FVerticalVelocity.Properties.Resources", GetTypeFromHandle(ResolveTypeHandle(33554472)).Assembly);
                }
                return ((global::System.Resources.ResourceManager)(resourceMan));
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return ((global::System.Globalization.CultureInfo)(resourceCulture));
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap Connects {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6458), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap FlowSummary1 {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6478), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Icon iflow {
            get {
                return ((System.Drawing.Icon)(GetResourceObject(GetResourceManager(), GetResourceKey(6506), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap InValid {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6520), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap NewProject {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6538), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap Normal {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6562), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap OpenFile {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6578), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap pause {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6598), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap play2 {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6612), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap StartLanuch {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6626), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap StartSide3 {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6652), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap step_backward {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6676), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap step_forward {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6706), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap step_Toend {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6734), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap step_Tostart {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6758), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap StopLanuch {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6786), resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap StopSide {
            get {
                return ((System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(6810), resourceCulture)));
            }
        }
        
        internal static string strAcoustic {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(6830), resourceCulture)));
            }
        }
        
        internal static string strADCPDepth {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(6856), resourceCulture)));
            }
        }
        
        internal static string strArea {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(6884), resourceCulture)));
            }
        }
        
        internal static string strAverage {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(6902), resourceCulture)));
            }
        }
        
        internal static string strBadData {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(6926), resourceCulture)));
            }
        }
        
        internal static string strBeam1 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(6950), resourceCulture)));
            }
        }
        
        internal static string strBeam2 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(6970), resourceCulture)));
            }
        }
        
        internal static string strBeam3 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(6990), resourceCulture)));
            }
        }
        
        internal static string strBeam4 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7010), resourceCulture)));
            }
        }
        
        internal static string strBins {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7030), resourceCulture)));
            }
        }
        
        internal static string strBinsNum {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7048), resourceCulture)));
            }
        }
        
        internal static string strBlank {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7072), resourceCulture)));
            }
        }
        
        internal static string strBottomDepth {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7092), resourceCulture)));
            }
        }
        
        internal static string strCellSize {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7124), resourceCulture)));
            }
        }
        
        internal static string strChannelResult {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7150), resourceCulture)));
            }
        }
        
        internal static string strChooseMeasureFile {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7186), resourceCulture)));
            }
        }
        
        internal static string strCreatFailed {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7230), resourceCulture)));
            }
        }
        
        internal static string strCreatProFailed {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7262), resourceCulture)));
            }
        }
        
        internal static string strCurrentWaterVel {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7300), resourceCulture)));
            }
        }
        
        internal static string strDataLostInfo {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7340), resourceCulture)));
            }
        }
        
        internal static string strDepth {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7374), resourceCulture)));
            }
        }
        
        internal static string strDischargeQ {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7394), resourceCulture)));
            }
        }
        
        internal static string strDuration {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7424), resourceCulture)));
            }
        }
        
        internal static string strEcho {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7450), resourceCulture)));
            }
        }
        
        internal static string strEffectivePing {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7468), resourceCulture)));
            }
        }
        
        internal static string strEndVerticalTip {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7504), resourceCulture)));
            }
        }
        
        internal static string strErrorFile {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7542), resourceCulture)));
            }
        }
        
        internal static string strExportError {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7570), resourceCulture)));
            }
        }
        
        internal static string strExportSuccess {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7602), resourceCulture)));
            }
        }
        
        internal static string strFieldConfig {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7638), resourceCulture)));
            }
        }
        
        internal static string strFileTransferSucceed {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7670), resourceCulture)));
            }
        }
        
        internal static string strFlowDirection {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7718), resourceCulture)));
            }
        }
        
        internal static string strFlowRate {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7754), resourceCulture)));
            }
        }
        
        internal static string strFuzzySpeed {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7780), resourceCulture)));
            }
        }
        
        internal static string strImpulseNumToEarth {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7810), resourceCulture)));
            }
        }
        
        internal static string strImpulseNumToWater {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7854), resourceCulture)));
            }
        }
        
        internal static string StringEndRecord {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7898), resourceCulture)));
            }
        }
        
        internal static string StringStartRecord {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7932), resourceCulture)));
            }
        }
        
        internal static string StringStartSend {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(7970), resourceCulture)));
            }
        }
        
        internal static string strInterval {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8004), resourceCulture)));
            }
        }
        
        internal static string strInvaildSymbol {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8030), resourceCulture)));
            }
        }
        
        internal static string strLatitude {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8066), resourceCulture)));
            }
        }
        
        internal static string StrLeftSide {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8092), resourceCulture)));
            }
        }
        
        internal static string strLineFileListEnder {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8118), resourceCulture)));
            }
        }
        
        internal static string strLineFileListHeader {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8162), resourceCulture)));
            }
        }
        
        internal static string strLongitude {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8208), resourceCulture)));
            }
        }
        
        internal static string strMeanWaterDir {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8236), resourceCulture)));
            }
        }
        
        internal static string strMeanWaterVel {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8270), resourceCulture)));
            }
        }
        
        internal static string strMicrosoftYaHei {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8304), resourceCulture)));
            }
        }
        
        internal static string strNoData {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8342), resourceCulture)));
            }
        }
        
        internal static string strNullProject {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8364), resourceCulture)));
            }
        }
        
        internal static string strPingNum {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8396), resourceCulture)));
            }
        }
        
        internal static string strPingNum1 {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8420), resourceCulture)));
            }
        }
        
        internal static string strPingNumOfFifthBeam {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8446), resourceCulture)));
            }
        }
        
        internal static string strPingSurface {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8492), resourceCulture)));
            }
        }
        
        internal static string strPlaybackConfig {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8524), resourceCulture)));
            }
        }
        
        internal static string strPlayingBack {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8562), resourceCulture)));
            }
        }
        
        internal static string strPleaseCheckPath {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8594), resourceCulture)));
            }
        }
        
        internal static string strProCorr {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8634), resourceCulture)));
            }
        }
        
        internal static string strProEcho {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8658), resourceCulture)));
            }
        }
        
        internal static string strProfileTable {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8682), resourceCulture)));
            }
        }
        
        internal static string strProjectFile {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8716), resourceCulture)));
            }
        }
        
        internal static string strProSpeed {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8748), resourceCulture)));
            }
        }
        
        internal static string strRecordingData {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8774), resourceCulture)));
            }
        }
        
        internal static string strRelevance {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8810), resourceCulture)));
            }
        }
        
        internal static string strRiverDepth {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8838), resourceCulture)));
            }
        }
        
        internal static string strRiverWidth {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8868), resourceCulture)));
            }
        }
        
        internal static string strSaveFile {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8898), resourceCulture)));
            }
        }
        
        internal static string strSimSun {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8924), resourceCulture)));
            }
        }
        
        internal static string strStartDis {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8946), resourceCulture)));
            }
        }
        
        internal static string strStartTime {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8972), resourceCulture)));
            }
        }
        
        internal static string strStartVertical {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9000), resourceCulture)));
            }
        }
        
        internal static string strStartVerticalTip {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9036), resourceCulture)));
            }
        }
        
        internal static string strStationFlow {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9078), resourceCulture)));
            }
        }
        
        internal static string strStopVertical {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9110), resourceCulture)));
            }
        }
        
        internal static string strSurfaceDepth {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9144), resourceCulture)));
            }
        }
        
        internal static string strTemperature {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9178), resourceCulture)));
            }
        }
        
        internal static string strTest {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9210), resourceCulture)));
            }
        }
        
        internal static string strTime {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9228), resourceCulture)));
            }
        }
        
        internal static string strTimeBetPings {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9246), resourceCulture)));
            }
        }
        
        internal static string strTotal {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9280), resourceCulture)));
            }
        }
        
        internal static string strTotalQ {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9300), resourceCulture)));
            }
        }
        
        internal static string strUse {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9322), resourceCulture)));
            }
        }
        
        internal static string strValidCell {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9338), resourceCulture)));
            }
        }
        
        internal static string strVelProType {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9366), resourceCulture)));
            }
        }
        
        internal static string strVerticalNum {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9396), resourceCulture)));
            }
        }
        
        internal static string strVerticalPara {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9428), resourceCulture)));
            }
        }
        
        internal static string strVerticalResult {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9462), resourceCulture)));
            }
        }
        
        internal static string strVerticalVel {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9500), resourceCulture)));
            }
        }
        
        internal static string strWaterDepth {
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9532), resourceCulture)));
            }
        }
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeModule() {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.RQ8BkVHzl9k9n();
        }
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeTypeHandle ResolveTypeHandle(int token) {
            return JIeEb4un8IMKPGyRAi.M3rVYw9C4dON5ByYfI.K5YBkVDwCIViG(token);
        }
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle) {
            return global::System.Type.GetTypeFromHandle(handle);
        }
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() {
            return ResourceManager;
        }
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceKey(int id) {
            return btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object manager, object name, object culture) {
            return ((global::System.Resources.ResourceManager)(manager)).GetObject(((string)(name)), ((global::System.Globalization.CultureInfo)(culture)));
        }
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object manager, object name, object culture) {
            return ((global::System.Resources.ResourceManager)(manager)).GetString(((string)(name)), ((global::System.Globalization.CultureInfo)(culture)));
        }
    }
}
