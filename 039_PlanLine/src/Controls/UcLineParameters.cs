namespace PlanLine.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using HCollector.DataSturct;
    using PlanLine.FunctionClass;

    /// <summary>
    /// 布设参数面板的共同部分: 每行一个标签和一个数值框，改动即写回线型对象
    /// </summary>
    public class UcLineParameterBase : UserControl
    {
        protected Panel panel1;
        private int rows;

        public UcLineParameterBase()
        {
            panel1 = new Panel();
            panel1.Dock = DockStyle.Fill;
            panel1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            panel1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.Controls.Add(panel1);
            // Height is a placeholder; each AddRow grows it.
            this.Size = new Size(230, 10);
        }

        /// <summary>
        /// 添加一行参数; value 超出 min..max 时显示为最近的界值
        /// </summary>
        protected void AddRow(string text, double value, double min, double max, int decimals, Action<double> setter)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Text = text;
            // Rows are 28 px apart. The label sits 3 px below its box (9 vs 6) so the texts line
            // up.
            label.Location = new Point(6, 9 + rows * 28);
            NumericUpDown nud = new NumericUpDown();
            nud.DecimalPlaces = decimals;
            nud.Minimum = (decimal)min;
            nud.Maximum = (decimal)max;
            // Clamp first, because NumericUpDown throws if Value is outside Minimum..Maximum. For
            // example, an interval of 0.5 with min 1 shows 1.
            nud.Value = (decimal)Math.Max(min, Math.Min(max, value));
            nud.Location = new Point(120, 6 + rows * 28);
            nud.Size = new Size(100, 21);
            nud.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            nud.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            // Hooked after the initial Value, so building the panel writes nothing back. A clamped
            // value, such as 0.5 shown as 1, stays unchanged in the object until the user edits
            // it.
            nud.ValueChanged += delegate { setter((double)nud.Value); };
            panel1.Controls.Add(label);
            panel1.Controls.Add(nud);
            rows++;
            // For example, 2 rows give 12 + 2*28 = 68 px.
            this.Height = 12 + rows * 28;
        }
    }

    /// <summary>区域布设参数: 测线方位角和间隔</summary>
    public class UcAreaLineParameter : UcLineParameterBase
    {
        private AreaLine areaLine;

        public UcAreaLineParameter(AreaLine line)
        {
            areaLine = line;
            AddRow("角度(°)", areaLine.AreaAngle, 0, 360, 2, v => areaLine.AreaAngle = v);
            AddRow("间隔(m)", areaLine.AreaInterval, 1, 10000, 2, v => areaLine.AreaInterval = v);
        }
    }

    /// <summary>垂直布设参数: 断面间隔和左右宽度</summary>
    public class UcVerticlaLineParameter : UcLineParameterBase
    {
        private VerticlaLine verticlaLine;

        public UcVerticlaLineParameter(VerticlaLine line)
        {
            verticlaLine = line;
            AddRow("垂直间隔(m)", verticlaLine.VerticlaInterval, 1, 10000, 2, v => verticlaLine.VerticlaInterval = v);
            AddRow("左宽(m)", verticlaLine.VerticlaLeftWidth, 0, 100000, 2, v => verticlaLine.VerticlaLeftWidth = v);
            AddRow("右宽(m)", verticlaLine.VerticlaRightWidth, 0, 100000, 2, v => verticlaLine.VerticlaRightWidth = v);
        }
    }

    /// <summary>航道布设参数: 测量宽度、航道宽度和间隔</summary>
    public class UcChannelLineParameter : UcLineParameterBase
    {
        private ChannelLine channelLine;

        public UcChannelLineParameter(ChannelLine line)
        {
            channelLine = line;
            // Survey width first: ChannelWidth only accepts values up to it.
            AddRow("测量宽度(m)", channelLine.ChannelSurveyWidth, 1, 100000, 2, v => channelLine.ChannelSurveyWidth = v);
            AddRow("航道宽度(m)", channelLine.ChannelWidth, 1, 100000, 2, v => channelLine.ChannelWidth = v);
            AddRow("间隔(m)", channelLine.ChannelInterval, 1, 10000, 2, v => channelLine.ChannelInterval = v);
        }
    }
}
