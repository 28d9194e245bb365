namespace QUADATIA.CoordSetCE
{
    partial class ctl7ParaEditor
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctl7ParaEditor));
            this.label1 = new System.Windows.Forms.Label();
            this.tbdx = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbdy = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbdz = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbrx = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbry = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbrz = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbk = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbdx
            // 
            this.tbdx.AccessibleDescription = null;
            this.tbdx.AccessibleName = null;
            resources.ApplyResources(this.tbdx, "tbdx");
            this.tbdx.BackgroundImage = null;
            this.tbdx.Name = "tbdx";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbdy
            // 
            this.tbdy.AccessibleDescription = null;
            this.tbdy.AccessibleName = null;
            resources.ApplyResources(this.tbdy, "tbdy");
            this.tbdy.BackgroundImage = null;
            this.tbdy.Name = "tbdy";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbdz
            // 
            this.tbdz.AccessibleDescription = null;
            this.tbdz.AccessibleName = null;
            resources.ApplyResources(this.tbdz, "tbdz");
            this.tbdz.BackgroundImage = null;
            this.tbdz.Name = "tbdz";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbrx
            // 
            this.tbrx.AccessibleDescription = null;
            this.tbrx.AccessibleName = null;
            resources.ApplyResources(this.tbrx, "tbrx");
            this.tbrx.BackgroundImage = null;
            this.tbrx.Name = "tbrx";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbry
            // 
            this.tbry.AccessibleDescription = null;
            this.tbry.AccessibleName = null;
            resources.ApplyResources(this.tbry, "tbry");
            this.tbry.BackgroundImage = null;
            this.tbry.Name = "tbry";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbrz
            // 
            this.tbrz.AccessibleDescription = null;
            this.tbrz.AccessibleName = null;
            resources.ApplyResources(this.tbrz, "tbrz");
            this.tbrz.BackgroundImage = null;
            this.tbrz.Name = "tbrz";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbk
            // 
            this.tbk.AccessibleDescription = null;
            this.tbk.AccessibleName = null;
            resources.ApplyResources(this.tbk, "tbk");
            this.tbk.BackgroundImage = null;
            this.tbk.Name = "tbk";
            // 
            // ctl7ParaEditor
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.tbk);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbrz);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbry);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbrx);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbdz);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbdy);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbdx);
            this.Controls.Add(this.label1);
            this.Name = "ctl7ParaEditor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbdx;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbdy;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbdz;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbrx;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbry;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbrz;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbk;
    }
}
