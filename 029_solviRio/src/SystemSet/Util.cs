using System;
using System.Data;
using iHDataProcess;

namespace solviRio.SystemSet
{
    /// <summary>
    /// 文件工具
    /// </summary>
    internal static class Util
    {
        internal static class ExcelAccess
        {
            /// <summary>
            /// Reads the first sheet of an .xls/.xlsx file into a table (see
            /// ExcelDataProcess.ReadExcelData); null and the reason in msg when it cannot be read.
            /// </summary>
            public static DataTable Excel2DataTable(string path, string sheetName, out string msg)
            {
                msg = string.Empty;
                try
                {
                    DataTable table = ExcelDataProcess.ReadExcelData(path);
                    if (table == null)
                        msg = path;
                    return table;
                }
                catch (Exception ex)
                {
                    msg = ex.Message;
                    return null;
                }
            }
        }
    }
}
