/*
 * Hosts a PlanLineMainForm as a non-top-level child, docked to fill a dock container that covers
 * this window. Both constructors call InitializeComponent before FormInitialize, because
 * FormInitialize adds the child to the dock container. When the child closes, it is disposed and
 * the owner window is sent a message. Closing this window closes the child first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Collector;
using SurveyLib;
using WindowsAPI;

namespace PlanLine
{
    public class PlanLineFormContainer : Form
    {
        Crom.Controls.Docking.DockContainer _docker;
        Crom.Controls.Docking.DockStateSerializer _serializer;
        PlanLineMainForm planLineForm;

        bool IsCancel;
        System.ComponentModel.IContainer components;

        public PlanLineFormContainer()
        {
            InitializeComponent();
            FormInitialize();            
        }

        public PlanLineFormContainer(PlanLineMainForm planForm)
        {
            InitializeComponent();
            planLineForm = planForm;
            FormInitialize();            
        }
        void FormInitialize()
        {
            Crom.Controls.Docking.DockableFormInfo info;
            // When the parameterless constructor is used, a new form is created here, so both
            // constructors dock a form.
            if (planLineForm == null)
            {
                planLineForm = new PlanLineMainForm();
            }
            planLineForm.Bounds = new System.Drawing.Rectangle(200, 100, 500, 450);
            planLineForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            // The form must not be top-level before it can be hosted inside the dock container.
            planLineForm.TopLevel = false;
            planLineForm.ShowIcon = false;
            info = _docker.Add(planLineForm, (Crom.Controls.Docking.zAllowedDock)62, new System.Guid("BB3E9407-7A2D-4034-AA65-3AF66F5F25B8"));                                                
            _docker.DockForm(info, DockStyle.Fill, (Crom.Controls.Docking.zDockMode)1);
            planLineForm.FormClosed += new FormClosedEventHandler(planLineForm_FormClosed);
        }
        
        void planLineForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (planLineForm != null)
            {
                if (planLineForm.IsDisposed != true)
                {
                    planLineForm.Dispose();
                }
            }
            // Notifies the owner window by message once the child form has closed.
            WindowsAPI.WinAPI.SendMessage(this.Owner.Handle, 0x0720, 0, 0);
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            if (planLineForm != null)
            {
                if (planLineForm.IsDisposed != true)
                {
                    // Close raises the child's FormClosed, so the child is disposed and the owner
                    // is notified before this window finishes closing.
                    planLineForm.Close();
                }
            }
            if (IsCancel)
            {
                e.Cancel = true;
            }
            IsCancel = false;
            base.OnClosing(e);
        }
        private void PlanLineFormContainer_SizeChanged(object sender, EventArgs e)
        {
            // InitializeComponent sets no Dock or Anchor on _docker, so only this handler keeps it
            // sized to the client area.
            _docker.ClientSize = this.ClientSize;
        }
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
            _docker = new Crom.Controls.Docking.DockContainer();
            this.SuspendLayout();
            // 
            // _docker
            // 
            _docker.BackColor = Color.FromArgb(118, 118, 118);
            this._docker.Location = new System.Drawing.Point(0, 0);
            _docker.Name = "_docker";
            _docker.Size = new System.Drawing.Size(1317, 605);
            _docker.TabIndex = 0;
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1312, 600);
            this.Controls.Add(_docker);
            this.Name = "PlanLineFormContainer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.SizeChanged += new System.EventHandler(this.PlanLineFormContainer_SizeChanged);
            this.ResumeLayout(false);            
        }
    }
}
