/*
 * Shows an editable grid of value ranges, each with a color, and hands the entries back as an
 * array. Each grid row keeps its ColorTable entry in the row's Tag, and the cells only mirror that
 * entry. The constructor fills the rows and tags from the given array. The edit and click handlers
 * update the tag when the user changes a bound, picks a color or removes a row. ColorTables reads
 * the tags back in row order, and each of those user changes raises ValueChanged so the owner can
 * read them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.DataSturct;
using HCollector.Controls;
namespace SingleSurvey.Controls
{
    public class ColorTableFrm : Form
    {
        private IContainer components;
        private DataGridView dataGridViewColorTable;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        /// <summary>
        /// Image column whose cells show the No resource; clicking one of its cells removes that
        /// row in CellClick.
        /// </summary>
        private DataGridViewImageColumn Column4;

        /// <summary>
        /// Raised after a bound edit, a color pick or a row removal; not raised while the
        /// constructor fills the grid.
        /// </summary>
        public event EventHandler ValueChanged;
        public SCollector.FunctionClass.ColorTable[] ColorTables
        {
            get 
            {
                List<SCollector.FunctionClass.ColorTable>list = new List<SCollector.FunctionClass.ColorTable>();
                foreach( DataGridViewRow row in this.dataGridViewColorTable.Rows)
                {
                    // Skipping the new-row placeholder keeps an unfinished row out of the result;
                    // entries come back in grid order.
                    if( row.IsNewRow == false && row.Tag !=null)
                        list.Add((SCollector.FunctionClass.ColorTable)row.Tag);
                }
                return list.ToArray();
            }
        }
        public ColorTableFrm(SCollector.FunctionClass.ColorTable[] table)
        {
            InitializeComponent();
            // Selection colors are the theme's text and background colors swapped, so a selected
            // cell shows inverted.
            this.dataGridViewColorTable.DefaultCellStyle.SelectionForeColor = HiMaxSys.themestyle.Backgroudcolor;
            this.dataGridViewColorTable.DefaultCellStyle.SelectionBackColor = HiMaxSys.themestyle.Text_forecolor;
            this.dataGridViewColorTable.BackgroundColor = HiMaxSys.themestyle.Backgroudcolor;
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.dataGridViewColorTable.GridColor = HiMaxSys.themestyle.Text_forecolor;

            this.dataGridViewColorTable.Rows.Clear();
            SCollector.FunctionClass.ColorTable entry;
            foreach (SCollector.FunctionClass.ColorTable table2 in table)
            {
                entry = table2;
                // Rows.Add fires RowsAdded, which gives the row a blue default entry from 0 to 0;
                // the lines below then overwrite the cells and Tag with the supplied entry.
                DataGridViewRow row = this.dataGridViewColorTable.Rows[this.dataGridViewColorTable.Rows.Add()];
                // "F" formats with two decimals in the current culture, so 3 shows as "3.00".
                row.Cells[0].Value = entry.Min.ToString("F");
                row.Cells[1].Value = entry.Max.ToString("F");
                row.Cells[2].Style.BackColor = entry.Color;
                row.Cells[2].Style.SelectionBackColor = entry.Color;
                row.Cells[3].Value = Properties.Resources.No;
                row.Tag = entry;
            }
        }
        private void dataGridViewColorTable_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            
            DataGridViewTextBoxCell tb;
            string cellText;
            SCollector.FunctionClass.ColorTable value = (SCollector.FunctionClass.ColorTable)dataGridViewColorTable.Rows[e.RowIndex].Tag;
            // Only columns 0 and 1 change the entry; ending an edit in any other column leaves
            // without raising ValueChanged.
            switch (e.ColumnIndex)
            {
                case 0:
                   tb = (DataGridViewTextBoxCell)dataGridViewColorTable.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    cellText = (string)tb.Value;                    
                    // Text that double.Parse rejects, including an emptied cell, puts the previous
                    // bound back: typing "abc" over a Min of 2.5 restores "2.50" and leaves Min
                    // unchanged, yet ValueChanged is still raised below.
                    try{value.Min = double.Parse(cellText);}
                    catch{tb.Value = value.Min.ToString("F");}
                    break;
                case 1:
                    tb = (DataGridViewTextBoxCell)dataGridViewColorTable.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    cellText = (string)tb.Value;
                    try{value.Max = double.Parse(cellText);}
                    catch{tb.Value = value.Max.ToString("F");}
                    break;
               default:
                    return;
            }
            // ColorTables reads Tag, so the edited entry is stored back there after the parse.
            dataGridViewColorTable.Rows[e.RowIndex].Tag = value;
            if(ValueChanged!=null)
            ValueChanged(this, new EventArgs());            
        }

        private void dataGridViewColorTable_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewTextBoxCell tb;
            ColorDialog dialog;
            SCollector.FunctionClass.ColorTable entry;
            // Clicks on the header row arrive with RowIndex -1.
            if (e.RowIndex < 0)
                return;
            if (e.ColumnIndex == 3)
            {
               // The placeholder row cannot be removed, so a click on its delete cell is ignored.
               if (dataGridViewColorTable.Rows[e.RowIndex].IsNewRow)
                   return;
               dataGridViewColorTable.Rows.RemoveAt(e.RowIndex);
               if (ValueChanged != null)
                   ValueChanged(this, new EventArgs());
                return;
            }
            if(e.ColumnIndex!=2)
                return;
            tb =(DataGridViewTextBoxCell) this.dataGridViewColorTable.Rows[e.RowIndex].Cells[2];
             dialog = new ColorDialog();
             entry = (SCollector.FunctionClass.ColorTable)dataGridViewColorTable.Rows[e.RowIndex].Tag;            
             // The dialog opens on the entry's current color; Cancel leaves the cell and entry
             // unchanged and raises no event.
             dialog.Color = entry.Color;
          
            if (dialog.ShowDialog()== DialogResult.OK)
            {
                tb.Style.BackColor = dialog.Color;
                tb.Style.SelectionBackColor = dialog.Color;
                entry.Color = dialog.Color;
                dataGridViewColorTable.Rows[e.RowIndex].Tag = entry;
                if (ValueChanged != null)
                    ValueChanged(this, new EventArgs());
            }
        }

        private void dataGridViewColorTable_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Every added row, the placeholder included, gets a blue entry with Min and Max of 0
            // in Tag, so the click and edit handlers always find an entry to cast.
            SCollector.FunctionClass.ColorTable table = default(SCollector.FunctionClass.ColorTable);
            this.dataGridViewColorTable.Rows[e.RowIndex].Cells[3].Value = Properties.Resources.No;
            DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)this.dataGridViewColorTable.Rows[e.RowIndex].Cells[2];
            cell.Style.BackColor = Color.Blue;
            cell.Style.SelectionBackColor = Color.Blue;
            table.Color = Color.Blue;            
            table.Min = 0.0;
            table.Max = 0.0;
            this.dataGridViewColorTable.Rows[e.RowIndex].Tag = table;
            // The placeholder row keeps its bound cells empty.
            if (this.dataGridViewColorTable.Rows[e.RowIndex].IsNewRow)
                return;
            this.dataGridViewColorTable.Rows[e.RowIndex].Cells[0].Value = "F";
            this.dataGridViewColorTable.Rows[e.RowIndex].Cells[1].Value = "F";
        }

        private void ColorTable_Load(object sender, EventArgs e)
        {
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with four columns (lower bound, upper bound, read-only color swatch,
        /// delete image) and wires RowsAdded, CellEndEdit and CellClick; the handlers depend on
        /// this column order.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ColorTableFrm));
            DataGridViewCellStyle column1CellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle column2CellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle column3CellStyle = new DataGridViewCellStyle();
            this.dataGridViewColorTable = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewImageColumn();
            ((ISupportInitialize)this.dataGridViewColorTable).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewColorTable
            // 
            this.dataGridViewColorTable.AccessibleDescription = null;
            this.dataGridViewColorTable.AccessibleName = null;
            this.dataGridViewColorTable.AllowUserToResizeColumns = false;
            this.dataGridViewColorTable.AllowUserToResizeRows = false;
            alternatingCellStyle.BackColor = Color.White;
            this.dataGridViewColorTable.AlternatingRowsDefaultCellStyle = alternatingCellStyle;
            resources.ApplyResources(this.dataGridViewColorTable, "dataGridViewColorTable");
            this.dataGridViewColorTable.BackgroundColor = SystemColors.Control;
            this.dataGridViewColorTable.BackgroundImage = null;
            this.dataGridViewColorTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewColorTable.Columns.AddRange(new DataGridViewColumn[] {
                this.Column1,
                this.Column2,
                this.Column3,
                this.Column4});
            this.dataGridViewColorTable.Font = null;
            this.dataGridViewColorTable.MultiSelect = false;
            this.dataGridViewColorTable.Name = "dataGridViewColorTable";
            this.dataGridViewColorTable.RowHeadersVisible = false;
            this.dataGridViewColorTable.RowTemplate.Height = 23;
            this.dataGridViewColorTable.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridViewColorTable.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dataGridViewColorTable_RowsAdded);
            this.dataGridViewColorTable.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridViewColorTable_CellEndEdit);
            this.dataGridViewColorTable.CellClick += new DataGridViewCellEventHandler(this.dataGridViewColorTable_CellClick);
            // 
            // Column1
            // 
            column1CellStyle.ForeColor = Color.Black;
            this.Column1.DefaultCellStyle = column1CellStyle;
            this.Column1.Frozen = true;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.Resizable = DataGridViewTriState.False;
            // 
            // Column2
            // 
            column2CellStyle.ForeColor = Color.Black;
            this.Column2.DefaultCellStyle = column2CellStyle;
            this.Column2.Frozen = true;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.Resizable = DataGridViewTriState.False;
            // 
            // Column3
            // 
            column3CellStyle.BackColor = Color.Blue;
            column3CellStyle.SelectionBackColor = Color.Blue;
            this.Column3.DefaultCellStyle = column3CellStyle;
            resources.ApplyResources(this.Column3, "Column3");
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = DataGridViewTriState.False;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column4
            // 
            resources.ApplyResources(this.Column4, "Column4");
            this.Column4.Name = "Column4";
            this.Column4.Resizable = DataGridViewTriState.False;
            // 
            // ColorTableFrm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.dataGridViewColorTable);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = null;
            this.Name = "ColorTableFrm";
            this.Load += new EventHandler(this.ColorTable_Load);
            ((ISupportInitialize)this.dataGridViewColorTable).EndInit();
            this.ResumeLayout(false);
        }
    }
}
