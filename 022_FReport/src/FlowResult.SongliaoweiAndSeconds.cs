using System;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WeifenLuo.WinFormsUI.Docking;
using System.IO;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.XSSF.UserModel;
using System.Runtime.CompilerServices;

namespace FReport
{
    public partial class FlowResult : Form
    {
#if OTHER_REPORT_VERSION // WriteInformationSongliaowei (nothing calls it) fills its layout through AssignmentValueSongliaowei, which no part holds
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteInformationSongliaowei(string path)
        {
            try
            {
                HSSFWorkbook hssfworkbook = new HSSFWorkbook(new FileStream(Path.Combine(Application.StartupPath, "模板/送料维结果.xls"), FileMode.Open, FileAccess.Read));
                ISheet sheet = hssfworkbook.GetSheet("Sheet1");
                FileStream fileStream = new FileStream(path, FileMode.Create);
                try
                {
                    // Rows 0 to 4 of the template are fixed, so LastRowNum - 4 is the number of
                    // data rows it holds. Rows are added only when the lines outnumber them.
                    if (sheet.LastRowNum - 4 < this.lines.Count)
                    {
                        // Example: LastRowNum 40 gives 36 template rows, so 50 lines need 14 more
                        // rows, numbered 41 to 54.
                        int extraRows = this.lines.Count - (sheet.LastRowNum - 4);
                        int lastRowNum = sheet.LastRowNum;
                        for (int j = lastRowNum + 1; j <= lastRowNum + extraRows; j++)
                        {
                            sheet.CreateRow(j);
                        }
                        // Every row from 38 down is rebuilt from row 29, so template rows 38 and
                        // later lose their own contents and take row 29's.
                        for (int i = 38; i <= sheet.LastRowNum; i++)
                        {
                            IRow row = sheet.GetRow(i);
                            IRow row4 = sheet.GetRow(29);
                            for (int l = row4.FirstCellNum; l < row4.LastCellNum; l++)
                            {
                                ICell cell5 = row4.GetCell(l);
                                if (cell5 != null)
                                {
                                    ICell cell4 = row.CreateCell(l);
                                    cell4.CellStyle = cell5.CellStyle;
                                    cell4.SetCellType(cell5.CellType);
                                    // In row 29, columns 4 to 7 hold formulas and the other
                                    // columns hold text. Reading StringCellValue or CellFormula on
                                    // any other kind of cell throws.
                                    if (l < 4 || l >= 8)
                                    {
                                        cell4.SetCellValue(cell5.StringCellValue);
                                    }
                                    else
                                    {
                                        cell4.SetCellFormula(cell5.CellFormula);
                                    }
                                }
                            }
                        }
                    }
                    // The values are filled in only after the rows exist, so every line has a
                    // styled row to go into.
                    sheet = this.AssignmentValueSongliaowei(hssfworkbook, sheet);
                    hssfworkbook.Write(fileStream, false);
                }
                finally
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                return false;
            }
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime SecondsToDateTime(double second)
        {
            // The epoch DateTime has Kind Unspecified, so no time zone conversion happens in
            // either direction.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return dateTime.AddSeconds(second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double DateTimeToSeconds(DateTime time)
        {
            DateTime d = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return (time - d).TotalSeconds;
        }
    }
}
