namespace solviRio.SystemSet
{
    /// <summary>
    /// 配置文件路径与节/键名: where AreaSetupForm keeps its last area coefficients.
    /// </summary>
    internal static class ConstSet
    {
        /// <summary>配置文件, relative to Application.StartupPath (the same file the program's other settings use)</summary>
        public const string LASTCONFIG_PATH = @"\LastConfig.ini";
        /// <summary>全局设置节</summary>
        public const string GLOBALSET_GRAPHPARAM = "GlobalSet";
        /// <summary>面积参数键, value "A a1,a2,a3"</summary>
        public const string LASTCONFIG_AREAPRARM = "AreaParam";
    }
}
