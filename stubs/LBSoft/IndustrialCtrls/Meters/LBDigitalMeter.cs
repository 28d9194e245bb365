// Stand-in for the outside LBSoft.IndustrialCtrls.Meters.LBDigitalMeter (a seven-segment style
// meter control) used by 031's status labels: a plain control that shows Value as text in Format.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LBSoft.IndustrialCtrls.Meters
{
    public partial class LBDigitalMeter : Control
    {
        private double value;
        private string format = "0.00";

        public LBDigitalMeter()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Number shown.
        /// </summary>
        public double Value
        {
            get { return value; }
            set { this.value = value; Invalidate(); }
        }

        /// <summary>
        /// Number format of the text shown, e.g. "0.0".
        /// </summary>
        public string Format
        {
            get { return format; }
            set { format = value; Invalidate(); }
        }

        /// <summary>
        /// Whether a sign place is kept for negative values.
        /// </summary>
        public bool Signed { get; set; }

        /// <summary>
        /// Custom drawing object; null draws the default way.
        /// </summary>
        public object Renderer { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string displayText;
            try { displayText = value.ToString(format); }
            catch (FormatException) { displayText = value.ToString(); }
            TextRenderer.DrawText(e.Graphics, displayText, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
