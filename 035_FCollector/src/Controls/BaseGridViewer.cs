using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// A window whose client area is filled by a docked grid; subclasses supply print data and
    /// mouse handling by overriding the virtual methods.
    /// </summary>
    public class BaseGridViewer : BaseWindow
    {

        public List<object> DataSource;
        private IContainer components;
        public GridViewer dataViewer1;
        public BaseGridViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base version returns null, so callers get a grid only from subclasses that override
        /// this.
        /// </summary>
        public virtual DataGridView GetPrintData()
        {
            return null;
        }



        /// <summary>
        /// Runs on Load, after InitializeComponent, and turns off sorting for every column present
        /// at that moment, so header clicks don't reorder rows.
        /// </summary>
        private void BaseGridViewer_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < dataViewer1.Columns.Count; i++)
            {
                dataViewer1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        private void dataViewer1_MouseDown(object sender, MouseEventArgs e)
        {
            // Forwards the grid's mouse-down to the overridable hook, which does nothing in this
            // class.
            MouseDown(sender, e);
        }
        public virtual void MouseDown(object sender, MouseEventArgs e)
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            dataViewer1 = new GridViewer(components);
            ((System.ComponentModel.ISupportInitialize)(dataViewer1)).BeginInit();
            SuspendLayout();
            // 
            // dataViewer1
            // 
            dataViewer1.AllowUserToAddRows = false;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataViewer1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataViewer1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            dataViewer1.DefaultCellStyle = dataGridViewCellStyle4;
            dataViewer1.Dock = DockStyle.Fill;
            dataViewer1.GridHeader = null;
            dataViewer1.HeadWidth = null;
            dataViewer1.Location = new Point(0, 0);
            dataViewer1.Name = "dataViewer1";
            dataViewer1.RowHeadersVisible = false;
            dataViewer1.Size = new Size(284, 262);
            dataViewer1.TabIndex = 0;
            dataViewer1.MouseDown += dataViewer1_MouseDown;
            // 
            // BaseGridViewer
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 262);
            Controls.Add(dataViewer1);
            Font = new System.Drawing.Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            Name = "BaseGridViewer";
            Text = "";
            Load += BaseGridViewer_Load;
            ((System.ComponentModel.ISupportInitialize)(dataViewer1)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
