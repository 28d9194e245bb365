/*
 * Shows each survey line's bottom, GGA and VTG headings and the GGA-minus-bottom heading deviation
 * in a dockable grid, and averages the deviations of the rows the user ticks. BindDataTable reads
 * lineManager.Lines into the shared dataTable, and DisplayHeadingInfo binds that table to
 * dGV_HeadingShow. The header checkbox and the row ticks then drive GetListRealtime and
 * GetAverage, which fill lblaverage. A current-line change in the manager, or the panel being
 * shown again after a dock change, clears and rebuilds the table on the UI thread through
 * ReloadControlsDataInfo. HeadingCorrectList is scratch state that is rebuilt from the grid before
 * each average.
 */
using FCollector.DataStruct;
using FCollector.Properties;
using FSurveyLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
namespace FSurvey
{
    public class CompassCorrectForm : DockContent
    {
        /// <summary>
        /// The manager whose lines fill the grid; the form stays subscribed to its OnCurLineChange
        /// for as long as it holds it.
        /// </summary>
        private FSurveyLineManager lineManager;
        /// <summary>
        /// A null assignment is ignored, so the current manager and its subscription stay in place.
        /// Otherwise the handler is moved from the old manager to the new one, so only one manager
        /// can trigger reloads.
        /// </summary>
        public FSurveyLineManager LineManager
        {
            private get { return lineManager; }
            set
            {
                if (value == null)
                {
                    return;
                }
                if (lineManager != null)
                {
                    lineManager.OnCurLineChange -= SurveyLineManager_OnCurLineChange;
                }
                lineManager = value;

                if (lineManager != null)
                {
                    lineManager.OnCurLineChange += SurveyLineManager_OnCurLineChange;
                }
            }
        }
        /// <summary>
        /// The select-all checkbox, laid over the header cell of column 0 when the form loads or
        /// reloads.
        /// </summary>
        private CheckBox ckBox;
        /// <summary>
        /// 该值为纯粹显示数据
        /// </summary>
        DataTable dataTable;

        // 航向偏差数据集合
        List<float> HeadingCorrectList;
        /// <summary>
        /// Callback run when the panel becomes hidden, for example after closing, since HideOnClose
        /// is set.
        /// </summary>
        public MethodInvoker ChangeMenuView;
        /// <summary>
        /// Does the same swap of manager and subscription as the LineManager setter, with a null
        /// argument likewise ignored.
        /// </summary>
        public void CurrentLineChange(FSurveyLineManager LineManager)
        {
            if (LineManager != null)
            {
                if (this.lineManager != null)
                {
                    this.lineManager.OnCurLineChange -= SurveyLineManager_OnCurLineChange;
                }
                this.lineManager = LineManager;
                if (this.lineManager != null)
                {
                    this.lineManager.OnCurLineChange += SurveyLineManager_OnCurLineChange;
                }
            }
        }

        public delegate void CompassCorrectStates();
        CompassCorrectStates formStateHandlers;
        public event CompassCorrectStates formState
        {
            add
            {
                // The subscriber list is updated with a lock-free compare-exchange loop, retrying
                // until no other thread changed formStateHandlers between the read and the write.
                CompassCorrectStates comparand = this.formStateHandlers;
                CompassCorrectStates original;
                CompassCorrectStates updated;
                do
                {
                    original = comparand;
                    updated = (CompassCorrectStates)Delegate.Combine(original, value);
                    comparand = System.Threading.Interlocked.CompareExchange(ref this.formStateHandlers, updated, original);
                }
                while (comparand != original);
            }
            // Removal uses the same compare-exchange retry loop as add, so a concurrent add or
            // remove is not lost.
            remove
            {
                CompassCorrectStates comparand = this.formStateHandlers;
                CompassCorrectStates original;
                CompassCorrectStates updated;
                do
                {
                    original = comparand;
                    updated = (CompassCorrectStates)Delegate.Remove(original, value);
                    comparand = System.Threading.Interlocked.CompareExchange(ref this.formStateHandlers, updated, original);
                }
                while (comparand != original);
            }
        }
        /// <summary>
        /// These DataTable column names match the DataPropertyName of the grid columns set in
        /// InitializeComponent, which is how binding maps each value to its grid column. ckBox is
        /// created before InitializeComponent and is only placed on the grid later, in Load or a
        /// reload.
        /// </summary>
        public CompassCorrectForm()
        {
            dataTable = new DataTable();
            this.dataTable.Columns.Add("选择");
            this.dataTable.Columns.Add("测回数");
            this.dataTable.Columns.Add("底部航向");
            this.dataTable.Columns.Add("GGA航向");
            this.dataTable.Columns.Add("VTG航向");
            this.dataTable.Columns.Add("航向偏差");

            HeadingCorrectList = new List<float>();

            ckBox = new CheckBox();
            InitializeComponent();
        }

