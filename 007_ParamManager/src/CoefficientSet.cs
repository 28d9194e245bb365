/*
 * A Windows Forms dialog for editing a water coefficient, a bottom coefficient and two grids of
 * sixteen matrix correction values, held in text boxes 00–15 and 16–31. The constructor creates
 * the controls, gives every matrix box the same right-click menu and fills each box with the text
 * for zero. When the form loads, InitData runs. Clicking OK always writes the two coefficients
 * into the shared task's SysPara. Only when the task's CustMtx flag is set does it call
 * GetMatrixValue and store copies of the two matrix arrays on the task.
 */
using FCollector.DataStruct;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FCollector.Controls;

namespace ParamManager
{
    public partial class CoefficientSet : Form
    {

        private FSurveyLine fSurveyLine;
        /// <summary>
        /// Read in btOK_Click right after GetMatrixValue; if it is null there, SysPara.Trans_Matrix
        /// is set to null rather than to a copy.
        /// </summary>
        private float[] MatrixCorrect;
        /// <summary>
        /// Also read after GetMatrixValue, but stored on the task's own Trans_Matrix_Low, not on
        /// SysPara; null is passed on as null.
        /// </summary>
        private float[] MatrixCorrectLow;

        private bool enableFlag = true;
        private AutoCloseMessageBox messageBox = new AutoCloseMessageBox();
        private iFlowWorkMode workmode = iFlowWorkMode.Hydrology;

        private IContainer components;
        private Label label1;
        private Label label2;
        private GroupBox groupBox1;
        private NumericUpDown numWaterCoff;
        private NumericUpDown numBtmCoff;
        public Button btApply;
        private Button btOK;
        private GroupBox gbxBeamCorrect;
        private CheckBox cbxBeamCorrect;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private TextBox tbxColum15;
        private TextBox tbxColum14;
        private TextBox tbxColum11;
        private TextBox tbxColum10;
        private TextBox tbxColum07;
        private TextBox tbxColum06;
        private TextBox tbxColum03;
        private TextBox tbxColum02;
        private TextBox tbxColum13;
        private TextBox tbxColum09;
        private TextBox tbxColum05;
        private TextBox tbxColum01;
        private TextBox tbxColum12;
        private TextBox tbxColum08;
        private TextBox tbxColum04;
        private TextBox tbxColum00;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmiDefault;
        public UpgradeCollector.Controls.Component.SplitButton sbtnDefault;
        private ContextMenuStrip cmsRightClickMenu;
        private ToolStripMenuItem tsmiCopy;
        private ToolStripMenuItem tsmiFillin;
        private ToolStripMenuItem tsmiTransfer;
        private TabPage tabMain;
        private TabPage tabMinor;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private TextBox tbxColum31;
        private TextBox tbxColum30;
        private TextBox tbxColum29;
        private TextBox tbxColum28;
        private TextBox tbxColum27;
        private TextBox tbxColum26;
        private TextBox tbxColum25;
        private TextBox tbxColum24;
        private TextBox tbxColum23;
        private TextBox tbxColum22;
        private TextBox tbxColum21;
        private TextBox tbxColum20;
        private TextBox tbxColum19;
        private TextBox tbxColum18;
        private TextBox tbxColum17;
        private TextBox tbxColum16;
        public TabControl tabMatrixCorrect;

        /// <summary>
        /// InitializeComponent has to run first, because every later call uses the text boxes and
        /// cmsRightClickMenu, which are null until it creates them. The zero-fill happens here,
        /// before Load, so InitData runs on boxes that already hold text.
        /// </summary>
        public CoefficientSet()
        {
            InitializeComponent();
            InitColumnText();
            initReadBeamCorrect();
            InitColumnTextMinor();
            initReadBeamCorrectMinor();
        }

        /// <summary>
        /// Boxes 00–15 share one ContextMenuStrip instance with the copy, fill-in and transfer
        /// items, so one set of menu handlers serves all of them.
        /// </summary>
        private void InitColumnText()
        {
            tbxColum00.ContextMenuStrip = cmsRightClickMenu;
            tbxColum01.ContextMenuStrip = cmsRightClickMenu;
            tbxColum02.ContextMenuStrip = cmsRightClickMenu;
            tbxColum03.ContextMenuStrip = cmsRightClickMenu;
            tbxColum04.ContextMenuStrip = cmsRightClickMenu;
            tbxColum05.ContextMenuStrip = cmsRightClickMenu;
            tbxColum06.ContextMenuStrip = cmsRightClickMenu;
            tbxColum07.ContextMenuStrip = cmsRightClickMenu;
            tbxColum08.ContextMenuStrip = cmsRightClickMenu;
            tbxColum09.ContextMenuStrip = cmsRightClickMenu;
            tbxColum10.ContextMenuStrip = cmsRightClickMenu;
            tbxColum11.ContextMenuStrip = cmsRightClickMenu;
            tbxColum12.ContextMenuStrip = cmsRightClickMenu;
            tbxColum13.ContextMenuStrip = cmsRightClickMenu;
            tbxColum14.ContextMenuStrip = cmsRightClickMenu;
            tbxColum15.ContextMenuStrip = cmsRightClickMenu;
        }

