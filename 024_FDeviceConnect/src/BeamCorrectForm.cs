/*
 * Shows a 16-value beam correction matrix and a grid of correction results for a device
 * connection. On load it takes the stored matrix from ConstPara.BEAMCORREACT, or an empty
 * 16-element array if none is stored. It writes each nonzero entry into its text box, adds four
 * grid rows and labels them according to CoorectMenthd, then triggers the input-data button as if
 * it had been clicked. On closing, if a device and its data analyzer are present, it tells the
 * analyzer to stop sending over the device's comm link.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;
using FCollector.DataStruct;
using FDeviceDriver;
using HCollector.FunctionClass;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm : Form
    {
        #region Variables
        /// <summary>
        /// Device connection used only by the closing handler; while it or its DataAnalyzer is
        /// null, closing sends no stop request.
        /// </summary>
        QuadatiaIFlow dev;
        /// <summary>
        /// Matrix entries in order: index i is shown in tbxColumNN, where NN is i written with two
        /// digits. Stays null until the Load handler assigns it.
        /// </summary>
        private float[] MatrixCorrect = null;
        int SendTimes = 0;
        /// <summary>
        /// Selects the grid labeling in ChangeAngleTypeValue: 1 labels two rows, 2 labels four
        /// rows, and any other value leaves the grid untouched.
        /// </summary>
        int CoorectMenthd;
        #endregion

        private FCollector.DataStruct.ADCP_MEASURE_RESULT[] MeasureResult;
        public float[,] CorrectionData;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxBeam;
        private System.Windows.Forms.Button btnReading;
        private System.Windows.Forms.Button btnSending;
        private System.Windows.Forms.TextBox tbxInfos;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// The sixteen boxes tbxColum00 to tbxColum15 each show one MatrixCorrect entry, filled by
        /// ShowMatrixValue1.
        /// </summary>
        private System.Windows.Forms.TextBox tbxColum15;
        private System.Windows.Forms.TextBox tbxColum14;
        private System.Windows.Forms.TextBox tbxColum13;
        private System.Windows.Forms.TextBox tbxColum12;
        private System.Windows.Forms.TextBox tbxColum11;
        private System.Windows.Forms.TextBox tbxColum10;
        private System.Windows.Forms.TextBox tbxColum09;
        private System.Windows.Forms.TextBox tbxColum08;
        private System.Windows.Forms.TextBox tbxColum07;
        private System.Windows.Forms.TextBox tbxColum06;
        private System.Windows.Forms.TextBox tbxColum05;
        private System.Windows.Forms.TextBox tbxColum04;
        private System.Windows.Forms.TextBox tbxColum03;
        private System.Windows.Forms.TextBox tbxColum02;
        private System.Windows.Forms.TextBox tbxColum01;
        private System.Windows.Forms.TextBox tbxColum00;
        private System.Windows.Forms.PictureBox pictureBox1;
        private UpgradeCollector.Controls.Component.SplitButton sbtnDefault;
        private System.Windows.Forms.ContextMenuStrip splitBtnDrop;
        private System.Windows.Forms.ToolStripMenuItem tsmiDefault;
        private System.Windows.Forms.ToolStripMenuItem tsmi1200K;
        private System.Windows.Forms.ContextMenuStrip cmsRightClickMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
        private System.Windows.Forms.ToolStripMenuItem tsmiFillin;
        private System.Windows.Forms.Panel pnlCorrectSend;
        private System.Windows.Forms.Button btnCorrectSend;
        private System.Windows.Forms.Label lblBottomLine;
        private System.Windows.Forms.Label lblMiddleLine1;
        private System.Windows.Forms.Button btnInputData;
        private System.Windows.Forms.Label lblTopLine;
        private System.Windows.Forms.GroupBox gbxContainer;
        private FCollector.Controls.RowMergeView rowMergeView1;
        private System.Windows.Forms.Panel pnlInputData;
        private System.Windows.Forms.Label lblTableName;
        private System.Windows.Forms.RadioButton rdb0;
        private System.Windows.Forms.Label lblSurMethod;
        private System.Windows.Forms.Button btnInputOK;
        private System.Windows.Forms.Button btnDataCheck;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.RadioButton rdb2;
        private System.Windows.Forms.RadioButton rdb1;
        private System.Windows.Forms.Button btnDataClear;
        private System.Windows.Forms.GroupBox gbxSendInfo;
        /// <summary>
        /// Column1 and Column2 back cells 0 and 1 of each grid row, which ChangeAngleTypeValue
        /// fills. Column2's FlatStyle also changes with the method.
        /// </summary>
        private System.Windows.Forms.DataGridViewComboBoxColumn Column1;
        private System.Windows.Forms.DataGridViewComboBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.CheckBox cbxBruning;
        private System.Windows.Forms.Button btnInput;

        public BeamCorrectForm()
        {
            // Creates the controls first; ChangeAngleTypeValue and the other helpers use these
            // fields and would hit null references without it.
            InitializeComponent();

            // The first method is the default, so the first load labels rows 0 and 1 only.
            CoorectMenthd = 1;
        }

        /// <summary>
        /// The order here matters. MatrixCorrect must be assigned before ShowMatrixValue1 reads its
        /// Length. The rows must exist before ChangeAngleTypeValue labels them, or its four-row
        /// check would blank the instrument name.
        /// </summary>
        private void BeamCorrect_Load(object sender, EventArgs e)
        {
            // With nothing stored, every entry is zero, so every matrix box is shown empty.
            MatrixCorrect = new float[16];
            if (ConstPara.BEAMCORREACT != null)
            {
                // The cast only changes the reference type, so MatrixCorrect refers to the stored
                // array itself. A stored object that is not a float[] throws InvalidCastException
                // here.
                MatrixCorrect = (float[])ConstPara.BEAMCORREACT;
            }

            ShowMatrixValue1();
            ShowBaseGridRow();
            // Runs the input-data button's click handler as if the user had pressed it, after the
            // matrix and grid are already filled.
            btnInputData.PerformClick();
        }

        /// <summary>
        /// 显示矩阵方式
        /// </summary>
        private void ShowBaseGridRow()
        {
            // Four rows are added so that the count check in ChangeAngleTypeValue passes and every
            // row the second method labels exists.
            DataGridViewAddRow();
            DataGridViewAddRow();
            DataGridViewAddRow();
            DataGridViewAddRow();
            ChangeAngleTypeValue(CoorectMenthd);
        }

        /// <summary>
        /// 动态改变列的属性
        /// </summary>
        /// <param name="index"></param>
        private void ChangeAngleTypeValue(int index)
        {
            // The instrument name shown by the first method is kept only when the grid has at
            // least four rows. With fewer rows, the labeled rows get an empty cell 1.
            string usStrAngle;
            if (rowMergeView1.Rows.Count >= 4)
            {
                usStrAngle = "标准电子罗盘倾斜角测试仪(SZF6700D)";
            }
            else
            {
                usStrAngle = "";
            }

            switch (index)
            {
                #region 野外修正方法
                // Rows 0 and 1 get the result label and usStrAngle, and every later row is
                // cleared. With the four rows from ShowBaseGridRow, rows 0 and 1 are labeled and
                // rows 2 and 3 are emptied.
                case 1:
                    Column2.FlatStyle = FlatStyle.Flat;
                    for (int i = 0; i < rowMergeView1.Rows.Count; i++)
                    {
                        if (i < 2)
                        {
                            SetCellValue(rowMergeView1.Rows[i].Cells[0], "修正结果");
                            SetCellValue(rowMergeView1.Rows[i].Cells[1], usStrAngle);
                        }
                        else
                        {
                            SetCellValue(rowMergeView1.Rows[i].Cells[0], "");
                            SetCellValue(rowMergeView1.Rows[i].Cells[1], "");
                        }
                    }

                    break;
                #endregion

                #region 室内修正方法
                // Rows 0 to 3 get the result label and a fixed instrument string that does not
                // depend on the row count. Any rows beyond index 3 are cleared, and Column2
                // switches to Popup style.
                case 2:
                    Column2.FlatStyle = FlatStyle.Popup;
                    for (int i = 0; i < rowMergeView1.Rows.Count; i++)
                    {
                        if (i < 4)
                        {
                            SetCellValue(rowMergeView1.Rows[i].Cells[0], "修正结果");
                            SetCellValue(rowMergeView1.Rows[i].Cells[1], "标准电子罗盘倾斜角测试仪(SZF670)");
                        }
                        else
                        {
                            SetCellValue(rowMergeView1.Rows[i].Cells[0], "");
                            SetCellValue(rowMergeView1.Rows[i].Cells[1], "");
                        }
                    }

                    break;
                #endregion

                // An unknown method leaves both Column2's style and the cell contents as they
                // were.
                default:
                    break;
            }
        }

        /// <summary>
        /// Does not cancel the close. The two null checks let the form close when no device or
        /// analyzer was set up.
        /// </summary>
        private void BeamCorrect_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dev != null)
            {
                if (dev.DataAnalyzer != null)
                {
                    dev.DataAnalyzer.StopSending(dev.Comm);
                }
            }
        }

        /// <summary>
        /// 显示设置 的矩阵值(16个)
        /// </summary>
        private void ShowMatrixValue1()
        {
            // Walks every element of MatrixCorrect, which must be non-null here. A zero entry
            // shows as an empty box, so a real 0 and an unset value look the same. Nonzero values
            // use nine decimals in the current culture, e.g. 1.5f becomes "1.500000000". An array
            // shorter than 16 leaves the remaining boxes unchanged.
            for (int i = 0; i < MatrixCorrect.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum00.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum00.Text = "";
                        }
                        break;
                    case 1:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum01.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum01.Text = "";
                        }
                        break;
                    case 2:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum02.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum02.Text = "";
                        }
                        break;
                    case 3:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum03.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum03.Text = "";
                        }
                        break;
                    case 4:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum04.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum04.Text = "";
                        }
                        break;
                    case 5:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum05.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum05.Text = "";
                        }
                        break;
                    case 6:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum06.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum06.Text = "";
                        }
                        break;
                    case 7:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum07.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum07.Text = "";
                        }
                        break;
                    case 8:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum08.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum08.Text = "";
                        }
                        break;
                    case 9:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum09.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum09.Text = "";
                        }
                        break;
                    case 10:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum10.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum10.Text = "";
                        }
                        break;
                    case 11:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum11.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum11.Text = "";
                        }
                        break;
                    case 12:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum12.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum12.Text = "";
                        }
                        break;
                    case 13:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum13.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum13.Text = "";
                        }
                        break;
                    case 14:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum14.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum14.Text = "";
                        }
                        break;
                    case 15:
                        if (MatrixCorrect[i] != 0)
                        {
                            tbxColum15.Text = MatrixCorrect[i].ToString("F9");
                        }
                        else
                        {
                            tbxColum15.Text = "";
                        }
                        break;
                    // Indices of 16 and above have no text box and are skipped, so a longer stored
                    // array shows only its first sixteen entries.
                    default:
                        break;
                }
            }
        }
    }
}
