// Stand-in for Spire.Xls (not served here), the members 022's report form calls beyond 037's stand-in
// (stubs/037/Spire.Xls.cs, NPOI-backed): the PDF converter setting.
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
