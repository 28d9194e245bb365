namespace QUADATIA.CoordSetCE
{
    partial class ctlParaPolyFitEditor
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label LABE;
        private System.Windows.Forms.TextBox tbnorisource;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbnoritarget;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbnr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbna1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbna2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbna3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbna4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbeorisource;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbeoritarget;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tber;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbea1;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbea3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbea2;
        private System.Windows.Forms.TextBox tbea4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbna5;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbea5;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlParaPolyFitEditor));
            this.LABE = new System.Windows.Forms.Label();
            this.tbnorisource = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbnoritarget = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbnr = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbna1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbna2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbna3 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbna4 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbeorisource = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbeoritarget = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tber = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbea1 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbea3 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbea2 = new System.Windows.Forms.TextBox();
            this.tbea4 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbna5 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbea5 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // LABE
            // 
            this.LABE.AccessibleDescription = null;
            this.LABE.AccessibleName = null;
            resources.ApplyResources(this.LABE, "LABE");
            this.LABE.Name = "LABE";
            // 
            // tbnorisource
            // 
            this.tbnorisource.AccessibleDescription = null;
            this.tbnorisource.AccessibleName = null;
            resources.ApplyResources(this.tbnorisource, "tbnorisource");
            this.tbnorisource.BackgroundImage = null;
            this.tbnorisource.Name = "tbnorisource";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbnoritarget
            // 
            this.tbnoritarget.AccessibleDescription = null;
            this.tbnoritarget.AccessibleName = null;
            resources.ApplyResources(this.tbnoritarget, "tbnoritarget");
            this.tbnoritarget.BackgroundImage = null;
            this.tbnoritarget.Name = "tbnoritarget";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbnr
            // 
            this.tbnr.AccessibleDescription = null;
            this.tbnr.AccessibleName = null;
            resources.ApplyResources(this.tbnr, "tbnr");
            this.tbnr.BackgroundImage = null;
            this.tbnr.Name = "tbnr";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbna1
            // 
            this.tbna1.AccessibleDescription = null;
            this.tbna1.AccessibleName = null;
            resources.ApplyResources(this.tbna1, "tbna1");
            this.tbna1.BackgroundImage = null;
            this.tbna1.Name = "tbna1";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // tbna2
            // 
            this.tbna2.AccessibleDescription = null;
            this.tbna2.AccessibleName = null;
            resources.ApplyResources(this.tbna2, "tbna2");
            this.tbna2.BackgroundImage = null;
            this.tbna2.Name = "tbna2";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // tbna3
            // 
            this.tbna3.AccessibleDescription = null;
            this.tbna3.AccessibleName = null;
            resources.ApplyResources(this.tbna3, "tbna3");
            this.tbna3.BackgroundImage = null;
            this.tbna3.Name = "tbna3";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbna4
            // 
            this.tbna4.AccessibleDescription = null;
            this.tbna4.AccessibleName = null;
            resources.ApplyResources(this.tbna4, "tbna4");
            this.tbna4.BackgroundImage = null;
            this.tbna4.Name = "tbna4";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tbeorisource
            // 
            this.tbeorisource.AccessibleDescription = null;
            this.tbeorisource.AccessibleName = null;
            resources.ApplyResources(this.tbeorisource, "tbeorisource");
            this.tbeorisource.BackgroundImage = null;
            this.tbeorisource.Name = "tbeorisource";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbeoritarget
            // 
            this.tbeoritarget.AccessibleDescription = null;
            this.tbeoritarget.AccessibleName = null;
            resources.ApplyResources(this.tbeoritarget, "tbeoritarget");
            this.tbeoritarget.BackgroundImage = null;
            this.tbeoritarget.Name = "tbeoritarget";
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tber
            // 
            this.tber.AccessibleDescription = null;
            this.tber.AccessibleName = null;
            resources.ApplyResources(this.tber, "tber");
            this.tber.BackgroundImage = null;
            this.tber.Name = "tber";
            // 
            // label10
            // 
            this.label10.AccessibleDescription = null;
            this.label10.AccessibleName = null;
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tbea1
            // 
            this.tbea1.AccessibleDescription = null;
            this.tbea1.AccessibleName = null;
            resources.ApplyResources(this.tbea1, "tbea1");
            this.tbea1.BackgroundImage = null;
            this.tbea1.Name = "tbea1";
            // 
            // label11
            // 
            this.label11.AccessibleDescription = null;
            this.label11.AccessibleName = null;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tbea3
            // 
            this.tbea3.AccessibleDescription = null;
            this.tbea3.AccessibleName = null;
            resources.ApplyResources(this.tbea3, "tbea3");
            this.tbea3.BackgroundImage = null;
            this.tbea3.Name = "tbea3";
            // 
            // label12
            // 
            this.label12.AccessibleDescription = null;
            this.label12.AccessibleName = null;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            this.label13.AccessibleDescription = null;
            this.label13.AccessibleName = null;
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tbea2
            // 
            this.tbea2.AccessibleDescription = null;
            this.tbea2.AccessibleName = null;
            resources.ApplyResources(this.tbea2, "tbea2");
            this.tbea2.BackgroundImage = null;
            this.tbea2.Name = "tbea2";
            // 
            // tbea4
            // 
            this.tbea4.AccessibleDescription = null;
            this.tbea4.AccessibleName = null;
            resources.ApplyResources(this.tbea4, "tbea4");
            this.tbea4.BackgroundImage = null;
            this.tbea4.Name = "tbea4";
            // 
            // label14
            // 
            this.label14.AccessibleDescription = null;
            this.label14.AccessibleName = null;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // tbna5
            // 
            this.tbna5.AccessibleDescription = null;
            this.tbna5.AccessibleName = null;
            resources.ApplyResources(this.tbna5, "tbna5");
            this.tbna5.BackgroundImage = null;
            this.tbna5.Name = "tbna5";
            // 
            // label15
            // 
            this.label15.AccessibleDescription = null;
            this.label15.AccessibleName = null;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // tbea5
            // 
            this.tbea5.AccessibleDescription = null;
            this.tbea5.AccessibleName = null;
            resources.ApplyResources(this.tbea5, "tbea5");
            this.tbea5.BackgroundImage = null;
            this.tbea5.Name = "tbea5";
            // 
            // ctlParaPolyFitEditor
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.tbea4);
            this.Controls.Add(this.tbea2);
            this.Controls.Add(this.tbea5);
            this.Controls.Add(this.tbna5);
            this.Controls.Add(this.tbna4);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.tbna2);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbea3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.tbna3);
            this.Controls.Add(this.tbea1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tbna1);
            this.Controls.Add(this.tber);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tbnr);
            this.Controls.Add(this.tbeoritarget);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbnoritarget);
            this.Controls.Add(this.tbeorisource);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbnorisource);
            this.Controls.Add(this.LABE);
            this.Name = "ctlParaPolyFitEditor";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
