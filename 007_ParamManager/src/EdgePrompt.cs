using FCollector.DataStruct;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ParamManager
{
    /// <summary>
    /// The prompt shown while an edge (start or end of a section) is measured: which edge, at which
    /// bank, and how many of the edge pings are still to come on the current line.
    /// </summary>
    public class EdgePrompt : Form
    {
        private Label lblEdge;
        private Label lblRemain;

        /// <summary>
        /// Whether the edge measured is the end edge (set by StartEdgeSetForm).
        /// </summary>
        public bool IsEndEdge;

        public FSurveyLine SurveyLine { get; set; }

        public EdgePrompt()
        {
            InitializeComponent();
        }

        public EdgePrompt(FSurveyLine line) : this()
        {
            SurveyLine = line;
        }

        /// <summary>
        /// Edge pings still to be measured: the line's edge ping count less the pings recorded
        /// since the edge began; 0 when done or without a line.
        /// </summary>
        public int RemainingPings
        {
            get
            {
                if (SurveyLine == null)
                    return 0;
                int basePing = IsEndEdge ? SurveyLine.EndEdgeBasePingNum : SurveyLine.StartEdgeBasePingNum;
                return Math.Max(0, SurveyLine.BackPara.Sidenum - (SurveyLine.DataCount - basePing));
            }
        }

        /// <summary>
        /// Follows the current line (a new ping or another line) and shows its state.
        /// </summary>
        public void CurrentLineChange(FSurveyLine line)
        {
            SurveyLine = line;
            RefreshPrompt();
        }

        public void SetSurveyLine(FSurveyLine line)
        {
            CurrentLineChange(line);
        }

        public void RefreshPrompt()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(RefreshPrompt));
                return;
            }
            bool left = SurveyLine != null && SurveyLine.BackPara.Leftstart == 1;
            if (IsEndEdge)
                left = !left;
            lblEdge.Text = (IsEndEdge ? Properties.Resources.StrEndEdge : Properties.Resources.StrStartEdge) + " "
                + (left ? Properties.Resources.StrLeftSide : Properties.Resources.StrRightSide);
            lblRemain.Text = Properties.Resources.strRemainPing + ": " + RemainingPings;
        }

        private void InitializeComponent()
        {
            lblEdge = new Label();
            lblRemain = new Label();
            SuspendLayout();
            lblEdge.AutoSize = true;
            lblEdge.Location = new Point(16, 16);
            lblEdge.Name = "lblEdge";
            lblRemain.AutoSize = true;
            lblRemain.Location = new Point(16, 44);
            lblRemain.Name = "lblRemain";
            Controls.Add(lblEdge);
            Controls.Add(lblRemain);
            ClientSize = new Size(240, 76);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            TopMost = true;
            Name = "EdgePrompt";
            Text = "Edge";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
