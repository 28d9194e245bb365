/*
 * Edits an area baseline's control points and its parallel-line settings (angle, spacing, width,
 * color) in a form. Each point is kept twice, as B/L and as N/E converted through the current
 * coordinate system, in two parallel lists wrapped by binding lists; the radio button picks which
 * one the grid shows. Menu actions, double-click and the coordinate library change both lists at
 * the same index and set CoordChenged, and ResetBaseCoord later rebuilds the baseline from the B/L
 * list alone. Save, which also runs on closing, does that rebuild, writes the settings, sets a
 * center point for new lines and raises OnDataChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Survey.Controls;
using SurveyLib;
using HCollector.Controls;
using HCollector.DataSturct;
using Collector;
using PlanLine.FunctionClass;
using HCollector.FunctionClass;

namespace PlanLine
{
    /// <summary>
    /// baseline, CoordChenged, CreateNewLine, the event raisers and the menu and library handlers
    /// are not declared here; they come from PlanDrawForm, and this class supplies the area-line
    /// overrides.
    /// </summary>
    public class AreaSetForm : Survey.Controls.PlanDrawForm
    {
        #region 基线面职责上的属性
        /// <summary>
        /// Row i here and row i in dataXY describe the same point; ResetBaseCoord reads only this
        /// list.
        /// </summary>
        List<CoordDataBL> dataBL = new List<CoordDataBL>();    //用于grid显示用的数据
        List<CoordDataXY> dataXY = new List<CoordDataXY>();    //用于grid显示用的数据
        /// <summary>
        /// Wraps dataBL itself, so adds, inserts and removals made through it change dataBL; it is
        /// replaced each time the grid is rebound.
        /// </summary>
        BindingList<CoordDataBL> dataBindBL;//用于grid绑定的数据
        BindingList<CoordDataXY> dataBindXY;//用于grid绑定的数据
        #endregion

        public AreaSetForm(BaseLine line)
        {
            InitializeComponent();
            // Settings are applied through Save, so the apply button stays hidden.
            button1.Visible = false;
            baseline = line;

            // Only these two grid events are hooked here; the rest are wired in
            // InitializeComponent.
            dgvCoord.RowStateChanged += new DataGridViewRowStateChangedEventHandler(dgvCoord_RowStateChanged);
            dgvCoord.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvCoord_CellBeginEdit); //修改标志

            UpdateUI(line);
        }

        /// <summary>
        /// 添加一个节点
        /// </summary>
        /// <param name="point"></param>
        public override void AddPoint(PointXY point)
        {
            // The incoming point is B/L (dNorth holds B, dEast holds L); it goes into the baseline
            // at once and into both lists below.
            baseline.AddBasePoint(point);

            PointXY xy = new PointXY();
            HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(point.dNorth, point.dEast, ref xy.dNorth, ref xy.dEast);

            dataBindBL.Add(new CoordDataBL() { B = point.dNorth, L = point.dEast });
            dataBindXY.Add(new CoordDataXY() { N = xy.dNorth, E = xy.dEast });

            // Makes the next ResetBaseCoord rebuild from dataBL, which now ends with this point.
            CoordChenged = true;

            //更新基线
            OnLinePointsChanged(this, baseline.BaseLines);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        public override void Save()
        {
            // Saving is the same as pressing the hidden apply button.
            button1_Click(button1, EventArgs.Empty);
        }

        //设置面参数
        private void button1_Click(object sender, EventArgs e)
        {
            // Must run first so the point count and the mileage below use the edited grid rows.
            ResetBaseCoord();

            //小于3个点不算面
            if (baseline.BaseLines.Length < 3)
                return;

            //计算状态参数
            double L = CoordOperation.ComulateMileage(CoordOperation.BLtoXY(baseline.BaseLines));
            double interval = (double)nudInterval.Value;
            // On long paths the spacing is raised so about 1000 lines at most fit: a path of 25000
            // with spacing 10 gives 25; at 10000 or less the entered value is kept.
            if (L > 10000)
                interval = Math.Max(L / 1000d, interval);

            AreaBaseLine line = baseline as AreaBaseLine;
            line.lineName = tbxLineName.Text;
            // Exceptions here are swallowed, so a failing setter skips the ones after it and the
            // save still goes on.
            try
            {
                line.Angle = (double)nudAngel.Value;
                line.ParlineInternal = interval;
                line.LineWidth = (float)nudLineWidth.Value;
                line.LineColor = ColorTranslator.ToWin32(colorPicker1.Color);
            }
            catch { };

            // Only a line created in this form gets its points converted and a center point set.
            if (CreateNewLine)
            {
                PointXY[] points = line.BaseLines;

                //保存为当前坐标格式的坐标值
                for (int i = 0; i < points.Length; i++)
                {
                    // Converts each point from B/L to N/E, writing the result back into the same
                    // array element.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(points[i].dNorth, points[i].dEast, ref points[i].dNorth, ref points[i].dEast);
                }

                // Both start at the first point and widen to the bounding box of all points.
                PointXY pMin = points[0], pMax = points[0];
                //计算最大最小坐标、中心点
                for (int i = 0; i < points.Length; i++)
                {
                    pMin.dNorth = Math.Min(pMin.dNorth, points[i].dNorth);
                    pMin.dEast = Math.Min(pMin.dEast, points[i].dEast);
                    pMax.dNorth = Math.Max(pMax.dNorth, points[i].dNorth);
                    pMax.dEast = Math.Max(pMax.dEast, points[i].dEast);
                }

                // The center is the middle of the bounding box, not the mean: N values 100, 120
                // and 300 give 200.
                PointXY pAvg = new PointXY((pMax.dNorth + pMin.dNorth) / 2d, (pMax.dEast + pMin.dEast) / 2d);
                line.CenterPointCoord = pAvg;
            }

            // IsNewLine tells listeners whether this line was created here.
            OnDataChanged(baseline, new BaseLineArgs() { IsDelete = false, IsNewLine = CreateNewLine });
        }

        /// <summary>
        /// 根据数据类型显示不同数据
        /// </summary>
        private void InitCoord()
        {
            // Both lists are refilled from the baseline, so unsaved grid edits are dropped.
            dataBL.Clear();
            dataXY.Clear();
            foreach (PointXY coor in baseline.BaseLines)
            {
                PointXY xy = new PointXY();
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(coor.dNorth, coor.dEast, ref xy.dNorth, ref xy.dEast);
                dataBL.Add(new CoordDataBL() { L = coor.dEast, B = coor.dNorth });
                dataXY.Add(new CoordDataXY() { E = xy.dEast, N = xy.dNorth });
            }

            // New binding lists over the refilled lists, bound by the current radio choice.
            dataBindBL = new BindingList<CoordDataBL>(dataBL);
            dataBindXY = new BindingList<CoordDataXY>(dataXY);

            if (rbtBL.Checked)
                dgvCoord.DataSource = dataBindBL;
            else
                dgvCoord.DataSource = dataBindXY;
        }

        public override void UpdateUI(BaseLine baseline)
        {
            //------------更新草图
            base.UpdateUI(baseline);
            //--------------------
            InitCoord();

            // Setting controls are filled only for area lines; other lines keep the values already
            // shown.
            if (baseline is AreaBaseLine)
            {
                AreaBaseLine line = baseline as AreaBaseLine;
                // The "0.00" format shows angle and spacing with two decimals in the text boxes.
                nudAngel.Text = line.Angle.ToString("0.00");
                nudInterval.Text = line.ParlineInternal.ToString("0.00");
                nudLineWidth.Text = line.LineWidth.ToString();
                colorPicker1.Color = HCollector.FunctionClass.ConvertTools.RgbToColor(line.LineColor);
            }
        }

        //显示行号
        void dgvCoord_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            // Row headers show 1-based numbers, set again whenever a row's state changes.
            e.Row.HeaderCell.Value = string.Format("{0}", e.Row.Index + 1);
        }

        private void dgvCoord_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Any edit start counts as a change, even if no value ends up different.
            this.CoordChenged = true;
        }

        //控制点坐标
        public override void ResetBaseCoord()
        {
            // Without the flag the baseline is left as it is.
            if (CoordChenged)
            {
                // Cleared and re-added in row order; dataXY is not read, so the stored points
                // depend on dataBL alone. The flag is not reset here, so later saves rebuild
                // again.
                baseline.BasePointClear();
                dataBL.ForEach(p =>
                {
                    PointXY xy = new PointXY(p.B, p.L);

                    baseline.AddBasePoint(xy);
                });
            }
        }

        /// <summary>
        /// 右键菜单的触发条件:右击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvCoord_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                dgvMenu.Show(Control.MousePosition);
        }

        //菜单产生的方法 删除
        protected override void tsmiDelete_Click(object sender, EventArgs e)
        {
            if (dgvCoord.CurrentRow == null)
                return;

            // Keeps at least three rows, the minimum Save accepts for an area; with three or fewer
            // the delete is refused with a message.
            if (dgvCoord.RowCount <= 3)
            {
                MessageBox.Show(Properties.Resources.StringBasePointsError);
                return;
            }


            int index = dgvCoord.CurrentRow.Index;
            // The same index is removed from both lists so they stay aligned.
            dataBindBL.RemoveAt(index);
            dataBindXY.RemoveAt(index);

            CoordChenged = true;
        }

        //菜单产生的方法  插入
        protected override void tsmiInsert_Click(object sender, EventArgs e)
        {
            if (dgvCoord.CurrentRow == null)
                return;

            // Default-constructed entries go right after the current row in both lists.
            dataBindBL.Insert(dgvCoord.CurrentRow.Index + 1, new CoordDataBL());
            dataBindXY.Insert(dgvCoord.CurrentRow.Index + 1, new CoordDataXY());

            CoordChenged = true;
        }
        //菜单产生的方法 修改
        protected override void tsmiModiy_Click(object sender, EventArgs e)
        {
            if (dgvCoord.CurrentRow == null)
                return;

            int i = dgvCoord.CurrentRow.Index;
            double B = 0, L = 0;
            PointXY pos;
            // The dialog opens with the row's N/E value; its result is converted back to B/L so
            // both lists hold the same point.
            CoordInputExForm dlg = new CoordInputExForm(new PointXY(dataXY[i].N, dataXY[i].E));
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                pos = dlg.Pos;
                //转换位置
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(pos.dNorth, pos.dEast, ref B, ref L);
                dataBindBL[i] = new CoordDataBL() { B = B, L = L };
                dataBindXY[i] = new CoordDataXY() { N = pos.dNorth, E = pos.dEast };

                CoordChenged = true;
                return;

            }
        }

        //坐标库
        protected override void btnCoordLib_Click(object sender, EventArgs e)
        {
            CoordLibraryForm dlg;
           
            dlg = new CoordLibraryForm(false);
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Cancel adds nothing.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;

            }

            PointXY xy = new PointXY();
            var arry = dlg.CoordData;
            // Each library coordinate is N/E; it is converted to B/L and passed to AddPoint, which
            // appends it everywhere and raises the points-changed event once per point.
            for (int i = 0; i < arry.Length; i++)
            {
                //转换坐标显示值转为BL
                HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(
                    arry[i].Coord.dNorth, arry[i].Coord.dEast,
                    ref xy.dNorth, ref xy.dEast);

                //添加一个节点
                AddPoint(xy);
            }

        }

        //数据显示方式
        private void dgvCoord_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The value is unboxed as double, so every bound column must hold a double.
            double data = (double)e.Value;
            //度 分 秒
            if (rbtBL.Checked)
            {
                // In B/L mode the first two columns use the configured coordinate unit; the last
                // argument is true for column 0 and false for column 1.
                if (e.ColumnIndex == 0)
                {
                    e.Value = Units.ToFormatCoord(data, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                }
                else if (e.ColumnIndex == 1)
                {
                    e.Value = Units.ToFormatCoord(data, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                }
                return;
            }
            //-----------------------
            //x y
            if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
            {
                // N/E values are shown rounded to whole units, e.g. 1234.56 shows as 1235.
                e.Value = data.ToString("0");
            }
        }

        //双击修改坐标
        void dgvCoord_DoubleClick(object sender, EventArgs e)
        {
            // Double-click does the same as the modify menu item.
            tsmiModiy.PerformClick();
        }


        //鼠标点击的事件
        void dgvCoord_MouseDown(object sender, MouseEventArgs e)
        {
            // Unlike the row-header handler, the menu opens here only when a row is current.
            if (dgvCoord.CurrentRow == null)
                return;

            if (e.Button == MouseButtons.Right)
                dgvMenu.Show(Control.MousePosition);
        }


        //事件触发的数据重置
        private void rbtBL_CheckedChanged(object sender, EventArgs e)
        {
            // rbtXY has no handler; choosing it unchecks rbtBL and raises this one, so it covers
            // both directions. Rewrapping the same list keeps edits from the other view, since
            // both lists change together.
            if (rbtBL.Checked)
            {
                dataBindBL = new BindingList<CoordDataBL>(dataBL);
                dgvCoord.DataSource = dataBindBL;
            }
            else
            {
                dataBindXY = new BindingList<CoordDataXY>(dataXY);
                dgvCoord.DataSource = dataBindXY;
            }

        }

        #region 事件触发和其它界面操作
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing always saves, so grid edits reach the baseline even if the point count stops
            // the rest of Save.
            this.Save();

            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion



        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaSetForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this.colorPicker1 = new HCollector.Controls.ColorPicker();
            this.nudInterval = new System.Windows.Forms.NumericUpDown();
            this.nudAngel = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.dgvCoord = new System.Windows.Forms.DataGridView();
            this.rbtBL = new System.Windows.Forms.RadioButton();
            this.rbtXY = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoord)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            // 
            // tbxLineName
            // 
            resources.ApplyResources(this.tbxLineName, "tbxLineName");
            // 
            // cbxDrawMode
            // 
            resources.ApplyResources(this.cbxDrawMode, "cbxDrawMode");
            // 
            // lblNunberTxt
            // 
            resources.ApplyResources(this.lblNunberTxt, "lblNunberTxt");
            // 
            // lblLineNum
            // 
            resources.ApplyResources(this.lblLineNum, "lblLineNum");
            // 
            // btnCoordLib
            // 
            resources.ApplyResources(this.btnCoordLib, "btnCoordLib");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.nudLineWidth);
            this.groupBox1.Controls.Add(this.colorPicker1);
            this.groupBox1.Controls.Add(this.nudInterval);
            this.groupBox1.Controls.Add(this.nudAngel);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // nudLineWidth
            // 
            resources.ApplyResources(this.nudLineWidth, "nudLineWidth");
            this.nudLineWidth.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLineWidth.Name = "nudLineWidth";
            this.nudLineWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // colorPicker1
            // 
            resources.ApplyResources(this.colorPicker1, "colorPicker1");
            this.colorPicker1.Color = System.Drawing.Color.Red;
            this.colorPicker1.EnableText = false;
            this.colorPicker1.FormattingEnabled = true;
            this.colorPicker1.Name = "colorPicker1";
            // 
            // nudInterval
            // 
            resources.ApplyResources(this.nudInterval, "nudInterval");
            this.nudInterval.DecimalPlaces = 2;
            this.nudInterval.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudInterval.Name = "nudInterval";
            this.nudInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // nudAngel
            // 
            resources.ApplyResources(this.nudAngel, "nudAngel");
            this.nudAngel.DecimalPlaces = 2;
            this.nudAngel.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.nudAngel.Name = "nudAngel";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dgvCoord
            // 
            resources.ApplyResources(this.dgvCoord, "dgvCoord");
            this.dgvCoord.AllowUserToAddRows = false;
            this.dgvCoord.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCoord.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCoord.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvCoord.Name = "dgvCoord";
            this.dgvCoord.ReadOnly = true;
            this.dgvCoord.RowTemplate.Height = 23;
            this.dgvCoord.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCoord.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvCoord_CellFormatting);
            this.dgvCoord.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvCoord_RowHeaderMouseClick);
            this.dgvCoord.DoubleClick += new System.EventHandler(this.dgvCoord_DoubleClick);
            this.dgvCoord.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvCoord_MouseDown);
            // 
            // rbtBL
            // 
            resources.ApplyResources(this.rbtBL, "rbtBL");
            this.rbtBL.Checked = true;
            this.rbtBL.Name = "rbtBL";
            this.rbtBL.TabStop = true;
            this.rbtBL.UseVisualStyleBackColor = true;
            this.rbtBL.CheckedChanged += new System.EventHandler(this.rbtBL_CheckedChanged);
            // 
            // rbtXY
            // 
            resources.ApplyResources(this.rbtXY, "rbtXY");
            this.rbtXY.Name = "rbtXY";
            this.rbtXY.UseVisualStyleBackColor = true;
            // 
            // AreaSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbtXY);
            this.Controls.Add(this.rbtBL);
            this.Controls.Add(this.dgvCoord);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreaSetForm";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.btnCoordLib, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.dgvCoord, 0);
            this.Controls.SetChildIndex(this.tbxLineName, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblNunberTxt, 0);
            this.Controls.SetChildIndex(this.lblLineNum, 0);
            this.Controls.SetChildIndex(this.cbxDrawMode, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.rbtBL, 0);
            this.Controls.SetChildIndex(this.rbtXY, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAngel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoord)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private GroupBox groupBox1;
        private Label label3;
        private Button button1;
        private DataGridView dgvCoord;
        private Label label4;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Spacing as entered; Save may raise it for long paths.
        /// </summary>
        private NumericUpDown nudInterval;
        private RadioButton rbtBL;
        private RadioButton rbtXY;
        private HCollector.Controls.ColorPicker colorPicker1;
        private Label label6;
        private Label label5;
        /// <summary>
        /// Line width, limited to 1 through 10.
        /// </summary>
        private NumericUpDown nudLineWidth;
        private IContainer components;
        /// <summary>
        /// Angle, 0 to 360 with two decimals.
        /// </summary>
        private NumericUpDown nudAngel;
    }
}
