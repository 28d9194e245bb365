using System;
using System.ComponentModel;
using System.Windows.Forms;

using RalreDor.Properties;
using UpgradeCollector.Controls.Component;

namespace RalreDor
{

    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.pbxClose = new System.Windows.Forms.PictureBox();
            this.pnlContainer = new UpgradeCollector.Controls.Component.ContainerPanel();
            this.pnlInformContainer = new System.Windows.Forms.Panel();
            this.tabPnl3 = new System.Windows.Forms.TableLayoutPanel();
            this.rtbox3 = new UpgradeCollector.Controls.Component.TextRichBox();
            this.tabPnl1 = new System.Windows.Forms.TableLayoutPanel();
            this.rtbox1 = new UpgradeCollector.Controls.Component.TextRichBox();
            this.tabPnl2 = new System.Windows.Forms.TableLayoutPanel();
            this.rtbox2 = new UpgradeCollector.Controls.Component.TextRichBox();
            this.pnlAvailableContainer = new System.Windows.Forms.Panel();
            this.lblVersionValue = new System.Windows.Forms.Label();
            this.lblVersionLabel = new System.Windows.Forms.Label();
            this.btnAvailable = new System.Windows.Forms.Button();
            this.btnInstalled = new System.Windows.Forms.Button();
            this.pnlUpdateContainer = new System.Windows.Forms.Panel();
            this.lblLeftLine = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTittle = new System.Windows.Forms.Label();
            this.lblTittleLine = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).BeginInit();
            this.pnlContainer.SuspendLayout();
            this.pnlInformContainer.SuspendLayout();
            this.tabPnl3.SuspendLayout();
            this.tabPnl1.SuspendLayout();
            this.tabPnl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbxClose
            // 
            resources.ApplyResources(this.pbxClose, "pbxClose");
            this.pbxClose.BackgroundImage = global::RalreDor.Properties.Resources.btn_Close;
            this.pbxClose.Name = "pbxClose";
            this.pbxClose.TabStop = false;
            this.toolTips.SetToolTip(this.pbxClose, resources.GetString("pbxClose.ToolTip"));
            this.pbxClose.Click += new System.EventHandler(this.pbxClose_Click);
            this.pbxClose.Paint += new System.Windows.Forms.PaintEventHandler(this.pbxClose_Paint);
            this.pbxClose.MouseLeave += new System.EventHandler(this.pbxClose_MouseLeave);
            this.pbxClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxClose_MouseMove);
            // 
            // pnlContainer
            // 
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Controls.Add(this.pnlInformContainer);
            this.pnlContainer.Controls.Add(this.pnlAvailableContainer);
            this.pnlContainer.Controls.Add(this.lblVersionValue);
            this.pnlContainer.Controls.Add(this.lblVersionLabel);
            this.pnlContainer.Controls.Add(this.btnAvailable);
            this.pnlContainer.Controls.Add(this.btnInstalled);
            this.pnlContainer.Controls.Add(this.pnlUpdateContainer);
            this.pnlContainer.Controls.Add(this.lblLeftLine);
            this.pnlContainer.Controls.Add(this.label1);
            this.pnlContainer.Controls.Add(this.lblTittle);
            this.pnlContainer.Controls.Add(this.lblTittleLine);
            this.pnlContainer.Controls.Add(this.pbxClose);
            this.pnlContainer.Name = "pnlContainer";
            this.toolTips.SetToolTip(this.pnlContainer, resources.GetString("pnlContainer.ToolTip"));
            this.pnlContainer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.pnlContainer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.pnlContainer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            // 
            // pnlInformContainer
            // 
            resources.ApplyResources(this.pnlInformContainer, "pnlInformContainer");
            this.pnlInformContainer.Controls.Add(this.tabPnl3);
            this.pnlInformContainer.Controls.Add(this.tabPnl1);
            this.pnlInformContainer.Controls.Add(this.tabPnl2);
            this.pnlInformContainer.Name = "pnlInformContainer";
            this.toolTips.SetToolTip(this.pnlInformContainer, resources.GetString("pnlInformContainer.ToolTip"));
            // 
            // tabPnl3
            // 
            resources.ApplyResources(this.tabPnl3, "tabPnl3");
            this.tabPnl3.Controls.Add(this.rtbox3, 0, 0);
            this.tabPnl3.Name = "tabPnl3";
            this.toolTips.SetToolTip(this.tabPnl3, resources.GetString("tabPnl3.ToolTip"));
            // 
            // rtbox3
            // 
            resources.ApplyResources(this.rtbox3, "rtbox3");
            this.rtbox3.BackColor = System.Drawing.SystemColors.Window;
            this.rtbox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbox3.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.rtbox3.Name = "rtbox3";
            this.rtbox3.ReadOnly = true;
            this.rtbox3.TabStop = false;
            this.toolTips.SetToolTip(this.rtbox3, resources.GetString("rtbox3.ToolTip"));
            // 
            // tabPnl1
            // 
            resources.ApplyResources(this.tabPnl1, "tabPnl1");
            this.tabPnl1.Controls.Add(this.rtbox1, 1, 0);
            this.tabPnl1.Name = "tabPnl1";
            this.toolTips.SetToolTip(this.tabPnl1, resources.GetString("tabPnl1.ToolTip"));
            // 
            // rtbox1
            // 
            resources.ApplyResources(this.rtbox1, "rtbox1");
            this.rtbox1.BackColor = System.Drawing.SystemColors.Window;
            this.rtbox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbox1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.rtbox1.Name = "rtbox1";
            this.rtbox1.ReadOnly = true;
            this.rtbox1.TabStop = false;
            this.toolTips.SetToolTip(this.rtbox1, resources.GetString("rtbox1.ToolTip"));
            // 
            // tabPnl2
            // 
            resources.ApplyResources(this.tabPnl2, "tabPnl2");
            this.tabPnl2.Controls.Add(this.rtbox2, 0, 0);
            this.tabPnl2.Name = "tabPnl2";
            this.toolTips.SetToolTip(this.tabPnl2, resources.GetString("tabPnl2.ToolTip"));
            // 
            // rtbox2
            // 
            resources.ApplyResources(this.rtbox2, "rtbox2");
            this.rtbox2.BackColor = System.Drawing.SystemColors.Window;
            this.rtbox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbox2.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.rtbox2.Name = "rtbox2";
            this.rtbox2.ReadOnly = true;
            this.rtbox2.TabStop = false;
            this.toolTips.SetToolTip(this.rtbox2, resources.GetString("rtbox2.ToolTip"));
            // 
            // pnlAvailableContainer
            // 
            resources.ApplyResources(this.pnlAvailableContainer, "pnlAvailableContainer");
            this.pnlAvailableContainer.Name = "pnlAvailableContainer";
            this.toolTips.SetToolTip(this.pnlAvailableContainer, resources.GetString("pnlAvailableContainer.ToolTip"));
            // 
            // lblVersionValue
            // 
            resources.ApplyResources(this.lblVersionValue, "lblVersionValue");
            this.lblVersionValue.ForeColor = System.Drawing.Color.Gray;
            this.lblVersionValue.Name = "lblVersionValue";
            this.toolTips.SetToolTip(this.lblVersionValue, resources.GetString("lblVersionValue.ToolTip"));
            // 
            // lblVersionLabel
            // 
            resources.ApplyResources(this.lblVersionLabel, "lblVersionLabel");
            this.lblVersionLabel.ForeColor = System.Drawing.Color.Gray;
            this.lblVersionLabel.Name = "lblVersionLabel";
            this.toolTips.SetToolTip(this.lblVersionLabel, resources.GetString("lblVersionLabel.ToolTip"));
            // 
            // btnAvailable
            // 
            resources.ApplyResources(this.btnAvailable, "btnAvailable");
            this.btnAvailable.BackColor = System.Drawing.Color.Transparent;
            this.btnAvailable.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAvailable.FlatAppearance.BorderSize = 0;
            this.btnAvailable.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.btnAvailable.Name = "btnAvailable";
            this.toolTips.SetToolTip(this.btnAvailable, resources.GetString("btnAvailable.ToolTip"));
            this.btnAvailable.UseVisualStyleBackColor = false;
            this.btnAvailable.Click += new System.EventHandler(this.Button_Click);
            // 
            // btnInstalled
            // 
            resources.ApplyResources(this.btnInstalled, "btnInstalled");
            this.btnInstalled.BackColor = System.Drawing.Color.Transparent;
            this.btnInstalled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnInstalled.FlatAppearance.BorderSize = 0;
            this.btnInstalled.ForeColor = System.Drawing.Color.Teal;
            this.btnInstalled.Name = "btnInstalled";
            this.toolTips.SetToolTip(this.btnInstalled, resources.GetString("btnInstalled.ToolTip"));
            this.btnInstalled.UseVisualStyleBackColor = false;
            this.btnInstalled.Click += new System.EventHandler(this.Button_Click);
            // 
            // pnlUpdateContainer
            // 
            resources.ApplyResources(this.pnlUpdateContainer, "pnlUpdateContainer");
            this.pnlUpdateContainer.Name = "pnlUpdateContainer";
            this.toolTips.SetToolTip(this.pnlUpdateContainer, resources.GetString("pnlUpdateContainer.ToolTip"));
            // 
            // lblLeftLine
            // 
            resources.ApplyResources(this.lblLeftLine, "lblLeftLine");
            this.lblLeftLine.BackColor = System.Drawing.Color.DarkGray;
            this.lblLeftLine.Name = "lblLeftLine";
            this.toolTips.SetToolTip(this.lblLeftLine, resources.GetString("lblLeftLine.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            this.toolTips.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
            // 
            // lblTittle
            // 
            resources.ApplyResources(this.lblTittle, "lblTittle");
            this.lblTittle.ForeColor = System.Drawing.Color.DarkSlateGray;
            this.lblTittle.Name = "lblTittle";
            this.toolTips.SetToolTip(this.lblTittle, resources.GetString("lblTittle.ToolTip"));
            this.lblTittle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.lblTittle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.lblTittle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            // 
            // lblTittleLine
            // 
            resources.ApplyResources(this.lblTittleLine, "lblTittleLine");
            this.lblTittleLine.BackColor = System.Drawing.Color.DarkGray;
            this.lblTittleLine.Name = "lblTittleLine";
            this.toolTips.SetToolTip(this.lblTittleLine, resources.GetString("lblTittleLine.ToolTip"));
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.pnlContainer);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::RalreDor.Properties.Resources.Installer_logo;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.toolTips.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainForm_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).EndInit();
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.pnlInformContainer.ResumeLayout(false);
            this.tabPnl3.ResumeLayout(false);
            this.tabPnl1.ResumeLayout(false);
            this.tabPnl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        private Button btnInstalled;
        private Button btnAvailable;
        private UpgradeCollector.Controls.Component.ContainerPanel pnlContainer;
        private System.Windows.Forms.Label lblVersionValue;
        private System.Windows.Forms.Label lblVersionLabel;
        private System.Windows.Forms.Label lblLeftLine;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTittle;
        private System.Windows.Forms.Label lblTittleLine;
        private System.Windows.Forms.PictureBox pbxClose;
        private System.Windows.Forms.Panel pnlInformContainer;
        private System.Windows.Forms.Panel pnlUpdateContainer;
        private System.Windows.Forms.Panel pnlAvailableContainer;
        private UpgradeCollector.Controls.Component.TextRichBox rtbox1;
        private UpgradeCollector.Controls.Component.TextRichBox rtbox2;
        private UpgradeCollector.Controls.Component.TextRichBox rtbox3;
        private System.Windows.Forms.ToolTip toolTips;
        private TableLayoutPanel tabPnl1;
        private TableLayoutPanel tabPnl2;
        private TableLayoutPanel tabPnl3;
    }
}
