/*
 * Holds the state and controls of a calibration form that works with two data grids, a left and a
 * right, each with its own table and list of merged data. The constructor sets both grids to
 * whole-row selection and creates the row list and the three other lists empty, so they are not
 * null once the form exists. Four ValueChanged handlers keep the inputs consistent. The left and
 * right weights are kept complementary so they add up to 1. The start and end cell counts are
 * clamped to their controls' limits and kept so that the start does not exceed the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using solviRio.SystemSet;
using iHDataProcess;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using System.Security.Cryptography;
using NPOI.XWPF.UserModel;

namespace solviRio.SystemSet
{
    public partial class CalibrationForm : Form
    {
        private DataTable dataL;
        private DataTable dataR;
        private bool changeEndCell;
        private bool linetest;
        private bool valuetest;
        private DataTable data;

        private List<DataGridViewRow> rowlist;
        private List<double> avgvellist;
        private List<MergedData> mergedDatasL;
        private List<MergedData> mergedDatasR;
        /// <summary>
        /// -1 works as the no-column marker because DataGridView column indexes start at 0.
        /// </summary>
        private int _lastClickedColumnIndex = -1; // 初始状态无选中

        private IContainer components;
        private GroupBox gbCellCount;
        private NumericUpDown numEndCell;
        private Label label17;
        private NumericUpDown numStartCell;
        private Label label20;
        private GroupBox gbWeightedValue;
        private Label label1;
        private Label label2;
        private NumericUpDown numLeft;
        private NumericUpDown numRight;
        private DataGridView dgvDataLeft;
        private DataGridView dgvDataRight;
        private GroupBox gbLeft;
        private GroupBox gbRight;
        private Button btInputL;
        private Button btDeleteL;
        private Button btAddL;
        private Button btClearL;
        private Button btClearR;
        private Button btAddR;
        private Button btDeleteR;
        private Button btInputR;
        private Button btMatch;
        private Button btDelete;
        private Button btClear;
        private GroupBox gbCollect;
        private GroupBox groupBox5;
        private Label label6;
        private NumericUpDown numE;
        private Label label5;
        private Label label7;
        private NumericUpDown numD;
        private NumericUpDown numC;
        private RadioButton rbCondition2;
        private Label label26;
        private GroupBox groupBox4;
        private Label label8;
        private NumericUpDown numR2;
        private Label label34;
        private NumericUpDown numG;
        private Label label33;
        private RadioButton rbCondition3;
        private Label label9;
        private NumericUpDown numF;
        private GroupBox groupBox3;
        private Label label10;
        private NumericUpDown numB;
        private Label label16;
        private NumericUpDown numA;
        private Label label13;
        private RadioButton rbCondition1;
        private GroupBox gbTestResult;
        private NumericUpDown numSign;
        private Label label19;
        private NumericUpDown numPositive;
        private Label label18;
        private NumericUpDown numTotal;
        private Label label15;
        private Label lblDeviation;
        private Label lblLineTest;
        private Label lblSigntest;
        private NumericUpDown numError;
        private Label label14;
        private NumericUpDown numstd;
        private Label label12;
        private NumericUpDown numRandom;
        private Label label11;
        private NumericUpDown numDeviation;
        private Label label3;
        private NumericUpDown numLine;
        private Label label4;
        private NumericUpDown numSigntest;
        private Label label21;
        private NumericUpDown numH;
        private Label label22;
        private Chart chart1;
        private Button btCaculate;
        private Button btOutput;
        private ToolTip toolTip1;
        private Button btVelCalculate;
        private Button btnInputLeft;
        private Button btnInputRight;
        private DataGridViewTextBoxColumn clTime;
        private DataGridViewTextBoxColumn colLevel;
        private DataGridViewTextBoxColumn colNum;
        private DataGridViewTextBoxColumn colDist;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

        public CalibrationForm()
        {
            InitializeComponent();
            // These settings come after InitializeComponent because the grid fields have no
            // initializer and are null before it runs; with FullRowSelect, clicking any cell
            // selects its whole row.
            dgvDataLeft.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDataRight.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            mergedDatasL = new List<MergedData>();
            mergedDatasR = new List<MergedData>();
            rowlist = new List<DataGridViewRow>();
            avgvellist = new List<double>();
        }

        /// <summary>
        /// Clamps the right weight to its limits, then keeps the two weights complementary. For
        /// example, right 0.3 sets left to 0.7. If the left handler is attached, it computes 1 -
        /// 0.7 = 0.3, which equals the current right value, so no further change event follows and
        /// the exchange ends after one round.
        /// </summary>
        private void numRight_ValueChanged(object sender, EventArgs e)
        {

            if (numRight.Value <= numRight.Maximum)
            {
                if (numRight.Value < numRight.Minimum)
                {
                    numRight.Value = numRight.Minimum;
                }
            }
            else
            {
                numRight.Value = numRight.Maximum;
            }
            // The result has to fall within numLeft's Minimum and Maximum, because NumericUpDown
            // refuses values outside its range.
            numLeft.Value = (1 - numRight.Value);
        }

        /// <summary>
        /// Mirror of numRight_ValueChanged: clamps the left weight, then sets right to 1 minus it,
        /// so left 0.25 gives right 0.75.
        /// </summary>
        private void numLeft_ValueChanged(object sender, EventArgs e)
        {
            if (numLeft.Value <= numLeft.Maximum)
            {
                if (numLeft.Value < numLeft.Minimum)
                {
                    numLeft.Value = numLeft.Minimum;
                }
            }
            else
            {
                numLeft.Value = numLeft.Maximum;
            }
            numRight.Value = (1 - numLeft.Value);
        }

        /// <summary>
        /// Clamps the end cell to its control's limits and then makes sure it is not below the
        /// start cell. Equal start and end pass unchanged, so a range of a single cell is allowed.
        /// </summary>
        private void numEndCell_ValueChanged(object sender, EventArgs e)
        {
            if (numEndCell.Value > numEndCell.Maximum)
            {
                numEndCell.Value = numEndCell.Maximum;
            }
            if (numEndCell.Value < numEndCell.Minimum)
            {
                numEndCell.Value = numEndCell.Minimum;

            }
            // A start above the end pushes the end one past the start, capped at the maximum,
            // rather than lowering the start. For example, start 5 and end 3 give end 6. That
            // assignment re-enters this handler, where start is no longer greater, so it stops.
            if (numStartCell.Value > numEndCell.Value)
            {
                numEndCell.Value = Math.Min(numStartCell.Value + 1, numEndCell.Maximum);
            }
        }

        /// <summary>
        /// Clamps the start cell. Unlike the end handler, it resolves a start above the end by
        /// lowering the start rather than raising the end. For example, with end 4, setting start
        /// to 6 gives start 4; that assignment re-enters this handler, finds start equal to end and
        /// stops.
        /// </summary>
        private void numStartCell_ValueChanged(object sender, EventArgs e)
        {
            if (numStartCell.Value > numStartCell.Maximum)
            {
                numStartCell.Value = numStartCell.Maximum;
            }
            if (numStartCell.Value < numStartCell.Minimum)
            {
                numStartCell.Value = numStartCell.Minimum;
            }
            if (numStartCell.Value > numEndCell.Value)
            {
                numStartCell.Value = numEndCell.Value;
            }
        }
    }
}
