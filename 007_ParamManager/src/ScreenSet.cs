using FCollector.DataStruct;
using FSurveyLib;
using System;
using System.Windows.Forms;

namespace ParamManager
{
    /// <summary>
    /// Screening settings of the flow calculation (ParaSet): depth weighting, mean-depth outlier
    /// filter, filtered depth for bottom tracking, three-beam solutions for boat and water speed, and
    /// skipping bad sections. Like the other pages it shows the current line's CurParaSet (flag 0)
    /// or BackPara (any other flag) and writes into BackPara.
    /// </summary>
    public partial class ScreenSet : Form
    {
        private FSurveyLineManager fSurveyLineManager;
        private FSurveyLine line;
        private int flag;

        private CheckBox cbWeighDepth;
        private CheckBox cbDepthFilter;
        private CheckBox cbBtmFilterDepth;
        private CheckBox cbBoatThree;
        private CheckBox cbWaterThree;
        private CheckBox cbBadLine;
        private GroupBox gbScreen;
        private Button btOK;

        public ScreenSet()
        {
            InitializeComponent();
        }

        public ScreenSet(FSurveyLineManager manager, int flag) : this()
        {
            this.fSurveyLineManager = manager;
            this.line = manager.CurrentLine;
            this.flag = flag;
        }

        private void ScreenSet_Load(object sender, EventArgs e)
        {
            InitData();
        }

        private void InitData()
        {
            ParaSet para = flag != 0 ? line.BackPara : line.CurParaSet;
            cbWeighDepth.Checked = para.Weighdepth != 0;
            cbDepthFilter.Checked = para.Depthfilter != 0;
            cbBtmFilterDepth.Checked = para.Btmfltrdep != 0;
            cbBoatThree.Checked = para.Boatthree != 0;
            cbWaterThree.Checked = para.Waterthree != 0;
            cbBadLine.Checked = para.Badline != 0;
        }

        /// <summary>
        /// Writes the page's values into the current line's BackPara.
        /// </summary>
        public void btOK_Click(object sender, EventArgs e)
        {
            WriteTo(ref line.BackPara);
        }

        /// <summary>
        /// Writes the page's values into the BackPara of every line in the manager.
        /// </summary>
        public void ApplyAllScreenSet()
        {
            FSurveyLine[] lines = fSurveyLineManager.Lines;
            for (int i = 0; i < lines.Length; i++)
                WriteTo(ref lines[i].BackPara);
        }

        private void WriteTo(ref ParaSet para)
        {
            para.Weighdepth = cbWeighDepth.Checked ? 1 : 0;
            para.Depthfilter = cbDepthFilter.Checked ? 1 : 0;
            para.Btmfltrdep = cbBtmFilterDepth.Checked ? 1 : 0;
            para.Boatthree = cbBoatThree.Checked ? 1 : 0;
            para.Waterthree = cbWaterThree.Checked ? 1 : 0;
            para.Badline = cbBadLine.Checked ? 1 : 0;
        }

        private void InitializeComponent()
        {
            this.gbScreen = new GroupBox();
            this.cbWeighDepth = new CheckBox();
            this.cbDepthFilter = new CheckBox();
            this.cbBtmFilterDepth = new CheckBox();
            this.cbBoatThree = new CheckBox();
            this.cbWaterThree = new CheckBox();
            this.cbBadLine = new CheckBox();
            this.btOK = new Button();
            this.gbScreen.SuspendLayout();
            this.SuspendLayout();
            CheckBox[] boxes = { cbWeighDepth, cbDepthFilter, cbBtmFilterDepth, cbBoatThree, cbWaterThree, cbBadLine };
            string[] texts = { "Depth weighting", "Filter mean-depth outliers", "Bottom track uses filtered depth",
                "Three-beam solution for boat speed", "Three-beam solution for water speed", "Skip bad sections" };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].AutoSize = true;
                boxes[i].Location = new System.Drawing.Point(16, 24 + 28 * i);
                boxes[i].Text = texts[i];
                this.gbScreen.Controls.Add(boxes[i]);
            }
            this.cbWeighDepth.Name = "cbWeighDepth";
            this.cbDepthFilter.Name = "cbDepthFilter";
            this.cbBtmFilterDepth.Name = "cbBtmFilterDepth";
            this.cbBoatThree.Name = "cbBoatThree";
            this.cbWaterThree.Name = "cbWaterThree";
            this.cbBadLine.Name = "cbBadLine";
            this.gbScreen.Location = new System.Drawing.Point(12, 12);
            this.gbScreen.Size = new System.Drawing.Size(360, 200);
            this.gbScreen.Text = "Screening";
            this.gbScreen.Name = "gbScreen";
            this.btOK.Location = new System.Drawing.Point(297, 222);
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.Text = "OK";
            this.btOK.Name = "btOK";
            this.btOK.Click += new EventHandler(this.btOK_Click);
            this.ClientSize = new System.Drawing.Size(384, 257);
            this.Controls.Add(this.gbScreen);
            this.Controls.Add(this.btOK);
            this.Name = "ScreenSet";
            this.Text = "Screening";
            this.Load += new EventHandler(this.ScreenSet_Load);
            this.gbScreen.ResumeLayout(false);
            this.gbScreen.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
