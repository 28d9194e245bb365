/*
 * Shows one of two child forms inside a single settings window and switches between them with two
 * buttons. On load it creates both child forms once and embeds the update form. Each button click
 * then re-embeds the matching form in gbShow as a docked, non-top-level control and recolours the
 * buttons to mark the active one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solviRio.SystemSet
{
    public class SoftwareSetForm : Form
    {
        solviRio.HelpSet.BasicSetForm basicSet;
        solviRio.HelpSet.SoftwareUpdateForm updateForm;
        private  IContainer components;
        private GroupBox groupBox1;
        private GroupBox gbShow;
        private Button btSet;
        private Button btSoftware;

        public SoftwareSetForm()
        {
            InitializeComponent();
        }

        private void SoftwareSetForm_Load(object sender, EventArgs e)
        {
            basicSet = new solviRio.HelpSet.BasicSetForm();
            updateForm = new solviRio.HelpSet.SoftwareUpdateForm();
            ShowForm(updateForm);
            btSet.BackColor = Color.LightGray;
        }

        /// <summary>
        /// Clearing gbShow detaches the previously shown form without disposing it, so that form
        /// can be shown again later. TopLevel must be false before a Form can be added to another
        /// control, otherwise WinForms throws an exception.
        /// </summary>
        private void ShowForm(Form form)
        {
            this.btSet.BackColor = Control.DefaultBackColor;
            this.btSoftware.BackColor = Control.DefaultBackColor;
            gbShow.Controls.Clear();
            form.TopLevel = false;
            form.Dock = DockStyle.Fill;
            this.gbShow.Controls.Add(form);
            form.Show();
        }

        private void btSet_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button != null && button.Name == this.btSet.Name)
            {
                // ShowForm resets both buttons to the default colour, so the highlight has to be
                // applied after this call.
                this.ShowForm(basicSet);
                this.btSet.BackColor = Color.LightGray;
                this.btSoftware.BackColor = Color.White;
                return;
            }
        }

        private void btSoftware_Click(object sender, EventArgs e)
        {
            if ((sender as Button).Name == this.btSoftware.Name)
            {
                this.ShowForm(updateForm);
                this.btSoftware.BackColor = Color.LightGray;
                this.btSet.BackColor = Color.White;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
          
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SoftwareSetForm));
            this.groupBox1 = new GroupBox();
            this.btSoftware = new Button();
            this.btSet = new Button();
            this.gbShow = new GroupBox();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.btSoftware);
            this.groupBox1.Controls.Add(this.btSet);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.btSoftware.BackColor = SystemColors.ButtonHighlight;
            this.btSoftware.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btSoftware, "btSoftware");
            this.btSoftware.Name = "btSoftware";
            this.btSoftware.UseVisualStyleBackColor = false;
            this.btSoftware.Click += new EventHandler(this.btSoftware_Click);
            this.btSet.BackColor = SystemColors.ButtonHighlight;
            this.btSet.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btSet, "btSet");
            this.btSet.Name = "btSet";
            this.btSet.UseVisualStyleBackColor = false;
            this.btSet.Click += new EventHandler(this.btSet_Click);
            resources.ApplyResources(this.gbShow, "gbShow");
            this.gbShow.Name = "gbShow";
            this.gbShow.TabStop = false;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = SystemColors.ControlLightLight;
            base.Controls.Add(this.gbShow);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "SoftwareSetForm";
            base.Load += new EventHandler(this.SoftwareSetForm_Load);
            this.groupBox1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
