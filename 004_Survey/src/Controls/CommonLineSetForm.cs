/*
 * A form for editing the base points of a line, showing them in a grid either as B/L values or as
 * projected N/E values. Each point is kept in two lists, dataBL and dataXY, at the same index,
 * converted through HiMaxSys.CurrentCoord. The grid binds to a BindingList that wraps whichever
 * list the radio button selects, so edits made through that wrapper land in the list. UpdateUI
 * fills both lists from the baseline; adding, inserting, deleting and modifying points change the
 * lists and set CoordChenged. On save, the line's name, width and colour are set, ResetBaseCoord
 * rebuilds the baseline from dataBL if the flag is set, and OnDataChanged is raised.
 */
namespace Survey.Controls
{
    using HCollector.Controls;
    using HCollector.FunctionClass;
    using SurveyLib;
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using HCollector.DataSturct;

    public partial class CommonLineSetForm : PlanDrawForm
    {
        #region addPoint
        /// <summary>
        /// 添加点后将基线坐标进行输出
        /// </summary>
        public override void AddPoint(Collector.PointXY point)
        {
            // The point goes into the baseline at once as well as into the grid lists, and
            // listeners receive the whole updated point array.
            baseline.AddBasePoint(point);
            AddPointToDataBind(point);
            OnLinePointsChanged(this, baseline.BaseLines);
        }

        private void AddPointToDataBind(Collector.PointXY point)
        {
            // dataBindBL is created by InitCoord, so UpdateUI must have run before a point is
            // added; appending through the wrapper also appends to dataBL.
            dataBindBL.Add(new CoordDataBL()
            {
                B =point.dNorth,
                L=point.dEast
            });
            // The same point is projected to N/E and appended to the XY list, so that both lists
            // stay paired by index.
            Collector.PointXY xyPoint = new Collector.PointXY();
                HiMaxSys.CurrentCoord.BLtoxy(point.dNorth,point.dEast,
                    ref xyPoint.dNorth, ref xyPoint.dEast);
            dataBindXY.Add(new CoordDataXY()
            {
                N=xyPoint.dNorth,
                E=xyPoint.dEast
            });
            // The flag makes ResetBaseCoord rebuild the baseline from dataBL when the line is
            // saved.
            CoordChenged = true;
        }

        #endregion

        public override void Save()
        {
            // Save goes through the same path as clicking the button.
            button1_Click(button1, EventArgs.Empty);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A line needs at least two base points; with fewer, nothing is written and no event
            // is raised.
            if (baseline.BaseLines.Length < 2)
            {
                return;
            }

            baseline.lineName = tbxLineName.Text;
            baseline.LineWidth = (float)nudLineWidth.Value;
            // The colour is stored as a Win32 colour integer, and UpdateUI reads it back through
            // ConvertTools.RgbToColor.
            baseline.LineColor = ColorTranslator.ToWin32(colorPicker1.Color);
            // The baseline is rebuilt from the grid before the event is raised, so listeners see
            // the edited points.
            this.ResetBaseCoord();
            OnDataChanged(baseline, new BaseLineArgs
            {
                IsDelete = false,
                IsNewLine = CreateNewLine
            });
        }

        public override void ResetBaseCoord()
        {
            // The baseline is replaced, in grid order, only by the dataBL entries; the XY list is
            // not read here, so dataBL is the list that counts.
            if (CoordChenged)
            {
                baseline.BasePointClear();
                dataBL.ForEach((m) =>
                {
                    Collector.PointXY point = new Collector.PointXY(
                        m.B, m.L);
                    baseline.AddBasePoint(point);
                });
            }
        }

        #region ui

        /// <summary>
        /// 初始化表格中的 坐标值
        /// </summary>
        private void InitCoord()
        {
            
            // Both lists are emptied and refilled from the baseline, and each point is projected
            // to N/E for the XY list.
            dataBL.Clear();

            dataXY.Clear();

            Collector.PointXY[] basePoints = baseline.BaseLines;



            for (int i = 0; i < basePoints.Length; i++)
            {
                Collector.PointXY p=basePoints[i];
                Collector.PointXY y = new Collector.PointXY();
            HiMaxSys.CurrentCoord.BLtoxy(p.dNorth,p.dEast,
                 ref y.dNorth,ref y.dEast);
                dataBL.Add(new CoordDataBL
                {
                    B =p.dNorth,L=p.dEast
                });
            dataXY.Add(new CoordDataXY()
            { E=y.dEast,N=y.dNorth });
            }


            // New wrappers are made over the refilled lists, and the grid shows the one that
            // matches the radio button.
            dataBindBL = new BindingList<CoordDataBL>(dataBL);
            dataBindXY = new BindingList<CoordDataXY>(dataXY);
            if (rbtBL.Checked)
            {
                dgvCoord.DataSource = dataBindBL;
            }
            else
            {
                dgvCoord.DataSource = dataBindXY;
            }
           
           
            
        }

