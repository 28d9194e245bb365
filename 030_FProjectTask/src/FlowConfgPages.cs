using FCollector.DataStruct;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FProjectTask
{
    /// <summary>
    /// The basic flow page of the new-project dialog: extrapolation of the top and bottom layers,
    /// the starting bank, the edge ping count and the two edge distances of the task's ParaSet.
    /// "Senior" asks the dialog to show the advanced page.
    /// </summary>
    public class FlowConfgPage : Form
    {
        public event Action FlowCfgSeniorCalled;

        private ComboBox cboTopMethod;
        private ComboBox cboBtmMethod;
        private ComboBox cboStartEdge;
        private NumericUpDown numSidePing;
        private NumericUpDown numLeftDist;
        private NumericUpDown numRightDist;
        private Button btnSenior;

        public FlowConfgPage()
        {
            InitializeComponent();
            // The boxes show the task's ParaSet as it was at construction and are not refreshed if
            // it changes later.
            ParaSet para = IFlowSys.IFowTask.ParaSet;
            cboTopMethod.SelectedIndex = Math.Max(0, Math.Min(cboTopMethod.Items.Count - 1, para.Topmethod));
            cboBtmMethod.SelectedIndex = Math.Max(0, Math.Min(cboBtmMethod.Items.Count - 1, para.Btmmethod));
            // Any Leftstart other than 1 shows as Right bank, and saving then writes 0.
            cboStartEdge.SelectedIndex = para.Leftstart == 1 ? 1 : 0;
            numSidePing.Value = Math.Max(numSidePing.Minimum, Math.Min(numSidePing.Maximum, para.Sidenum));
            // Without two distances both boxes keep their zero defaults, and button1_Click writes
            // those zeros back.
            if (para.Dist != null && para.Dist.Length >= 2)
            {
                numLeftDist.Value = Math.Max(numLeftDist.Minimum, Math.Min(numLeftDist.Maximum, (decimal)para.Dist[0]));
                numRightDist.Value = Math.Max(numRightDist.Minimum, Math.Min(numRightDist.Maximum, (decimal)para.Dist[1]));
            }
        }

        /// <summary>
        /// Writes the page's values into the task's ParaSet.
        /// </summary>
        public void button1_Click(object sender, EventArgs e)
        {
            ParaSet para = IFlowSys.IFowTask.ParaSet;
            para.Topmethod = cboTopMethod.SelectedIndex;
            para.Btmmethod = cboBtmMethod.SelectedIndex;
            para.Leftstart = cboStartEdge.SelectedIndex;
            para.Sidenum = (int)numSidePing.Value;
            para.Dist = new float[] { (float)numLeftDist.Value, (float)numRightDist.Value };
            // The edited ParaSet is assigned back to the task so that the task holds it.
            IFlowSys.IFowTask.ParaSet = para;
        }

        private void btnSenior_Click(object sender, EventArgs e)
        {
            // This only raises the event. The dialog chooses the page to show, and nothing is
            // saved here.
            FlowCfgSeniorCalled?.Invoke();
        }

        private void InitializeComponent()
        {
            cboTopMethod = new ComboBox();
            cboBtmMethod = new ComboBox();
            cboStartEdge = new ComboBox();
            numSidePing = new NumericUpDown();
            numLeftDist = new NumericUpDown();
            numRightDist = new NumericUpDown();
            btnSenior = new Button();
            SuspendLayout();
            cboTopMethod.Items.AddRange(new object[] { "Constant", "Power", "3-point slope" });
            cboBtmMethod.Items.AddRange(new object[] { "Power", "No slip" });
            // Leftstart 1: the section starts at the left bank.
            cboStartEdge.Items.AddRange(new object[] { "Right bank", "Left bank" });
            foreach (ComboBox c in new[] { cboTopMethod, cboBtmMethod, cboStartEdge })
                c.DropDownStyle = ComboBoxStyle.DropDownList;
            numSidePing.Maximum = 1000;
            numLeftDist.Maximum = numRightDist.Maximum = 100000;
            numLeftDist.DecimalPlaces = numRightDist.DecimalPlaces = 2;
            string[] texts = { "Top method", "Bottom method", "Start edge", "Edge pings", "Left distance", "Right distance" };
            Control[] boxes = { cboTopMethod, cboBtmMethod, cboStartEdge, numSidePing, numLeftDist, numRightDist };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(16, 19 + 32 * i);
                label.Text = texts[i];
                boxes[i].Location = new Point(140, 16 + 32 * i);
                boxes[i].Size = new Size(140, 21);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            btnSenior.Location = new Point(205, 216);
            btnSenior.Size = new Size(75, 25);
            btnSenior.Text = "Senior...";
            btnSenior.Click += new EventHandler(btnSenior_Click);
            Controls.Add(btnSenior);
            ClientSize = new Size(300, 256);
            Name = "FlowConfgPage";
            Text = "Flow";
            ResumeLayout(false);
            PerformLayout();
        }
    }

    /// <summary>
    /// The advanced flow page: error and vertical-speed thresholds of boat and water speed and the
    /// depth screening switches of the task's ParaSet. "Basic" asks the dialog to show the basic page.
    /// </summary>
    public class FlowSeniorConfgPage : Form
    {
        public event Action BasicFlowCfgCalled;

        private NumericUpDown numBoatError;
        private NumericUpDown numWaterError;
        private NumericUpDown numBoatUp;
        private NumericUpDown numWaterUp;
        private CheckBox cbWeighDepth;
        private CheckBox cbDepthFilter;
        private CheckBox cbBtmFilterDepth;
        private Button btnBasic;

        public FlowSeniorConfgPage()
        {
            InitializeComponent();
            ParaSet para = IFlowSys.IFowTask.ParaSet;
            SetValue(numBoatError, para.Boaterror);
            SetValue(numWaterError, para.Watererror);
            SetValue(numBoatUp, para.Boatup);
            SetValue(numWaterUp, para.Waterup);
            cbWeighDepth.Checked = para.Weighdepth != 0;
            cbDepthFilter.Checked = para.Depthfilter != 0;
            cbBtmFilterDepth.Checked = para.Btmfltrdep != 0;
        }

        private static void SetValue(NumericUpDown box, float value)
        {
            // NumericUpDown.Value throws outside Minimum..Maximum. These boxes take 0..100, so a
            // negative or larger threshold is shown, and later saved, at the limit.
            box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, (decimal)value));
        }

        /// <summary>
        /// Writes the page's values into the task's ParaSet.
        /// </summary>
        public void GetFlowCfgSenior()
        {
            // As with button1_Click on the basic page, nothing reaches the task until the dialog
            // calls this.
            ParaSet para = IFlowSys.IFowTask.ParaSet;
            para.Boaterror = (float)numBoatError.Value;
            para.Watererror = (float)numWaterError.Value;
            para.Boatup = (float)numBoatUp.Value;
            para.Waterup = (float)numWaterUp.Value;
            para.Weighdepth = cbWeighDepth.Checked ? 1 : 0;
            para.Depthfilter = cbDepthFilter.Checked ? 1 : 0;
            para.Btmfltrdep = cbBtmFilterDepth.Checked ? 1 : 0;
            IFlowSys.IFowTask.ParaSet = para;
        }

        private void btnBasic_Click(object sender, EventArgs e)
        {
            BasicFlowCfgCalled?.Invoke();
        }

        private void InitializeComponent()
        {
            numBoatError = new NumericUpDown();
            numWaterError = new NumericUpDown();
            numBoatUp = new NumericUpDown();
            numWaterUp = new NumericUpDown();
            cbWeighDepth = new CheckBox();
            cbDepthFilter = new CheckBox();
            cbBtmFilterDepth = new CheckBox();
            btnBasic = new Button();
            SuspendLayout();
            string[] texts = { "Boat error velocity", "Water error velocity", "Boat vertical velocity", "Water vertical velocity" };
            NumericUpDown[] boxes = { numBoatError, numWaterError, numBoatUp, numWaterUp };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(16, 19 + 32 * i);
                label.Text = texts[i];
                boxes[i].Location = new Point(160, 16 + 32 * i);
                boxes[i].Size = new Size(120, 21);
                boxes[i].Maximum = 100;
                boxes[i].DecimalPlaces = 3;
                boxes[i].Increment = 0.1M;
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            cbWeighDepth.Text = "Depth weighting";
            cbDepthFilter.Text = "Filter mean-depth outliers";
            cbBtmFilterDepth.Text = "Bottom track uses filtered depth";
            CheckBox[] checks = { cbWeighDepth, cbDepthFilter, cbBtmFilterDepth };
            for (int i = 0; i < checks.Length; i++)
            {
                checks[i].AutoSize = true;
                checks[i].Location = new Point(16, 150 + 26 * i);
                Controls.Add(checks[i]);
            }
            btnBasic.Location = new Point(205, 232);
            btnBasic.Size = new Size(75, 25);
            btnBasic.Text = "Basic...";
            btnBasic.Click += new EventHandler(btnBasic_Click);
            Controls.Add(btnBasic);
            ClientSize = new Size(300, 270);
            Name = "FlowSeniorConfgPage";
            Text = "Flow (advanced)";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
