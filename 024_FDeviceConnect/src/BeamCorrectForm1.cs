/*
 * A Windows Forms dialog for beam correction. On load it copies a constant 16-value table into two
 * separate float arrays and shows the first one in the matrix text boxes. It then adds four rows
 * to the grid, sets the install-angle and read-correction text boxes to "0", and sets the
 * work-mode combo box from the device state and frequency. On closing it puts the device analyzer
 * back into Wait_RadioMode, if one exists, and closes and disposes the auto-close message box.
 * Load has to run before any code that reads the two arrays, because they stay null until then.
 */
using System;
using System.Windows.Forms;
using FCollector.Controls;
using FDeviceDriver;
using FCollector;
using FCollector.DataStruct;
using HCollector;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm1 : Form
    {

        public BeamCorrectForm1()
        {
            // InitializeComponent has to run first, because it creates every control that the load
            // and closing handlers read.
            InitializeComponent();
            // The message box is created once for each form and released in
            // BeamCorrect_FormClosing.
            messageBox = new AutoCloseMessageBox();
        }

        /// <summary>
        /// This can be null; the closing handler checks it and its DataAnalyzer before changing any
        /// state.
        /// </summary>
        private QuadatiaIFlow dev;
        /// <summary>
        /// A 16-element correction matrix, filled from ConstPara.BEAMCORREACT in BeamCorrect_Load
        /// and passed to ShowMatrixValue1.
        /// </summary>
        private float[] MatrixCorrect;
        /// <summary>
        /// A second 16-element array filled from the same constant table. After loading it is a
        /// separate array from MatrixCorrect, so writing to one does not change the other.
        /// </summary>
        private float[] MatrixCorrectLow;
        private int SendTimes;
        private ADCP_MEASURE_RESULT[] MeasureResult;
        public float[,] CorrectionData;
        private AutoCloseMessageBox messageBox;

        private System.ComponentModel.IContainer components;
        private GroupBox gbxBeam;
        private Button btnReading;
        private Button btnSending;
        private TextBox tbxInfos;
        private PictureBox pictureBox2;
        private Button btnClose;
        private TextBox tbxColum15;
        private TextBox tbxColum14;
        private TextBox tbxColum13;
        private TextBox tbxColum12;
        private TextBox tbxColum11;
        private TextBox tbxColum10;
        private TextBox tbxColum09;
        private TextBox tbxColum08;
        private TextBox tbxColum07;
        private TextBox tbxColum06;
        private TextBox tbxColum05;
        private TextBox tbxColum04;
        private TextBox tbxColum03;
        private TextBox tbxColum02;
        private TextBox tbxColum01;
        private TextBox tbxColum00;
        private PictureBox pictureBox1;
        private ContextMenuStrip cmsRightClickMenu;
        private ToolStripMenuItem tsmiCopy;
        private ToolStripMenuItem tsmiFillin;
        private RowMergeView rowMergeView1;
        private Button btnInputOK;
        private Button btnDelete;
        private Button btnAdd;
        private Button btnDataClear;
        private GroupBox groupBox1;
        private Label label1;
        private Label label3;
        private Label label2;
        private Label label4;
        private TextBox tbxColum39;
        private TextBox tbxColum38;
        private TextBox tbxColum37;
        private TextBox tbxColum36;
        private TextBox tbxColum35;
        private TextBox tbxColum34;
        private TextBox tbxColum33;
        private TextBox tbxColum32;
        private TextBox tbxColum31;
        private TextBox tbxColum30;
        private TextBox tbxColum29;
        private TextBox tbxColum28;
        private TextBox tbxColum27;
        private TextBox tbxColum26;
        private TextBox tbxColum25;
        private TextBox tbxColum24;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private GroupBox gbxRead;
        private Label label5;
        private Button btnReadClear;
        private Button btnInput;
        private DataGridViewComboBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private Button btnMore;
        private Label lblBottom;
        private TabControl tabData;
        private TabPage tabMain;
        private TabPage tabMinor;
        private TextBox tbxColum124;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private TextBox tbxColum125;
        private TextBox tbxColum126;
        private TextBox tbxColum127;
        private TextBox tbxColum128;
        private TextBox tbxColum129;
        private TextBox tbxColum139;
        private TextBox tbxColum130;
        private TextBox tbxColum131;
        private TextBox tbxColum138;
        private TextBox tbxColum132;
        private TextBox tbxColum133;
        private TextBox tbxColum137;
        private TextBox tbxColum134;
        private TextBox tbxColum135;
        private TextBox tbxColum136;
        private ComboBox cbWorkMode;
        private Label label10;
        private TextBox tbxColum23;
        private TextBox tbxColum22;
        private TextBox tbxColum21;
        private TextBox tbxColum16;
        private TextBox tbxColum20;
        private TextBox tbxColum17;
        private TextBox tbxColum18;
        private TextBox tbxColum19;
        public UpgradeCollector.Controls.Component.SplitButton sbtnDefault;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmDefault;
        private ToolStripMenuItem tsmTransfer;
        private ContextMenuStrip cmsRightClickMenu1;
        private ToolStripMenuItem tsmiCopy1;

        #region 开启窗口初始化函数
        /// <summary>
        /// The order matters: both arrays are filled before ShowMatrixValue1 displays
        /// MatrixCorrect. The grid rows and text-box defaults are set before GetWorkMode adjusts
        /// the combo box.
        /// </summary>
        private void BeamCorrect_Load(object sender, EventArgs e)
        {
            tsmTransfer.Enabled = false;

            MatrixCorrect = new float[16];

            // The loop runs over the length of the table. If the table has fewer than 16 entries,
            // the remaining slots stay 0.0f. If it has more than 16, the write past index 15
            // throws IndexOutOfRangeException.
            for (int i = 0; i < ConstPara.BEAMCORREACT.Length; i++)
            {
                MatrixCorrect[i] = ConstPara.BEAMCORREACT[i];
            }

            MatrixCorrect = (float[])MatrixCorrect.Clone();

            // A new array, so the low matrix starts with the same values but does not share
            // storage with MatrixCorrect.
            MatrixCorrectLow = new float[16];

            for (int i = 0; i < ConstPara.BEAMCORREACT.Length; i++)
            {
                MatrixCorrectLow[i] = ConstPara.BEAMCORREACT[i];
            }

            MatrixCorrectLow = (float[])MatrixCorrectLow.Clone();

            // Only MatrixCorrect is displayed here; MatrixCorrectLow is not shown during load.
            ShowMatrixValue1(MatrixCorrect);

            // Each call to DataGridViewAddRow adds one row, so the grid starts with four rows.
            ShowBaseGridRow();  //显示setGridView表格基本信息

            initBeamInstallAngle();

            initReadBeamCorrectAngle();

            GetWorkMode();  //获取工作模式
        }
        #endregion

        //获取工作模式
        private void GetWorkMode()
        {
            // A DeviceState of 0 goes to the else branch, which sets the combo text directly
            // instead of choosing an index.
            if (IFlowSys.DeviceState != 0)
            {
                // Any non-zero state other than WaitState returns early and leaves the combo box
                // exactly as the designer set it.
                if (IFlowSys.DeviceState != (int)DeviceState.WaitState)
                {
                    return;
                }

                // The comparisons are exact and case-sensitive. For example, "300khz" selects
                // index 0 and locks the box, but "300KHz" matches none of the branches and leaves
                // the combo box unchanged.
                if (IFlowSys.Frequency == "600khz")
                {
                    cbWorkMode.SelectedIndex = 0;
                    cbWorkMode.Enabled = false;
                    return;
                }


                if (IFlowSys.Frequency == "300khz")
                {
                    cbWorkMode.SelectedIndex = 0;
                    cbWorkMode.Enabled = false;
                    return;
                }
                if (IFlowSys.Frequency == "120khz")
                {
                    cbWorkMode.SelectedIndex = 0;
                    cbWorkMode.Enabled = false;
                    return;
                }

                // This is the only frequency value that selects index 0 and still lets the user
                // change the mode. A frequency that matches none of the four values leaves the
                // combo box untouched.
                if (IFlowSys.Frequency == "FREQUENCY_PLACEHOLDER")
                {
                    cbWorkMode.SelectedIndex = 0;
                    cbWorkMode.Enabled = true;
                }
            }
            else
            {
                // Setting Text instead of SelectedIndex shows CustomAdjustTxt even when that
                // string is not one of the combo box items.
                cbWorkMode.Text = CustomAdjustTxt;
            }
        }

        private void ShowBaseGridRow()
        {
            DataGridViewAddRow();
            DataGridViewAddRow();
            DataGridViewAddRow();
            DataGridViewAddRow();
        }

        /// <summary>
        /// Sets the eight install-angle boxes, tbxColum16 through tbxColum23, to the text "0". Each
        /// box holds a string, not a number.
        /// </summary>
        private void initBeamInstallAngle()
        {

            tbxColum16.Text = "0";
            tbxColum17.Text = "0";
            tbxColum18.Text = "0";
            tbxColum19.Text = "0";
            tbxColum20.Text = "0";
            tbxColum21.Text = "0";
            tbxColum22.Text = "0";
            tbxColum23.Text = "0";
        }

        /// <summary>
        /// Sets two groups of sixteen boxes to "0": tbxColum24 through tbxColum39, and tbxColum124
        /// through tbxColum139.
        /// </summary>
        private void initReadBeamCorrectAngle()
        {
            tbxColum24.Text = "0";
            tbxColum25.Text = "0";
            tbxColum26.Text = "0";
            tbxColum27.Text = "0";
            tbxColum28.Text = "0";
            tbxColum29.Text = "0";
            tbxColum30.Text = "0";
            tbxColum31.Text = "0";
            tbxColum32.Text = "0";
            tbxColum33.Text = "0";
            tbxColum34.Text = "0";
            tbxColum35.Text = "0";
            tbxColum36.Text = "0";
            tbxColum37.Text = "0";
            tbxColum38.Text = "0";
            tbxColum39.Text = "0";
            tbxColum124.Text = "0";
            tbxColum125.Text = "0";
            tbxColum126.Text = "0";
            tbxColum127.Text = "0";
            tbxColum128.Text = "0";
            tbxColum129.Text = "0";
            tbxColum130.Text = "0";
            tbxColum131.Text = "0";
            tbxColum132.Text = "0";
            tbxColum133.Text = "0";
            tbxColum134.Text = "0";
            tbxColum135.Text = "0";
            tbxColum136.Text = "0";
            tbxColum137.Text = "0";
            tbxColum138.Text = "0";
            tbxColum139.Text = "0";
        }

        //close the form
        private void BeamCorrect_FormClosing(object sender, FormClosingEventArgs e)
        {
            //revert the original state, otherwise when close the win, occurred error
            if (dev != null)
            {
                if (dev.DataAnalyzer != null)
                {
                    // The nested null checks mean that closing the form with no device, or with a
                    // device that has no analyzer, skips this reset without throwing.
                    dev.DataAnalyzer.State = FDeviceDriver.DeviceState.Wait_RadioMode;
                }
            }

            if (messageBox != null)
            {
                // The box is closed before it is disposed, so an auto-close message box that is
                // still open does not stay on screen after the form is gone.
                messageBox.Close();
                messageBox.Dispose();
            }
        }
    }
}
