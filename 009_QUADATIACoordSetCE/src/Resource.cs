/*
 * Exposes the assembly's embedded string table as typed static properties, each of which asks one
 * shared ResourceManager for the entry whose key matches the property name. The manager is created
 * on the first read of ResourceManager and cached in a static field, so every later getter reuses
 * it together with the resource sets it has already loaded. Each lookup passes the static culture
 * field, which stays null until Culture is assigned; while it is null the manager resolves against
 * the calling thread's current UI culture. Assigning Culture therefore changes the language of
 * every string read after the assignment, for the whole process, but does not change strings a
 * caller already holds.
 */
namespace QUADATIA.CoordSetCE {
    
    
    /// <summary>
    /// The GeneratedCode attribute names StronglyTypedResourceBuilder as the producer of this class
    /// from the matching resx file, so resx entries and getters are meant to change together. A
    /// getter whose key has no entry in any culture still compiles and returns null only when it is
    /// read at run time.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resource {
        
        /// <summary>
        /// Cache for the single manager that every getter shares. It stays null until the first
        /// read of ResourceManager and is never reset afterwards, so the base name and assembly
        /// chosen there hold for the rest of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call. Its default is null, and with null the manager
        /// uses CultureInfo.CurrentUICulture of the calling thread at the moment of each lookup, so
        /// two threads with different UI cultures can read different languages from the same
        /// getter.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Every member is static and is reached through the class name, so an instance gives
        /// access to nothing extra; no field here belongs to an instance.
        /// </summary>
        internal Resource() {
        }
        
