/*
 * A modal dialog lets the user tick which of three data sets, keyed GNSS, PD19 and PD23, to
 * select, held as a string-to-bool dictionary. The constructor adopts the caller's dictionary or
 * builds a default one, Load copies its values into the check boxes, each box click writes its new
 * state back, and OK sets DialogResult.OK before closing. Because the dictionary is shared by
 * reference, ticks reach the caller as they happen, whichever button closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace solteRio.DataPut
{
    public class DataSelect : Form 
    {
        private IContainer components;
        private CheckBox cbxGNSSData;
        private CheckBox cbxPD19Data;
        private CheckBox cbxPD23Data;
        private Button btnOK;
        private Button btnCancel;

        public Dictionary<string, bool> Items { get; private set; }
        public DataSelect()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The ": this()" call runs InitializeComponent first, so the controls exist before Items
        /// is set; Load, which reads Items, fires only later when the form is shown.
        /// </summary>
        public DataSelect(Dictionary<string, bool> Items) : this()
        {
            // A null or empty set falls back to the three keys unticked.
            if(Items != null && Items.Count > 0)
            {
                // The caller's own dictionary is kept, so click updates land in it directly and
                // stay there even after Cancel.
                this.Items = Items;
            } else
            {
                this.Items = new Dictionary<string, bool>()
                {
                    {"GNSS",false},
                    {"PD19",false},
                    {"PD23",false}
                };
            }
        }

        private void DataSelect_Load(object sender, EventArgs e)
        {
            // A missing key reads as unticked, so passing only {"GNSS": true} ticks the GNSS box
            // and leaves the other two clear.
            cbxGNSSData.Checked = this.Items.ContainsKey("GNSS") && this.Items["GNSS"];
            if(this.Items.ContainsKey("PD19"))
            {
                cbxPD19Data.Checked = this.Items["PD19"] ? true : false;
            }
            else
            {
                cbxPD19Data.Checked = false;
            }
            if (this.Items.ContainsKey("PD23"))
            {
                cbxPD23Data.Checked = this.Items["PD23"] ? true : false;
            }
            else
            {
                cbxPD23Data.Checked = false;
            }
        }

        /// <summary>
        /// Click is raised after Checked has toggled, so Checked already holds the new state. The
        /// sender is matched by Name. The indexer adds a key that is missing.
        /// </summary>
        private void DataSelect_Click(object sender, EventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                if (cbxGNSSData.Name == checkBox.Name)
                {
                    this.Items["GNSS"] = cbxGNSSData.Checked;
                }

                if (cbxPD19Data.Name == checkBox.Name)
                {
                    if (cbxPD19Data.Checked)
                    {
                        this.Items["PD19"] = true;
                    } else
                    {
                        this.Items["PD19"] = false;
                    }
                }

                if (cbxPD23Data.Name == checkBox.Name)
                {
                    if (cbxPD23Data.Checked)
                    {
                        this.Items["PD23"] = true;
                    }
                    else
                    {
                        this.Items["PD23"] = false;
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cancel leaves DialogResult unset, and closing a modal form that way makes ShowDialog
            // return Cancel, so callers can tell the two buttons apart.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three check boxes share one Click handler, and the resource file supplies each
        /// control's text, position and size under its name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataSelect));
            this.cbxGNSSData = new CheckBox();
            this.cbxPD19Data = new CheckBox();
            this.cbxPD23Data = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // cbxGNSSData
            // 
            resources.ApplyResources(this.cbxGNSSData, "cbxGNSSData");
            this.cbxGNSSData.Name = "cbxGNSSData";
            this.cbxGNSSData.UseVisualStyleBackColor = true;
            this.cbxGNSSData.Click += new EventHandler(this.DataSelect_Click);
            // 
            // cbxPD19Data
            // 
            resources.ApplyResources(this.cbxPD19Data, "cbxPD19Data");
            this.cbxPD19Data.Name = "cbxPD19Data";
            this.cbxPD19Data.UseVisualStyleBackColor = true;
            this.cbxPD19Data.Click += new EventHandler(this.DataSelect_Click);
            // 
            // cbxPD23Data
            // 
            resources.ApplyResources(this.cbxPD23Data, "cbxPD23Data");
            this.cbxPD23Data.Name = "cbxPD23Data";
            this.cbxPD23Data.UseVisualStyleBackColor = true;
            this.cbxPD23Data.Click += new EventHandler(this.DataSelect_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // DataSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbxPD23Data);
            this.Controls.Add(this.cbxPD19Data);
            this.Controls.Add(this.cbxGNSSData);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSelect";
            this.ShowIcon = false;
            this.Load += new EventHandler(this.DataSelect_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
} 
