// Stand-in for Spire.Xls (not served here), the members 022's report form calls beyond 037's stand-in
// (Workbook.cs, NPOI-backed): the PDF converter setting.
namespace Spire.Xls
{
    public partial class Workbook
    {
        public Spire.Xls.Core.Converter.Exporting.EMF.ConverterSetting ConverterSetting { get; } = new Spire.Xls.Core.Converter.Exporting.EMF.ConverterSetting();
    }
}

namespace Spire.Xls.Core.Converter.Exporting.EMF
{
    public partial class ConverterSetting
    {
        /// <summary>Whether each sheet is scaled onto one page when converted.</summary>
        public bool SheetFitToPage { get; set; }
    }
}

namespace Spire.Xls
{
    public static partial class ExcelColors
    {
        public static readonly System.Drawing.Color BlackCustom = System.Drawing.Color.Black;
    }

    public partial class Worksheet
    {
        /// <summary>Cell ranges by address ("G1"); a style set on one is kept on the range.</summary>
        public WorksheetRanges Range { get { return ranges ?? (ranges = new WorksheetRanges(this)); } }
        private WorksheetRanges ranges;
    }

    public partial class WorksheetRanges
    {
        private readonly Worksheet sheet;
        private readonly System.Collections.Generic.Dictionary<string, CellRange> byName = new System.Collections.Generic.Dictionary<string, CellRange>();
        internal WorksheetRanges(Worksheet sheet) { this.sheet = sheet; }
        public CellRange this[string address]
        {
            get
            {
                CellRange r;
                if (!byName.TryGetValue(address, out r)) byName[address] = r = new CellRange(sheet);
                return r;
            }
        }
    }
}
