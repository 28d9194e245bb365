using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// Row labels of the projection list (as cBProjection_SelectedIndexChanged writes them) and the
    /// editor's input error text.
    /// </summary>
    internal static class CommPara
    {
        public const string NameLo = "起始经度(度)";
        public const string NameBc = "计算常数";
        public const string NameNF = "北伪偏移";
        public const string NameEF = "东伪偏移";
        public const string NameKo = "比例系数";
        public const string NamePH = "高程基准";
        public const string NameBo = "增加常数";
        public const string NameB1 = "西标准纬线";
        public const string NameB2 = "东标准纬线";
        public const string NameB1Other = "滚动比";
        public const string NameB2Other = "滚动量";
        public const string NameAddZone = "使用辅助参数";
        public const string NameNorth = "北半球";
        public const string NameEath = "使用中国地理坐标预置值";
        public const string StrInputError = "参数输入错误";
    }

    /// <summary>
    /// Row positions of the projection list in its fullest transverse Mercator layout (UTM):
    /// origin longitude, false northing, false easting, height datum, added constant, computing
    /// constant, scale, then the three true/false rows; the standard-parallel rows follow.
    /// </summary>
    internal enum TH_PROJECTION
    {
        Xs = 0,
        NorthCenter = 1,
        WabCenter = 2,
        Height = 3,
        AdZone = 4,
        N = 5,
        Amen = 6,
        Add = 7,
        NandS = 8,
        L1 = 9,
        B1 = 10,
        B2 = 11,
        BjZone = 12,
        L2 = 13
    }

    /// <summary>Small helpers of the ellipsoid page.</summary>
    internal static class CZHControlHelper
    {
        /// <summary>True when the box holds a value (not empty or blank).</summary>
        public static bool CheckCellValueIsNull(TextBox box)
        {
            return box != null && box.Text.Trim() != "";
        }

        /// <summary>Selects the entry with this text, or shows the text when no entry has it.</summary>
        public static void SetComboListValue(ComboBox combo, string value)
        {
            int index = combo.FindStringExact(value);
            if (index >= 0)
                combo.SelectedIndex = index;
            else
                combo.Text = value;
        }
    }
}
