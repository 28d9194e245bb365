using System;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 记录颜色编辑页的共同部分: 嵌入显示参数页的颜色面板，值改变时发出 ValueChanged
    /// </summary>
    public abstract class DisplayColorEditor : Form
    {
        /// <summary>
        /// Raised after the editor's field already holds the new value.
        /// </summary>
        public event EventHandler ValueChanged;

        protected DisplayColorEditor()
        {
            FormBorderStyle = FormBorderStyle.None;
            // Theme colours are read once, when the editor is built.
            BackColor = HiMaxSys.themestyle.Backgroudcolor;
            ForeColor = HiMaxSys.themestyle.Text_forecolor;
        }

        protected void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        /// <summary>一个颜色按钮: 按钮底色即颜色，点击用颜色对话框改选</summary>
        protected Button AddColorButton(string text, Color color, int top, Action<Color> changed)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(8, top + 4, 80, 20);
            Button button = new Button();
            button.SetBounds(92, top, 80, 23);
            button.BackColor = color;
            // A flat style lets BackColor show as the chosen colour.
            button.FlatStyle = FlatStyle.Flat;
            button.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog())
                {
                    dialog.Color = button.BackColor;
                    // A cancelled dialog changes nothing and raises no event.
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                        return;
                    button.BackColor = dialog.Color;
                    // The field is set before ValueChanged, so handlers read the new colour.
                    changed(dialog.Color);
                    OnValueChanged();
                }
            };
            Controls.Add(label);
            Controls.Add(button);
            return button;
        }

        /// <summary>一个数值框: 水深等数值，改变即发出 ValueChanged</summary>
        protected NumericUpDown AddNumber(string text, double value, int top, Action<double> changed)
        {
            Label label = new Label();
            label.Text = text;
            label.SetBounds(8, top + 4, 80, 20);
            NumericUpDown number = new NumericUpDown();
            number.SetBounds(92, top, 80, 21);
            number.DecimalPlaces = 2;
            number.Minimum = -100000;
            number.Maximum = 100000;
            // Clamped because a Value outside Minimum..Maximum throws, e.g. 250000 shows as
            // 100000. The field itself keeps 250000 until the box is edited.
            number.Value = (decimal)Math.Max(-100000, Math.Min(100000, value));
            // This is hooked after the first Value, so building the editor raises no ValueChanged.
            number.ValueChanged += delegate
            {
                changed((double)number.Value);
                OnValueChanged();
            };
            Controls.Add(label);
            Controls.Add(number);
            return number;
        }
    }

    /// <summary>固定颜色: 所有记录一种颜色</summary>
    public class SingleColor : DisplayColorEditor
    {
        public Color Color;

        public SingleColor(Color color)
        {
            Color = color;
            AddColorButton("颜色", color, 8, c => Color = c);
        }
    }

    /// <summary>双色过渡: 浅于阈值水深用浅水色，深于阈值用深水色</summary>
    public class DoubleColor : DisplayColorEditor
    {
        public Color ShallowColor;
        public Color DeepColor;
        public double ThresholdValue;

        public DoubleColor(Color shallowColor, Color deepColor, double thresholdValue)
        {
            ShallowColor = shallowColor;
            DeepColor = deepColor;
            ThresholdValue = thresholdValue;
            AddColorButton("浅水颜色", shallowColor, 8, c => ShallowColor = c);
            AddColorButton("深水颜色", deepColor, 38, c => DeepColor = c);
            // Rows sit 30 px apart: 8, 38, 68.
            AddNumber("阈值水深", thresholdValue, 68, v => ThresholdValue = v);
        }
    }

    /// <summary>渐变色: 最小到最大水深之间渐变</summary>
    public class GradientColor : DisplayColorEditor
    {
        public double MinDepth;
        public double MaxDepth;

        public GradientColor(double minDepth, double maxDepth)
        {
            MinDepth = minDepth;
            MaxDepth = maxDepth;
            AddNumber("最小水深", minDepth, 8, v => MinDepth = v);
            AddNumber("最大水深", maxDepth, 38, v => MaxDepth = v);
        }
    }
}
