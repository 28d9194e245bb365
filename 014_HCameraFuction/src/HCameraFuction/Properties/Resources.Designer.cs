namespace HCameraFuction.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static object resourceMan;
        
        private static object resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Resources() {
            EnsureInitialized();
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                if (((resourceMan == null))) {
                    resourceMan = new global::System.Resources.ResourceManager("HCameraFuction.Properties.Resources", GetTypeFromHandle(GetTypeHandleFromToken(33555305)).Assembly);
                }
                return ((global::System.Resources.ResourceManager)(resourceMan));
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Globalization.CultureInfo get_Culture() {
            return ((global::System.Globalization.CultureInfo)(resourceCulture));
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void set_Culture(object value) {
            resourceCulture = value;
        }
        
        internal static string StrDownloadSuccess {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8160), resourceCulture)));
            }
        }
        
        internal static string StriJpgFailed {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8200), resourceCulture)));
            }
        }
        
        internal static string StriJpgSucess {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8230), resourceCulture)));
            }
        }
        
        internal static string StringAuto {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8260), resourceCulture)));
            }
        }
        
        internal static string StringDownload {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8284), resourceCulture)));
            }
        }
        
        internal static string StringDownLoadFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8316), resourceCulture)));
            }
        }
        
        internal static string StringDownloadFileFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8356), resourceCulture)));
            }
        }
        
        internal static string StringHide {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8404), resourceCulture)));
            }
        }
        
        internal static string StringLogIn {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8428), resourceCulture)));
            }
        }
        
        internal static string StringLoginErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8454), resourceCulture)));
            }
        }
        
        internal static string StringLoginMeaaage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8486), resourceCulture)));
            }
        }
        
        internal static string StringLoginSuccess {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8526), resourceCulture)));
            }
        }
        
        internal static string StringLogOut {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8566), resourceCulture)));
            }
        }
        
        internal static string StringLogoutErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8594), resourceCulture)));
            }
        }
        
        internal static string StringPlaybackEnd {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8628), resourceCulture)));
            }
        }
        
        internal static string StringPlaybackFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8666), resourceCulture)));
            }
        }
        
        internal static string StringPlaybackFileFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8706), resourceCulture)));
            }
        }
        
        internal static string StringPreErr {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8754), resourceCulture)));
            }
        }
        
        internal static string StringPreMessage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8782), resourceCulture)));
            }
        }
        
        internal static string StringRecord {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8818), resourceCulture)));
            }
        }
        
        internal static string StringRecordFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8846), resourceCulture)));
            }
        }
        
        internal static string StringSearchFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8882), resourceCulture)));
            }
        }
        
        internal static string StringShow {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8918), resourceCulture)));
            }
        }
        
        internal static string StringSlectFile {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8942), resourceCulture)));
            }
        }
        
        internal static string StringStartView {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(8976), resourceCulture)));
            }
        }
        
        internal static string StringStop {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9010), resourceCulture)));
            }
        }
        
        internal static string StringStopMessage {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9034), resourceCulture)));
            }
        }
        
        internal static string StringStopPlayBack {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9072), resourceCulture)));
            }
        }
        
        internal static string StringStopRecordFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9112), resourceCulture)));
            }
        }
        
        internal static string StringStopRecordSucess {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9156), resourceCulture)));
            }
        }
        
        internal static string StringStopView {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9204), resourceCulture)));
            }
        }
        
        internal static string StrNetFail {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9236), resourceCulture)));
            }
        }
        
        internal static string StrNetInitError {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9260), resourceCulture)));
            }
        }
        
        internal static string StrRealData {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9294), resourceCulture)));
            }
        }
        
        internal static string StrStopDownload {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9320), resourceCulture)));
            }
        }
        
        internal static string StrStopDownloadSuc {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9354), resourceCulture)));
            }
        }
        
        internal static string StrStopViewError {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return ((string)(GetResourceString(GetResourceManager(), GetResourceKey(9394), resourceCulture)));
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureInitialized() {
            global::Bootstrap.Initializer.Touch();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue() {
            return true;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse() {
            return false;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.RuntimeTypeHandle GetTypeHandleFromToken(int token) {
            return global::Metadata.MetadataTokenResolver.ResolveTypeHandle(token);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle e) {
            return global::System.Type.GetTypeFromHandle(e);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceManager() {
            return ResourceManager;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceKey(int e) {
            return global::ResourceHelpers.ResourceLookup.ol99ukmDA(e);
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetResourceString(object e, object i, object o) {
            return ((global::System.Resources.ResourceManager)(e)).GetString(((string)(i)), ((global::System.Globalization.CultureInfo)(o)));
        }
    }
}
