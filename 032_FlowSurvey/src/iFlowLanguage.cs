namespace FCollector.DataStruct
{
    /// <summary>
    /// 软件语言，取值与 IFlowSys.CurrentLanguage 相同：0 简体中文，1 英文
    /// </summary>
    public static class iFlowLanguage
    {
        public const int ChineseSimplified = 0;
        public const int English = 1;
    }
}
