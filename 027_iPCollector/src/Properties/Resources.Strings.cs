using System.Runtime.CompilerServices;

namespace iPCollector.Properties;

/// <summary>
/// Strings the part reads that the generated class above lacks (kept under their own names in
/// Resources.resx), and the obfuscator's per-instance start-up hook that the constructor calls:
/// it does no work for any job, so here it does nothing.
/// </summary>
internal partial class Resources
{
    /// <summary>
    ///   Looks up a localized string similar to 计算船速.
    /// </summary>
    internal static string strCalNavVship => (string)GetResourceString(GetResourceManager(), "strCalNavVship", resourceCulture);

    /// <summary>
    ///   Looks up a localized string similar to GNSS船速.
    /// </summary>
    internal static string strGNSSVship => (string)GetResourceString(GetResourceManager(), "strGNSSVship", resourceCulture);

    /// <summary>
    ///   Looks up a localized string similar to 计算时间:.
    /// </summary>
    internal static string strCaluateTime => (string)GetResourceString(GetResourceManager(), "strCaluateTime", resourceCulture);

    /// <summary>
    ///   Looks up a localized string similar to 时间.
    /// </summary>
    internal static string strTime => (string)GetResourceString(GetResourceManager(), "strTime", resourceCulture);

    /// <summary>
    ///   Looks up a localized string similar to Log\.
    /// </summary>
    internal static string LogFloder => (string)GetResourceString(GetResourceManager(), "LogFloder", resourceCulture);

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void cvBbDBSxVX58GjktrAl(object instance)
    {
    }
}
