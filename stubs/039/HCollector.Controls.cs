// Stand-ins for outside HCollector.Controls input controls that 039's line set forms place:
// ColorPicker (a drop-down of colours) and CoordTextBoxEx (a latitude/longitude text box).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace HCollector.Controls
{
    /// <summary>A drop-down list of the known colours; Color is the chosen one.</summary>
    public partial class ColorPicker : ComboBox
    {
        public ColorPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
            {
                Color c = Color.FromKnownColor(kc);
                if (!c.IsSystemColor)
                    Items.Add(c);
            }
        }

        /// <summary>Whether the colour's name is shown next to its swatch.</summary>
        public bool EnableText { get; set; }

        public Color Color
        {
            get { return SelectedItem is Color ? (Color)SelectedItem : Color.Empty; }
            set
            {
                int index = -1;
                for (int i = 0; i < Items.Count; i++)
                    if (Items[i] is Color && ((Color)Items[i]).ToArgb() == value.ToArgb()) { index = i; break; }
                if (index < 0)
                    index = Items.Add(value);
                SelectedIndex = index;
            }
        }
    }

    /// <summary>A text box for one latitude (IsLatitude) or longitude in degrees; Value is the number in degrees.</summary>
    public partial class CoordTextBoxEx : TextBox
    {
        public CoordUnits InputMode { get; set; }

        public bool IsLatitude { get; set; }

        public double Value
        {
            get
            {
                double v;
                return double.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0;
            }
            set { Text = value.ToString("0.########", CultureInfo.InvariantCulture); }
        }
    }
}
