/*
 * Exposes embedded strings and bitmaps as static properties, each read by a lookup in one shared
 * ResourceManager. Every getter takes the same path: GetResourceManager returns the cached
 * manager, GetResourceKey turns the property's integer id into a resource name through
 * Localization.ResourceLookup, and GetResourceString or GetResourceObject runs the lookup with the
 * culture held in resourceCulture. The manager and the culture are the only shared state, both
 * static and both stored as object and cast back where they are used. The manager is created on
 * first use against the assembly of a type that MetadataResolution.TokenResolver yields for a
 * fixed token, so that resolution must succeed before any property can return a value.
 */
#pragma warning disable 1591

namespace FProjectTask.Properties {
    using System;
    
    
    /// <summary>
    ///   定位本地化字符串等的强类型资源类。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class Resources {
        
        /// <summary>
        /// Cached manager, null until the ResourceManager getter first runs. It is assigned only
        /// inside that getter, so the cast back to ResourceManager there always sees the object
        /// created on the line that assigns it.
        /// </summary>
        private static object resourceMan;
        
        /// <summary>
        /// Culture handed to every lookup; null by default, and with null the ResourceManager calls
        /// use the calling thread's CurrentUICulture. Only set_Culture assigns it. Because
        /// get_Culture and both lookup helpers cast it to CultureInfo, any value other than a
        /// CultureInfo or null makes the next property read throw InvalidCastException.
        /// </summary>
        private static object resourceCulture;
        
