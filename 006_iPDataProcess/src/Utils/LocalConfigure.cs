using System.Drawing;

namespace iPDataProcess.Utils
{
    /// <summary>
    /// 本地界面配置: the colours the time-series charts are drawn with.
    /// </summary>
    public class LocalConfigure
    {
        private static readonly LocalConfigure instance = new LocalConfigure();

        public static LocalConfigure Instance
        {
            get { return instance; }
        }

        public Palette LocalPalette { get; set; } = new Palette();

        /// <summary>
        /// 调色板
        /// </summary>
        public class Palette
        {
            /// <summary>Grid and tick colour of the charts.</summary>
            public Color ChartColor { get; set; } = Color.FromArgb(0xcf, 0xcf, 0xcf);

            /// <summary>Back colour of the charts.</summary>
            public Color ChartBackColor { get; set; } = Color.White;
        }
    }
}
