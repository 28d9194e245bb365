/*
 * A dockable status panel for data acquisition that shows ADCP sending, raw-data recording,
 * heading source and GPS quality, all read from the static iFlowAcquireStatue state. The
 * constructor builds the labels and subscribes to OnAcquireStatusChange. Each notification is
 * routed to RefreshControlStatus, and once a window handle exists it is marshalled to the UI
 * thread. When the panel becomes hidden, the ChangeMenuView delegate is called so the host can
 * update its menu.
 */
using FCollector.DataStruct;
using FSurvey.Properties;
using ResourceLibrary.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace FSurvey.Controls
{
    /// <summary>
    /// 数据采集界面的状态栏
    /// </summary>
    public class AcquireControl : DockContent
    {
        /// <summary>
        /// 委托,用于改变菜单的显示情况
        /// </summary>
        public MethodInvoker ChangeMenuView;

        private IContainer components;
        private Label lblHeading;
        private Label lblGPS;
        private Label lblEcho;
        private Label lblADCPStatus;
        private Label lblADCP;
        private Label lblEchoStatus;
        private Label lblOriData;
        private Label lblGPSStatus;
        private Label lblOriDataStatus;
        private Label lblHeadingStatus;

        /// <summary>
        /// 数据采集界面的状态栏构造函数
        /// </summary>
        public AcquireControl()
        {
            this.InitializeComponent();
            // The event is raised by code outside this control, which is why AcquireStatusChange
            // routes the refresh through Invoke instead of touching labels directly.
            iFlowAcquireStatue.OnAcquireStatusChange += new Action(this.AcquireStatusChange);
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.Iflow_Type_HYDROFLOW)
            {
                // Only the HYDROFLOW system type replaces the icon; other types keep the one
                // applied from resources in InitializeComponent.
                base.Icon = Resource.SLHydroFlow;
            }
        }

        /// <summary>
        /// 当导航状态改变的时候，显示界面状态需要改变
        /// </summary>
        private void AcquireStatusChange()
        {
            // Invoke throws before a handle exists, so in that case the labels are set directly on
            // the caller's thread and already hold current values when the panel is first shown.
            if (IsHandleCreated)
            {
                // Invoke waits until the UI thread has run the handler, so the labels are updated
                // before this call returns.
                Invoke(new EventHandler(this.RefreshControlStatusHandler));
            }
            else
            {
                this.RefreshControlStatus();
            }
        }

        /// <summary>
        /// 刷新显示控件的状态
        /// </summary>
        private void RefreshControlStatus()
        {
            // Each flag picks a text and colour pair: black while sending or recording, red
            // otherwise.
            if (iFlowAcquireStatue.ADCPStatus)
            {
                this.lblADCPStatus.Text = Resources.strSending;
                this.lblADCPStatus.ForeColor = Color.Black;
            }
            else
            {
                this.lblADCPStatus.Text = Resources.strNoSending;
                this.lblADCPStatus.ForeColor = Color.Red;
            }
            if (iFlowAcquireStatue.OriDataStatus)
            {
                this.lblOriDataStatus.Text = Resources.strRecord;
                this.lblOriDataStatus.ForeColor = Color.Black;
            }
            else
            {
                this.lblOriDataStatus.Text = Resources.strNoRecord;
                this.lblOriDataStatus.ForeColor = Color.Red;
            }
            // The heading and GPS rows are hidden entirely when their flag is off, rather than
            // showing a status.
            if (iFlowAcquireStatue.HeadingStatus)
            {
                this.lblHeading.Visible = true;
                this.lblHeadingStatus.Visible = true;
                // With ADCP data, MRUEnable or a nonzero ExternalFlag shows the outer-source text
                // and ExternalFlag 0 the inner one; e.g. MRUEnable false and ExternalFlag 2 shows
                // outer. Without ADCP data the row falls back to the inner text with no-data
                // status.
                if (iFlowAcquireStatue.ADCPStatus)
                {
                    if (IFlowSys.IFowTask.MRUEnable)
                    {
                        this.lblHeading.Text = Resources.strHeadingOuterStatus;
                    }
                    else if (IFlowSys.IFowTask.ParaSet.ExternalFlag == 0)
                    {
                        this.lblHeading.Text = Resources.strHeadingInnerStatus;
                    }
                    else
                    {
                        this.lblHeading.Text = Resources.strHeadingOuterStatus;
                    }
                    this.lblHeadingStatus.Text = Resources.strNormal;
                }
                else
                {
                    this.lblHeading.Text = Resources.strHeadingInnerStatus;
                    this.lblHeadingStatus.Text = Resources.strNoData;
                }
            }
            else
            {
                this.lblHeading.Visible = false;
                this.lblHeadingStatus.Visible = false;
            }
            if (iFlowAcquireStatue.GPSStatus)
            {
                this.lblGPS.Visible = true;
                this.lblGPSStatus.Visible = true;
                // GPS quality text appears only while the ADCP is sending and the quality string
                // is non-empty; otherwise the no-data text is shown.
                if (!iFlowAcquireStatue.ADCPStatus)
                {
                    this.lblGPSStatus.Text = Resources.strNoData;
                }
                else if (iFlowAcquireStatue.GPSQuality == "")
                {
                    this.lblGPSStatus.Text = Resources.strNoData;
                }
                else
                {
                    this.lblGPSStatus.Text = iFlowAcquireStatue.GPSQuality;
                }
            }
            else
            {
                this.lblGPS.Visible = false;
                this.lblGPSStatus.Visible = false;
            }
        }

        /// <summary>
        /// 当界面显示控件发生变更时，触发
        /// </summary>
        private void AcquireControl_DockStateChanged(object sender, EventArgs e)
        {
            // HideOnClose keeps the panel alive when closed, so closing shows up here as a hidden
            // dock state rather than disposal.
            if (base.IsHidden)
            {
                // Copying the delegate to a local keeps the null check and the call on the same
                // value.
                MethodInvoker changeMenuView = this.ChangeMenuView;
                if (changeMenuView != null)
                {
                    changeMenuView.Invoke();
                }
            }
        }

        /// <summary>
        /// 清除数据采集界面的状态栏
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 代码初始化，加载界面的显示控件
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AcquireControl));
            this.lblHeading = new Label();
            this.lblGPS = new Label();
            this.lblEcho = new Label();
            this.lblADCPStatus = new Label();
            this.lblADCP = new Label();
            this.lblEchoStatus = new Label();
            this.lblOriData = new Label();
            this.lblGPSStatus = new Label();
            this.lblOriDataStatus = new Label();
            this.lblHeadingStatus = new Label();
            base.SuspendLayout();
            resources.ApplyResources(this.lblHeading, "H20750");
            this.lblHeading.Name = "H20750";
            resources.ApplyResources(this.lblGPS, "G20774");
            this.lblGPS.Name = "G20774";
            resources.ApplyResources(this.lblEcho, "E20790");
            this.lblEcho.Name = "E20790";
            resources.ApplyResources(this.lblADCPStatus, "A20808");
            this.lblADCPStatus.ForeColor = Color.Red;
            this.lblADCPStatus.Name = "A20808";
            resources.ApplyResources(this.lblADCP, "A20838");
            this.lblADCP.Name = "A20838";
            resources.ApplyResources(this.lblEchoStatus, "E20856");
            this.lblEchoStatus.ForeColor = Color.Red;
            this.lblEchoStatus.Name = "E20856";
            resources.ApplyResources(this.lblOriData, "O20886");
            this.lblOriData.Name = "O20886";
            resources.ApplyResources(this.lblGPSStatus, "G20910");
            this.lblGPSStatus.ForeColor = SystemColors.ControlText;
            this.lblGPSStatus.Name = "G20910";
            resources.ApplyResources(this.lblOriDataStatus, "O20938");
            this.lblOriDataStatus.ForeColor = Color.Red;
            this.lblOriDataStatus.Name = "O20938";
            resources.ApplyResources(this.lblHeadingStatus, "H20974");
            this.lblHeadingStatus.ForeColor = SystemColors.ControlText;
            this.lblHeadingStatus.Name = "H20974";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            base.Controls.Add(this.lblHeadingStatus);
            base.Controls.Add(this.lblOriDataStatus);
            base.Controls.Add(this.lblOriData);
            base.Controls.Add(this.lblGPSStatus);
            base.Controls.Add(this.lblHeading);
            base.Controls.Add(this.lblGPS);
            base.Controls.Add(this.lblEchoStatus);
            base.Controls.Add(this.lblEcho);
            base.Controls.Add(this.lblADCP);
            base.Controls.Add(this.lblADCPStatus);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.HideOnClose = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AcquireControl";
            DockStateChanged += new EventHandler(this.AcquireControl_DockStateChanged);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Gives RefreshControlStatus the EventHandler signature that Invoke is called with.
        /// </summary>
        private void RefreshControlStatusHandler(object sender, EventArgs e)
        {
            this.RefreshControlStatus();
        }
    }
}
