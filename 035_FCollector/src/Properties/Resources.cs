/*
 * Exposes the embedded .resx entries as static properties, so callers read a bitmap or a piece of
 * text by member name instead of by key. Each bitmap and text property goes through one lazily
 * created ResourceManager kept in a static field. Each one also passes the static culture field,
 * so all lookups share one manager and one culture choice. Text properties call GetString, and
 * image properties call GetObject and cast the result to Bitmap. No call order is needed: the
 * manager is built on first use, and the culture can be set, or left null, at any time.
 */
namespace FCollector.Properties {
    /// <summary>
    ///   一個強類型資源類別，用於查詢當地語系化的字串等等。
    /// </summary>
    // 此類別是由 StronglyTypedResourceBuilder
    // 自動產生之類別透過類似 ResGen 或 Visual Studio 的工具來建立。
    // 若要加入或移除成員，請編輯您的 .ResX 檔，然後重新執行 ResGen
    // (以 /str 作為命令引數)，或重建 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        /// <summary>
        /// Cached manager for this class's resources. It stays null until the ResourceManager
        /// getter first runs, and every bitmap and text property reaches it only through that
        /// getter, never through this field directly.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every lookup. It starts null, and a null culture makes ResourceManager
        /// use the calling thread's CurrentUICulture, so by default each thread sees text in its
        /// own UI language.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Internal and empty because every member is static; the class holds no instance state, so
        /// an instance gives a caller nothing to use.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   傳回這個類別使用的快取 ResourceManager 執行個體。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager on first read and returns the cached one afterwards, so the
            // assembly's resource data is located once rather than on every property access.
            get {
                // Two threads arriving together may both pass this test and each build a manager.
                // The later store wins, and both managers point at the same embedded resources, so
                // lookups give the same results either way.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the manifest name of the embedded .resources data
                    // in the assembly that defines this class. Culture-specific text is then
                    // searched for in satellite assemblies beside it. If no resources with this
                    // name exist, the first lookup through the manager throws
                    // MissingManifestResourceException; this constructor call does not.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FCollector.Properties.Resources", typeof(Resources).Assembly);
                    // From here on the field is non-null, and the test above is skipped on every
                    // later read.
                    resourceMan = temp;
                }
                // ResourceManager keeps its own resource set per culture, so later reads for a
                // culture it has already seen do not load that culture's data again.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   覆寫目前執行緒的 CurrentUICulture 屬性，對象是所有
        ///   使用這個強類型資源類別的資源查閱。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // Returns whatever was last set, or null if nothing was set, in which case lookups
            // follow the thread's UI culture.
            get {
                return resourceCulture;
            }
            // The field is static, so setting this changes the culture for every later lookup on
            // every thread, not just the caller's. Text a caller already read keeps the value it
            // had. Setting null goes back to each thread's CurrentUICulture.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap」類型資源。
        /// </summary>
        public static System.Drawing.Bitmap Layers {
            get {
                // Looks up the Layers key with the chosen culture. If that culture lacks the key,
                // the manager falls back through its parent cultures to the neutral resources, and
                // returns null only when no level has the key.
                object obj = ResourceManager.GetObject("Layers", resourceCulture);
                // A null result passes through the cast as null; a stored object of another type
                // makes the cast throw InvalidCastException.
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap」類型資源。
        /// </summary>
        public static System.Drawing.Bitmap LoadingBK {
            get {
                // Same pattern as Layers, with the LoadingBK key. The key is a literal here, so
                // renaming the property alone does not change which entry is read.
                object obj = ResourceManager.GetObject("LoadingBK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap」類型資源。
        /// </summary>
        public static System.Drawing.Bitmap No {
            get {
                // The key No must match the .resx entry name exactly, since the manager compares
                // names case-sensitively unless IgnoreCase is turned on, which this class never
                // does.
                object obj = ResourceManager.GetObject("No", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查詢類似 (圖示) 的 System.Drawing.Bitmap」類型資源。
        /// </summary>
        public static System.Drawing.Bitmap Ok {
            get {
                // Read with the same culture as the text properties, so a culture-specific bitmap
                // stored under Ok in a satellite assembly takes the place of the neutral one.
                object obj = ResourceManager.GetObject("Ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Page {
            get {
                // GetString returns null when no culture level has the Page key. It throws
                // InvalidOperationException when the entry exists but is not a string, such as an
                // image stored under that name.
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }
        
        public static string Pagefooter {
            get {
                // Looked up separately from Page, and each key falls back on its own. Under a
                // partly translated culture, one of them can come from the neutral resources while
                // the other is localized.
                return ResourceManager.GetString("Pagefooter", resourceCulture);
            }
        }
        
        public static string str3BeamSolution {
            get {
                // Every text lookup follows one rule: the literal key is matched against the entry
                // names of the selected culture, then its parent cultures, then the neutral set.
                return ResourceManager.GetString("str3BeamSolution", resourceCulture);
            }
        }
        
        public static string str3ptSlope {
            get {
                // Nothing here parses the returned text; it comes back exactly as stored in the
                // matched .resx entry.
                return ResourceManager.GetString("str3ptSlope", resourceCulture);
            }
        }
        
        public static string str4BeamSolution {
            get {
                return ResourceManager.GetString("str4BeamSolution", resourceCulture);
            }
        }
        
        public static string strAppointKeyName {
            get {
                // Separate entry from strAppointNodeName. Nothing ties the two texts together, so
                // each must be kept in every culture's .resx on its own.
                return ResourceManager.GetString("strAppointKeyName", resourceCulture);
            }
        }
        
        public static string strAppointNodeName {
            get {
                return ResourceManager.GetString("strAppointNodeName", resourceCulture);
            }
        }
        
        public static string strAutoCloseTips {
            get {
                // Returned as stored. Any placeholders inside the text stay as written, so filling
                // them is up to the caller.
                return ResourceManager.GetString("strAutoCloseTips", resourceCulture);
            }
        }
        
        public static string strBottom {
            get {
                // Read on every access rather than cached by this class, so changing Culture
                // affects the next read of this property.
                return ResourceManager.GetString("strBottom", resourceCulture);
            }
        }
        
        public static string strBottomDepth {
            get {
                // Key strBottomDepth is independent of strBottom, even though one name starts with
                // the other.
                return ResourceManager.GetString("strBottomDepth", resourceCulture);
            }
        }
        
        public static string strBottomTrackNoScreenDepth {
            get {
                // A long key name changes nothing about the lookup; the same culture chain and the
                // same null-on-missing rule apply.
                return ResourceManager.GetString("strBottomTrackNoScreenDepth", resourceCulture);
            }
        }
        
        public static string strBtn_Add {
            get {
                // Button captions under the strBtn_ prefix are separate keys. A caption missing
                // from one culture falls back to the neutral text for that button alone.
                return ResourceManager.GetString("strBtn_Add", resourceCulture);
            }
        }
        
        public static string strBtn_Advanced {
            get {
                return ResourceManager.GetString("strBtn_Advanced", resourceCulture);
            }
        }
        
        public static string strBtn_Apply {
            get {
                return ResourceManager.GetString("strBtn_Apply", resourceCulture);
            }
        }
        
        public static string strBtn_Back {
            get {
                return ResourceManager.GetString("strBtn_Back", resourceCulture);
            }
        }
        
        public static string strBtn_Cancel {
            get {
                // The key is fixed text, so a typo in either this literal or the .resx entry name
                // makes the getter return null instead of failing.
                return ResourceManager.GetString("strBtn_Cancel", resourceCulture);
            }
        }
        
        public static string strBtn_Clear {
            get {
                return ResourceManager.GetString("strBtn_Clear", resourceCulture);
            }
        }
        
        public static string strBtn_Close {
            get {
                return ResourceManager.GetString("strBtn_Close", resourceCulture);
            }
        }
        
        public static string strBtn_Color {
            get {
                return ResourceManager.GetString("strBtn_Color", resourceCulture);
            }
        }
        
        public static string strBtn_CustomLoad {
            get {
                return ResourceManager.GetString("strBtn_CustomLoad", resourceCulture);
            }
        }
        
        public static string strBtn_DataExport {
            get {
                return ResourceManager.GetString("strBtn_DataExport", resourceCulture);
            }
        }
        
        public static string strBtn_Delete {
            get {
                return ResourceManager.GetString("strBtn_Delete", resourceCulture);
            }
        }
        
        public static string strBtn_Exit {
            get {
                // Like the other captions, this can return null when no level of the culture chain
                // has the key, so code that measures or concatenates it must allow for that.
                return ResourceManager.GetString("strBtn_Exit", resourceCulture);
            }
        }
        
        public static string strBtn_Finish {
            get {
                return ResourceManager.GetString("strBtn_Finish", resourceCulture);
            }
        }
        
        public static string strBtn_Font {
            get {
                return ResourceManager.GetString("strBtn_Font", resourceCulture);
            }
        }
        
        public static string strBtn_Forward {
            get {
                return ResourceManager.GetString("strBtn_Forward", resourceCulture);
            }
        }
        
        public static string strBtn_GetFile {
            get {
                return ResourceManager.GetString("strBtn_GetFile", resourceCulture);
            }
        }
        
        public static string strBtn_MoveDown {
            get {
                return ResourceManager.GetString("strBtn_MoveDown", resourceCulture);
            }
        }
        
        public static string strBtn_MoveUp {
            get {
                return ResourceManager.GetString("strBtn_MoveUp", resourceCulture);
            }
        }
        
        public static string strBtn_OK {
            get {
                return ResourceManager.GetString("strBtn_OK", resourceCulture);
            }
        }
        
        public static string strBtn_Recovery {
            get {
                return ResourceManager.GetString("strBtn_Recovery", resourceCulture);
            }
        }
        
        public static string strBtn_Replan {
            get {
                return ResourceManager.GetString("strBtn_Replan", resourceCulture);
            }
        }
        
        public static string strBtn_Save {
            get {
                return ResourceManager.GetString("strBtn_Save", resourceCulture);
            }
        }
        
        public static string strBtn_Select {
            get {
                return ResourceManager.GetString("strBtn_Select", resourceCulture);
            }
        }
        
        public static string strBtn_SelectAll {
            get {
                return ResourceManager.GetString("strBtn_SelectAll", resourceCulture);
            }
        }
        
        public static string strBtn_SelectAll2 {
            get {
                // Distinct key from strBtn_SelectAll; the two are looked up independently and may
                // hold different text.
                return ResourceManager.GetString("strBtn_SelectAll2", resourceCulture);
            }
        }
        
        public static string strBtn_SelectPath {
            get {
                return ResourceManager.GetString("strBtn_SelectPath", resourceCulture);
            }
        }
        
        public static string strBtn_StartPlan {
            get {
                return ResourceManager.GetString("strBtn_StartPlan", resourceCulture);
            }
        }
        
        public static string strCb_BtmFilter {
            get {
                // A control that copied this text earlier keeps the old value after Culture
                // changes, until it reads the property again.
                return ResourceManager.GetString("strCb_BtmFilter", resourceCulture);
            }
        }
        
        public static string strCb_DelBeam {
            get {
                return ResourceManager.GetString("strCb_DelBeam", resourceCulture);
            }
        }
        
        public static string strCb_DepthFilter {
            get {
                return ResourceManager.GetString("strCb_DepthFilter", resourceCulture);
            }
        }
        
        public static string strCb_WeightDepth {
            get {
                return ResourceManager.GetString("strCb_WeightDepth", resourceCulture);
            }
        }
        
        public static string strCompany {
            get {
                // Text entries like this one go through the same culture chain as interface
                // captions, so a culture's .resx can replace the neutral value.
                return ResourceManager.GetString("strCompany", resourceCulture);
            }
        }
        
        public static string strCompensation {
            get {
                return ResourceManager.GetString("strCompensation", resourceCulture);
            }
        }
        
        public static string strConstant {
            get {
                return ResourceManager.GetString("strConstant", resourceCulture);
            }
        }
        
        public static string strDownsamplingWD {
            get {
                return ResourceManager.GetString("strDownsamplingWD", resourceCulture);
            }
        }
        
        public static string strFileOpen {
            get {
                return ResourceManager.GetString("strFileOpen", resourceCulture);
            }
        }
        
        public static string strGb_Advanced {
            get {
                // Group-box captions share the strGb_ prefix only by naming. The manager treats
                // every key as a flat name with no grouping.
                return ResourceManager.GetString("strGb_Advanced", resourceCulture);
            }
        }
        
        public static string strGb_DataCollection {
            get {
                return ResourceManager.GetString("strGb_DataCollection", resourceCulture);
            }
        }
        
        public static string strGb_DepthFilter {
            get {
                return ResourceManager.GetString("strGb_DepthFilter", resourceCulture);
            }
        }
        
        public static string strGb_HeadingReference {
            get {
                return ResourceManager.GetString("strGb_HeadingReference", resourceCulture);
            }
        }
        
        public static string strGb_InputCmd {
            get {
                return ResourceManager.GetString("strGb_InputCmd", resourceCulture);
            }
        }
        
        public static string strGb_InstrumentMode {
            get {
                return ResourceManager.GetString("strGb_InstrumentMode", resourceCulture);
            }
        }
        
        public static string strGb_Params {
            get {
                return ResourceManager.GetString("strGb_Params", resourceCulture);
            }
        }
        
        public static string strGb_ReferenceSystem {
            get {
                return ResourceManager.GetString("strGb_ReferenceSystem", resourceCulture);
            }
        }
        
        public static string strGGA {
            get {
                // The key is used as is; nothing here checks or splits the text it returns.
                return ResourceManager.GetString("strGGA", resourceCulture);
            }
        }
        
        public static string strImageWidthExceeded {
            get {
                // The message text comes back without any argument slots filled. A caller that
                // needs values in it must format the returned string itself.
                return ResourceManager.GetString("strImageWidthExceeded", resourceCulture);
            }
        }
        
        public static string strLbl_BtmCorrelation {
            get {
                // The numbered variant in the next property is a separate entry; changing one in
                // the .resx leaves the other as it was.
                return ResourceManager.GetString("strLbl_BtmCorrelation", resourceCulture);
            }
        }
        
        public static string strLbl_BtmCorrelation2 {
            get {
                // Independent of strLbl_BtmCorrelation. If only this key is missing from a
                // culture, only this text falls back to the neutral set.
                return ResourceManager.GetString("strLbl_BtmCorrelation2", resourceCulture);
            }
        }
        
        public static string strLbl_BtmErrorVel {
            get {
                return ResourceManager.GetString("strLbl_BtmErrorVel", resourceCulture);
            }
        }
        
        public static string strLbl_BtmErrorVel2 {
            get {
                return ResourceManager.GetString("strLbl_BtmErrorVel2", resourceCulture);
            }
        }
        
        public static string strLbl_CellLayer {
            get {
                return ResourceManager.GetString("strLbl_CellLayer", resourceCulture);
            }
        }
        
        public static string strLbl_CurrentHeadingAvg {
            get {
                return ResourceManager.GetString("strLbl_CurrentHeadingAvg", resourceCulture);
            }
        }
        
        public static string strLbl_Depth {
            get {
                // Same culture lookup as every label here; the result reflects Culture at the
                // moment of this call, not when the manager was built.
                return ResourceManager.GetString("strLbl_Depth", resourceCulture);
            }
        }
        
        public static string strLbl_DepthRange {
            get {
                return ResourceManager.GetString("strLbl_DepthRange", resourceCulture);
            }
        }
        
        public static string strLbl_DepthRange2 {
            get {
                return ResourceManager.GetString("strLbl_DepthRange2", resourceCulture);
            }
        }
        
        public static string strLbl_DepthSelect {
            get {
                return ResourceManager.GetString("strLbl_DepthSelect", resourceCulture);
            }
        }
        
        public static string strLbl_DepthSelect2 {
            get {
                return ResourceManager.GetString("strLbl_DepthSelect2", resourceCulture);
            }
        }
        
        public static string strLbl_DisplayLayer {
            get {
                return ResourceManager.GetString("strLbl_DisplayLayer", resourceCulture);
            }
        }
        
        public static string strLbl_FilePath {
            get {
                return ResourceManager.GetString("strLbl_FilePath", resourceCulture);
            }
        }
        
        public static string strLbl_FixedValue {
            get {
                return ResourceManager.GetString("strLbl_FixedValue", resourceCulture);
            }
        }
        
        public static string strLbl_From {
            get {
                return ResourceManager.GetString("strLbl_From", resourceCulture);
            }
        }
        
        public static string strLbl_Group {
            get {
                return ResourceManager.GetString("strLbl_Group", resourceCulture);
            }
        }
        
        public static string strLbl_GroupCount {
            get {
                return ResourceManager.GetString("strLbl_GroupCount", resourceCulture);
            }
        }
        
        public static string strLbl_InnerCompass {
            get {
                return ResourceManager.GetString("strLbl_InnerCompass", resourceCulture);
            }
        }
        
        public static string strLbl_Layer {
            get {
                return ResourceManager.GetString("strLbl_Layer", resourceCulture);
            }
        }
        
        public static string strLbl_LowCorrelation {
            get {
                return ResourceManager.GetString("strLbl_LowCorrelation", resourceCulture);
            }
        }
        
        public static string strLbl_LowCorrelation2 {
            get {
                return ResourceManager.GetString("strLbl_LowCorrelation2", resourceCulture);
            }
        }
        
        public static string strLbl_MagneticDeclination {
            get {
                return ResourceManager.GetString("strLbl_MagneticDeclination", resourceCulture);
            }
        }
        
        public static string strLbl_MagneticDeclination2 {
            get {
                // Numbered label variants are looked up on their own, so a culture may localize
                // one and leave the other to the neutral fallback.
                return ResourceManager.GetString("strLbl_MagneticDeclination2", resourceCulture);
            }
        }
        
        public static string strLbl_MaxBtmVel {
            get {
                return ResourceManager.GetString("strLbl_MaxBtmVel", resourceCulture);
            }
        }
        
        public static string strLbl_MaxBtmVel2 {
            get {
                return ResourceManager.GetString("strLbl_MaxBtmVel2", resourceCulture);
            }
        }
        
        public static string strLbl_MaxVerticalVel {
            get {
                return ResourceManager.GetString("strLbl_MaxVerticalVel", resourceCulture);
            }
        }
        
        public static string strLbl_MaxVerticalVel2 {
            get {
                return ResourceManager.GetString("strLbl_MaxVerticalVel2", resourceCulture);
            }
        }
        
        public static string strLbl_MaxWaterVel {
            get {
                return ResourceManager.GetString("strLbl_MaxWaterVel", resourceCulture);
            }
        }
        
        public static string strLbl_MaxWaterVel2 {
            get {
                return ResourceManager.GetString("strLbl_MaxWaterVel2", resourceCulture);
            }
        }
        
        public static string strLbl_OuterCompass {
            get {
                return ResourceManager.GetString("strLbl_OuterCompass", resourceCulture);
            }
        }
        
        public static string strLbl_RouteSpacing {
            get {
                return ResourceManager.GetString("strLbl_RouteSpacing", resourceCulture);
            }
        }
        
        public static string strLbl_ShareCode {
            get {
                // When Culture is null, the thread that reads this property decides the language,
                // so two threads with different UI cultures can get different text.
                return ResourceManager.GetString("strLbl_ShareCode", resourceCulture);
            }
        }
        
        public static string strLbl_StorePath {
            get {
                return ResourceManager.GetString("strLbl_StorePath", resourceCulture);
            }
        }
        
        public static string strLbl_To {
            get {
                return ResourceManager.GetString("strLbl_To", resourceCulture);
            }
        }
        
        public static string strLbl_TotalDistance {
            get {
                return ResourceManager.GetString("strLbl_TotalDistance", resourceCulture);
            }
        }
        
        public static string strLbl_TransducerDepth {
            get {
                // Missing keys give null rather than an exception, so a blank label can mean a
                // missing entry in every culture level.
                return ResourceManager.GetString("strLbl_TransducerDepth", resourceCulture);
            }
        }
        
        public static string strLbl_TransducerDepth2 {
            get {
                return ResourceManager.GetString("strLbl_TransducerDepth2", resourceCulture);
            }
        }
        
        public static string strLbl_TravelDirection {
            get {
                return ResourceManager.GetString("strLbl_TravelDirection", resourceCulture);
            }
        }
        
        public static string strLbl_WaterErrorVel {
            get {
                return ResourceManager.GetString("strLbl_WaterErrorVel", resourceCulture);
            }
        }
        
        public static string strLbl_WaterErrorVel2 {
            get {
                return ResourceManager.GetString("strLbl_WaterErrorVel2", resourceCulture);
            }
        }
        
        public static string strMaxCellDepth {
            get {
                // Each read asks the manager again; its per-culture cache keeps this from
                // reloading the resources on every call.
                return ResourceManager.GetString("strMaxCellDepth", resourceCulture);
            }
        }
        
        public static string strMeanDepth {
            get {
                return ResourceManager.GetString("strMeanDepth", resourceCulture);
            }
        }
        
        public static string strMercator {
            get {
                return ResourceManager.GetString("strMercator", resourceCulture);
            }
        }
        
        public static string strMicrosoftJhengHei {
            get {
                // Even a value that looks fixed is read through the culture chain, so a culture's
                // .resx can replace the neutral value.
                return ResourceManager.GetString("strMicrosoftJhengHei", resourceCulture);
            }
        }
        
        public static string strMiddimension {
            get {
                return ResourceManager.GetString("strMiddimension", resourceCulture);
            }
        }
        
        public static string strMsg_DetectingADCP {
            get {
                // Status and error texts under strMsg_ come back as plain text; GetString neither
                // shows nor logs them.
                return ResourceManager.GetString("strMsg_DetectingADCP", resourceCulture);
            }
        }
        
        public static string strMsg_DeviceNotInit {
            get {
                return ResourceManager.GetString("strMsg_DeviceNotInit", resourceCulture);
            }
        }
        
        public static string strMsg_DownloadSuccess {
            get {
                return ResourceManager.GetString("strMsg_DownloadSuccess", resourceCulture);
            }
        }
        
        public static string strMsg_FileInUse {
            get {
                // Returned raw. If the stored text has composite-format slots, the caller must
                // supply them through string.Format.
                return ResourceManager.GetString("strMsg_FileInUse", resourceCulture);
            }
        }
        
        public static string strMsg_ImportSuccess {
            get {
                return ResourceManager.GetString("strMsg_ImportSuccess", resourceCulture);
            }
        }
        
        public static string strMsg_InvalidInput {
            get {
                return ResourceManager.GetString("strMsg_InvalidInput", resourceCulture);
            }
        }
        
        public static string strMsg_NetCloseFailed {
            get {
                return ResourceManager.GetString("strMsg_NetCloseFailed", resourceCulture);
            }
        }
        
        public static string strMsg_NoData {
            get {
                // Like every text property, this returns null rather than throwing when the key is
                // absent at every culture level.
                return ResourceManager.GetString("strMsg_NoData", resourceCulture);
            }
        }
        
        public static string strMsg_PortInvalid {
            get {
                return ResourceManager.GetString("strMsg_PortInvalid", resourceCulture);
            }
        }
        
        public static string strMsg_Reconnecting {
            get {
                return ResourceManager.GetString("strMsg_Reconnecting", resourceCulture);
            }
        }
        
        public static string strMsg_SaveFailed {
            get {
                // Paired in meaning with strMsg_SaveSuccess below but looked up on its own, so one
                // may be translated while the other falls back.
                return ResourceManager.GetString("strMsg_SaveFailed", resourceCulture);
            }
        }
        
        public static string strMsg_SaveSuccess {
            get {
                return ResourceManager.GetString("strMsg_SaveSuccess", resourceCulture);
            }
        }
        
        public static string strMsg_SWLoading {
            get {
                // Reading this does not start or track any loading work; it only fetches the
                // stored text.
                return ResourceManager.GetString("strMsg_SWLoading", resourceCulture);
            }
        }
        
        public static string strNoCompensation {
            get {
                return ResourceManager.GetString("strNoCompensation", resourceCulture);
            }
        }
        
        public static string strNone {
            get {
                // strNone and strRb_None are different keys, so editing one entry does not change
                // the other.
                return ResourceManager.GetString("strNone", resourceCulture);
            }
        }
        
        public static string strNoScreenDepth {
            get {
                return ResourceManager.GetString("strNoScreenDepth", resourceCulture);
            }
        }
        
        public static string strNoSlip {
            get {
                return ResourceManager.GetString("strNoSlip", resourceCulture);
            }
        }
        
        public static string strPower {
            get {
                return ResourceManager.GetString("strPower", resourceCulture);
            }
        }
        
        public static string strRb_BottomTrack {
            get {
                // Radio-button texts under strRb_ follow the same per-key fallback as every other
                // entry.
                return ResourceManager.GetString("strRb_BottomTrack", resourceCulture);
            }
        }
        
        public static string strRb_FixedPoint {
            get {
                return ResourceManager.GetString("strRb_FixedPoint", resourceCulture);
            }
        }
        
        public static string strRb_Go {
            get {
                return ResourceManager.GetString("strRb_Go", resourceCulture);
            }
        }
        
        public static string strRb_InnerCompass {
            get {
                return ResourceManager.GetString("strRb_InnerCompass", resourceCulture);
            }
        }
        
        public static string strRb_None {
            get {
                return ResourceManager.GetString("strRb_None", resourceCulture);
            }
        }
        
        public static string strRb_OuterCompass {
            get {
                return ResourceManager.GetString("strRb_OuterCompass", resourceCulture);
            }
        }
        
        public static string strRb_SeaBed {
            get {
                return ResourceManager.GetString("strRb_SeaBed", resourceCulture);
            }
        }
        
        public static string strRb_Surface {
            get {
                return ResourceManager.GetString("strRb_Surface", resourceCulture);
            }
        }
        
        public static string strRb_ThreeBeam {
            get {
                return ResourceManager.GetString("strRb_ThreeBeam", resourceCulture);
            }
        }
        
        public static string strRiverDepth {
            get {
                // The value comes from the resource table for the active culture, not from
                // measured data.
                return ResourceManager.GetString("strRiverDepth", resourceCulture);
            }
        }
        
        public static string strRowWidthInvalid {
            get {
                return ResourceManager.GetString("strRowWidthInvalid", resourceCulture);
            }
        }
        
        public static string strVelmeniaCompany {
            get {
                return ResourceManager.GetString("strVelmeniaCompany", resourceCulture);
            }
        }
        
        public static string strVelmeniaVer {
            get {
                return ResourceManager.GetString("strVelmeniaVer", resourceCulture);
            }
        }
        
        public static string strScreenBtmTrack {
            get {
                return ResourceManager.GetString("strScreenBtmTrack", resourceCulture);
            }
        }
        
        public static string strScreenDepth {
            get {
                return ResourceManager.GetString("strScreenDepth", resourceCulture);
            }
        }
        
        public static string strSoftstart {
            get {
                // Keys are case-sensitive here, so an entry named with a different letter case in
                // the .resx would not be found and null would be returned.
                return ResourceManager.GetString("strSoftstart", resourceCulture);
            }
        }
        
        public static string strTab_FileOptions {
            get {
                // Tab captions under strTab_ are separate keys; each tab's text falls back to the
                // neutral set independently.
                return ResourceManager.GetString("strTab_FileOptions", resourceCulture);
            }
        }
        
        public static string strTab_FlowConfig {
            get {
                return ResourceManager.GetString("strTab_FlowConfig", resourceCulture);
            }
        }
        
        public static string strTab_InstrumentInfo {
            get {
                return ResourceManager.GetString("strTab_InstrumentInfo", resourceCulture);
            }
        }
        
        public static string strTab_MeasureFlowConfig {
            get {
                return ResourceManager.GetString("strTab_MeasureFlowConfig", resourceCulture);
            }
        }
        
        public static string strTab_Route {
            get {
                return ResourceManager.GetString("strTab_Route", resourceCulture);
            }
        }
        
        public static string strTab_StationInfo {
            get {
                return ResourceManager.GetString("strTab_StationInfo", resourceCulture);
            }
        }
        
        public static string strTab_Waypoint {
            get {
                return ResourceManager.GetString("strTab_Waypoint", resourceCulture);
            }
        }
        
        public static string strTimeColumnNotFound {
            get {
                // Message text only. Detecting a missing column happens elsewhere, and this getter
                // just supplies the wording.
                return ResourceManager.GetString("strTimeColumnNotFound", resourceCulture);
            }
        }
        
        public static string strTitle_4ChannelNoise {
            get {
                return ResourceManager.GetString("strTitle_4ChannelNoise", resourceCulture);
            }
        }
        
        public static string strTitle_CellLayerSet {
            get {
                // The base title and its numbered variant in the next property are distinct
                // entries with independent fallback.
                return ResourceManager.GetString("strTitle_CellLayerSet", resourceCulture);
            }
        }
        
        public static string strTitle_CellLayerSet2 {
            get {
                return ResourceManager.GetString("strTitle_CellLayerSet2", resourceCulture);
            }
        }
        
        public static string strTitle_CheckUpdate {
            get {
                // Fetching this text performs no update check; it is a resource lookup and nothing
                // else.
                return ResourceManager.GetString("strTitle_CheckUpdate", resourceCulture);
            }
        }
        
        public static string strTitle_CommandDebug {
            get {
                return ResourceManager.GetString("strTitle_CommandDebug", resourceCulture);
            }
        }
        
        public static string strTitle_HeadingAvg {
            get {
                return ResourceManager.GetString("strTitle_HeadingAvg", resourceCulture);
            }
        }
        
        public static string strTitle_Loading {
            get {
                return ResourceManager.GetString("strTitle_Loading", resourceCulture);
            }
        }
        
        public static string strTitle_Navigation {
            get {
                return ResourceManager.GetString("strTitle_Navigation", resourceCulture);
            }
        }
        
        public static string strTitle_NoiseChart {
            get {
                return ResourceManager.GetString("strTitle_NoiseChart", resourceCulture);
            }
        }
        
        public static string strTitle_ParamSet {
            get {
                return ResourceManager.GetString("strTitle_ParamSet", resourceCulture);
            }
        }
        
        public static string strTitle_RoutePlanning {
            get {
                return ResourceManager.GetString("strTitle_RoutePlanning", resourceCulture);
            }
        }
        
        public static string strTitle_SetupDialog {
            get {
                return ResourceManager.GetString("strTitle_SetupDialog", resourceCulture);
            }
        }
        
        public static string strTitle_ShareCode {
            get {
                return ResourceManager.GetString("strTitle_ShareCode", resourceCulture);
            }
        }
        
        public static string strTitle_StorageConfig {
            get {
                return ResourceManager.GetString("strTitle_StorageConfig", resourceCulture);
            }
        }
        
        public static string strTitle_StorageSetting {
            get {
                return ResourceManager.GetString("strTitle_StorageSetting", resourceCulture);
            }
        }
        
        public static string strTitle_SWUpgrade {
            get {
                // Separate from strTitle_SWUpgrade2. A culture that defines only one of them gets
                // the neutral text for the other.
                return ResourceManager.GetString("strTitle_SWUpgrade", resourceCulture);
            }
        }
        
        public static string strTitle_SWUpgrade2 {
            get {
                return ResourceManager.GetString("strTitle_SWUpgrade2", resourceCulture);
            }
        }
        
        public static string strTitle_WaypointPlan {
            get {
                return ResourceManager.GetString("strTitle_WaypointPlan", resourceCulture);
            }
        }
        
        public static string strTitle_WaypointPlan2 {
            get {
                return ResourceManager.GetString("strTitle_WaypointPlan2", resourceCulture);
            }
        }
        
        public static string strTsb_CMDHelp {
            get {
                // The tooltip text lives under the matching _Tip key, and a caption and its tip
                // are looked up independently.
                return ResourceManager.GetString("strTsb_CMDHelp", resourceCulture);
            }
        }
        
        public static string strTsb_CMDHelp_Tip {
            get {
                // May come back in a different language from strTsb_CMDHelp when only one of the
                // two keys is translated for the active culture.
                return ResourceManager.GetString("strTsb_CMDHelp_Tip", resourceCulture);
            }
        }
        
        public static string strTsb_DataShow {
            get {
                return ResourceManager.GetString("strTsb_DataShow", resourceCulture);
            }
        }
        
        public static string strTsb_InfoClear {
            get {
                return ResourceManager.GetString("strTsb_InfoClear", resourceCulture);
            }
        }
        
        public static string strTsb_InfoClear_Tip {
            get {
                return ResourceManager.GetString("strTsb_InfoClear_Tip", resourceCulture);
            }
        }
        
        public static string strTsb_InitDev {
            get {
                return ResourceManager.GetString("strTsb_InitDev", resourceCulture);
            }
        }
        
        public static string strTsb_InitDev_Tip {
            get {
                return ResourceManager.GetString("strTsb_InitDev_Tip", resourceCulture);
            }
        }
        
        public static string strTsb_Restart {
            get {
                return ResourceManager.GetString("strTsb_Restart", resourceCulture);
            }
        }
        
        public static string strTsb_Restart_Tip {
            get {
                return ResourceManager.GetString("strTsb_Restart_Tip", resourceCulture);
            }
        }
        
        public static string strTsb_SaveAs {
            get {
                return ResourceManager.GetString("strTsb_SaveAs", resourceCulture);
            }
        }
        
        public static string strTsb_SaveAs_Tip {
            get {
                return ResourceManager.GetString("strTsb_SaveAs_Tip", resourceCulture);
            }
        }
        
        public static string strTsb_Shutdown {
            get {
                return ResourceManager.GetString("strTsb_Shutdown", resourceCulture);
            }
        }
        
        public static string strTsb_Shutdown_Tip {
            get {
                return ResourceManager.GetString("strTsb_Shutdown_Tip", resourceCulture);
            }
        }
        
        public static string strValueCanNotBeNull {
            get {
                // Returns null itself if the key is absent from every culture level, so a caller
                // showing it gets no text rather than an exception.
                return ResourceManager.GetString("strValueCanNotBeNull", resourceCulture);
            }
        }
        
        public static string strVerticalVel {
            get {
                return ResourceManager.GetString("strVerticalVel", resourceCulture);
            }
        }
        
        public static string strVTG {
            get {
                // Short keys are matched exactly like long ones: same case and same characters as
                // the .resx entry name.
                return ResourceManager.GetString("strVTG", resourceCulture);
            }
        }
        
        public static string strWaterVels {
            get {
                return ResourceManager.GetString("strWaterVels", resourceCulture);
            }
        }
        
        public static string strWeightedDepth {
            get {
                return ResourceManager.GetString("strWeightedDepth", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                // The key is the bare word Title. As with every key here, the match is exact and
                // case-sensitive.
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }

        public static string strLogPermissionDenied {
            get {
                // Wording only. This getter touches no log file and checks no permission.
                return ResourceManager.GetString("strLogPermissionDenied", resourceCulture);
            }
        }

        public static string strCoordTransformMatrix {
            get {
                // Plain text lookup; nothing here builds or applies a transform.
                return ResourceManager.GetString("strCoordTransformMatrix", resourceCulture);
            }
        }

        public static string strTime {
            get {
                return ResourceManager.GetString("strTime", resourceCulture);
            }
        }

        public static string strWaterLevel {
            get {
                return ResourceManager.GetString("strWaterLevel", resourceCulture);
            }
        }

        public static string strRepresentativeVelocity {
            get {
                return ResourceManager.GetString("strRepresentativeVelocity", resourceCulture);
            }
        }

        public static string strAverageVelocity {
            get {
                return ResourceManager.GetString("strAverageVelocity", resourceCulture);
            }
        }

        public static string strMergedData {
            get {
                return ResourceManager.GetString("strMergedData", resourceCulture);
            }
        }

        public static string strColumnFormat {
            get {
                // Returned unformatted. If the stored text holds composite-format slots,
                // string.Format needs enough arguments, and too few makes it throw
                // FormatException.
                return ResourceManager.GetString("strColumnFormat", resourceCulture);
            }
        }

        public static string strColumnNotFound {
            get {
                return ResourceManager.GetString("strColumnNotFound", resourceCulture);
            }
        }

        public static string strInvalidDateFormat {
            get {
                // The message is a fixed lookup; checking a date format is done by whatever code
                // shows this text.
                return ResourceManager.GetString("strInvalidDateFormat", resourceCulture);
            }
        }

        public static string MeaConfigPath {
            get {
                // Path-like values under the Mea prefix also go through the culture chain, so a
                // satellite .resx that defines these keys would change them for that culture.
                return ResourceManager.GetString("MeaConfigPath", resourceCulture);
            }
        }

        public static string MeaResultPath {
            get {
                // Returned exactly as stored; no directory is combined, created or checked here.
                return ResourceManager.GetString("MeaResultPath", resourceCulture);
            }
        }

        public static string MeaSiteInfoPath {
            get {
                return ResourceManager.GetString("MeaSiteInfoPath", resourceCulture);
            }
        }

        public static string MeaSummaryPath {
            get {
                return ResourceManager.GetString("MeaSummaryPath", resourceCulture);
            }
        }

        public static string MeaTransectPath {
            get {
                return ResourceManager.GetString("MeaTransectPath", resourceCulture);
            }
        }

        public static string MeaVer424Path {
            get {
                // Same rules as the other Mea entries: literal key, culture fallback, and null if
                // no level defines it.
                return ResourceManager.GetString("MeaVer424Path", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類似 Value 的當地語系化字串。
        /// </summary>
        public static string SValue {
            get {
                // The key is SValue, not the text shown in the summary. The summary gives neutral
                // text, and a culture's .resx may replace it.
                return ResourceManager.GetString("SValue", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類似 Item 的當地語系化字串。
        /// </summary>
        public static string strItemName {
            get {
                // Looked up under strItemName; the property name and the key match, but only the
                // literal decides what is read.
                return ResourceManager.GetString("strItemName", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類似 DateTime 的當地語系化字串。
        /// </summary>
        public static string strDateTime {
            get {
                return ResourceManager.GetString("strDateTime", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類似 yyyy-MM-dd HH:mm:ss 的當地語系化字串。
        /// </summary>
        public static string strDateTimeFormat {
            get {
                // The pattern text comes from the resources like any other string, so a culture
                // entry with a different pattern is returned in its place. Nothing here checks
                // that it is a valid DateTime format.
                return ResourceManager.GetString("strDateTimeFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類似 yyyy-MM-dd HH:mm:ss.fff 的當地語系化字串。
        /// </summary>
        public static string strDateTimeFormatWithMS {
            get {
                // Separate key from strDateTimeFormat. Neither pattern is derived from the other,
                // so adding fractional seconds to one leaves the other unchanged.
                return ResourceManager.GetString("strDateTimeFormatWithMS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類似 yyyyMMddHHmmss 的當地語系化字串。
        /// </summary>
        public static string strDateTimeFileFormat {
            get {
                // If the stored pattern is the one in the summary, formatting a DateTime with it
                // gives 4+2+2+2+2+2 = 14 digits and no separators.
                return ResourceManager.GetString("strDateTimeFileFormat", resourceCulture);
            }
        }

        public static string strMatchError {
            get {
                // Message wording only; returns null if no culture level has the key.
                return ResourceManager.GetString("strMatchError", resourceCulture);
            }
        }

        public static string strReadTable1RowError {
            get {
                // Independent of strReadTable2RowError. The two messages can fall back separately
                // under a partly translated culture.
                return ResourceManager.GetString("strReadTable1RowError", resourceCulture);
            }
        }

        public static string strReadTable2RowError {
            get {
                return ResourceManager.GetString("strReadTable2RowError", resourceCulture);
            }
        }

        public static string strRunningErrBegin {
            get {
                // The begin and end texts are separate keys with independent fallback, so with a
                // partly translated culture they may come back in different languages.
                return ResourceManager.GetString("strRunningErrBegin", resourceCulture);
            }
        }

        public static string strRunningErrEnd {
            get {
                return ResourceManager.GetString("strRunningErrEnd", resourceCulture);
            }
        }

        public static string strVer {
            get {
                // Read from the resource table like any other text; nothing here consults the
                // assembly's version attributes.
                return ResourceManager.GetString("strVer", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap Horizontal_Ruler_Up {
            get {
                // Bitmap read the same way as Layers: null if absent at every culture level,
                // InvalidCastException if the entry holds something other than a Bitmap.
                object obj = ResourceManager.GetObject("Horizontal_Ruler_Up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Horizontal_Ruler_Down {
            get {
                // Separate entry from the Up bitmap; nothing here derives one image from the
                // other.
                object obj = ResourceManager.GetObject("Horizontal_Ruler_Down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    

        public static string strFlowResetHint {
            get {
                // Fetched under the active culture at the time of the call, so it reflects any
                // Culture change made before this read.
                return ResourceManager.GetString("strFlowResetHint", resourceCulture);
            }
        }

        public static string strExecuteCMDFail {
            get {
                // Uses the same shared manager and culture as every other property, so it needs no
                // setup beyond what the first lookup does on its own.
                return ResourceManager.GetString("strExecuteCMDFail", resourceCulture);
            }
        }
    }
}
