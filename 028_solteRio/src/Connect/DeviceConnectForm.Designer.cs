using System;
using System.Windows.Forms;


namespace solteRio.Connect
{
    partial class DeviceConnectForm
    {
        private TabControl tabControl1;
        private TabPage tabHADCP;
        private TabPage tabDepth;
        private Button btOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(ToType(ResolveTypeHandle(33554468)));
            this.tabControl1 = new TabControl();
            this.tabHADCP = new TabPage();
            this.tabDepth = new TabPage();
            this.btOK = new Button();
            this.btnCancel = new Button();
            SuspendTabLayout(tabControl1);
            SuspendFormLayout(this);
            //
            // tabControl1
            //
            AddControl(GetControls(tabControl1), tabHADCP);
            AddControl(GetControls(tabControl1), tabDepth);
            ApplyResourceText(resources, tabControl1, GetResourceString(5526));
            SetControlName(tabControl1, GetResourceString(5526));
            SetSelectedIndex(tabControl1, 0);
            //
            // tabHADCP
            //
            ApplyResourceText(resources, tabHADCP, GetResourceString(5552));
            SetControlName(tabHADCP, GetResourceString(5552));
            SetTabVisualStyle(tabHADCP, true);
            //
            // tabDepth
            //
            ApplyResourceText(resources, tabDepth, GetResourceString(5572));
            SetControlName(tabDepth, GetResourceString(5572));
            SetTabVisualStyle(tabDepth, true);
            //
            // btOK
            //
            SetBackColor(btOK, GetWindowColor());
            ApplyResourceText(resources, btOK, GetResourceString(5592));
            SetControlName(btOK, GetResourceString(5592));
            SetButtonVisualStyle(btOK, false);
            AddClickHandler(btOK, new EventHandler(btnOK_Click));
            //
            // btnCancel
            //
            SetBackColor(btnCancel, GetWindowColor());
            ApplyResourceText(resources, btnCancel, GetResourceString(4998));
            SetControlName(btnCancel, GetResourceString(4998));
            SetButtonVisualStyle(btnCancel, false);
            AddClickHandler(btnCancel, new EventHandler(btnCancel_Click));
            //
            // DeviceConnect
            //
            ApplyResourceText(resources, this, GetResourceString(228));
            SetAutoScaleMode(this, AutoScaleMode.Font);
            SetBackColor(this, GetWindowColor());
            AddControl(GetChildControls(this), btnCancel);
            AddControl(GetChildControls(this), btOK);
            AddControl(GetChildControls(this), tabControl1);
            SetComponentName(this, GetResourceString(5604));
            SetShowIcon(this, false);
            AddFormClosingHandler(this, new FormClosingEventHandler(DeviceConnect_FormClosing));
            ResumeTabLayout(tabControl1, false);
            ResumeFormLayout(this, false);
        }
    }
}
