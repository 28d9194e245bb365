/*
 * Places a control along the bottom edge of one of four charts, at fixed fractions of that chart's
 * width and height. chartInitializeSize copies each chart's current size into the public fields,
 * and setLocation reads those stored sizes. The chart is chosen by chartType and the horizontal
 * slot by mode. Until sizes are captured every field is 0, so every position comes out as (0,0).
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace FCollector.Controls
{
    public class AutoCBLocation
    {
        //缩放比例
        private double RatioMinY = 0.94;
        /// <summary>
        /// X1 to X4 serve chartType 0, modes 1 to 4, on the main chart; X12 to X15 serve modes 5 to
        /// 8 on the ENU speed chart.
        /// </summary>
        private double RatioMinX1 = 0.18;
        private double RatioMinX2 = 0.38;
        private double RatioMinX3 = 0.58;
        private double RatioMinX4 = 0.78;
        private double RatioMinX12 = 0.23;
        private double RatioMinX13 = 0.42;
        private double RatioMinX14 = 0.62;
        private double RatioMinX15 = 0.79;

        /// <summary>
        /// X5 to X7 serve chartType 1 using chart1's size; X8 to X11 serve every other chartType
        /// using chart2's size.
        /// </summary>
        private double RatioMinX5 = 0.19;
        private double RatioMinX6 = 0.43;
        private double RatioMinX7 = 0.68;
        private double RatioMinX8 = 0.21;
        private double RatioMinX9 = 0.4;
        private double RatioMinX10 = 0.59;
        private double RatioMinX11 = 0.78;

        /// <summary>
        /// These are plain int copies, so a later chart resize is not seen until
        /// chartInitializeSize runs again.
        /// </summary>
        public int Width =0;
        public int Height =0;
        public int Width1=0;
        public int Height1=0;
        public int Width2=0;
        public int Height2=0;
        public int ENUSpeedWidth = 0;
        public int ENUSpeedHeight = 0;

        /// <summary>
        /// Must run before setLocation, because setLocation only multiplies the sizes stored here.
        /// </summary>
        public void chartInitializeSize(Chart chart, Chart chart1, Chart chart2, Chart chartENUSpeed)
        {
            // 控件缩放

            Width = chart.Width;
            Height = chart.Height;
            Width1 = chart1.Width;
            Height1 = chart1.Height;
            Width2 = chart2.Width;
            Height2 = chart2.Height;
            ENUSpeedWidth = chartENUSpeed.Width;
            ENUSpeedHeight = chartENUSpeed.Height;


        }
        /// <summary>
        ///  判定所在的象限，以进行对应控件的缩放！
        /// </summary>
        public void setLocation(Control c,int mode,int chartType)
        {
            // A mode outside the listed cases leaves the control's Location unchanged, because no
            // switch has a default.
            if (chartType == 1)
            {
                switch (mode)
                {
                    case 1:
                        // With Width1 = 800 and Height1 = 300, the control goes to (152, 282),
                        // since 800 × 0.19 = 152 and 300 × 0.94 = 282; the int cast truncates any
                        // fraction.
                        c.Location = new Point((int)(Width1 * RatioMinX5), (int)(Height1 * RatioMinY));
                        break;
                    case 2:
                        c.Location = new Point((int)(Width1 * RatioMinX6), (int)(Height1 * RatioMinY));
                        break;
                    case 3:
                        c.Location = new Point((int)(Width1 * RatioMinX7), (int)(Height1 * RatioMinY));
                        break;
                }
            }
            else if (chartType == 0)
            {
                switch (mode)
                {
                    case 1:
                        c.Location = new Point((int)(Width * RatioMinX1), (int)(Height * RatioMinY));
                        break;
                    case 2:
                        c.Location = new Point((int)(Width * RatioMinX2), (int)(Height * RatioMinY));
                        break;
                    case 3:
                        c.Location = new Point((int)(Width * RatioMinX3), (int)(Height * RatioMinY));
                        break;
                    case 4:
                        c.Location = new Point((int)(Width * RatioMinX4), (int)(Height * RatioMinY));
                        break;
                    // Modes 5 to 8 still belong to chartType 0 but measure against the ENU speed
                    // chart, not the main chart.
                    case 5:
                        c.Location = new Point((int)(ENUSpeedWidth * RatioMinX12), (int)(ENUSpeedHeight * RatioMinY));
                        break;
                    case 6:
                        c.Location = new Point((int)(ENUSpeedWidth * RatioMinX13), (int)(ENUSpeedHeight * RatioMinY));
                        break;
                    case 7:
                        c.Location = new Point((int)(ENUSpeedWidth * RatioMinX14), (int)(ENUSpeedHeight * RatioMinY));
                        break;
                    case 8:
                        c.Location = new Point((int)(ENUSpeedWidth * RatioMinX15), (int)(ENUSpeedHeight * RatioMinY));
                        break;
                }
            }
            else
            {
                // Any chartType other than 0 or 1, such as 2 or -1, ends up here and uses chart2's
                // size.
                switch (mode)
                {
                    case 1:
                        c.Location = new Point((int)(Width2 * RatioMinX8), (int)(Height2 * RatioMinY));
                        break;
                    case 2:
                        c.Location = new Point((int)(Width2 * RatioMinX9), (int)(Height2 * RatioMinY));
                        break;
                    case 3:
                        c.Location = new Point((int)(Width2 * RatioMinX10), (int)(Height2 * RatioMinY));
                        break;
                    case 4:
                        c.Location = new Point((int)(Width2 * RatioMinX11), (int)(Height2 * RatioMinY));
                        break;
                }
            }

        }
    }
}
