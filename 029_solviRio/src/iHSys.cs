namespace solviRio
{
    /// <summary>
    /// 文件类型
    /// </summary>
    public static class iHSys
    {
        /// <summary>Save-dialog filter of the Excel exports.</summary>
        public const string Config_ExcelFile = "Excel 2007 (*.xlsx)|*.xlsx|Excel 2003 (*.xls)|*.xls";
    }
}