        public override void UpdateUI(BaseLine baseline)
        {
            base.UpdateUI(baseline);
            InitCoord();
            nudLineWidth.Text = baseline.LineWidth.ToString();
            colorPicker1.Color=ConvertTools.RgbToColor(baseline.LineColor);
        }
        #endregion
        #region MyRegion
        private void dataGridView1_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            try
            {
                // The row header shows a 1-based number, so index 0 shows "1"; any exception here
                // is ignored.
                e.Row.HeaderCell.Value = String.Format("{0}", e.Row.Index + 1);
            }
            catch
            {
            }
        }

        #endregion

        #region dsgview

        private void dgvCoord_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            CoordChenged = true;
        }

        protected override void tsmiInsert_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected.
            if (dgvCoord.CurrentRow == null)
            {
                return;
            }
            // A blank point is inserted directly after the selected row, in both lists so the
            // BL and XY rows stay paired.
            dataBindBL.Insert(dgvCoord.CurrentRow.Index+1, new CoordDataBL());
            dataBindXY.Insert(dgvCoord.CurrentRow.Index+1, new CoordDataXY());
            CoordChenged = true;
        }

        protected override void tsmiDelete_Click(object sender, EventArgs e)
        {
            if (dgvCoord.CurrentRow == null)
            {
                return;
            }
            // Two rows is the floor. Deleting from a two-point line is refused with a message, in
            // line with the two-point rule in button1_Click.
            if (dgvCoord.Rows.Count <= 2)
            {
                System.Windows.Forms.MessageBox.Show(Survey.Properties.Resources.StringBasePointsError);
                return;

            }
            int index = dgvCoord.CurrentRow.Index;
            // The same index is removed from both lists to keep them paired.
            dataBindBL.RemoveAt(index);
            dataBindXY.RemoveAt(index);
            CoordChenged = true;
        }
        private void dgvCoord_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click on a row header opens the row menu at the cursor.
                dgvMenu.Show(Control.MousePosition);
            }
        }
        protected override void btnCoordLib_Click(object sender, EventArgs e)
        {
            CoordLibraryForm form = new CoordLibraryForm(false);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            // Each chosen library coordinate is N/E. It is converted to B/L and passed to
            // AddPoint, which projects it back for the XY list and raises OnLinePointsChanged once
            // per point.
            if (form.ShowDialog() == DialogResult.OK)
            {
                CoordLib[] data = form.CoordData;
                for (int i = 0; i < data.Length; i++)
                {
                    Collector.PointXY point = new Collector.PointXY();
                    HiMaxSys.CurrentCoord.xytoBL(data[i].Coord.dNorth, data[i].Coord.dEast,
                        ref point.dNorth, ref point.dEast);
                    AddPoint(point);
                }
            }
        }
        protected override void tsmiModiy_Click(object sender, EventArgs e)
        {
            if (dgvCoord.CurrentRow != null)
            {
                int i = dgvCoord.CurrentRow.Index;

                // The dialog starts with the N/E of the selected row from dataXY. On OK, the
                // result is converted to B/L and both rows at that index are replaced.
                CoordInputExForm format = new CoordInputExForm(
                    new Collector.PointXY(dataXY[i].N, dataXY[i].E));
                if (format.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                Collector.PointXY point = format.Pos;
                double b = 0, l = 0;
                HiMaxSys.CurrentCoord.xytoBL(point.dNorth, point.dEast, ref b, ref l);
                // Assigning through the BindingList indexer writes into the wrapped list and
                // notifies the grid.
                dataBindBL[i] = new CoordDataBL { B = b, L = l };
                dataBindXY[i] =new CoordDataXY { N = point.dNorth, E = point.dEast };
                CoordChenged = true;
            }
        }
        /// <summary>
        /// 进行数据显示的转换
        /// </summary>
        private void dgvCoord_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the first two columns are formatted. In XY mode both use "N8", which gives
            // eight decimal places, so 3456789.1 shows as "3,456,789.10000000" under comma
            // grouping.
            if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
            {
                double coord = 0;
                if (!rbtBL.Checked)
                {
                    coord = (double)e.Value;
                }
                else if (e.ColumnIndex == 0)
                {
                    // In BL mode, column 0 is formatted with true and column 1 with false, both in
                    // the configured coordinate unit.
                    coord = (double)e.Value;
                    e.Value = Units.ToFormatCoord(coord, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                    return;

                }
                else if (e.ColumnIndex == 1)
                {
                    coord = (double)e.Value;
                    e.Value = Units.ToFormatCoord(coord, HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
                    return;
                }
                e.Value = coord.ToString("N8");
                return;
            }
        }


        #endregion
        private void dgvCoord_DoubleClick(object sender, EventArgs e)
        {
            // A double-click opens the same dialog as the modify menu item.
            tsmiModiy.PerformClick();
        }

        private void dgvCoord_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right)
            {
                return;
            }
            // A right-click anywhere on the grid shows the menu only while a row is current.
            if (dgvCoord.CurrentRow != null)
            {
                dgvMenu.Show(Control.MousePosition);
            }
        }


        private void rbtBL_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this form's Controls, so checking rbtXY unchecks rbtBL and
            // this handler runs. A new wrapper over the same list is bound, and no data is copied.
            if (rbtBL.Checked)
            {
                dataBindBL = new BindingList<CoordDataBL>(dataBL);
                dgvCoord.DataSource = dataBindBL;
            }
            else {
                dataBindXY = new BindingList<CoordDataXY>(dataXY);
                dgvCoord.DataSource = dataBindXY;
            }

        }

        /// <summary>
        /// dataBL and dataXY hold the same points in the same order, as B/L and as N/E.
        /// </summary>
        private System.Collections.Generic.List<CoordDataBL> dataBL = new System.Collections.Generic.List<CoordDataBL>();

        private System.Collections.Generic.List<CoordDataXY> dataXY = new System.Collections.Generic.List<CoordDataXY>();

        /// <summary>
        /// These wrappers are rebuilt in InitCoord and rbtBL_CheckedChanged; the grid's insert,
        /// delete and modify go through them.
        /// </summary>
        private System.ComponentModel.BindingList<CoordDataBL> dataBindBL;

        private BindingList<CoordDataXY> dataBindXY;



        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button button1;

        private System.Windows.Forms.DataGridView dgvCoord;

        private System.Windows.Forms.RadioButton rbtBL;

        private System.Windows.Forms.RadioButton rbtXY;



        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.NumericUpDown nudLineWidth;

        private System.Windows.Forms.Label label2;

        private HCollector.Controls.ColorPicker colorPicker1;

        #region winform
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only and allows no added or deleted rows, so points change only through
        /// the menu, the dialogs and AddPoint. The width's default decimal has scale 3 in its
        /// flags, so 1000 means 1.000, equal to its Minimum. Each SetChildIndex call moves a
        /// control to index 0, so colorPicker1, the last one moved, ends at the front.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommonLineSetForm));
            this.button1 = new System.Windows.Forms.Button();
            this.dgvCoord = new System.Windows.Forms.DataGridView();
            this.rbtBL = new System.Windows.Forms.RadioButton();
            this.rbtXY = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.nudLineWidth = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.colorPicker1 = new HCollector.Controls.ColorPicker();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).BeginInit();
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
            this.dgvCoord.AllowUserToDeleteRows = false;
            this.dgvCoord.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvCoord.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvCoord.Name = "dgvCoord";
            this.dgvCoord.ReadOnly = true;
            this.dgvCoord.RowTemplate.Height = 23;
            this.dgvCoord.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCoord.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvCoord_CellBeginEdit);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudLineWidth
            // 
            resources.ApplyResources(this.nudLineWidth, "nudLineWidth");
            this.nudLineWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLineWidth.Name = "nudLineWidth";
            this.nudLineWidth.Value = new decimal(new int[] {
            1000,
            0,
            0,
            196608});
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // colorPicker1
            // 
            resources.ApplyResources(this.colorPicker1, "colorPicker1");
            this.colorPicker1.Color = System.Drawing.Color.Red;
            this.colorPicker1.EnableText = false;
            this.colorPicker1.FormattingEnabled = true;
            this.colorPicker1.Name = "colorPicker1";
            // 
            // CommonLineSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.colorPicker1);
            this.Controls.Add(this.nudLineWidth);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbtXY);
            this.Controls.Add(this.rbtBL);
            this.Controls.Add(this.dgvCoord);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommonLineSetForm";
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.btnCoordLib, 0);
            this.Controls.SetChildIndex(this.dgvCoord, 0);
            this.Controls.SetChildIndex(this.tbxLineName, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblNunberTxt, 0);
            this.Controls.SetChildIndex(this.lblLineNum, 0);
            this.Controls.SetChildIndex(this.cbxDrawMode, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.rbtBL, 0);
            this.Controls.SetChildIndex(this.rbtXY, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.nudLineWidth, 0);
            this.Controls.SetChildIndex(this.colorPicker1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCoord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLineWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