        /// <summary>
        /// The suppression stops the CA1811 analyzer from reporting this constructor as uncalled
        /// code. The static properties never construct an instance, so reading them does not run
        /// InitializeResources; only creating an instance does.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Resources() {
            // Runs InitializeResources once per constructed instance; nothing records that it
            // already ran, so constructing twice calls it twice, and an exception thrown there
            // propagates out of the constructor.
            InitializeResources();
        }
        
        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // The getter is marked NoInlining like every accessor and helper in this class, so the
            // JIT keeps it as a separate call instead of folding it into callers.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Lazy creation: only the first read builds the manager, and every later read
                // returns that same instance, so all properties share one manager and its resource
                // cache.
                if ((resourceMan == null)) {
                    // The base name must match the name of the embedded .resources data in the
                    // chosen assembly. The assembly is found in two steps: GetTypeHandle maps the
                    // fixed token to a RuntimeTypeHandle, GetTypeFromHandle turns it into a Type,
                    // and Type.Assembly supplies the assembly. A base name with no match does not
                    // fail here; ResourceManager reports MissingManifestResourceException at the
                    // first GetString or GetObject call.
                    resourceMan = new global::System.Resources.ResourceManager("FProjectTask.Properties.Resources", GetTypeFromHandle(GetTypeHandle(33554485)).Assembly);
                }
                // The stored object is cast back to ResourceManager; every caller, including
                // GetResourceManager, receives this one instance.
                return ((global::System.Resources.ResourceManager)(resourceMan));
            }
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static global::System.Globalization.CultureInfo get_Culture() {
            // Returns whatever set_Culture last stored, cast to CultureInfo; before any set it
            // returns null, which the lookups treat as the thread's CurrentUICulture.
            return ((global::System.Globalization.CultureInfo)(resourceCulture));
        }
        
        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal static void set_Culture(object value) {
            // The parameter is object, so no type check happens here; a wrong type surfaces only
            // at the cast in get_Culture or in the lookup helpers on the next property read.
            // Storing null returns all later lookups to the thread's UI culture. The change
            // applies to every property at once because they all read this one field.
            resourceCulture = value;
        }
        
        /// <summary>
        /// Each string property below reads the shared manager, a key from GetResourceKey and
        /// resourceCulture, and returns null when neither the requested culture nor any fallback
        /// culture holds an entry for that key.
        /// </summary>
        internal static string DataSyncErrDownloadedFileMissing {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Trace of one read: GetResourceManager creates the manager if no property has
                // been read yet, GetResourceKey(14638) yields the resource name, GetResourceString
                // calls ResourceManager.GetString(name, resourceCulture), and the resulting object
                // is cast to string, which also succeeds when the result is null.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(14638), resourceCulture)));
            }
        }

        internal static string DataSyncErrDownloadTimeout {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Nothing is cached per property: every read repeats the key lookup and the
                // resource lookup, so a culture set between two reads changes what the second read
                // returns.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(14706), resourceCulture)));
            }
        }
        
        internal static string DataSyncErrInvalidProjectPath {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The id is the only thing that ties this property to its resource; two getters
                // passing the same id would resolve the same key and return the same text.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(14762), resourceCulture)));
            }
        }
        
        internal static string DataSyncErrMsMismatch {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // If GetResourceKey returns null, ResourceManager.GetString throws
                // ArgumentNullException and the exception leaves this getter unchanged.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(14824), resourceCulture)));
            }
        }
        
        internal static string DataSyncErrNoDataInDownloadedFile {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Should the key name a resource that is not a string, ResourceManager.GetString
                // throws InvalidOperationException instead of returning the value; such entries
                // have to be read through GetResourceObject as the bitmap properties do.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(14870), resourceCulture)));
            }
        }
        
        internal static string DataSyncErrNoSelectedSurveyLine {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // With a specific culture set, the lookup falls back to that culture's parent and
                // then to the neutral resources before giving up, so a missing translation yields
                // the neutral text rather than null.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(14940), resourceCulture)));
            }
        }
        
        internal static string DataSyncErrNoValidPingData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The result is returned exactly as stored; no formatting, trimming or
                // substitution is applied here, so any placeholders in the text must be filled in
                // by the caller.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15006), resourceCulture)));
            }
        }
        
        internal static string DataSyncErrResolveMs {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The first property read of any kind pays for creating the manager and resolving
                // the assembly; reads after that reuse the cached manager.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15062), resourceCulture)));
            }
        }
        
        internal static string DataSyncErrSyncFailed {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // If the assembly holds no neutral resources under the base name, this read throws
                // MissingManifestResourceException rather than returning null.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15106), resourceCulture)));
            }
        }
        
        internal static string DataSyncMsgSyncDoneNoMissing {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The property name plays no part in the lookup; renaming it changes nothing about
                // which resource it reads, while changing the id passed to GetResourceKey does.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15152), resourceCulture)));
            }
        }
        
        internal static string DataSyncMsgSyncDoneWithCount {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Conversely, passing a different id here would point this property at whatever
                // key that id resolves to, even if another property already reads that key.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15212), resourceCulture)));
            }
        }
        
        internal static string DataSyncStatusComparing {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // ResourceManager compares resource names case-sensitively by default, so the key
                // string returned for this id must match the stored name exactly.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15272), resourceCulture)));
            }
        }
        
        internal static string DataSyncStatusDownloading {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Exceptions thrown by Localization.ResourceLookup while resolving this id are not
                // caught and propagate out of the getter unchanged.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15322), resourceCulture)));
            }
        }
        
        internal static string DataSyncStatusProcessing {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15376), resourceCulture)));
            }
        }
        
        internal static string DataSyncStatusReconnecting {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Returns null rather than an empty string when nothing is found, so callers that
                // concatenate or measure the text must handle null.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15428), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap delLine {
            // The bitmap properties use the other path: GetResourceObject calls
            // ResourceManager.GetObject, which does not check the type of the stored entry, and
            // the getter then casts the result to System.Drawing.Bitmap.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // A missing entry yields null from GetObject, and the cast passes null through, so
                // this property returns null instead of throwing when the image is absent.
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(15484), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap Error {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The cast throws InvalidCastException when the entry stored under this key is
                // some other type, such as an icon or a byte array, rather than a Bitmap.
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(15502), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap InValid {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Images honor resourceCulture as strings do: with a culture set, a
                // culture-specific image is preferred, and the neutral one is used when none
                // exists for that culture or its parents.
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(15516), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap NewProject {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Each read calls GetObject again; this getter keeps no reference to the returned
                // bitmap.
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(15534), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap Normal {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Unlike the string properties, a type mismatch is detected by the cast in this
                // getter and not inside ResourceManager, so the exception type differs:
                // InvalidCastException here, InvalidOperationException from GetString.
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(15558), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap open {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(15574), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap OpenFile {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(15586), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap retract {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(15606), resourceCulture)));
            }
        }
        
        /// <summary>
        ///   查找类似 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static global::System.Drawing.Bitmap ShallowHighPrecisionTips {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The final bitmap property; the remaining properties go back to GetResourceString
                // and return strings.
                return ((global::System.Drawing.Bitmap)(GetResourceObject(GetResourceManager(), GetResourceKey(15624), resourceCulture)));
            }
        }
        
        internal static string str3BeamSolution {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Strings resume here with the same rules: null when missing,
                // InvalidOperationException if the entry is not a string, and culture taken from
                // resourceCulture.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15676), resourceCulture)));
            }
        }
        
        internal static string str4BeamSolution {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15712), resourceCulture)));
            }
        }
        
        internal static string StrAU {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Example of culture handling: with resourceCulture null, this read resolves
                // GetResourceKey(15748) and looks that key up under the thread's CurrentUICulture,
                // so two threads with different UI cultures can get different text from the same
                // property at the same moment.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15748), resourceCulture)));
            }
        }
        
        internal static string strBottomDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15762), resourceCulture)));
            }
        }
        
        internal static string strBottomTrackNoScreenDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15794), resourceCulture)));
            }
        }
        
        internal static string strBottomTrackScreenDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15852), resourceCulture)));
            }
        }
        
        internal static string StrCA {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The property is internal, so only code in this assembly, or assemblies granted
                // access through InternalsVisibleTo, can read it.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15906), resourceCulture)));
            }
        }
        
        internal static string StrChkInput {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15920), resourceCulture)));
            }
        }
        
        internal static string strChooseMeasureFile {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15946), resourceCulture)));
            }
        }
        
        internal static string StrCN {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(15990), resourceCulture)));
            }
        }
        
        internal static string StrCodeNotSync {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16004), resourceCulture)));
            }
        }
        
        internal static string strCoefficientSet {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16036), resourceCulture)));
            }
        }
        
        internal static string strCommand {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The property has no setter; the text it returns can only be changed in the
                // resource data or by passing a different id.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16074), resourceCulture)));
            }
        }
        
        internal static string strCompensation {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16098), resourceCulture)));
            }
        }
        
        internal static string strDataCollect {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16132), resourceCulture)));
            }
        }
        
        internal static string strDataIsBackPlay {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16164), resourceCulture)));
            }
        }
        
        internal static string StrDE {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16202), resourceCulture)));
            }
        }
        
        internal static string strDelete {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16216), resourceCulture)));
            }
        }
        
        internal static string strDeleteFileTips {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Any failure in the chain, whether resolving the assembly, the key or the
                // resource, surfaces as an exception from this getter; none of them is caught
                // anywhere in this class.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16238), resourceCulture)));
            }
        }
        
        internal static string strDeviceNotConnected {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16276), resourceCulture)));
            }
        }
        
        internal static string strDownloadSuccess {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16322), resourceCulture)));
            }
        }
        
        internal static string strEdgeSet {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16362), resourceCulture)));
            }
        }
        
        internal static string strEndDist {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16386), resourceCulture)));
            }
        }
        
        internal static string strErrTemplate {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The text comes back as stored, with no placeholders filled in; a caller that
                // expects a template must apply string.Format itself, and a mismatch between
                // placeholders and arguments fails at that call, not here.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16410), resourceCulture)));
            }
        }
        
        internal static string strFieldConfig {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16442), resourceCulture)));
            }
        }
        
        internal static string StrFileCode {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16474), resourceCulture)));
            }
        }
        
        internal static string strFileLost {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16500), resourceCulture)));
            }
        }
        
        internal static string strFileSaveFailed {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16526), resourceCulture)));
            }
        }
        
        internal static string strFileSaveSuccess {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16564), resourceCulture)));
            }
        }

        internal static string strFilterFormate {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // A read under a culture that has this entry only in the neutral resources returns
                // the neutral text; the returned string does not show which culture supplied it.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16604), resourceCulture)));
            }
        }
        
        internal static string strFlowSet {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16640), resourceCulture)));
            }
        }
        
        internal static string StrFR {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16664), resourceCulture)));
            }
        }
        
        internal static string StrGB {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16678), resourceCulture)));
            }
        }
        
        internal static string StrGetCode {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16692), resourceCulture)));
            }
        }
        
        internal static string StrHK {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16716), resourceCulture)));
            }
        }
        
        internal static string StrIN {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16730), resourceCulture)));
            }
        }
        
        internal static string StringCopyProjectErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16744), resourceCulture)));
            }
        }
        
        internal static string StringDeleteProjectErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16788), resourceCulture)));
            }
        }
        
        internal static string StringImportProjectErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16836), resourceCulture)));
            }
        }
        
        internal static string StringInvalidInput {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16884), resourceCulture)));
            }
        }
        
        internal static string StringOpenProjectErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16924), resourceCulture)));
            }
        }
        
        internal static string StringSameName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // This property and strSameName further down differ only in prefix and case, and
                // they pass different ids, 16968 here and 18682 there, so they read separate
                // entries that can hold different text.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(16968), resourceCulture)));
            }
        }
        
        internal static string StringTaskCopyErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17000), resourceCulture)));
            }
        }
        
        internal static string StringTaskCreateErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17038), resourceCulture)));
            }
        }
        
        internal static string StringTaskDeleteErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17080), resourceCulture)));
            }
        }
        
        internal static string StringTaskDeleteTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17122), resourceCulture)));
            }
        }
        
        internal static string StringTaskOpenErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17164), resourceCulture)));
            }
        }
        
        internal static string StringTaskOpenOk {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // If resourceCulture holds something other than a CultureInfo, this read throws
                // InvalidCastException in GetResourceString before any lookup runs.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17202), resourceCulture)));
            }
        }
        
        internal static string StringTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17238), resourceCulture)));
            }
        }
        
        internal static string StrInputErrorChk {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17260), resourceCulture)));
            }
        }
        
        internal static string StrInputPicCode {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17296), resourceCulture)));
            }
        }
        
        internal static string strInputShareCode {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17330), resourceCulture)));
            }
        }
        
        internal static string strInvaildSymbol {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17368), resourceCulture)));
            }
        }
        
        internal static string StrJP {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17404), resourceCulture)));
            }
        }
        
        internal static string StrKR {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17418), resourceCulture)));
            }
        }
        
        internal static string StrLogginError {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17432), resourceCulture)));
            }
        }
        
        internal static string strLoginExpired {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17464), resourceCulture)));
            }
        }
        
        internal static string strMaxCellDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17498), resourceCulture)));
            }
        }
        
        internal static string strMeanDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17532), resourceCulture)));
            }
        }
        
        internal static string strMeasureInfo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17560), resourceCulture)));
            }
        }
        
        internal static string strMicrosoftYaHei {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17592), resourceCulture)));
            }
        }
        
        internal static string StrMo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17630), resourceCulture)));
            }
        }
        
        internal static string StrMY {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17644), resourceCulture)));
            }
        }
        
        internal static string strNextMeasurement {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17658), resourceCulture)));
            }
        }
        
        internal static string strNo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17698), resourceCulture)));
            }
        }
        
        internal static string strNoCompensation {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17712), resourceCulture)));
            }
        }
        
        internal static string strNoConnect {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17750), resourceCulture)));
            }
        }
        
        internal static string strNoData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17778), resourceCulture)));
            }
        }
        
        internal static string strNoPD0File {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17800), resourceCulture)));
            }
        }
        
        internal static string strNoSelectFileName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The returned text belongs to the caller; modifying a variable that holds it has
                // no effect on later reads, since strings are immutable.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17828), resourceCulture)));
            }
        }
        
        internal static string StrNoSync {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17870), resourceCulture)));
            }
        }
        
        internal static string strNotScreenDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17892), resourceCulture)));
            }
        }
        
        internal static string strNotSupportLinesOperate {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17930), resourceCulture)));
            }
        }
        
        internal static string StrOpenAgain {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(17984), resourceCulture)));
            }
        }
        
        internal static string strOpenDataFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18012), resourceCulture)));
            }
        }
        
        internal static string strOpenDataFailureTip {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18046), resourceCulture)));
            }
        }
        
        internal static string strOutOfValueRanage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18092), resourceCulture)));
            }
        }
        
        internal static string strOverwrite {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18134), resourceCulture)));
            }
        }
        
        internal static string strParamSet {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18162), resourceCulture)));
            }
        }
        
        internal static string strPathError {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18188), resourceCulture)));
            }
        }
        
        internal static string StrPH {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18216), resourceCulture)));
            }
        }
        
        internal static string StrPhoneChkNum {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18230), resourceCulture)));
            }
        }

        internal static string StrPhoneNum {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Assigning a new culture through set_Culture between two reads of this property
                // can change the result without any other code changing.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18262), resourceCulture)));
            }
        }
        
        internal static string StrPicChkError {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18288), resourceCulture)));
            }
        }
        
        internal static string StrPicCode {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18320), resourceCulture)));
            }
        }
        
        internal static string strPlaybackConfig {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18344), resourceCulture)));
            }
        }
        
        internal static string strPlayingBack {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18382), resourceCulture)));
            }
        }
        
        internal static string strPlayingBackTips {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18414), resourceCulture)));
            }
        }
        
        internal static string strProjectFile {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18454), resourceCulture)));
            }
        }
        
        internal static string strPromt {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18486), resourceCulture)));
            }
        }
        
        internal static string strProperty {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18506), resourceCulture)));
            }
        }
        
        internal static string strReadFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18532), resourceCulture)));
            }
        }
        
        internal static string strReadSuccess {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18558), resourceCulture)));
            }
        }
        
        internal static string strRecord {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18590), resourceCulture)));
            }
        }
        
        internal static string strRiverDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18612), resourceCulture)));
            }
        }
        
        internal static string StrRU {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18642), resourceCulture)));
            }
        }
        
        internal static string strSameLine {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18656), resourceCulture)));
            }
        }
        
        internal static string strSameName {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Shares its name, apart from prefix and case, with StringSameName but uses id
                // 18682, so the two properties are independent.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18682), resourceCulture)));
            }
        }
        
        internal static string strSave {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18708), resourceCulture)));
            }
        }
        
        internal static string strSaveConfig {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18726), resourceCulture)));
            }
        }
        
        internal static string strSaveSuccessful {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18756), resourceCulture)));
            }
        }
        
        internal static string strScreenDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18794), resourceCulture)));
            }
        }
        
        internal static string strScreenSet {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18826), resourceCulture)));
            }
        }
        
        internal static string strSectionSet {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18854), resourceCulture)));
            }
        }
        
        internal static string strSelectSaveFolder {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18884), resourceCulture)));
            }
        }
        
        internal static string StrServiceError {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18926), resourceCulture)));
            }
        }
        
        internal static string StrSG {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18960), resourceCulture)));
            }
        }
        
        internal static string strShareCodeExpired {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(18974), resourceCulture)));
            }
        }
        
        internal static string strSimSun {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The value is read as plain text like the others; this getter does not check what
                // the text is used for or validate it in any way.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19016), resourceCulture)));
            }
        }
        
        internal static string strStartDist {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19038), resourceCulture)));
            }
        }
        
        internal static string strStationFlow {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19066), resourceCulture)));
            }
        }
        
        internal static string strStationInfo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19098), resourceCulture)));
            }
        }
        
        internal static string strSureToSave {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19130), resourceCulture)));
            }
        }
        
        internal static string strSurveyManageIsNull {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19160), resourceCulture)));
            }
        }
        
        internal static string strTemplate {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19206), resourceCulture)));
            }
        }
        
        internal static string strTest {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19232), resourceCulture)));
            }
        }
        
        internal static string StrTH {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19250), resourceCulture)));
            }
        }
        
        internal static string strThreshlodSet {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19264), resourceCulture)));
            }
        }
        
        internal static string strToolTipHelpText {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19298), resourceCulture)));
            }
        }
        
        internal static string strToolTipTitle {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19338), resourceCulture)));
            }
        }
        
        internal static string strTransducerDepthSet {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19372), resourceCulture)));
            }
        }
        
        internal static string StrTW {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19418), resourceCulture)));
            }
        }
        
        internal static string StrUS {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19432), resourceCulture)));
            }
        }
        
        internal static string StrUserInfo {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19446), resourceCulture)));
            }
        }
        
        internal static string StrUserPSW {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19472), resourceCulture)));
            }
        }
        
        internal static string StrVN {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19496), resourceCulture)));
            }
        }
        
        internal static string strWeightedDepth {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19510), resourceCulture)));
            }
        }
        
        internal static string strWorkingNotOperate {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19546), resourceCulture)));
            }
        }
        
        internal static string strYes {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Last property: a new one follows the same pattern, passing an id that
                // GetResourceKey can resolve to the name of an entry in the resources, with
                // GetResourceString for text or GetResourceObject plus a cast for other types.
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(19590), resourceCulture)));
            }
        }

        /// <summary>
        /// Called from the instance constructor; no static member shown here calls it, so the
        /// static properties can be read without it ever running.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeResources() {
            // Forwards to Bootstrap.Bootstrapper.Warmup; no result is kept, and any exception it
            // throws propagates out through the constructor.
            global::Bootstrap.Bootstrapper.Warmup();
        }
        /// <summary>
        /// Maps an integer token to a RuntimeTypeHandle; the ResourceManager getter is its only
        /// caller shown and passes a fixed value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeTypeHandle GetTypeHandle(int token) {
            // Delegates entirely to MetadataResolution.TokenResolver; the handle it returns
            // decides which assembly the manager searches for resources.
            return global::MetadataResolution.TokenResolver.GetTypeHandle(token);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle) {
            // Type.GetTypeFromHandle returns null for a default handle, and the ResourceManager
            // getter would then throw NullReferenceException when it reads Assembly.
            return global::System.Type.GetTypeFromHandle(handle);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() {
            // Goes through the ResourceManager property, so this call triggers lazy creation on
            // first use; the result is typed as object and cast back in the lookup helpers.
            return global::FProjectTask.Properties.Resources.ResourceManager;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceKey(int id) {
            // Turns a numeric id into the resource name, returned as object and cast to string
            // only in GetResourceString or GetResourceObject; a non-string result makes that cast
            // throw InvalidCastException.
            return global::Localization.ResourceLookup.GetString(id);
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object resourceManager, object key, object culture) {
            // Casts all three arguments: resourceManager to ResourceManager, key to string,
            // culture to CultureInfo, where a null culture means the current UI culture. GetString
            // returns null for a missing entry and throws InvalidOperationException for a
            // non-string one.
            return ((global::System.Resources.ResourceManager)(resourceManager)).GetString(((string)(key)), ((global::System.Globalization.CultureInfo)(culture)));
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resourceManager, object key, object culture) {
            // Same casts as GetResourceString, but GetObject returns the stored entry whatever its
            // type, null when none is found, and leaves type checking to the cast in each bitmap
            // getter.
            return ((global::System.Resources.ResourceManager)(resourceManager)).GetObject(((string)(key)), ((global::System.Globalization.CultureInfo)(culture)));
        }
    }
}
