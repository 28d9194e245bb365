using System.Collections.Generic;
using System.Windows.Forms;
using FSurveyLib;
using ShareResource;
using FCollector.Functions;
using FCollector.DataStruct;
using DeviceDriver;
using SurveyLib.DataConvert;
using FDeviceConnect;
using SurveyLib.Transform;
namespace IFlow
{
    public partial class FixedPointOfVerticalForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixedPointOfVerticalForm));
            dockPanel1 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            toolStripPanel1 = new ToolStripPanel();
            toolStrip1 = new ToolStrip();
            toolStripMenuItem1 = new ToolStripButton();
            toolStripMenuItem2 = new ToolStripButton();
            toolStripStatus = new StatusStrip();
            toolStripStatusLabel = new ToolStripStatusLabel();
            toolStrip3 = new ToolStrip();
            放大 = new ToolStripButton();
            缩小 = new ToolStripButton();
            首点 = new ToolStripButton();
            前点 = new ToolStripButton();
            后点 = new ToolStripButton();
            尾点 = new ToolStripButton();
            toolStrip1.SuspendLayout();
            toolStripStatus.SuspendLayout();
            toolStrip3.SuspendLayout();
            SuspendLayout();
            // 
            // dockPanel1
            // 
            dockPanel1.Dock = DockStyle.Fill;
            dockPanel1.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingMdi;
            dockPanel1.Location = new System.Drawing.Point(0, 74);
            dockPanel1.Name = "dockPanel1";
            dockPanel1.Size = new System.Drawing.Size(1305, 581);
            dockPanel1.TabIndex = 3;
            // 
            // toolStripPanel1
            // 
            toolStripPanel1.BorderStyle = Border3DStyle.RaisedInner;
            toolStripPanel1.Dock = DockStyle.Top;
            toolStripPanel1.Location = new System.Drawing.Point(0, 49);
            toolStripPanel1.Name = "toolStripPanel1";
            toolStripPanel1.Orientation = Orientation.Horizontal;
            toolStripPanel1.RowMargin = new Padding(3, 0, 0, 0);
            toolStripPanel1.Size = new System.Drawing.Size(1305, 0);
            // 
            // toolStrip1
            // 
            toolStrip1.ImageScalingSize = new System.Drawing.Size(50, 50);
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripMenuItem1, toolStripMenuItem2 });
            toolStrip1.Location = new System.Drawing.Point(0, 49);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(1305, 40);
            toolStrip1.TabIndex = 2;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.AutoToolTip = true;
            toolStripMenuItem1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem1.Image = (System.Drawing.Image)resources.GetObject("toolStripMenuItem1.Image");
            toolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(37, 37);
            toolStripMenuItem1.Text = "全部数据";
            toolStripMenuItem1.Click += ToolStripMenuItem1_Click;
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.AutoToolTip = true;
            toolStripMenuItem2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripMenuItem2.Image = (System.Drawing.Image)resources.GetObject("toolStripMenuItem2.Image");
            toolStripMenuItem2.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(37, 37);
            toolStripMenuItem2.Text = "指定数据";
            toolStripMenuItem2.Click += ToolStripMenuItem2_Click;
            // 
            // toolStripStatus
            // 
            toolStripStatus.BackColor = System.Drawing.Color.White;
            toolStripStatus.Items.AddRange(new ToolStripItem[] { toolStripStatusLabel });
            toolStripStatus.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStripStatus.Location = new System.Drawing.Point(0, 655);
            toolStripStatus.Name = "toolStripStatus";
            toolStripStatus.ShowItemToolTips = true;
            toolStripStatus.Size = new System.Drawing.Size(1305, 22);
            toolStripStatus.TabIndex = 5;
            toolStripStatus.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            toolStripStatusLabel.AutoToolTip = true;
            toolStripStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.All;
            toolStripStatusLabel.BorderStyle = Border3DStyle.RaisedInner;
            toolStripStatusLabel.DisplayStyle = ToolStripItemDisplayStyle.Text;
            toolStripStatusLabel.Image = (System.Drawing.Image)resources.GetObject("toolStripStatusLabel.Image");
            toolStripStatusLabel.Name = "toolStripStatusLabel";
            toolStripStatusLabel.Size = new System.Drawing.Size(1190, 17);
            toolStripStatusLabel.Spring = true;
            toolStripStatusLabel.Text = "toolStripStatusLabel1";
            toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStrip3
            // 
            toolStrip3.ImageScalingSize = new System.Drawing.Size(50, 50);
            toolStrip3.Items.AddRange(new ToolStripItem[] { 放大, 缩小, 首点, 前点, 后点, 尾点 });
            toolStrip3.Location = new System.Drawing.Point(0, 0);
            toolStrip3.Name = "toolStrip3";
            toolStrip3.Size = new System.Drawing.Size(1305, 49);
            toolStrip3.TabIndex = 1;
            toolStrip3.Text = "toolStrip3";
            // 
            // 放大
            // 
            放大.AutoToolTip = true;
            放大.DisplayStyle = ToolStripItemDisplayStyle.Image;
            放大.Image = (System.Drawing.Image)resources.GetObject("放大.Image");
            放大.ImageTransparentColor = System.Drawing.Color.Magenta;
            放大.Margin = new Padding(15, 1, 0, 3);
            放大.Name = "放大";
            放大.Overflow = ToolStripItemOverflow.AsNeeded;
            放大.Size = new System.Drawing.Size(45, 46);
            放大.Text = "放大";
            放大.Click += 放大_Click;
            // 
            // 缩小
            // 
            缩小.AutoToolTip = true;
            缩小.DisplayStyle = ToolStripItemDisplayStyle.Image;
            缩小.Image = (System.Drawing.Image)resources.GetObject("缩小.Image");
            缩小.ImageTransparentColor = System.Drawing.Color.Magenta;
            缩小.Name = "缩小";
            缩小.Overflow = ToolStripItemOverflow.AsNeeded;
            缩小.Size = new System.Drawing.Size(45, 46);
            缩小.Text = "缩小";
            缩小.Click += 缩小_Click;
            // 
            // 首点
            // 
            首点.AutoToolTip = true;
            首点.DisplayStyle = ToolStripItemDisplayStyle.Image;
            首点.Image = FVerticalVelocity.Properties.Resources.step_Tostart;
            首点.ImageTransparentColor = System.Drawing.Color.Magenta;
            首点.Margin = new Padding(15, 1, 0, 3);
            首点.Name = "首点";
            首点.Overflow = ToolStripItemOverflow.AsNeeded;
            首点.Size = new System.Drawing.Size(45, 46);
            首点.Text = "首点";
            首点.Click += 首点_Click;
            // 
            // 前点
            // 
            前点.AutoToolTip = true;
            前点.DisplayStyle = ToolStripItemDisplayStyle.Image;
            前点.Image = FVerticalVelocity.Properties.Resources.step_backward;
            前点.ImageTransparentColor = System.Drawing.Color.Magenta;
            前点.Name = "前点";
            前点.Overflow = ToolStripItemOverflow.AsNeeded;
            前点.Size = new System.Drawing.Size(45, 46);
            前点.Text = "前点";
            前点.Click += 前点_Click;
            // 
            // 后点
            // 
            后点.AutoToolTip = true;
            后点.DisplayStyle = ToolStripItemDisplayStyle.Image;
            后点.Image = FVerticalVelocity.Properties.Resources.step_forward;
            后点.ImageTransparentColor = System.Drawing.Color.Magenta;
            后点.Name = "后点";
            后点.Overflow = ToolStripItemOverflow.AsNeeded;
            后点.Size = new System.Drawing.Size(45, 46);
            后点.Text = "后点";
            后点.Click += 后点_Click;
            // 
            // 尾点
            // 
            尾点.AutoToolTip = true;
            尾点.DisplayStyle = ToolStripItemDisplayStyle.Image;
            尾点.Image = FVerticalVelocity.Properties.Resources.step_Toend;
            尾点.ImageTransparentColor = System.Drawing.Color.Magenta;
            尾点.Name = "尾点";
            尾点.Overflow = ToolStripItemOverflow.AsNeeded;
            尾点.Size = new System.Drawing.Size(45, 46);
            尾点.Text = "尾点";
            尾点.Click += 尾点_Click;
            // 
            // FixedPointOfStep_Velocity
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(1305, 677);
            Controls.Add(dockPanel1);
            Controls.Add(toolStripStatus);
            Controls.Add(toolStripPanel1);
            Controls.Add(toolStrip1);
            Controls.Add(toolStrip3);
            DoubleBuffered = true;
            MainMenuStrip = null;
            Name = "FixedPointOfStep_Velocity";
            WindowState = FormWindowState.Maximized;
            FormClosing += FixedPointOfStep_Velocity_FormClosing;
            Load += FixedPointOfVerticalForm_Load;
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            toolStripStatus.ResumeLayout(false);
            toolStripStatus.PerformLayout();
            toolStrip3.ResumeLayout(false);
            toolStrip3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
        private ToolStrip toolStrip1;
        private ToolStripPanel toolStripPanel1;
        private ToolStripStatusLabel toolStripStatusLabel;
        private StatusStrip toolStripStatus;
        private ToolStrip toolStrip3;
        private ToolStripButton 放大;
        private ToolStripButton 缩小;
        private ToolStripButton 首点;
        private ToolStripButton 前点;
        private ToolStripButton 后点;
        private ToolStripButton 尾点;
        private ToolStripButton toolStripMenuItem1;
        private ToolStripButton toolStripMenuItem2;
    }
}
