/*
 * Hosts a navigation form and a yaw form inside its own inner DockPanel. The constructor builds
 * and themes that panel. The two-argument constructor or SetContent then calls DockWindowRefresh
 * to place the navigation form as the document with the yaw form docked beneath it. Whenever this
 * window becomes hidden, the ChangeMenuView delegate is called.
 */
using Survey;
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using SingleSurvey.Controls;
using System.Drawing;
using FCollector.DataStruct;
using ResourceLibrary.Properties;

namespace FSurvey
{
    public class FormContainer : DockContent
    {
        private DockPanel dockPanel;

        /// <summary>
        /// Must be assigned before this window can be hidden, because
        /// FormContainer_DockStateChanged calls it directly.
        /// </summary>
        public MethodInvoker ChangeMenuView;

        private System.ComponentModel.IContainer components;

        public FormContainer()
        {
            InitializeComponent();

            dockPanel = new DockPanel();
            dockPanel.Name = "dockPanel";
            dockPanel.RightToLeftLayout = true;
            dockPanel.Dock = DockStyle.Fill;
            dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            dockPanel.Theme = new VS2012LightTheme();// DockPanelSuite 3 docks no content without a theme
            // In the 外业工作稿 flow mode, bottom-docked content gets 15% of the panel's height.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.外业工作稿)
            {
                dockPanel.DockBottomPortion = 0.15;
            }

            Controls.Add(dockPanel);
            // Runs after InitializeComponent, so this Dpi setting replaces the Font scaling set
            // there.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
        }
        /// <summary>
        /// The container with the navigation panel and the yaw panel docked in it.
        /// </summary>
        public FormContainer(FormNavi formnavi, YawForm yawForm) : this()
        {
            DockWindowRefresh(formnavi, yawForm);
        }

        public void SetContent(FormNavi formnavi, YawForm yawForm)
        {
            DockWindowRefresh(formnavi, yawForm);
        }

        public void DockWindowRefresh( FormNavi formnavi, YawForm yawForm)
        {
            yawForm.Bounds = new Rectangle(200, 100, 515, 450);
            // The navigation form is shown first so that its PanelPane exists. The yaw form is
            // then docked into that pane, taking its bottom 30%.
            formnavi.Show(dockPanel, DockState.Document);
            yawForm.Show(formnavi.PanelPane, DockAlignment.Bottom, 0.3);
        }

       
        private void FormContainer_Load(object sender, EventArgs e)
        {

        }
        private void FormContainer_DockStateChanged(object sender, EventArgs e)
        {
            // Because HideOnClose is set, closing only hides this window, and that also reaches
            // this branch.
            if (this.IsHidden)
            {
                ChangeMenuView();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it may be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormContainer));
            this.SuspendLayout();
            // 
            // FormContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "FormContainer";
            this.DockStateChanged += new System.EventHandler(this.FormContainer_DockStateChanged);
            this.Load += new System.EventHandler(this.FormContainer_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