        /// <summary>
        /// EditorBrowsable Advanced lets editors hide this member from default completion lists,
        /// but it stays fully callable, and code can use the returned manager for GetObject or
        /// GetStream on entries that have no typed getter in this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Every string getter below calls this accessor, so the manager is built on the first
            // read of any string property. A wrong base name or a missing embedded resource
            // therefore shows up only at that first string read, not when the application starts.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace plus the .resx file name as embedded
                    // in this assembly. It is the literal "QUADATIA.CoordSetCE.Resource" and does
                    // not follow the folder the file sits in. Renaming the namespace, the resx
                    // file or the project's root namespace without updating this string makes the
                    // first lookup throw MissingManifestResourceException. Satellite assemblies
                    // for other languages are found through the same name.
                    resourceMan = new global::System.Resources.ResourceManager("QUADATIA.CoordSetCE.Resource", typeof(Resource).Assembly);
                }
                // Returns the cached instance. After the first call the cost of each getter is one
                // null check here plus the manager's own lookup, and the manager keeps loaded
                // resource sets per culture so later reads do not reload them.
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Override applied by every string getter below; leaving it unset is the normal case and
        /// means the thread's UI culture decides.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null when nothing has been assigned, which means the lookups follow
                // CurrentUICulture rather than a fixed culture.
                return resourceCulture;
            }
            set {
                // Assigning fr-FR, for example, makes the next GetString look in an fr-FR
                // satellite, then fr, then the neutral resources embedded in this assembly, and
                // return the first match. Assigning null restores the thread's UI culture. The
                // value is a static field, not per thread, so one assignment affects all threads
                // that read strings afterwards.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every string getter from here to the end follows one pattern: it passes its own name, in
        /// quotes, as the key and the shared culture field to GetString, and returns the result
        /// without caching it in this class. Keys are matched case-sensitively by default, so the
        /// quoted key must spell the resx entry exactly, while renaming only the property leaves
        /// the lookup unchanged. If the key is absent from the chosen culture and every fallback,
        /// GetString returns null rather than throwing.
        /// </summary>
        internal static string IDS_Convert_Bursa {
            get {
                // Trace: with Culture unset and the UI culture de-DE, this call looks for
                // IDS_Convert_Bursa in a de-DE satellite, then a de satellite, then the neutral
                // table in this assembly, and returns the first value found.
                return ResourceManager.GetString("IDS_Convert_Bursa", resourceCulture);
            }
        }
        
        internal static string IDS_Convert_Modensky {
            get {
                return ResourceManager.GetString("IDS_Convert_Modensky", resourceCulture);
            }
        }
        
        internal static string IDS_Convert_Onetouch {
            get {
                return ResourceManager.GetString("IDS_Convert_Onetouch", resourceCulture);
            }
        }
        
        internal static string IDS_Convert_PolyRegression {
            get {
                return ResourceManager.GetString("IDS_Convert_PolyRegression", resourceCulture);
            }
        }
        
        /// <summary>
        /// IDS_CONVERTPAR and the suffixed keys that follow it are separate entries. This getter
        /// does not combine or prefix the others, so each suffixed entry must exist in the resx on
        /// its own to return a value.
        /// </summary>
        internal static string IDS_CONVERTPAR {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_DX {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_DX", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_DY {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_DY", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_DZ {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_DZ", resourceCulture);
            }
        }
        
        /// <summary>
        /// The EA, NA and UA groups each consist of four keys ending in 00, 01, 10 and 11. The
        /// getters treat them as unrelated strings, so nothing here checks that all four of a group
        /// are present or translated together.
        /// </summary>
        internal static string IDS_CONVERTPAR_EA00 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_EA00", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_EA01 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_EA01", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_EA10 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_EA10", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_EA11 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_EA11", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_K {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_K", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_NA00 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_NA00", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_NA01 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_NA01", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_NA10 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_NA10", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_NA11 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_NA11", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_UA00 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_UA00", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_UA01 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_UA01", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_UA10 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_UA10", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_UA11 {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_UA11", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter, this one reads the resource again on each call; a caller that keeps
        /// the returned string will not see a later change of Culture, while one that reads the
        /// property again will.
        /// </summary>
        internal static string IDS_CONVERTPAR_WX {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_WX", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_WY {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_WY", resourceCulture);
            }
        }
        
        internal static string IDS_CONVERTPAR_WZ {
            get {
                return ResourceManager.GetString("IDS_CONVERTPAR_WZ", resourceCulture);
            }
        }
        
        /// <summary>
        /// A null result is possible here as for every getter, so code that formats, compares or
        /// displays this value has to allow for null when the entry is missing in all cultures.
        /// </summary>
        internal static string IDS_COUNTRY_ALL {
            get {
                return ResourceManager.GetString("IDS_COUNTRY_ALL", resourceCulture);
            }
        }
        
        internal static string IDS_ELLIPSOID {
            get {
                return ResourceManager.GetString("IDS_ELLIPSOID", resourceCulture);
            }
        }
        
        /// <summary>
        /// The text returned is whatever the resolved culture stores under this key; no formatting
        /// or placeholder substitution happens in this class, so any placeholders in the entry
        /// reach the caller unfilled.
        /// </summary>
        internal static string IDS_ERR_DATFORMAT {
            get {
                return ResourceManager.GetString("IDS_ERR_DATFORMAT", resourceCulture);
            }
        }
        
        internal static string IDS_FILE_EXIST {
            get {
                return ResourceManager.GetString("IDS_FILE_EXIST", resourceCulture);
            }
        }
        
        internal static string IDS_FILE_Saved {
            get {
                return ResourceManager.GetString("IDS_FILE_Saved", resourceCulture);
            }
        }
        
        internal static string IDS_GRIDFILE {
            get {
                return ResourceManager.GetString("IDS_GRIDFILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The HFIX keys are upper case, while IDS_HFix_Grid and IDS_HFix_Pars below use mixed
        /// case. Because the default lookup is case-sensitive, each quoted key must keep its exact
        /// casing to find its resx entry.
        /// </summary>
        internal static string IDS_HFIX_CONSTANT {
            get {
                return ResourceManager.GetString("IDS_HFIX_CONSTANT", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_CURVE {
            get {
                return ResourceManager.GetString("IDS_HFIX_CURVE", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_FREE {
            get {
                return ResourceManager.GetString("IDS_HFIX_FREE", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_FREE_B0 {
            get {
                return ResourceManager.GetString("IDS_HFIX_FREE_B0", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_FREE_H0 {
            get {
                return ResourceManager.GetString("IDS_HFIX_FREE_H0", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_FREE_Kb {
            get {
                return ResourceManager.GetString("IDS_HFIX_FREE_Kb", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_FREE_Kl {
            get {
                return ResourceManager.GetString("IDS_HFIX_FREE_Kl", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_FREE_L0 {
            get {
                return ResourceManager.GetString("IDS_HFIX_FREE_L0", resourceCulture);
            }
        }
        
        /// <summary>
        /// Mixed-case key; IDS_HFIX_GRID in upper case would not match this entry under the default
        /// case-sensitive lookup and would yield null.
        /// </summary>
        internal static string IDS_HFix_Grid {
            get {
                return ResourceManager.GetString("IDS_HFix_Grid", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_MODEL {
            get {
                return ResourceManager.GetString("IDS_HFIX_MODEL", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_PANE {
            get {
                return ResourceManager.GetString("IDS_HFIX_PANE", resourceCulture);
            }
        }
        
        internal static string IDS_HFix_Pars {
            get {
                return ResourceManager.GetString("IDS_HFix_Pars", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_TGO {
            get {
                return ResourceManager.GetString("IDS_HFIX_TGO", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_TGO_E0 {
            get {
                return ResourceManager.GetString("IDS_HFIX_TGO_E0", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_TGO_H0 {
            get {
                return ResourceManager.GetString("IDS_HFIX_TGO_H0", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_TGO_Kb {
            get {
                return ResourceManager.GetString("IDS_HFIX_TGO_Kb", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_TGO_Kl {
            get {
                return ResourceManager.GetString("IDS_HFIX_TGO_Kl", resourceCulture);
            }
        }
        
        internal static string IDS_HFIX_TGO_N0 {
            get {
                return ResourceManager.GetString("IDS_HFIX_TGO_N0", resourceCulture);
            }
        }
        
        /// <summary>
        /// The IDS_HGRID keys and the IDS_PANEGRID keys further down share suffixes such as DLA,
        /// NLA and GLAMN but are distinct entries; editing one group's text in the resx does not
        /// affect the other.
        /// </summary>
        internal static string IDS_HGRID_DLA {
            get {
                return ResourceManager.GetString("IDS_HGRID_DLA", resourceCulture);
            }
        }
        
        internal static string IDS_HGRID_DLO {
            get {
                return ResourceManager.GetString("IDS_HGRID_DLO", resourceCulture);
            }
        }
        
        internal static string IDS_HGRID_GLAMN {
            get {
                return ResourceManager.GetString("IDS_HGRID_GLAMN", resourceCulture);
            }
        }
        
        internal static string IDS_HGRID_GLAMX {
            get {
                return ResourceManager.GetString("IDS_HGRID_GLAMX", resourceCulture);
            }
        }
        
        internal static string IDS_HGRID_GLOMN {
            get {
                return ResourceManager.GetString("IDS_HGRID_GLOMN", resourceCulture);
            }
        }
        
        internal static string IDS_HGRID_GLOMX {
            get {
                return ResourceManager.GetString("IDS_HGRID_GLOMX", resourceCulture);
            }
        }
        
        internal static string IDS_HGRID_NAME {
            get {
                return ResourceManager.GetString("IDS_HGRID_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_HGRID_NLA {
            get {
                return ResourceManager.GetString("IDS_HGRID_NLA", resourceCulture);
            }
        }
        
        internal static string IDS_HGRID_NLO {
            get {
                return ResourceManager.GetString("IDS_HGRID_NLO", resourceCulture);
            }
        }
        
        /// <summary>
        /// Single key with no suffix variants; it resolves through the same culture fallback as
        /// every other getter.
        /// </summary>
        internal static string IDS_NONE {
            get {
                return ResourceManager.GetString("IDS_NONE", resourceCulture);
            }
        }
        
        internal static string IDS_Pane_Four {
            get {
                return ResourceManager.GetString("IDS_Pane_Four", resourceCulture);
            }
        }
        
        internal static string IDS_PANE_FREEPANE {
            get {
                return ResourceManager.GetString("IDS_PANE_FREEPANE", resourceCulture);
            }
        }
        
        internal static string IDS_Pane_Grid {
            get {
                return ResourceManager.GetString("IDS_Pane_Grid", resourceCulture);
            }
        }
        
        internal static string IDS_Pane_PolyFit {
            get {
                return ResourceManager.GetString("IDS_Pane_PolyFit", resourceCulture);
            }
        }
        
        /// <summary>
        /// IDS_PANE_TGOPANE and its suffixed keys are read independently, so a satellite that
        /// translates only some of them leaves the rest to fall back to the neutral text.
        /// </summary>
        internal static string IDS_PANE_TGOPANE {
            get {
                return ResourceManager.GetString("IDS_PANE_TGOPANE", resourceCulture);
            }
        }
        
        internal static string IDS_PANE_TGOPANE_DX {
            get {
                return ResourceManager.GetString("IDS_PANE_TGOPANE_DX", resourceCulture);
            }
        }
        
        internal static string IDS_PANE_TGOPANE_DY {
            get {
                return ResourceManager.GetString("IDS_PANE_TGOPANE_DY", resourceCulture);
            }
        }
        
        internal static string IDS_PANE_TGOPANE_K {
            get {
                return ResourceManager.GetString("IDS_PANE_TGOPANE_K", resourceCulture);
            }
        }
        
        internal static string IDS_PANE_TGOPANE_T {
            get {
                return ResourceManager.GetString("IDS_PANE_TGOPANE_T", resourceCulture);
            }
        }
        
        internal static string IDS_PANE_TGOPANE_X0 {
            get {
                return ResourceManager.GetString("IDS_PANE_TGOPANE_X0", resourceCulture);
            }
        }
        
        internal static string IDS_PANE_TGOPANE_Y0 {
            get {
                return ResourceManager.GetString("IDS_PANE_TGOPANE_Y0", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PANEGRID group mirrors the HGRID suffix set entry for entry. Both sets have to stay
        /// in the resx, since each getter reads only its own key.
        /// </summary>
        internal static string IDS_PANEGRID_DLA {
            get {
                return ResourceManager.GetString("IDS_PANEGRID_DLA", resourceCulture);
            }
        }
        
        internal static string IDS_PANEGRID_DLO {
            get {
                return ResourceManager.GetString("IDS_PANEGRID_DLO", resourceCulture);
            }
        }
        
        internal static string IDS_PANEGRID_GLAMN {
            get {
                return ResourceManager.GetString("IDS_PANEGRID_GLAMN", resourceCulture);
            }
        }
        
        internal static string IDS_PANEGRID_GLAMX {
            get {
                return ResourceManager.GetString("IDS_PANEGRID_GLAMX", resourceCulture);
            }
        }
        
        internal static string IDS_PANEGRID_GLOMN {
            get {
                return ResourceManager.GetString("IDS_PANEGRID_GLOMN", resourceCulture);
            }
        }
        
        internal static string IDS_PANEGRID_GLOMX {
            get {
                return ResourceManager.GetString("IDS_PANEGRID_GLOMX", resourceCulture);
            }
        }
        
        internal static string IDS_PANEGRID_NAME {
            get {
                return ResourceManager.GetString("IDS_PANEGRID_NAME", resourceCulture);
            }
        }
        
        internal static string IDS_PANEGRID_NLA {
            get {
                return ResourceManager.GetString("IDS_PANEGRID_NLA", resourceCulture);
            }
        }
        
        internal static string IDS_PANEGRID_NLO {
            get {
                return ResourceManager.GetString("IDS_PANEGRID_NLO", resourceCulture);
            }
        }
        
        /// <summary>
        /// IDS_PANEPAR keys share the DX, DY, K and T suffixes with the IDS_PANE_TGOPANE keys
        /// above, yet each getter reads its own entry and none falls back to the other group.
        /// </summary>
        internal static string IDS_PANEPAR_DX {
            get {
                return ResourceManager.GetString("IDS_PANEPAR_DX", resourceCulture);
            }
        }
        
        internal static string IDS_PANEPAR_DY {
            get {
                return ResourceManager.GetString("IDS_PANEPAR_DY", resourceCulture);
            }
        }
        
        internal static string IDS_PANEPAR_K {
            get {
                return ResourceManager.GetString("IDS_PANEPAR_K", resourceCulture);
            }
        }
        
        internal static string IDS_PANEPAR_T {
            get {
                return ResourceManager.GetString("IDS_PANEPAR_T", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each IDS_Project getter returns one entry whose key is exactly the quoted string;
        /// changing that string without renaming the resx entry in the neutral table and in every
        /// satellite makes the getter return null.
        /// </summary>
        internal static string IDS_Project_CassiniSoldner {
            get {
                return ResourceManager.GetString("IDS_Project_CassiniSoldner", resourceCulture);
            }
        }
        
        internal static string IDS_Project_doubleStero {
            get {
                return ResourceManager.GetString("IDS_Project_doubleStero", resourceCulture);
            }
        }
        
        internal static string IDS_Project_Gauss3 {
            get {
                return ResourceManager.GetString("IDS_Project_Gauss3", resourceCulture);
            }
        }
        
        internal static string IDS_Project_Gauss6 {
            get {
                return ResourceManager.GetString("IDS_Project_Gauss6", resourceCulture);
            }
        }
        
        internal static string IDS_Project_GaussUser {
            get {
                return ResourceManager.GetString("IDS_Project_GaussUser", resourceCulture);
            }
        }
        
        internal static string IDS_Project_Labert1CCP {
            get {
                return ResourceManager.GetString("IDS_Project_Labert1CCP", resourceCulture);
            }
        }
        
        internal static string IDS_Project_Labert2CCP {
            get {
                return ResourceManager.GetString("IDS_Project_Labert2CCP", resourceCulture);
            }
        }
        
        internal static string IDS_Project_Mecator {
            get {
                return ResourceManager.GetString("IDS_Project_Mecator", resourceCulture);
            }
        }
        
        internal static string IDS_Project_Mecator_HotineOblique {
            get {
                return ResourceManager.GetString("IDS_Project_Mecator_HotineOblique", resourceCulture);
            }
        }
        
        internal static string IDS_Project_Mecator_Oblique {
            get {
                return ResourceManager.GetString("IDS_Project_Mecator_Oblique", resourceCulture);
            }
        }
        
        internal static string IDS_Project_Stero {
            get {
                return ResourceManager.GetString("IDS_Project_Stero", resourceCulture);
            }
        }
        
        internal static string IDS_Project_STM {
            get {
                return ResourceManager.GetString("IDS_Project_STM", resourceCulture);
            }
        }
        
        internal static string IDS_Project_UTM {
            get {
                return ResourceManager.GetString("IDS_Project_UTM", resourceCulture);
            }
        }
        
        /// <summary>
        /// IDS_PROJECTION differs from the IDS_Project keys in both casing and spelling, so it is a
        /// separate entry and no IDS_Project getter can resolve to it.
        /// </summary>
        internal static string IDS_PROJECTION {
            get {
                return ResourceManager.GetString("IDS_PROJECTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PROJPAR group includes pairs such as B1 and B1_Oblique. They are separate lookups,
        /// so a missing _Oblique entry yields null for that getter alone while the plain key still
        /// resolves.
        /// </summary>
        internal static string IDS_PROJPAR_ADD {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_ADD", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_B1 {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_B1", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_B1_Oblique {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_B1_Oblique", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_B2 {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_B2", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_B2_Oblique {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_B2_Oblique", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_BC {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_BC", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_BO {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_BO", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_EATH {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_EATH", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_EF {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_EF", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_KO {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_KO", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_LO {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_LO", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_NF {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_NF", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_NORTH {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_NORTH", resourceCulture);
            }
        }
        
        internal static string IDS_PROJPAR_PH {
            get {
                return ResourceManager.GetString("IDS_PROJPAR_PH", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read through the same shared manager, so it obeys whatever Culture was assigned most
        /// recently, even if that happened on another thread.
        /// </summary>
        internal static string IDS_SAVE_FAIL {
            get {
                return ResourceManager.GetString("IDS_SAVE_FAIL", resourceCulture);
            }
        }
        
        internal static string IDS_SELECT_COUNTRY {
            get {
                return ResourceManager.GetString("IDS_SELECT_COUNTRY", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the keys drop the IDS_ prefix and start with str, String or Txt. The prefix
        /// plays no part in lookup; these entries follow the same culture fallback and null rule as
        /// all the others.
        /// </summary>
        internal static string strFailed2Read {
            get {
                return ResourceManager.GetString("strFailed2Read", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter name and its quoted key are identical, so searching the resx for the property
        /// name finds the entry this getter reads.
        /// </summary>
        internal static string StringImporOK {
            get {
                return ResourceManager.GetString("StringImporOK", resourceCulture);
            }
        }
        
        internal static string StringImportErr {
            get {
                return ResourceManager.GetString("StringImportErr", resourceCulture);
            }
        }
        
        internal static string StringInputErr {
            get {
                return ResourceManager.GetString("StringInputErr", resourceCulture);
            }
        }
        
        internal static string strInvalidInput {
            get {
                return ResourceManager.GetString("strInvalidInput", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case key; it matches only an entry spelled in the same case.
        /// </summary>
        internal static string stroverwrite {
            get {
                return ResourceManager.GetString("stroverwrite", resourceCulture);
            }
        }
        
        internal static string Txt_DCEllipsoidNotFind {
            get {
                return ResourceManager.GetString("Txt_DCEllipsoidNotFind", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three Txt_FileFilter getters return the stored text unchanged, with no validation or
        /// splitting here. Any structure that callers depend on lives in the resx text itself, so
        /// each translated satellite entry has to keep the same structure as the neutral one.
        /// </summary>
        internal static string Txt_FileFilter4para {
            get {
                return ResourceManager.GetString("Txt_FileFilter4para", resourceCulture);
            }
        }
        
        internal static string Txt_FileFilter7para {
            get {
                return ResourceManager.GetString("Txt_FileFilter7para", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last getter; adding a new string means adding a resx entry and a getter of the same
        /// shape whose quoted key matches that entry exactly.
        /// </summary>
        internal static string Txt_FileFilterHpara {
            get {
                return ResourceManager.GetString("Txt_FileFilterHpara", resourceCulture);
            }
        }
    }
}
