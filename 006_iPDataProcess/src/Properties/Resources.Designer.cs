#pragma warning disable 1591

namespace iPDataProcess.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        private static object resourceMan;
        
        private static object resourceCulture;
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Resources() {
            global::iPDataProcess.Properties.Resources.EnsureRuntimeInitialized();
            eRct4DPI7Blj1Z0cMd(this);
        }
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new System.Resources.ResourceManager("iPDataProcess.Properties.Resources", global::iPDataProcess.Properties.Resources.GetTypeFromHandle(ResolveTypeHandle(33554436)).Assembly);
                }
                return ((System.Resources.ResourceManager)(resourceMan));
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static System.Globalization.CultureInfo get_Culture() {
            return ((System.Globalization.CultureInfo)(resourceCulture));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static void set_Culture(object value) {
            resourceCulture = value;
        }
        
        /// <summary>
        ///   查找 System.Drawing.Icon 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Icon brateZaLogo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((System.Drawing.Icon)(global::iPDataProcess.Properties.Resources.GetResourceObject(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(54), resourceCulture)));
            }
        }
        
        internal static string strAdd {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(76), resourceCulture)));
            }
        }
        
        internal static string strAverSpeed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(92), resourceCulture)));
            }
        }
        
        internal static string strAverSpeedDir {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(120), resourceCulture)));
            }
        }
        
        internal static string strBtm {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(154), resourceCulture)));
            }
        }
        
        internal static string strCell {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(170), resourceCulture)));
            }
        }
        
        internal static string strCenterPointCoord {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(188), resourceCulture)));
            }
        }
        
        internal static string strCollectionSet {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(230), resourceCulture)));
            }
        }
        
        internal static string strConfigParam {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(266), resourceCulture)));
            }
        }
        
        internal static string strDataAvgTable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(298), resourceCulture)));
            }
        }
        
        internal static string strDataGroupId {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(332), resourceCulture)));
            }
        }
        
        internal static string strDataGroupId1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(364), resourceCulture)));
            }
        }
        
        internal static string strDataIsNull {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(398), resourceCulture)));
            }
        }
        
        internal static string strDataLoad {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(428), resourceCulture)));
            }
        }
        
        internal static string strDataOutPut {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(454), resourceCulture)));
            }
        }
        
        internal static string strDepth {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(484), resourceCulture)));
            }
        }
        
        internal static string strDir {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(504), resourceCulture)));
            }
        }
        
        internal static string strDir0 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(520), resourceCulture)));
            }
        }
        
        internal static string strDir0_2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(538), resourceCulture)));
            }
        }
        
        internal static string strDir0_4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(560), resourceCulture)));
            }
        }
        
        internal static string strDir0_5 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(582), resourceCulture)));
            }
        }
        
        internal static string strDir0_6 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(604), resourceCulture)));
            }
        }
        
        internal static string strDir0_8 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(626), resourceCulture)));
            }
        }
        
        internal static string strDir1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(648), resourceCulture)));
            }
        }
        
        internal static string strDirValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(666), resourceCulture)));
            }
        }
        
        internal static string strDraught {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(692), resourceCulture)));
            }
        }
        
        internal static string strEdit {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(716), resourceCulture)));
            }
        }
        
        internal static string strEffectivePing {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(734), resourceCulture)));
            }
        }
        
        internal static string strErrorFileType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(770), resourceCulture)));
            }
        }
        
        internal static string strExportSuccess {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(806), resourceCulture)));
            }
        }
        
        internal static string strFileFormatLabel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(842), resourceCulture)));
            }
        }
        
        internal static string strFileOpen {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(882), resourceCulture)));
            }
        }
        
        internal static string strHeadingAngle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(908), resourceCulture)));
            }
        }
        
        internal static string strIllegalPath {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(942), resourceCulture)));
            }
        }
        
        internal static string strImportInfo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(974), resourceCulture)));
            }
        }
        
        internal static string strImportNum {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1004), resourceCulture)));
            }
        }
        
        internal static string strImportTipTittle {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1032), resourceCulture)));
            }
        }
        
        internal static string strInnerCompass {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1072), resourceCulture)));
            }
        }
        
        internal static string strLatitude {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1106), resourceCulture)));
            }
        }
        
        internal static string strLayer {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1132), resourceCulture)));
            }
        }
        
        internal static string strLayerDir {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1152), resourceCulture)));
            }
        }
        
        internal static string strLayerVeast {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1178), resourceCulture)));
            }
        }
        
        internal static string strLayerVel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1208), resourceCulture)));
            }
        }
        
        internal static string strLayerVnorth {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1234), resourceCulture)));
            }
        }
        
        internal static string strLine {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1266), resourceCulture)));
            }
        }
        
        internal static string strLoadCompletPercent {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1284), resourceCulture)));
            }
        }
        
        internal static string strLongitude {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1330), resourceCulture)));
            }
        }
        
        internal static string strMicrosoftYaHei {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1358), resourceCulture)));
            }
        }
        
        internal static string strNone {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1396), resourceCulture)));
            }
        }
        
        internal static string strObserveTime {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1414), resourceCulture)));
            }
        }
        
        internal static string strOpenDataFailureTip {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1446), resourceCulture)));
            }
        }
        
        internal static string strOpenLinkFailed {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1492), resourceCulture)));
            }
        }
        
        internal static string strOuterCompass {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1530), resourceCulture)));
            }
        }
        
        internal static string strParamSet {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1564), resourceCulture)));
            }
        }
        
        internal static string strPingAvgDir {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1590), resourceCulture)));
            }
        }
        
        internal static string strPingAvgVel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1620), resourceCulture)));
            }
        }
        
        internal static string strPingAvgVelX {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1650), resourceCulture)));
            }
        }
        
        internal static string strPingAvgVelY {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1682), resourceCulture)));
            }
        }
        
        internal static string strPitch {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1714), resourceCulture)));
            }
        }
        
        internal static string strPointData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1734), resourceCulture)));
            }
        }
        
        internal static string strProcessData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1762), resourceCulture)));
            }
        }
        
        internal static string strProfileTable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1794), resourceCulture)));
            }
        }
        
        internal static string strProperty {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1828), resourceCulture)));
            }
        }
        
        internal static string strReferHeading {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1854), resourceCulture)));
            }
        }
        
        internal static string strReferVship {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1888), resourceCulture)));
            }
        }
        
        internal static string strRoll {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1918), resourceCulture)));
            }
        }
        
        internal static string strSaveCtrlPointFile {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1936), resourceCulture)));
            }
        }
        
        internal static string strSaveFile {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(1980), resourceCulture)));
            }
        }
        
        internal static string strScreenSet {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2006), resourceCulture)));
            }
        }
        
        internal static string strSelectCtrlPointFile {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2034), resourceCulture)));
            }
        }
        
        internal static string strSelectOnePoint {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2082), resourceCulture)));
            }
        }
        
        internal static string strShipDir {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2120), resourceCulture)));
            }
        }
        
        internal static string strShipVel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2144), resourceCulture)));
            }
        }
        
        internal static string strSimSun {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2168), resourceCulture)));
            }
        }
        
        internal static string strThreshlodSet {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2190), resourceCulture)));
            }
        }
        
        internal static string strTime {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2224), resourceCulture)));
            }
        }
        
        internal static string strTime1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2242), resourceCulture)));
            }
        }
        
        internal static string strTimeSeriesTable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2262), resourceCulture)));
            }
        }
        
        internal static string strValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2302), resourceCulture)));
            }
        }
        
        internal static string strVel {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2322), resourceCulture)));
            }
        }
        
        internal static string strVel0 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2338), resourceCulture)));
            }
        }
        
        internal static string strVel0_2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2356), resourceCulture)));
            }
        }
        
        internal static string strVel0_4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2378), resourceCulture)));
            }
        }
        
        internal static string strVel0_5 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2400), resourceCulture)));
            }
        }
        
        internal static string strVel0_6 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2422), resourceCulture)));
            }
        }
        
        internal static string strVel0_8 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2444), resourceCulture)));
            }
        }
        
        internal static string strVel1 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2466), resourceCulture)));
            }
        }
        
        internal static string strVelocityTable {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2484), resourceCulture)));
            }
        }
        
        internal static string strVelValue {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2520), resourceCulture)));
            }
        }
        
        internal static string strVelX {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2546), resourceCulture)));
            }
        }
        
        internal static string strVelX0 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2564), resourceCulture)));
            }
        }
        
        internal static string strVelX0_2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2584), resourceCulture)));
            }
        }
        
        internal static string strVelX0_4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2608), resourceCulture)));
            }
        }
        
        internal static string strVelX0_5 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2632), resourceCulture)));
            }
        }
        
        internal static string strVelX0_6 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2656), resourceCulture)));
            }
        }
        
        internal static string strVelX0_8 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2680), resourceCulture)));
            }
        }
        
        internal static string strVelY {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2704), resourceCulture)));
            }
        }
        
        internal static string strVelY0 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2722), resourceCulture)));
            }
        }
        
        internal static string strVelY0_2 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2742), resourceCulture)));
            }
        }
        
        internal static string strVelY0_4 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2766), resourceCulture)));
            }
        }
        
        internal static string strVelY0_5 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2790), resourceCulture)));
            }
        }
        
        internal static string strVelY0_6 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2814), resourceCulture)));
            }
        }
        
        internal static string strVelY0_8 {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2838), resourceCulture)));
            }
        }
        
        internal static string strWaterDepth {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(global::iPDataProcess.Properties.Resources.GetResourceString(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2862), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap QuadatiaLogo {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((System.Drawing.Bitmap)(global::iPDataProcess.Properties.Resources.GetResourceObject(global::iPDataProcess.Properties.Resources.GetResourceManager(), global::iPDataProcess.Properties.Resources.GetResourceKey(2892), resourceCulture)));
            }
        }
        
        internal static string strDataFile {
            get {
                return ResourceManager.GetString("strDataFile", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strDataPointFile {
            get {
                return ResourceManager.GetString("strDataPointFile", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strAGSISDataFile {
            get {
                return ResourceManager.GetString("strAGSISDataFile", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strIPSWSDataFile {
            get {
                return ResourceManager.GetString("strIPSWSDataFile", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strIPSGeoLoadFile {
            get {
                return ResourceManager.GetString("strIPSGeoLoadFile", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string PostExcelFilter {
            get {
                return ResourceManager.GetString("PostExcelFilter", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strpsend {
            get {
                return ResourceManager.GetString("strpsend", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strData {
            get {
                return ResourceManager.GetString("strData", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str0 {
            get {
                return ResourceManager.GetString("str0", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str11_25 {
            get {
                return ResourceManager.GetString("str11_25", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str33_75 {
            get {
                return ResourceManager.GetString("str33_75", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str56_25 {
            get {
                return ResourceManager.GetString("str56_25", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str78_75 {
            get {
                return ResourceManager.GetString("str78_75", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str101_25 {
            get {
                return ResourceManager.GetString("str101_25", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str123_75 {
            get {
                return ResourceManager.GetString("str123_75", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str146_25 {
            get {
                return ResourceManager.GetString("str146_25", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str168_75 {
            get {
                return ResourceManager.GetString("str168_75", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str191_25 {
            get {
                return ResourceManager.GetString("str191_25", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str213_75 {
            get {
                return ResourceManager.GetString("str213_75", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str236_25 {
            get {
                return ResourceManager.GetString("str236_25", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str258_75 {
            get {
                return ResourceManager.GetString("str258_75", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str281_25 {
            get {
                return ResourceManager.GetString("str281_25", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str303_75 {
            get {
                return ResourceManager.GetString("str303_75", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string str326_25 {
            get {
                return ResourceManager.GetString("str326_25", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strN {
            get {
                return ResourceManager.GetString("strN", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strW {
            get {
                return ResourceManager.GetString("strW", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strE {
            get {
                return ResourceManager.GetString("strE", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        internal static string strS {
            get {
                return ResourceManager.GetString("strS", (System.Globalization.CultureInfo)resourceCulture);
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureRuntimeInitialized() {
            cJxwT5Abi5ieaPFhYb.VGBw0HDkD6ecRxNgrT.iB1S8LezG4x9Q();
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue() {
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse() {
            return false;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.RuntimeTypeHandle ResolveTypeHandle(int token) {
            return global::JIeEb4un8IMKPGyRAi.M3rVYw9C4dON5ByYfI.rCxS8LMDYYyJH(token);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeFromHandle(System.RuntimeTypeHandle handle) {
            return System.Type.GetTypeFromHandle(handle);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() {
            return ResourceManager;
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceKey(int id) {
            return global::btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object manager, object name, object culture) {
            return ((System.Resources.ResourceManager)(manager)).GetObject(((string)(name)), ((System.Globalization.CultureInfo)(culture)));
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object manager, object name, object culture) {
            return ((System.Resources.ResourceManager)(manager)).GetString(((string)(name)), ((System.Globalization.CultureInfo)(culture)));
        }
    }
}
#pragma warning restore 1591
