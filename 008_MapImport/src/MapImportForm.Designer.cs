namespace MapImport
{
    partial class MapImportForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapImportForm));
            this.btnDXFPath = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btKML = new System.Windows.Forms.Button();
            this.btshp = new System.Windows.Forms.Button();
            this.btGTiff = new System.Windows.Forms.Button();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnPath = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDepth = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxNo = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDXFPath
            // 
            resources.ApplyResources(this.btnDXFPath, "btnDXFPath");
            this.btnDXFPath.Name = "btnDXFPath";
            this.btnDXFPath.UseVisualStyleBackColor = true;
            this.btnDXFPath.Click += new System.EventHandler(this.btnDXFPath_Click);
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.pictureBoxNo);
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.btKML);
            this.panel2.Controls.Add(this.btshp);
            this.panel2.Controls.Add(this.btGTiff);
            this.panel2.Controls.Add(this.listViewFiles);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnDepth);
            this.panel2.Controls.Add(this.btnDXFPath);
            this.panel2.Controls.Add(this.btnDel);
            this.panel2.Name = "panel2";
            // 
            // btKML
            // 
            resources.ApplyResources(this.btKML, "btKML");
            this.btKML.Name = "btKML";
            this.btKML.UseVisualStyleBackColor = true;
            this.btKML.Click += new System.EventHandler(this.btKML_Click);
            // 
            // btshp
            // 
            resources.ApplyResources(this.btshp, "btshp");
            this.btshp.Name = "btshp";
            this.btshp.UseVisualStyleBackColor = true;
            this.btshp.Click += new System.EventHandler(this.btshp_Click);
            // 
            // btGTiff
            // 
            resources.ApplyResources(this.btGTiff, "btGTiff");
            this.btGTiff.Name = "btGTiff";
            this.btGTiff.UseVisualStyleBackColor = true;
            this.btGTiff.Click += new System.EventHandler(this.btGTiff_Click);
            // 
            // listViewFiles
            // 
            resources.ApplyResources(this.listViewFiles, "listViewFiles");
            this.listViewFiles.CheckBoxes = true;
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnPath});
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.GridLines = true;
            this.listViewFiles.HideSelection = false;
            this.listViewFiles.MultiSelect = false;
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.ShowItemToolTips = true;
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            // 
            // columnPath
            // 
            resources.ApplyResources(this.columnPath, "columnPath");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnDepth
            // 
            resources.ApplyResources(this.btnDepth, "btnDepth");
            this.btnDepth.Name = "btnDepth";
            this.btnDepth.UseVisualStyleBackColor = true;
            this.btnDepth.Click += new System.EventHandler(this.btnDepth_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::MapImport.Properties.Resources.border;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBoxNo
            // 
            resources.ApplyResources(this.pictureBoxNo, "pictureBoxNo");
            this.pictureBoxNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxNo.Image = global::MapImport.Properties.Resources.No;
            this.pictureBoxNo.Name = "pictureBoxNo";
            this.pictureBoxNo.TabStop = false;
            this.pictureBoxNo.Click += new System.EventHandler(this.pictureBoxNo_Click);
            // 
            // MapImportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapImportForm";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmImport_FormClosed);
            this.Load += new System.EventHandler(this.MapImportForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnDXFPath;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBoxNo;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListView listViewFiles;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnPath;
        private System.Windows.Forms.Button btnDepth;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btGTiff;
        private System.Windows.Forms.Button btshp;
        private System.Windows.Forms.Button btKML;
    }
}
