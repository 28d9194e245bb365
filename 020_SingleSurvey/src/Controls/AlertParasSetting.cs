/*
 * A settings window that edits the alarm section of HiMaxSys.CurrentDisplayConfig. On Load, Init
 * copies the stored values into the controls, and from then on each checkbox and spinner handler
 * writes its value straight back into AlarmsParam as it changes. Closing the form saves the
 * config. The speed limit is kept in a stored scale and shown in the unit picked in the combo box:
 * the stored value is divided by SpeedFactor for display and the shown value is multiplied by it
 * when stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crom.Controls.Docking;
using HCollector.DataSturct;
using FCollector.DataStruct;
namespace SingleSurvey.Controls
{
    public class AlertParasSetting : Form
    {
        /// <summary>
        /// Captured once in the constructor. Every handler writes into this object, and FormClosing
        /// saves it.
        /// </summary>
        private DisplayConfig curDisplay;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBoxRecordAlarm;
        private System.Windows.Forms.NumericUpDown numericUpDownSoundSize;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelSpeedUnit;
        private System.Windows.Forms.NumericUpDown numericUpDownSpeed;
        private System.Windows.Forms.CheckBox checkBoxSpeedAlarm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDownShallow;
        private System.Windows.Forms.CheckBox checkBoxShallowAlarm;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox comboBoxSpeed;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox1;

        public AlertParasSetting()
        {
            InitializeComponent();
            curDisplay = HiMaxSys.CurrentDisplayConfig;
        }
        private void Init()
        {
            checkBoxShallowAlarm.Checked = curDisplay.AlarmsParam .ShallowAlarm;
            numericUpDownShallow.Text = curDisplay.AlarmsParam .ShallowLimit .ToString();

            // The items pair each SpeedUnits value with its resource label, so the combo box can
            // carry the enum in ComboxItem.Data.
            ComboxItem[] list = new ComboxItem[]
            {
                new ComboxItem(SpeedUnits.MilesPerHours ,Properties.Resources.StringMS),
                new ComboxItem(SpeedUnits.KmPerHour ,Properties.Resources.StringKmh),
                 new ComboxItem(SpeedUnits.Kn,Properties.Resources.StringKn)

            };

            comboBoxSpeed .Items .AddRange(list);
            foreach (ComboxItem item in list)
            {

                // Setting SelectedItem raises comboBoxSpeed_SelectedIndexChanged, which rewrites
                // the spinner text, before the speed value below is loaded.
                if ((SpeedUnits)item.Data == curDisplay.DisplayUnits.SpeedUnit)
                {
                    comboBoxSpeed.SelectedItem = item;
                }
            }
            labelSpeedUnit.Text = SpeedUnitString(curDisplay.DisplayUnits.SpeedUnit);

              checkBoxSpeedAlarm .Checked = curDisplay.AlarmsParam .SpeedAlarm;
              // Converts the stored limit into the shown unit. For example, a stored 10 with
              // KmPerHour (factor 1000/3600 ≈ 0.2778) shows as 36.
              numericUpDownSpeed .Text = (curDisplay .AlarmsParam .SpeedLimit/SpeedFactor(curDisplay .DisplayUnits .SpeedUnit)).ToString ();

         
              checkBoxRecordAlarm.Checked = curDisplay.AlarmsParam.RecordErrorAlarm;
              numericUpDownSoundSize.Text = curDisplay.AlarmsParam.SoundSize.ToString();

        }

        /// <summary>
        /// Returns the same resource labels the combo box items use. Any unit not listed here
        /// yields an empty string.
        /// </summary>
        private string SpeedUnitString(SpeedUnits  unit )
        {
            switch (unit)
            {
                case SpeedUnits.MilesPerHours:
                    {
                        return Properties.Resources.StringMS;
                    }
                case SpeedUnits.KmPerHour:
                    {
                        return Properties.Resources.StringKmh;
                    }
                case SpeedUnits.Kn:
                    {
                        return Properties.Resources.StringKn ;
                    }

            }

            return string.Empty;
        }

        /// <summary>
        /// Multiplier from a shown speed to the stored speed. MilesPerHours is the identity, and
        /// any unit not listed here also falls back to 1.
        /// </summary>
        private double   SpeedFactor(SpeedUnits  unit )
        {
            switch (unit)
            {
                case SpeedUnits.MilesPerHours :
                    {
                        return 1;
                    }
                case SpeedUnits.KmPerHour :
                    {
                        return ( 1000/ 3600.0);
                    }
                case SpeedUnits.Kn :
                    {
                        return (1852/ 3600.0);
                    }

            }

            return 1;
        }

        private void checkBoxRecordAlarm_CheckedChanged(object sender, EventArgs e)
        {
            curDisplay.AlarmsParam.RecordErrorAlarm = checkBoxRecordAlarm.Checked;
        }

        private void checkBoxShallowAlarm_CheckedChanged(object sender, EventArgs e)
        {
            curDisplay.AlarmsParam.ShallowAlarm = checkBoxShallowAlarm.Checked;
        }

        private void checkBoxSpeedAlarm_CheckedChanged(object sender, EventArgs e)
        {
            curDisplay.AlarmsParam.SpeedAlarm = checkBoxSpeedAlarm.Checked;
        }

        private void numericUpDownShallow_ValueChanged(object sender, EventArgs e)
        {
            curDisplay.AlarmsParam.ShallowLimit = (double)numericUpDownShallow.Value;
        }

        private void numericUpDownSpeed_ValueChanged(object sender, EventArgs e)
        {
              // Stores the shown value times the factor of the current unit. For example, 36 in
              // KmPerHour stores 10.
              curDisplay.AlarmsParam .SpeedLimit = (double)numericUpDownSpeed.Value * SpeedFactor(curDisplay.DisplayUnits.SpeedUnit); 
        }

        private void numericUpDownSoundSize_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits this spinner to 0–10 with no decimals, so the int cast loses
            // nothing.
            curDisplay.AlarmsParam.SoundSize = (int)numericUpDownSoundSize.Value ;
        }

        private void AlertParasSetting_Load(object sender, EventArgs e)
        {
            Init();
        }

        /// <summary>
        /// Keeps the limit the same while the unit changes. The old value is converted to the
        /// stored scale first, then the unit is switched and the value is shown again. For example,
        /// 36 in KmPerHour gives 10, which shows as about 19.438 in Kn (factor 1852/3600 ≈ 0.5144).
        /// </summary>
        private void comboBoxSpeed_SelectedIndexChanged(object sender, EventArgs e)
        {
            double tem = (double)numericUpDownSpeed.Value * SpeedFactor(curDisplay.DisplayUnits.SpeedUnit); ;
            // This changes the display config's speed unit itself, not only this form's view.
            curDisplay.DisplayUnits.SpeedUnit = (SpeedUnits)((ComboxItem)comboBoxSpeed.SelectedItem).Data;
            labelSpeedUnit.Text = SpeedUnitString(curDisplay.DisplayUnits.SpeedUnit);

            numericUpDownSpeed.Text = (tem / SpeedFactor(curDisplay .DisplayUnits .SpeedUnit)).ToString ();
        }

        private void AlertParasSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
           // Saves on every close, whatever the reason, so handler edits are persisted even if
           // nothing else confirms them.
           HiMaxSys.CurrentDisplayConfig .SaveParam ();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The speed spinner allows 0–1000 with 3 decimals and the shallow spinner
        /// 0–1000 with 2 decimals. The form stays TopMost.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertParasSetting));
            this.checkBoxRecordAlarm = new System.Windows.Forms.CheckBox();
            this.numericUpDownSoundSize = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.labelSpeedUnit = new System.Windows.Forms.Label();
            this.numericUpDownSpeed = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSpeedAlarm = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDownShallow = new System.Windows.Forms.NumericUpDown();
            this.checkBoxShallowAlarm = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboBoxSpeed = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSoundSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShallow)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxRecordAlarm
            // 
            resources.ApplyResources(this.checkBoxRecordAlarm, "checkBoxRecordAlarm");
            this.checkBoxRecordAlarm.Name = "checkBoxRecordAlarm";
            this.checkBoxRecordAlarm.UseVisualStyleBackColor = true;
            this.checkBoxRecordAlarm.CheckedChanged += new System.EventHandler(this.checkBoxRecordAlarm_CheckedChanged);
            // 
            // numericUpDownSoundSize
            // 
            resources.ApplyResources(this.numericUpDownSoundSize, "numericUpDownSoundSize");
            this.numericUpDownSoundSize.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDownSoundSize.Name = "numericUpDownSoundSize";
            this.numericUpDownSoundSize.ValueChanged += new System.EventHandler(this.numericUpDownSoundSize_ValueChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelSpeedUnit
            // 
            resources.ApplyResources(this.labelSpeedUnit, "labelSpeedUnit");
            this.labelSpeedUnit.Name = "labelSpeedUnit";
            // 
            // numericUpDownSpeed
            // 
            resources.ApplyResources(this.numericUpDownSpeed, "numericUpDownSpeed");
            this.numericUpDownSpeed.DecimalPlaces = 3;
            this.numericUpDownSpeed.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownSpeed.Name = "numericUpDownSpeed";
            this.numericUpDownSpeed.ValueChanged += new System.EventHandler(this.numericUpDownSpeed_ValueChanged);
            // 
            // checkBoxSpeedAlarm
            // 
            resources.ApplyResources(this.checkBoxSpeedAlarm, "checkBoxSpeedAlarm");
            this.checkBoxSpeedAlarm.Name = "checkBoxSpeedAlarm";
            this.checkBoxSpeedAlarm.UseVisualStyleBackColor = true;
            this.checkBoxSpeedAlarm.CheckedChanged += new System.EventHandler(this.checkBoxSpeedAlarm_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numericUpDownShallow
            // 
            resources.ApplyResources(this.numericUpDownShallow, "numericUpDownShallow");
            this.numericUpDownShallow.DecimalPlaces = 2;
            this.numericUpDownShallow.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownShallow.Name = "numericUpDownShallow";
            this.numericUpDownShallow.ValueChanged += new System.EventHandler(this.numericUpDownShallow_ValueChanged);
            // 
            // checkBoxShallowAlarm
            // 
            resources.ApplyResources(this.checkBoxShallowAlarm, "checkBoxShallowAlarm");
            this.checkBoxShallowAlarm.Name = "checkBoxShallowAlarm";
            this.checkBoxShallowAlarm.UseVisualStyleBackColor = true;
            this.checkBoxShallowAlarm.CheckedChanged += new System.EventHandler(this.checkBoxShallowAlarm_CheckedChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.comboBoxSpeed);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // comboBoxSpeed
            // 
            resources.ApplyResources(this.comboBoxSpeed, "comboBoxSpeed");
            this.comboBoxSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeed.FormattingEnabled = true;
            this.comboBoxSpeed.Name = "comboBoxSpeed";
            this.comboBoxSpeed.SelectedIndexChanged += new System.EventHandler(this.comboBoxSpeed_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkBoxRecordAlarm);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericUpDownSoundSize);
            this.groupBox1.Controls.Add(this.labelSpeedUnit);
            this.groupBox1.Controls.Add(this.checkBoxShallowAlarm);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.numericUpDownShallow);
            this.groupBox1.Controls.Add(this.checkBoxSpeedAlarm);
            this.groupBox1.Controls.Add(this.numericUpDownSpeed);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // AlertParasSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "AlertParasSetting";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AlertParasSetting_FormClosing);
            this.Load += new System.EventHandler(this.AlertParasSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSoundSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShallow)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
