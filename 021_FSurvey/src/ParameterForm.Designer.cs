namespace FSurvey
{
    partial class ParameterForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterForm));
            SuspendLayout();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            tsbConfigure = new System.Windows.Forms.ToolStripButton { Name = "tsbConfigure", Text = "Configure" };
            tsmiConfig = new System.Windows.Forms.ToolStripMenuItem { Name = "tsmiConfig", Text = "Configure" };
            toolStrip1.Items.Add(tsbConfigure);
            tsbConfigure.Click += tsbConfigure_Click;
            tsmiConfig.Click += tsmiConfig_Click;
            // 
            // infoViewer1
            // 
            resources.ApplyResources(infoViewer1, "infoViewer1");
            infoViewer1.BackColor = System.Drawing.Color.FromArgb(69, 71, 77);
            infoViewer1.Name = "infoViewer1";
            // 
            // ParameterForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            DoubleBuffered = true;
            Name = "ParameterForm";
            Load += ParameterForm_Load;
            ResumeLayout(false);
        }

        #endregion
    }
}
