namespace QUADATIA.CoordSetCE
{
    partial class ctlParaPolyRegressionEditor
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改 
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlParaPolyRegressionEditor));
            this.LABE = new System.Windows.Forms.Label();
            this.tbna00 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbna01 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbna10 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbna11 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbEa00 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbEa01 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbEa10 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbEa11 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbua00 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbua01 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbua10 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbua11 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // LABE
            // 
            this.LABE.AccessibleDescription = null;
            this.LABE.AccessibleName = null;
            resources.ApplyResources(this.LABE, "LABE");
            this.LABE.Name = "LABE";
            // 
            // tbna00
            // 
            this.tbna00.AccessibleDescription = null;
            this.tbna00.AccessibleName = null;
            resources.ApplyResources(this.tbna00, "tbna00");
            this.tbna00.BackgroundImage = null;
            this.tbna00.Name = "tbna00";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.ParentChanged += new System.EventHandler(this.label2_ParentChanged);
            // 
            // tbna01
            // 
            this.tbna01.AccessibleDescription = null;
            this.tbna01.AccessibleName = null;
            resources.ApplyResources(this.tbna01, "tbna01");
            this.tbna01.BackgroundImage = null;
            this.tbna01.Name = "tbna01";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbna10
            // 
            this.tbna10.AccessibleDescription = null;
            this.tbna10.AccessibleName = null;
            resources.ApplyResources(this.tbna10, "tbna10");
            this.tbna10.BackgroundImage = null;
            this.tbna10.Name = "tbna10";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbna11
            // 
            this.tbna11.AccessibleDescription = null;
            this.tbna11.AccessibleName = null;
            resources.ApplyResources(this.tbna11, "tbna11");
            this.tbna11.BackgroundImage = null;
            this.tbna11.Name = "tbna11";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbEa00
            // 
            this.tbEa00.AccessibleDescription = null;
            this.tbEa00.AccessibleName = null;
            resources.ApplyResources(this.tbEa00, "tbEa00");
            this.tbEa00.BackgroundImage = null;
            this.tbEa00.Name = "tbEa00";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.label5.ParentChanged += new System.EventHandler(this.label2_ParentChanged);
            // 
            // tbEa01
            // 
            this.tbEa01.AccessibleDescription = null;
            this.tbEa01.AccessibleName = null;
            resources.ApplyResources(this.tbEa01, "tbEa01");
            this.tbEa01.BackgroundImage = null;
            this.tbEa01.Name = "tbEa01";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbEa10
            // 
            this.tbEa10.AccessibleDescription = null;
            this.tbEa10.AccessibleName = null;
            resources.ApplyResources(this.tbEa10, "tbEa10");
            this.tbEa10.BackgroundImage = null;
            this.tbEa10.Name = "tbEa10";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // tbEa11
            // 
            this.tbEa11.AccessibleDescription = null;
            this.tbEa11.AccessibleName = null;
            resources.ApplyResources(this.tbEa11, "tbEa11");
            this.tbEa11.BackgroundImage = null;
            this.tbEa11.Name = "tbEa11";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbua00
            // 
            this.tbua00.AccessibleDescription = null;
            this.tbua00.AccessibleName = null;
            resources.ApplyResources(this.tbua00, "tbua00");
            this.tbua00.BackgroundImage = null;
            this.tbua00.Name = "tbua00";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            this.label9.ParentChanged += new System.EventHandler(this.label2_ParentChanged);
            // 
            // tbua01
            // 
            this.tbua01.AccessibleDescription = null;
            this.tbua01.AccessibleName = null;
            resources.ApplyResources(this.tbua01, "tbua01");
            this.tbua01.BackgroundImage = null;
            this.tbua01.Name = "tbua01";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbua10
            // 
            this.tbua10.AccessibleDescription = null;
            this.tbua10.AccessibleName = null;
            resources.ApplyResources(this.tbua10, "tbua10");
            this.tbua10.BackgroundImage = null;
            this.tbua10.Name = "tbua10";
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tbua11
            // 
            this.tbua11.AccessibleDescription = null;
            this.tbua11.AccessibleName = null;
            resources.ApplyResources(this.tbua11, "tbua11");
            this.tbua11.BackgroundImage = null;
            this.tbua11.Name = "tbua11";
            // 
            // ctlParaPolyRegressionEditor
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.tbua11);
            this.Controls.Add(this.tbEa11);
            this.Controls.Add(this.tbna11);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbua10);
            this.Controls.Add(this.tbEa10);
            this.Controls.Add(this.tbna10);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbua01);
            this.Controls.Add(this.tbEa01);
            this.Controls.Add(this.tbna01);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbua00);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbEa00);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbna00);
            this.Controls.Add(this.LABE);
            this.Name = "ctlParaPolyRegressionEditor";
            this.Click += new System.EventHandler(this.ctlParaPolyRegressionEditor_Click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LABE;
        private System.Windows.Forms.TextBox tbna00;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbna01;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbna10;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbna11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbEa00;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbEa01;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbEa10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbEa11;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbua00;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbua01;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbua10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbua11;
    }
}
