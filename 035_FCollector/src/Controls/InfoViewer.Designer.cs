namespace FCollector.Controls
{
    partial class InfoViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoViewer));
            this.ctmsBase = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCollapse = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExpand = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFont = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiColor = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ctmsBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctmsBase
            // 
            this.ctmsBase.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCollapse,
            this.tsmiExpand,
            this.tsmiFont,
            this.tsmiColor});
            this.ctmsBase.Name = "ctmsBase";
            resources.ApplyResources(this.ctmsBase, "ctmsBase");
            // 
            // tsmiCollapse
            // 
            this.tsmiCollapse.Name = "tsmiCollapse";
            resources.ApplyResources(this.tsmiCollapse, "tsmiCollapse");
            this.tsmiCollapse.Click += new System.EventHandler(this.tsmiCollapse_Click);
            // 
            // tsmiExpand
            // 
            this.tsmiExpand.Name = "tsmiExpand";
            resources.ApplyResources(this.tsmiExpand, "tsmiExpand");
            this.tsmiExpand.Click += new System.EventHandler(this.tsmiExpand_Click);
            // 
            // tsmiFont
            // 
            this.tsmiFont.Name = "tsmiFont";
            resources.ApplyResources(this.tsmiFont, "tsmiFont");
            this.tsmiFont.Click += new System.EventHandler(this.tsmiFont_Click);
            // 
            // tsmiColor
            // 
            this.tsmiColor.Name = "tsmiColor";
            resources.ApplyResources(this.tsmiColor, "tsmiColor");
            this.tsmiColor.Click += new System.EventHandler(this.tsmiColor_Click);
            // 
            // fontDialog1
            // 
            this.fontDialog1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // InfoViewer
            // 
            this.ContextMenuStrip = this.ctmsBase;
            resources.ApplyResources(this, "$this");
            this.SmallImageList = this.imageList1;
            this.ctmsBase.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ToolStripMenuItem tsmiCollapse;
        private System.Windows.Forms.ToolStripMenuItem tsmiExpand;
        private System.Windows.Forms.ToolStripMenuItem tsmiFont;
        private System.Windows.Forms.ToolStripMenuItem tsmiColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ImageList imageList1;
        public System.Windows.Forms.ContextMenuStrip ctmsBase;
    }
}