        // 复选框值的选择
        private void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the header checkbox state into every row's tick cell. Ticking rebuilds the
            // average from scratch, and unticking clears the label because no rows remain
            // selected.
            for (int i = 0; i < dGV_HeadingShow.Rows.Count; i++)
            {
                dGV_HeadingShow.Rows[i].Cells["chk"].Value = ((CheckBox)sender).Checked;
            }
            if (ckBox.Checked)
            {
                HeadingCorrectList.Clear();
                GetListRealtime(dGV_HeadingShow);  // 实时监测
                lblaverage.Text = GetAverage(HeadingCorrectList.ToArray());
            }
            else
            {
                lblaverage.Text = "";
            }
            dGV_HeadingShow.EndEdit();
        }

        /// <summary>
        /// The manager can raise this event off the UI thread. Invoke marshals the reload
        /// synchronously onto the UI thread and needs a window handle, so events that arrive before
        /// the handle exists are dropped.
        /// </summary>
        private void SurveyLineManager_OnCurLineChange(FSurveyLine line)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(ReloadDataEvent));
            }

        }

        // 重新加载数据入口
        private void ReloadControlsDataInfo()
        {
            // The handler is detached first so that setting Checked to false below does not run
            // the select-all logic over stale rows. Rows are cleared because BindDataTable appends
            // to the same table.
            ckBox.CheckedChanged -= new EventHandler(this.ckBox_CheckedChanged);
            dataTable.Rows.Clear();
            DisplayHeadingInfo();
            this.Width = dGV_HeadingShow.Width;
            this.Height = dGV_HeadingShow.Height;
            ckBox.Checked = false;
            ckBox.Text = Resources.strBtn_SelectAll2;

            //列的全选按钮设置勾
            Rectangle rect;
            if (dGV_HeadingShow.Columns.Count > 0)
            {
                rect = dGV_HeadingShow.GetCellDisplayRectangle(0, -1, true);
            }
            else
            {
                return;
            }
            ckBox.Size = new System.Drawing.Size(13, 13);
            // Centres the checkbox roughly in the header of column 0. For example, with rect at
            // (0,0), a column width of 50 and a header height of 40, it lands at (35,10); the
            // divisions are integer divisions.
            ckBox.Location = new System.Drawing.Point
            {
                X = rect.Location.X + dGV_HeadingShow.Columns[0].Width / 2 + 10,
                Y = rect.Location.Y + dGV_HeadingShow.ColumnHeadersHeight / 4
            };
            ckBox.CheckedChanged += new EventHandler(this.ckBox_CheckedChanged);
            dGV_HeadingShow.Controls.Add(ckBox);
            // Reattaching and then setting Checked to true fires the handler once, which ticks
            // every row and shows the average of all of them.
            ckBox.Checked = true;

            dGV_HeadingShow.EndEdit();
        }

        /// <summary>
        /// Turns sorting off for every column each time a cell is formatted, so the rows keep the
        /// order of lineManager.Lines.
        /// </summary>
        private void dGV_HeadingShow_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            for (int i = 0; i < dGV_HeadingShow.ColumnCount; i++)
            {
                dGV_HeadingShow.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 该值为纯粹显示数据
        /// </summary>
        /// <returns></returns>
        public DataTable BindDataTable()
        {

            // Rows are appended to the shared dataTable and never replaced, so a caller must clear
            // it first, as ReloadControlsDataInfo does.
            float directionBottom;
            float directionGGA;
            float directionVTG;
            float Deviation;

            string directionBottomStr;
            string directionGGAStr;
            string directionVTGStr;

            string DeviationStr;
            try
            {
                for (int i = 0; i < lineManager.Lines.Length; i++)
                {
                    FSurveyLine linPts = lineManager.Lines[i];

                    //得到线条数据信息
                    directionBottom = linPts.summaryResult.result.Direction[0];   // 底部
                    directionGGA = linPts.summaryResult.result.Direction[1];      // GGA
                    directionVTG = linPts.summaryResult.result.Direction[2];      // VTG

                    // The deviation is GGA minus bottom, wrapped by JugeData. For example, GGA 10
                    // and bottom 350 give -340, which becomes 20, shown as "20.00".
                    Deviation = JugeData(directionGGA - directionBottom);
                    DeviationStr = Deviation.ToString("f2");

                    // A reading of 32768 or -32768 is shown as an empty cell instead of a number.
                    if ((directionBottom != 32768) && (directionBottom != -32768))
                    {
                        directionBottomStr = directionBottom.ToString("f2");
                    }
                    else
                    {
                        directionBottomStr = "";
                    }

                    if ((directionGGA != 32768) && (directionGGA != -32768))
                    {
                        directionGGAStr = directionGGA.ToString("f2");
                    }
                    else
                    {
                        directionGGAStr = "";
                    }

                    if ((directionVTG != 32768) && (directionVTG != -32768))
                    {
                        directionVTGStr = directionVTG.ToString("f2");
                    }
                    else
                    {
                        directionVTGStr = "";
                    }

                    // The deviation is blanked when GGA or the device heading reads 32768 or
                    // -32768. Such rows are shown without a deviation, and
                    // GetListRealtime skips them when averaging.
                    if ((directionBottom == 32768) || (directionBottom == -32768))
                    {
                        DeviationStr = "";
                    }
                    if ((directionGGA == 32768) || (directionGGA == -32768))
                    {
                        DeviationStr = "";
                    }

                    // Each row starts unticked, with the line's FileName in the second column.
                    dataTable.Rows.Add(false, linPts.FileName, directionBottomStr, directionGGAStr, directionVTGStr, DeviationStr);

                }
            }
            catch (Exception ex)
            {
                // On any exception, the failing namespace, type and method are reported through
                // IFlowSys. The rows added before the failure are kept and the table is still
                // returned.
                var Namespace = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                var Fullname = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                var MethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
                var ErrorString = Namespace + "\r\n" + Fullname + "\r\n" + MethodName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(ErrorString, ex);
            }
            return dataTable;
        }

        /// <summary>
        /// 对计算得到的航向偏差数据进行处理
        /// </summary>
        /// <returns></returns>
        public float JugeData(float s)
        {
            // Shifts s by 360 toward zero once. Any input in (-540, 540] ends up in [-180, 180]:
            // for example, 200 becomes -160, -190 becomes 170, and 180 stays 180.
            if (s > 180)
            {
                s = s - 360;
                JugeData(s);
            }
            else if (s < -180)
            {
                s = s + 360;
                JugeData(s);
            }
            return s;
        }

        /// <summary>
        /// Does the same first fill and checkbox placement as ReloadControlsDataInfo, with slightly
        /// different offsets. Checked is set to false before the handler is attached, so only the
        /// final setting to true selects all rows.
        /// </summary>
        private void CompassCorrectForm_Load(object sender, EventArgs e)
        {
            DisplayHeadingInfo();
            this.Width = dGV_HeadingShow.Width;
            this.Height = dGV_HeadingShow.Height;
            ckBox.Checked = false;
            ckBox.Text = Resources.strBtn_SelectAll2;

            //列的全选按钮设置勾
            Rectangle rect;
            if (dGV_HeadingShow.Columns.Count > 0)
            {
                rect = dGV_HeadingShow.GetCellDisplayRectangle(0, -1, true);
            }
            else
            {
                return;
            }
            ckBox.Size = new System.Drawing.Size(13, 13);
            ckBox.Location = new System.Drawing.Point
            {
                X = rect.Location.X + dGV_HeadingShow.Columns[0].Width / 2 + 5,
                Y = rect.Location.Y + 3
            };
            ckBox.CheckedChanged += new EventHandler(this.ckBox_CheckedChanged);   // 复选框状态
            this.dGV_HeadingShow.Controls.Add(this.ckBox);
            ckBox.Checked = true;
            dGV_HeadingShow.EndEdit();
        }

        // 航向校准的界面
        private void dGV_HeadingShow_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on data rows in the tick column toggle a selection; clicks on headers
            // and other columns are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex != 0)
            {
                return;
            }

            DataGridViewCell cell = dGV_HeadingShow[e.ColumnIndex, e.RowIndex];
            // The cell holds a string or a bool, and both render as "False" or "True", so
            // comparing the text covers both cases.
            if (cell.Value.ToString() == "False")
            {
                cell.Value = true;
            }
            else
            {
                cell.Value = false;
            }
            dGV_HeadingShow.EndEdit();

            // The list is cleared because GetListRealtime only appends to it.
            HeadingCorrectList.Clear();
            GetListRealtime(dGV_HeadingShow);  // 实时监测
            lblaverage.Text = GetAverage(HeadingCorrectList.ToArray());
            dGV_HeadingShow.EndEdit();
        }

        /// <summary>
        /// Returns an empty string when nothing is selected; otherwise it returns the mean to two
        /// decimals, so {1.5, 2.5} gives "2.00".
        /// </summary>
        private string GetAverage(float[] dataArray)
        {
            if (dataArray.Length > 0)
            {
                return dataArray.Average().ToString("f2");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 实时监测关系代码
        /// </summary>
        /// <param name="dgv"></param>
        private void GetListRealtime(DataGridView dgv)
        {
            // Matches the "True" text that chk uses as its TrueValue.
            for (int i = 0; i < dgv.RowCount; i++)
            {
                if (dgv.Rows[i].Cells["chk"].Value.ToString() == "True")  // 判断是否选中
                {
                    // Column 5 is the deviation column. Blank deviations, which come from 32768
                    // GGA or device readings, are left out of the average.
                    if (dgv.Rows[i].Cells[5].Value != null && dgv.Rows[i].Cells[5].Value.ToString() != "" && dgv.Rows[i].Cells[5].Value.ToString() != "")
                    {
                        // Column 5 holds the deviation text formatted with "f2", which is parsed
                        // back with the current culture.
                        HeadingCorrectList.Add(Convert.ToSingle(dgv.Rows[i].Cells[5].Value));
                    }
                }
            }
        }

        // 显示航向信息
        public void DisplayHeadingInfo()
        {
            // With no manager or no lines, it returns without touching the grid, so any rows
            // already shown stay.
            if (lineManager == null)
            {
                return;
            }
            if (lineManager.Lines.Length == 0)
            {
                return;
            }
            // Called off the UI thread, it re-enters itself asynchronously on the UI thread
            // through DisplayHeadingInfoTodo and returns right away.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(DisplayHeadingInfoTodo));
                return;
            }
            else
            {
                dGV_HeadingShow.EndEdit();
                // Rebinds the grid to the same dataTable, and EndEdit is called before and after
                // so that no pending cell edit is lost.
                dGV_HeadingShow.DataSource = BindDataTable();
                dGV_HeadingShow.EndEdit();
            }
        }

        /// <summary>
        /// Hiding the panel only notifies ChangeMenuView; every other dock change rebuilds the grid
        /// and reselects all rows.
        /// </summary>
        private void CompassCorrectForm_DockStateChanged(object sender, EventArgs e)
        {
            if (this.IsHidden == true)
            {
                if (ChangeMenuView != null)
                {
                    ChangeMenuView.Invoke();
                }
                return;
            }
            ReloadControlsDataInfo();
        }

        // 释放所有资源
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, meaning Dispose was
            // called directly rather than by a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 设置界面
        /// <summary>
        /// Sets up the grid columns in the order chk, file, bottom, GGA, VTG and deviation, which
        /// is why GetListRealtime reads the deviation from index 5.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompassCorrectForm));
            this.dGV_HeadingShow = new System.Windows.Forms.DataGridView();
            this.chk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MeasureNumbers = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HeadingBottom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HeadingGGA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HeadingVTG = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HeadingDeviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.lblaverage = new System.Windows.Forms.Label();
            this.panelaverage = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_HeadingShow)).BeginInit();
            this.panelaverage.SuspendLayout();
            this.SuspendLayout();
            // 
            // dGV_HeadingShow
            // 
            resources.ApplyResources(this.dGV_HeadingShow, "dGV_HeadingShow");
            this.dGV_HeadingShow.AllowUserToAddRows = false;       // 禁止添加新行
            this.dGV_HeadingShow.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dGV_HeadingShow.BackgroundColor = System.Drawing.SystemColors.Control;       // 背景颜色
            this.dGV_HeadingShow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_HeadingShow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {this.chk,
            this.MeasureNumbers,
            this.HeadingBottom,
            this.HeadingGGA,
            this.HeadingVTG,
            this.HeadingDeviation});
            this.dGV_HeadingShow.Name = "dGV_HeadingShow";
            this.dGV_HeadingShow.RowHeadersVisible = false;
            this.dGV_HeadingShow.ShowCellErrors = false;
            this.dGV_HeadingShow.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGV_HeadingShow_CellContentClick);
            this.dGV_HeadingShow.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dGV_HeadingShow_CellFormatting);
            // 
            // chk
            // 
            this.chk.DataPropertyName = "选择";
            this.chk.FalseValue = "False";
            resources.ApplyResources(this.chk, "chk");
            this.chk.Name = "chk";
            this.chk.TrueValue = "True";
            // 
            // MeasureNumbers
            // 
            this.MeasureNumbers.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.MeasureNumbers.DataPropertyName = "测回数";
            resources.ApplyResources(this.MeasureNumbers, "MeasureNumbers");
            this.MeasureNumbers.Name = "MeasureNumbers";
            // 
            // HeadingBottom
            // 
            this.HeadingBottom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.HeadingBottom.DataPropertyName = "底部航向";
            resources.ApplyResources(this.HeadingBottom, "HeadingBottom");
            this.HeadingBottom.Name = "HeadingBottom";
            // 
            // HeadingGGA
            // 
            this.HeadingGGA.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.HeadingGGA.DataPropertyName = "GGA航向";
            resources.ApplyResources(this.HeadingGGA, "HeadingGGA");
            this.HeadingGGA.Name = "HeadingGGA";
            // 
            // HeadingVTG
            // 
            this.HeadingVTG.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.HeadingVTG.DataPropertyName = "VTG航向";
            resources.ApplyResources(this.HeadingVTG, "HeadingVTG");
            this.HeadingVTG.Name = "HeadingVTG";
            // 
            // HeadingDeviation
            // 
            this.HeadingDeviation.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.HeadingDeviation.DataPropertyName = "航向偏差";
            resources.ApplyResources(this.HeadingDeviation, "HeadingDeviation");
            this.HeadingDeviation.Name = "HeadingDeviation";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblaverage
            // 
            resources.ApplyResources(this.lblaverage, "lblaverage");
            this.lblaverage.Name = "lblaverage";
            // 
            // panelaverage
            // 
            resources.ApplyResources(this.panelaverage, "panelaverage");
            this.panelaverage.Controls.Add(this.label1);
            this.panelaverage.Controls.Add(this.lblaverage);
            this.panelaverage.Name = "panelaverage";
            // 
            // CompassCorrectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.dGV_HeadingShow);
            this.Controls.Add(this.panelaverage);
            this.DoubleBuffered = true;  // 双缓冲
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.HideOnClose = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompassCorrectForm";
            this.DockStateChanged += new System.EventHandler(this.CompassCorrectForm_DockStateChanged);
            this.Load += new System.EventHandler(this.CompassCorrectForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_HeadingShow)).EndInit();
            this.panelaverage.ResumeLayout(false);
            this.panelaverage.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// An EventHandler-shaped wrapper so that Invoke in SurveyLineManager_OnCurLineChange can
        /// run the reload.
        /// </summary>
        private void ReloadDataEvent(object a, EventArgs b)
        {
            ReloadControlsDataInfo();
        }

        /// <summary>
        /// An EventHandler-shaped wrapper used by BeginInvoke to re-enter DisplayHeadingInfo on the
        /// UI thread.
        /// </summary>
        private void DisplayHeadingInfoTodo(object a, EventArgs b)
        {
            DisplayHeadingInfo();
        }

        private System.ComponentModel.IContainer components;
        System.Windows.Forms.DataGridView dGV_HeadingShow;
        System.Windows.Forms.DataGridViewTextBoxColumn MeasureNumbers;
        System.Windows.Forms.DataGridViewTextBoxColumn HeadingBottom;
        System.Windows.Forms.DataGridViewTextBoxColumn HeadingGGA;
        System.Windows.Forms.DataGridViewTextBoxColumn HeadingVTG;
        System.Windows.Forms.DataGridViewTextBoxColumn HeadingDeviation;
        System.Windows.Forms.DataGridViewCheckBoxColumn chk;
        System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows the mean deviation of the ticked rows, or nothing when none are ticked.
        /// </summary>
        System.Windows.Forms.Label lblaverage;
        System.Windows.Forms.Panel panelaverage;
    }
}
