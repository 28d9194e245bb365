/*
 * Borderless form for picking a baud rate from a fixed list and for ticking whether that rate
 * should be sent. Control event handlers keep the public fields IsSend and BaudrateCMD in step
 * with the controls, so a caller reads those fields after the user has made a choice. Once
 * construction finishes, BaudrateCMD is "80" followed by the eight-character code that IsBaudRate
 * picks for the combo box text.
 */
using FDeviceConnect.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FDeviceConnect.CommSetting
{
    public class BaudrateSet : Form
    {
        /// <summary>
        /// Mirrors the check box state. It stays false until the user toggles the box.
        /// </summary>
        public bool IsSend;
        public string BaudrateCMD;
        private string[] RateList;
        private IContainer components;
        private CheckBox cbxIsSend;
        private ComboBox cmbBaudrate;

        public BaudrateSet()
        {
            IsSend = false;
            BaudrateCMD = "";
            // The order matters: index 7 is "57600", the rate selected by default.
            RateList = new string[]
            {
                "2400",
                "4800",
                "9600",
                "14400",
                "19200",
                "28800",
                "38400",
                "57600"
            };
            // InitializeComponent has to run first because it creates cmbBaudrate.
            InitializeComponent();
            InitBaudrateValue();
        }

        private void InitBaudrateValue()
        {
            this.cmbBaudrate.BeginUpdate();
            this.cmbBaudrate.Items.Clear();
            this.cmbBaudrate.Items.AddRange(this.RateList);
            this.cmbBaudrate.EndUpdate();
            // Selecting index 7 shows "57600" and also fires the changed handler, which writes the
            // same BaudrateCMD as the next line.
            this.cmbBaudrate.SelectedIndex = 7;
            this.BaudrateCMD = "80" + this.IsBaudRate(cmbBaudrate.Text);
        }

        private void cbxBaudrate_SelectedIndexChanged(object sender, EventArgs e) => this.BaudrateCMD = "80" + this.IsBaudRate(cmbBaudrate.Text);

        private void cbxIsSend_CheckStateChanged(object sender, EventArgs e) => this.IsSend = this.cbxIsSend.Checked;

        /// <summary>
        /// Matches the exact rate text. Any text not listed falls through to the default code.
        /// </summary>
        private string IsBaudRate(string baudRate)
        {
            string code;
            code = "";
            switch (baudRate)
            {
                case "2400":
                    code = "11000000";
                    break;
                case "4800":
                    code = "10000000";
                    break;
                case "9600":
                    code = "01000000";
                    break;
                case "14400":
                    code = "00000000";
                    break;
                case "19200":
                    code = "00100000";
                    break;
                case "28800":
                    code = "10100000";
                    break;
                case "38400":
                    code = "01100000";
                    break;
                case "57600":
                    code = "11000000";
                    break;
                default:
                    code = "11000000";
                    break;
            }
            return code;
        }

        /// <summary>
        /// Marks every key press as handled, so typed keys don't change the combo box text.
        /// </summary>
        private void Combox_KeyPress(object sender, KeyPressEventArgs e) => e.Handled = true;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BaudrateSet));
            this.cbxIsSend = new CheckBox();
            this.cmbBaudrate = new ComboBox();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(cbxIsSend, "cbxIsSend");
            this.cbxIsSend.Name = "cbxIsSend";
            this.cbxIsSend.UseVisualStyleBackColor = true;
            this.cbxIsSend.CheckStateChanged += new EventHandler(this.cbxIsSend_CheckStateChanged);
            componentResourceManager.ApplyResources(cmbBaudrate, "cmbBaudrate");
            this.cmbBaudrate.FormattingEnabled = true;
            this.cmbBaudrate.Name = "cmbBaudrate";
            this.cmbBaudrate.SelectedIndexChanged += new EventHandler(this.cbxBaudrate_SelectedIndexChanged);
            this.cmbBaudrate.KeyPress += new KeyPressEventHandler(this.Combox_KeyPress);
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(cmbBaudrate);
            this.Controls.Add(cbxIsSend);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = nameof(BaudrateSet);
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
