using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using HCollector;
using HCollector.Controls;
using HCollector.DataSturct;
using SingleSurveyLib;
using WeifenLuo.WinFormsUI.Docking;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// Layout of the status panel (StatusInfo.Designer.cs holds only its helper methods): the
    /// device lamps, the readout grid, the font size/colour/bold pickers of the selected rows and
    /// the refresh timer, and the state the panel's code keeps.
    /// </summary>
    public partial class StatusInfo : DockContent
    {
        /// <summary>
        /// timerStatus is created on this container, so it is released along with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbConfigure;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tslblGpsLight;
        private ToolStripStatusLabel tslblSounderLight;
        private ToolStripStatusLabel tslblAssistLight;
        private ToolStripStatusLabel tslblAssistLight2;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn ColumnValue;
        private Panel panelStyle;
        private ComboBox ComboxFontSize;
        private ColorPicker colorPicker1;
        private CheckBox checkBold;
        private Timer timerStatus;

        /// <summary>The readouts shown, in grid row order.</summary>
        public List<BaseStruct> SelectedInfo = new List<BaseStruct>();
        private SingleSurveyInfo surveyInfo;
        /// <summary>The fields of DisplayConfig.Condition, one per readout.</summary>
        private FieldInfo[] fi = HiMaxSys.CurrentDisplayConfig.Condition.GetType().GetFields();
        private double HighDepth;
        private double LowDepth;
        private string fontSizeFlag = "";
        private string fontColorFlag = "";
        private int notEqualFontStyleNum;
        /// <summary>Degrees taken off the heading before it is shown.</summary>
        private double azimuthOffset;
        /// <summary>Whether the dongle allows the panel; set by the main form's dog event.</summary>
        public bool IsDogEnable;

        /// <summary>
        /// Only builds the controls; the timer is not started here.
        /// </summary>
        public StatusInfo()
        {
            InitializeComponent();
        }

        /// <summary>The survey state the panel shows; set by the main form.</summary>
        public SingleSurveyInfo SurveyInfo
        {
            get { return surveyInfo; }
            set { surveyInfo = value; }
        }

        /// <summary>Takes the colours of the current theme.</summary>
        public void SetTheme()
        {
            // Only the back and fore colours change; sizes and fonts are left as they are.
            BackColor = HiMaxSys.themestyle.Backgroudcolor;
            ForeColor = HiMaxSys.themestyle.Text_forecolor;
            toolStrip1.BackColor = statusStrip1.BackColor = HiMaxSys.themestyle.MenubarbackColor;
            toolStrip1.ForeColor = statusStrip1.ForeColor = HiMaxSys.themestyle.MenuFont;
            panelStyle.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            panelStyle.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            dataGridView1.BackgroundColor = HiMaxSys.themestyle.Backgroudcolor;
            dataGridView1.DefaultCellStyle.BackColor = HiMaxSys.themestyle.Backgroudcolor;
        }

        private static string FormatDistance(double metres, DistanceUnits unit)
        {
            return Units.ToFormatDistance(metres, unit);
        }

        /// <summary>
        /// Fires every 500 ms once the timer is started.
        /// </summary>
        private void timerStatus_Tick(object sender, EventArgs e)
        {
            // The timer can run before the main form assigns SurveyInfo; until then each tick does
            // nothing.
            if (surveyInfo == null)
                return;
            UpdateGpsStatus();
            UpdateSounderStatus();
            UpdateHeadingStatus();
            UpdateRPHStatus();
            UpdateAssistStatus();
            UpdateSurveyStatus();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            toolStrip1 = new ToolStrip();
            tsbConfigure = new ToolStripButton();
            statusStrip1 = new StatusStrip();
            tslblGpsLight = new ToolStripStatusLabel();
            tslblSounderLight = new ToolStripStatusLabel();
            tslblAssistLight = new ToolStripStatusLabel();
            tslblAssistLight2 = new ToolStripStatusLabel();
            dataGridView1 = new DataGridView();
            ColumnName = new DataGridViewTextBoxColumn();
            ColumnValue = new DataGridViewTextBoxColumn();
            panelStyle = new Panel();
            ComboxFontSize = new ComboBox();
            colorPicker1 = new ColorPicker();
            checkBold = new CheckBox();
            timerStatus = new Timer(components);
            toolStrip1.SuspendLayout();
            statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            panelStyle.SuspendLayout();
            SuspendLayout();

            toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsbConfigure });
            toolStrip1.Name = "toolStrip1";
            tsbConfigure.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsbConfigure.Name = "tsbConfigure";
            tsbConfigure.Text = "Configure";
            tsbConfigure.Click += new EventHandler(tsbConfigure_Click);

            // The lamps' Tag holds the last DeviceStatus shown; "" shows none yet.
            tslblGpsLight.Name = "tslblGpsLight";
            tslblGpsLight.Text = "GPS";
            tslblGpsLight.Tag = "";
            tslblSounderLight.Name = "tslblSounderLight";
            tslblSounderLight.Text = "Sounder";
            tslblSounderLight.BackgroundImageLayout = ImageLayout.Zoom;
            tslblSounderLight.Tag = "";
            tslblAssistLight.Name = "tslblAssistLight";
            tslblAssistLight.Text = "Assist";
            tslblAssistLight.Tag = "";
            tslblAssistLight2.Name = "tslblAssistLight2";
            tslblAssistLight2.Text = "Assist 2";
            tslblAssistLight2.Tag = "";
            statusStrip1.Items.AddRange(new ToolStripItem[] { tslblGpsLight, tslblSounderLight, tslblAssistLight, tslblAssistLight2 });
            statusStrip1.Name = "statusStrip1";

            ColumnName.Name = "ColumnName";
            ColumnName.HeaderText = "Item";
            ColumnName.ReadOnly = true;
            ColumnValue.Name = "ColumnValue";
            ColumnValue.HeaderText = "Value";
            ColumnValue.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridView1.ColumnHeadersVisible = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ColumnName, ColumnValue });
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);

            ComboxFontSize.DropDownStyle = ComboBoxStyle.DropDownList;
            ComboxFontSize.Items.AddRange(new object[] { "9", "10.5", "12", "14", "16", "18", "20", "24", "28", "36" });
            ComboxFontSize.Location = new Point(4, 4);
            ComboxFontSize.Size = new Size(60, 21);
            ComboxFontSize.Name = "ComboxFontSize";
            ComboxFontSize.SelectedIndexChanged += new EventHandler(ComboxFontSize_SelectedIndexChanged);
            colorPicker1.EnableText = false;
            colorPicker1.FormattingEnabled = true;
            colorPicker1.Location = new Point(70, 4);
            colorPicker1.Size = new Size(80, 21);
            colorPicker1.Name = "colorPicker1";
            colorPicker1.SelectedIndexChanged += new EventHandler(colorPicker1_SelectedIndexChanged);
            checkBold.Text = "Bold";
            checkBold.Location = new Point(158, 5);
            checkBold.Size = new Size(60, 20);
            checkBold.Name = "checkBold";
            checkBold.UseVisualStyleBackColor = true;
            checkBold.CheckedChanged += new EventHandler(checkBold_CheckedChanged);
            panelStyle.Controls.Add(ComboxFontSize);
            panelStyle.Controls.Add(colorPicker1);
            panelStyle.Controls.Add(checkBold);
            panelStyle.Dock = DockStyle.Bottom;
            panelStyle.Height = 30;
            panelStyle.Name = "panelStyle";

            timerStatus.Interval = 500;
            timerStatus.Tick += new EventHandler(timerStatus_Tick);

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(300, 460);
            Controls.Add(dataGridView1);
            Controls.Add(panelStyle);
            Controls.Add(toolStrip1);
            Controls.Add(statusStrip1);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "StatusInfo";
            Text = "Status";
            FormClosing += new FormClosingEventHandler(StatusInfo_FormClosing);
            Load += new EventHandler(StatusInfo_Load);
            Leave += new EventHandler(StatusInfo_Leave);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            panelStyle.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
