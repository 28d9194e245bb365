/*
 * Builds a time-setting command from one of two date pickers and sends it through the flow's
 * DataAnalyzer on its Comm link. A one-second timer keeps the "now" picker on the current clock
 * time. The "custom" picker holds whatever the user entered. The Set button reads whichever picker
 * the radio buttons select, formats it and sends it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HCollector.FunctionClass;
using solteRioDriver;
using System.Threading;

namespace solteRio.TestSet
{
    public class TimeCalibrationForm : Form
    {
        QuadatiaHIFlow iHFlow;

        public TimeCalibrationForm(QuadatiaHIFlow iflow)
        {
            InitializeComponent();
            iHFlow = iflow;
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // ResetText puts the picker's value back to the current date and time, so each
            // one-second tick makes dtNow follow the clock.
            dtNow.ResetText();
        }

        private void btSetTime_Click(object sender, EventArgs e)
        {
            // With no flow there is nothing to send through, so the click is ignored.
            if (iHFlow == null) return;
            string sSend = "";
            string sNowTime;
            DateTime Ctime;
            int year;
            // If rbNow is not checked, the custom picker is used.
            if (rbNow.Checked)
            {
                Ctime = dtNow.Value;
                year = Ctime.Year;
                sNowTime = year.ToString();
                // Only the last two digits of the year are kept; for example, 2024 becomes "24".
                if (sNowTime.Length > 2) sNowTime = sNowTime.Substring(sNowTime.Length - 2, 2);
                // For 15 March 2024 at 14:05:09 this gives "<Time=24>03-15,14:05:09".
                sSend = "<Time=" + sNowTime + ">" + Ctime.ToString("MM-dd,HH:mm:ss");
            }
            else
            {
                Ctime = dtCustom.Value;
                year = Ctime.Year;
                sNowTime = year.ToString();
                if (sNowTime.Length > 2) sNowTime = sNowTime.Substring(sNowTime.Length - 2, 2);
                sSend = "<Time=" + sNowTime + ">" + Ctime.ToString("MM-dd,HH:mm:ss");
            }
            iHFlow.DataAnalyzer.SendTSTimeSet(iHFlow.Comm, sSend);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeCalibrationForm));
            this.gbNowTime = new System.Windows.Forms.GroupBox();
            this.dtNow = new System.Windows.Forms.DateTimePicker();
            this.gbCustomTime = new System.Windows.Forms.GroupBox();
            this.dtCustom = new System.Windows.Forms.DateTimePicker();
            this.rbNow = new System.Windows.Forms.RadioButton();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.btSetTime = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btClose = new System.Windows.Forms.Button();
            this.gbNowTime.SuspendLayout();
            this.gbCustomTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbNowTime
            // 
            resources.ApplyResources(this.gbNowTime, "gbNowTime");
            this.gbNowTime.Controls.Add(this.dtNow);
            this.gbNowTime.Name = "gbNowTime";
            this.gbNowTime.TabStop = false;
            // 
            // dtNow
            // 
            resources.ApplyResources(this.dtNow, "dtNow");
            this.dtNow.Checked = false;
            this.dtNow.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtNow.Name = "dtNow";
            this.dtNow.ShowUpDown = true;
            // 
            // gbCustomTime
            // 
            resources.ApplyResources(this.gbCustomTime, "gbCustomTime");
            this.gbCustomTime.Controls.Add(this.dtCustom);
            this.gbCustomTime.Name = "gbCustomTime";
            this.gbCustomTime.TabStop = false;
            // 
            // dtCustom
            // 
            resources.ApplyResources(this.dtCustom, "dtCustom");
            this.dtCustom.Checked = false;
            this.dtCustom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtCustom.Name = "dtCustom";
            this.dtCustom.ShowUpDown = true;
            // 
            // rbNow
            // 
            resources.ApplyResources(this.rbNow, "rbNow");
            this.rbNow.Checked = true;
            this.rbNow.Name = "rbNow";
            this.rbNow.TabStop = true;
            this.rbNow.UseVisualStyleBackColor = true;
            // 
            // rbCustom
            // 
            resources.ApplyResources(this.rbCustom, "rbCustom");
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.UseVisualStyleBackColor = true;
            // 
            // btSetTime
            // 
            resources.ApplyResources(this.btSetTime, "btSetTime");
            this.btSetTime.Name = "btSetTime";
            this.btSetTime.UseVisualStyleBackColor = true;
            this.btSetTime.Click += new System.EventHandler(this.btSetTime_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.Name = "btClose";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // TimeCalibrationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btSetTime);
            this.Controls.Add(this.rbCustom);
            this.Controls.Add(this.rbNow);
            this.Controls.Add(this.gbCustomTime);
            this.Controls.Add(this.gbNowTime);
            this.Name = "TimeCalibrationForm";
            this.ShowIcon = false;
            this.gbNowTime.ResumeLayout(false);
            this.gbCustomTime.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbNowTime;
        private System.Windows.Forms.DateTimePicker dtNow;
        private System.Windows.Forms.GroupBox gbCustomTime;
        private System.Windows.Forms.DateTimePicker dtCustom;
        private System.Windows.Forms.RadioButton rbNow;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.Button btSetTime;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btClose;
    }
}
