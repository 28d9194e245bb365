using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FReport
{
    partial class FlowSummary_old1
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FlowSummary_old1));
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridView1 = new DataGridView();
            toolStrip1 = new ToolStrip();
            tsbExportExcel = new ToolStripButton();
            tsbExportPDF = new ToolStripButton();
            tsbServeyResult = new ToolStripButton();
            tsbClearSelect = new ToolStripButton();
            tsbClose = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolStripLabel1 = new ToolStripLabel();
            tsbTextShow = new ToolStripTextBox();
            toolStripLabel2 = new ToolStripLabel();
            panel1 = new Panel();
            ((ISupportInitialize)dataGridView1).BeginInit();
            toolStrip1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();

            mAA86cBFGbmkKkb8JAL(dataGridView1, false);
            KOZruZBLs9CALIkWJes(dataGridView1, false);
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            NYeBc8BC5LPTwQdk3Qa(dataGridView1, uFZt2SBi66vnwK9wg2G());
            dataGridView1.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            EgJoxtBO5k6fqZjl34f(dataGridViewCellStyle2, xUxnaRBk59N0P54TtMS());
            dataGridViewCellStyle2.Font = new Font(GetString(2050), 9f);
            xDgYfqsldkVUAllDb94(dataGridViewCellStyle2, UmiyrvBrJJ8cdQchgrI());
            hIs3LtBU9Ug3uiFKkqq(dataGridViewCellStyle2, gLtAmnBpGmbcfT6uowm());
            lLXEGiBDajnMCJSnVbs(dataGridViewCellStyle2, Oy4P4vBQpRZvFlnWWlv());
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            VsdiiHBAtq6DoEFLu0D(dataGridView1, dataGridViewCellStyle2);
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dataGridView1, GetString(7650));
            dataGridView1.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridView1.Name = GetString(7650);
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            EgJoxtBO5k6fqZjl34f(dataGridViewCellStyle, xUxnaRBk59N0P54TtMS());
            dataGridViewCellStyle.Font = new Font(GetString(2050), 9f);
            xDgYfqsldkVUAllDb94(dataGridViewCellStyle, UmiyrvBrJJ8cdQchgrI());
            hIs3LtBU9Ug3uiFKkqq(dataGridViewCellStyle, gLtAmnBpGmbcfT6uowm());
            lLXEGiBDajnMCJSnVbs(dataGridViewCellStyle, Oy4P4vBQpRZvFlnWWlv());
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            TMpdRQBdEKvapfifGv6(dataGridView1, dataGridViewCellStyle);
            VrSYQkBbGPKTf9nLpEX(dataGridView1, false);
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            xDgYfqsldkVUAllDb94(dataGridViewCellStyle3, UmiyrvBrJJ8cdQchgrI());
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            u40q0oBTv2eVHqli9h1(dataGridView1, dataGridViewCellStyle3);
            dataGridView1.RowTemplate.Height = 23;
            dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);

            ILHH4wBHuVIs4eNl5gR(toolStrip1, uFZt2SBi66vnwK9wg2G());
            toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                tsbExportExcel,
                tsbExportPDF,
                tsbServeyResult,
                tsbClearSelect,
                tsbClose,
                toolStripSeparator1,
                toolStripLabel1,
                tsbTextShow,
                toolStripLabel2
            });
            resources.ApplyResources(toolStrip1, GetString(7680));
            toolStrip1.Name = GetString(7680);

            tsbExportExcel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            KxYkHDBy4C5OgviEDL9(tsbExportExcel, WyhNKaBSBHtbvixTLVx());
            resources.ApplyResources(tsbExportExcel, GetString(7704));
            tsbExportExcel.Name = GetString(7704);
            tsbExportExcel.Click += new EventHandler(btnExportToExcel_Click);

            tsbExportPDF.DisplayStyle = ToolStripItemDisplayStyle.Image;
            KxYkHDBy4C5OgviEDL9(tsbExportPDF, J4IXGnBP1h2ndEPPjAA());
            resources.ApplyResources(tsbExportPDF, GetString(7736));
            tsbExportPDF.Name = GetString(7736);
            tsbExportPDF.Click += new EventHandler(btnExportToPDF_Click);

            tsbServeyResult.DisplayStyle = ToolStripItemDisplayStyle.Image;
            KxYkHDBy4C5OgviEDL9(tsbServeyResult, LTbQn7BeCBlFcf1OiOJ());
            resources.ApplyResources(tsbServeyResult, GetString(7764));
            tsbServeyResult.Name = GetString(7764);
            tsbServeyResult.Click += new EventHandler(tsbServeyResult_Click);

            tsbClearSelect.DisplayStyle = ToolStripItemDisplayStyle.Image;
            KxYkHDBy4C5OgviEDL9(tsbClearSelect, sdpHR4Bzw7pK1vgbSjJ());
            resources.ApplyResources(tsbClearSelect, GetString(7798));
            tsbClearSelect.Name = GetString(7798);
            tsbClearSelect.Click += new EventHandler(tsbClearSelect_Click);

            tsbClose.DisplayStyle = ToolStripItemDisplayStyle.Image;
            KxYkHDBy4C5OgviEDL9(tsbClose, XSSlsh7KTvMLZ3485le());
            resources.ApplyResources(tsbClose, GetString(7830));
            tsbClose.Name = GetString(7830);
            tsbClose.Click += new EventHandler(btnClose_Click);

            toolStripSeparator1.Name = GetString(7850);
            resources.ApplyResources(toolStripSeparator1, GetString(7850));

            toolStripLabel1.Name = GetString(7892);
            resources.ApplyResources(toolStripLabel1, GetString(7892));

            resources.ApplyResources(tsbTextShow, GetString(7926));
            tsbTextShow.Name = GetString(7926);

            toolStripLabel2.Name = GetString(7952);
            resources.ApplyResources(toolStripLabel2, GetString(7952));

            panel1.Controls.Add(dataGridView1);
            resources.ApplyResources(panel1, GetString(7986));
            panel1.Name = GetString(7986);

            resources.ApplyResources(this, GetString(0));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Controls.Add(toolStrip1);
            Am9cYd7tsxqnDbTn4Nb(this, true);
            iEriYU7E8rh3nM3kStK(this, false);
            ejo2Tn78YAvIQKGjqGk(this, false);
            Name = GetString(8002);
            FormClosing += new FormClosingEventHandler(FlowSummary_FormClosing);
            ((ISupportInitialize)dataGridView1).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        internal static object GetSaveExcelText()
        {
            return Properties.Resources.strSaveExcel;
        }

        internal static void SetControlText(object control, object text)
        {
            ((Control)control).Text = (string)text;
        }

        internal static void SetControlSize(object control, Size size)
        {
            ((Control)control).Size = size;
        }

        internal static Color GetKnownColor(KnownColor knownColor)
        {
            return Color.FromKnownColor(knownColor);
        }

        internal static void SetControlBackColor(object control, Color color)
        {
            ((Control)control).BackColor = color;
        }

        internal static void AddControlClick(object control, object handler)
        {
            ((Control)control).Click += (EventHandler)handler;
        }

        internal static object GetSavePdfText()
        {
            return Properties.Resources.strSavePDF;
        }

        internal static object GetFlowResultTableText()
        {
            return Properties.Resources.strFlowResultTable;
        }

        internal static object GetCloseText()
        {
            return Properties.Resources.strClose;
        }

        internal static void SetGridDataSource(object grid, object dataSource)
        {
            ((DataGridView)grid).DataSource = dataSource;
        }

        internal static object GetGridDefaultCellStyle(object grid)
        {
            return ((DataGridView)grid).DefaultCellStyle;
        }

        internal static void SetCellStyleAlignment(object style, DataGridViewContentAlignment alignment)
        {
            ((DataGridViewCellStyle)style).Alignment = alignment;
        }

        internal static object GetGridColumns(object grid)
        {
            return ((DataGridView)grid).Columns;
        }

        internal static object GetGridColumn(object columns, int index)
        {
            return ((DataGridViewColumnCollection)columns)[index];
        }

        internal static void SetColumnMinimumWidth(object column, int width)
        {
            ((DataGridViewColumn)column).MinimumWidth = width;
        }

        internal static object GetBandDefaultCellStyle(object band)
        {
            return ((DataGridViewBand)band).DefaultCellStyle;
        }

        internal static object GetTableColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        internal static object GetTableColumn(object columns, int index)
        {
            return ((DataColumnCollection)columns)[index];
        }

        internal static object GetColumnName(object column)
        {
            return ((DataColumn)column).ColumnName;
        }

        internal static int GetDataCollectionCount(object collection)
        {
            return ((InternalDataCollectionBase)collection).Count;
        }

        internal static void SetColumnSortMode(object column, DataGridViewColumnSortMode sortMode)
        {
            ((DataGridViewColumn)column).SortMode = sortMode;
        }

        internal static int GetBaseCollectionCount(object collection)
        {
            return ((BaseCollection)collection).Count;
        }

        internal static object GetGridCell(object grid, int columnIndex, int rowIndex)
        {
            return ((DataGridView)grid)[columnIndex, rowIndex];
        }

        internal static void SetCellValue(object cell, object value)
        {
            ((DataGridViewCell)cell).Value = value;
        }

        internal static bool EndGridEdit(object grid)
        {
            return ((DataGridView)grid).EndEdit();
        }

        internal static int GetGridRowCount(object grid)
        {
            return ((DataGridView)grid).RowCount;
        }

        internal static object GetGridRows(object grid)
        {
            return ((DataGridView)grid).Rows;
        }

        internal static object GetGridRow(object rows, int index)
        {
            return ((DataGridViewRowCollection)rows)[index];
        }

        internal static void SetBandReadOnly(object band, bool readOnly)
        {
            ((DataGridViewBand)band).ReadOnly = readOnly;
        }

        internal static void SetCheckBoxChecked(object checkBox, bool isChecked)
        {
            ((CheckBox)checkBox).Checked = isChecked;
        }

        internal static string GetString(int id)
        {
            return (string)btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }

        internal static object ConcatStrings(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        internal static void SetControlName(object control, object name)
        {
            ((Control)control).Name = (string)name;
        }
    }
}