        /// <summary>
        /// Boxes 16–31 get the same shared menu instance. A box added to this grid but left out of
        /// this method gets no right-click menu.
        /// </summary>
        private void InitColumnTextMinor()
        {
            tbxColum16.ContextMenuStrip = cmsRightClickMenu;
            tbxColum17.ContextMenuStrip = cmsRightClickMenu;
            tbxColum18.ContextMenuStrip = cmsRightClickMenu;
            tbxColum19.ContextMenuStrip = cmsRightClickMenu;
            tbxColum20.ContextMenuStrip = cmsRightClickMenu;
            tbxColum21.ContextMenuStrip = cmsRightClickMenu;
            tbxColum22.ContextMenuStrip = cmsRightClickMenu;
            tbxColum23.ContextMenuStrip = cmsRightClickMenu;
            tbxColum24.ContextMenuStrip = cmsRightClickMenu;
            tbxColum25.ContextMenuStrip = cmsRightClickMenu;
            tbxColum26.ContextMenuStrip = cmsRightClickMenu;
            tbxColum27.ContextMenuStrip = cmsRightClickMenu;
            tbxColum28.ContextMenuStrip = cmsRightClickMenu;
            tbxColum29.ContextMenuStrip = cmsRightClickMenu;
            tbxColum30.ContextMenuStrip = cmsRightClickMenu;
            tbxColum31.ContextMenuStrip = cmsRightClickMenu;
        }

        /// <summary>
        /// Each of boxes 00–15 gets the text ConversionUtil.floatTostring gives for 0, so the grid
        /// shows zeros instead of empty boxes until something else fills it.
        /// </summary>
        private void initReadBeamCorrect()
        {
            tbxColum00.Text = ConversionUtil.floatTostring(0);
            tbxColum01.Text = ConversionUtil.floatTostring(0);
            tbxColum02.Text = ConversionUtil.floatTostring(0);
            tbxColum03.Text = ConversionUtil.floatTostring(0);
            tbxColum04.Text = ConversionUtil.floatTostring(0);
            tbxColum05.Text = ConversionUtil.floatTostring(0);
            tbxColum06.Text = ConversionUtil.floatTostring(0);
            tbxColum07.Text = ConversionUtil.floatTostring(0);
            tbxColum08.Text = ConversionUtil.floatTostring(0);
            tbxColum09.Text = ConversionUtil.floatTostring(0);
            tbxColum10.Text = ConversionUtil.floatTostring(0);
            tbxColum11.Text = ConversionUtil.floatTostring(0);
            tbxColum12.Text = ConversionUtil.floatTostring(0);
            tbxColum13.Text = ConversionUtil.floatTostring(0);
            tbxColum14.Text = ConversionUtil.floatTostring(0);
            tbxColum15.Text = ConversionUtil.floatTostring(0);
        }

        /// <summary>
        /// Boxes 16–31 are set the same way as the main grid, using the same zero text.
        /// </summary>
        private void initReadBeamCorrectMinor()
        {
            tbxColum16.Text = ConversionUtil.floatTostring(0);
            tbxColum17.Text = ConversionUtil.floatTostring(0);
            tbxColum18.Text = ConversionUtil.floatTostring(0);
            tbxColum19.Text = ConversionUtil.floatTostring(0);
            tbxColum20.Text = ConversionUtil.floatTostring(0);
            tbxColum21.Text = ConversionUtil.floatTostring(0);
            tbxColum22.Text = ConversionUtil.floatTostring(0);
            tbxColum23.Text = ConversionUtil.floatTostring(0);
            tbxColum24.Text = ConversionUtil.floatTostring(0);
            tbxColum25.Text = ConversionUtil.floatTostring(0);
            tbxColum26.Text = ConversionUtil.floatTostring(0);
            tbxColum27.Text = ConversionUtil.floatTostring(0);
            tbxColum28.Text = ConversionUtil.floatTostring(0);
            tbxColum29.Text = ConversionUtil.floatTostring(0);
            tbxColum30.Text = ConversionUtil.floatTostring(0);
            tbxColum31.Text = ConversionUtil.floatTostring(0);
        }

        /// <summary>
        /// The two coefficients are saved before the CustMtx check. A task without a custom matrix
        /// still gets its coefficients, and its matrices stay as they were because the method
        /// returns early. NumericUpDown.Value is a decimal, which is why it is cast to double.
        /// </summary>
        public void btOK_Click(object sender, EventArgs e)
        {
            IFlowSys.IFowTask.SysPara.watercoeff = (double)numWaterCoff.Value;
            IFlowSys.IFowTask.SysPara.bottomcoeff = (double)numBtmCoff.Value;
            if (!IFlowSys.IFowTask.CustMtx)
            {
                return;
            }
            // GetMatrixValue has to run before the two assignments below, since they read
            // MatrixCorrect and MatrixCorrectLow.
            GetMatrixValue();
            // Clone copies the float values into a new array, so later changes to this form's
            // array do not reach the matrix stored on the task.
            IFlowSys.IFowTask.SysPara.Trans_Matrix = MatrixCorrect == null ? null : (float[])MatrixCorrect.Clone();
            IFlowSys.IFowTask.Trans_Matrix_Low = MatrixCorrectLow == null ? null : (float[])MatrixCorrectLow.Clone();
        }


        /// <summary>
        /// Load fires when the form is first shown, after the constructor's zero-fill. Anything
        /// InitData writes into the boxes replaces those zeros.
        /// </summary>
        private void CoefficientSet_Load(object sender, EventArgs e)
        {
            InitData();
        }
    }
}
