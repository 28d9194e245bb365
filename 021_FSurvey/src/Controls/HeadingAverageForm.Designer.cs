using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FCollector.Properties;

namespace FSurvey.Controls
{
    partial class HeadingAverageForm
    {
        private IContainer components;

        /// <summary>
        /// Dispose any resources in use
        /// </summary>
        /// <param name="disposing">true Contains the managed resources, false contains only unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 
        /// <summary>
        /// Designer support method - do not change the contents of this method using the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HeadingAverageForm));
            btnClose = new Button();
            label1 = new Label();
            label2 = new Label();
            tbxInnerHeading = new TextBox();
            tbxOuterHeading = new TextBox();
            label3 = new Label();
            label4 = new Label();
            groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.BackColor = SystemColors.Window;
            btnClose.Location = new Point(284, 169);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 25);
            btnClose.TabIndex = 0;
            btnClose.Text = Resources.strBtn_Close;
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(27, 43);
            label1.Name = "label1";
            label1.Size = new Size(68, 17);
            label1.TabIndex = 1;
            label1.Text = Resources.strLbl_InnerCompass;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(27, 86);
            label2.Name = "label2";
            label2.Size = new Size(68, 17);
            label2.TabIndex = 2;
            label2.Text = Resources.strLbl_OuterCompass;
            // 
            // tbxInnerHeading
            // 
            tbxInnerHeading.Location = new Point(90, 40);
            tbxInnerHeading.Name = "tbxInnerHeading";
            tbxInnerHeading.Size = new Size(70, 23);
            tbxInnerHeading.TabIndex = 3;
            tbxInnerHeading.TextAlign = HorizontalAlignment.Right;
            // 
            // tbxOuterHeading
            // 
            tbxOuterHeading.Location = new Point(90, 83);
            tbxOuterHeading.Name = "tbxOuterHeading";
            tbxOuterHeading.Size = new Size(70, 23);
            tbxOuterHeading.TabIndex = 4;
            tbxOuterHeading.TextAlign = HorizontalAlignment.Right;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(166, 43);
            label3.Name = "label3";
            label3.Size = new Size(13, 17);
            label3.TabIndex = 5;
            label3.Text = "0";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(166, 86);
            label4.Name = "label4";
            label4.Size = new Size(13, 17);
            label4.TabIndex = 6;
            label4.Text = "0";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tbxInnerHeading);
            groupBox1.Controls.Add(tbxOuterHeading);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label3);
            groupBox1.Location = new Point(31, 24);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(352, 127);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = Resources.strLbl_CurrentHeadingAvg;
            // 
            // HeadingAverageForm
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(415, 218);
            Controls.Add(groupBox1);
            Controls.Add(btnClose);
            DoubleBuffered = true;
            Font = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "HeadingAverageForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = Resources.strTitle_HeadingAvg;
            Load += new EventHandler(HeadingAverageForm_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }


        private Button btnClose;
        private Label label1;
        private Label label2;
        private TextBox tbxInnerHeading;
        private TextBox tbxOuterHeading;
        private Label label3;
        private Label label4;
        private GroupBox groupBox1;
        #endregion
    }
}
