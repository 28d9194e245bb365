/*
 * Hosts a docking panel in which a survey main form is the central document, with a status window
 * docked to its right and a yaw window below it; alert and camera preview windows are added later
 * when the main form hands them over through SendDockForm. Window arrangements are saved to and
 * restored from XML layout files through a LayoutPersistor, whose ContentFromPersist registry maps
 * type-name strings to live window instances so that a layout restore can find them. Events raised
 * by the main form drive every layout operation (save, reset, switch, reload) and push survey, yaw
 * and dongle data into the docked windows. When the container closes it saves the layout to the
 * default file, closes the main form, and stops closing if that form cancelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO;

using System.Xml.Serialization;

using HCollector.DataSturct;
using HCollector.FunctionClass;

using WeifenLuo.WinFormsUI.Docking;
using WindowsAPI;
using SingleSurvey.DataStruct;

namespace SingleSurvey
{
    public class FormContainer : Form
    {        
        #region Attribute

        /// <summary>
        /// The main document window; every layout operation is triggered by its events, and it is
        /// also the fallback content returned by GetContentFromPersistString.
        /// </summary>
        private SurveyMainForm surveyForm = null;
        private SingleSurvey.Controls.YawForm yawForm = null;
        private SingleSurvey.Controls.StatusInfo statusForm = null;
        /// <summary>
        /// Stays null until SendDockForm receives an alert window, which is why CloseOtherForm
        /// checks for null before closing.
        /// </summary>
        private SingleSurvey.Controls.AlertInfo alertForm = null;
        private HCameraFuction.Preview preForm = null;

        /// <summary>
        /// Holds the current display configuration, the layout file paths, the IsSaveLayout flag
        /// and the ContentFromPersist registry used when a layout is restored.
        /// </summary>
        private LayoutPersistor layoutPersistor = new LayoutPersistor();

        /// <summary>
        /// Path of the layout file in use; it is reassigned by the constructor,
        /// SurveyForm_LayoutChange, SurveyForm_SaveLayoutFile and OnClosing, and
        /// SurveyForm_LayoutShowAsXML reloads from whatever path was set last.
        /// </summary>
        private string configFile;

        //布局恢复函数
        private DeserializeDockContent deserializeDockContent;

        /// <summary>
        /// Set by surveyForm_FormClosing when the main form's close is cancelled; OnClosing reads
        /// it right after calling surveyForm.Close() and then clears it.
        /// </summary>
        private bool IsCancel = false;

        private System.ComponentModel.IContainer components = null;

        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;

        #endregion

        #region Construct

        /// <summary>
        /// Constructor
        /// </summary>
        public FormContainer()
        {  
            InitializeComponent();

            // Replaces the Inherit mode that InitializeComponent just assigned, so the container
            // scales by DPI.
            AutoScaleMode = AutoScaleMode.Dpi;

            dockPanel.DocumentStyle = DocumentStyle.DockingMdi;

            // The persistor takes its current layout name from the shared display configuration,
            // and each change to that name is written out through
            // HiMaxSys.CurrentDisplayConfig.SaveParam().
            layoutPersistor.CurDisplay = HiMaxSys.CurrentDisplayConfig;

            // LoadFromXml calls this delegate once for each persist string stored in a layout file
            // to get the window instance to dock.
            deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);

            // Suspending here and resuming at the end means the panel lays out once, after all
            // windows have been created and docked.
            dockPanel.SuspendLayout(true);

            configFile = layoutPersistor.GetCurrentLayoutFilePath();
            // The main form gets showAsCode false when the current layout file exists and true
            // when it does not. When the file is missing, the stored layout name is also reset to
            // the default and saved, so later lookups use the default file.
            if (File.Exists(configFile))
            {
                FormInitialize(false);
            }
            else
            {
                if (layoutPersistor.CurDisplay.CurrentLayoutName != LayoutPersistor.DefaultFilename)
                {
                    layoutPersistor.CurDisplay.CurrentLayoutName = LayoutPersistor.DefaultFilename;
                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                }

                FormInitialize(true);
            }

            dockPanel.ResumeLayout(true, true);
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void FormInitialize(bool showAsCode)
        {
            // This nests inside the constructor's suspend; the matching ResumeLayout comes after
            // the yaw window is docked.
            dockPanel.SuspendLayout(true);

            //主窗体
            surveyForm = new SurveyMainForm(showAsCode);
            surveyForm.Bounds = new Rectangle(200, 100, 515, 450);
            surveyForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            surveyForm.TopLevel = false;
            surveyForm.ShowIcon = false;

            surveyForm.SurveyEvent += new SurveyMainForm.SurveyEventHandler(surveyForm_SurveyEvent);
            surveyForm.YawEvent += new SurveyMainForm.YawEventHandler(surveyForm_YawEvent);
            surveyForm.DogEvent += new SurveyMainForm.DogEventHandler(surveyForm_DogEvent);
            surveyForm.LayoutSave += new Action<string>(SurveyForm_SaveLayoutFile);
            surveyForm.LayoutReset += new Action(SurveyForm_ResetLayout);
            surveyForm.LayoutChange += new Action<string>(SurveyForm_LayoutChange);
            surveyForm.LayoutShowAsXML += new SurveyMainForm.LayoutShowAsXMLEventHandler(SurveyForm_LayoutShowAsXML);

            // The main window cannot be closed from its tab, because the status and yaw windows
            // are docked relative to its pane.
            surveyForm.CloseButton = false;
            surveyForm.CloseButtonVisible = false;

            // Must be shown before the status and yaw windows, since they dock against
            // surveyForm.Pane, which exists only after this call.
            surveyForm.Show(dockPanel, DockState.Document);

            //状态窗体------------------------------------------------
            statusForm = new Controls.StatusInfo();
            // The status window is wider only for a Chinese UI on a product other than
            // HiStar2010Plus. For example, an en-US culture gives a width of 450, and zh-CN on
            // another product type gives 650.
            if (Thread.CurrentThread.CurrentUICulture.Name != "zh-CN" || HiMaxSys.SoftwareType == HiMaxType.HiStar2010Plus)
                statusForm.Bounds = new Rectangle(200, 100, 450, 490);
            else
                statusForm.Bounds = new Rectangle(200, 100, 650, 490);

            statusForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            statusForm.TopLevel = false;
            statusForm.ShowIcon = false;
            statusForm.CloseButton = false;
            statusForm.CloseButtonVisible = false;

            // Docks to the right of the main form's pane and takes a quarter of its space.
            statusForm.Show(surveyForm.Pane, DockAlignment.Right, 0.25);

            // Removing before adding makes the type-name key point to this new instance rather
            // than clash with an entry registered earlier. The key is the type's full name, which
            // matches the default persist string that DockContent writes into the layout XML.
            if (layoutPersistor.ContentFromPersist.ContainsKey(typeof(SingleSurvey.Controls.StatusInfo).ToString()))
                layoutPersistor.ContentFromPersist.Remove(typeof(SingleSurvey.Controls.StatusInfo).ToString());
            layoutPersistor.ContentFromPersist.Add(typeof(SingleSurvey.Controls.StatusInfo).ToString(), statusForm);

            //yaw窗体--------------------------------------------------
            yawForm = new Controls.YawForm();
            yawForm.Bounds = new Rectangle(200, 100, 800, 100);
            yawForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            yawForm.TopLevel = false;
            yawForm.ShowIcon = false;
            yawForm.CloseButton = false;
            yawForm.CloseButtonVisible = false;

            // The window is first shown in the panel and then immediately re-docked below the main
            // form, taking 15% of that pane.
            yawForm.Show(dockPanel);

            yawForm.Show(surveyForm.Pane, DockAlignment.Bottom, 0.15);

            if (layoutPersistor.ContentFromPersist.ContainsKey(typeof(SingleSurvey.Controls.YawForm).ToString()))
                layoutPersistor.ContentFromPersist.Remove(typeof(SingleSurvey.Controls.YawForm).ToString());
            layoutPersistor.ContentFromPersist.Add(typeof(SingleSurvey.Controls.YawForm).ToString(), yawForm);

            dockPanel.ResumeLayout(true, true);

            // Theme handlers are attached only now because both target windows exist at this
            // point. They are detached again in surveyForm_FormClosing.
            surveyForm.ThemeChange += new SurveyMainForm.MyOwn(yawForm.SetTheme);
            surveyForm.ThemeChange += new SurveyMainForm.MyOwn(statusForm.SetTheme);
            surveyForm.SendDockForm += new EventHandler(SurveyForm_SendDockForm);
            surveyForm.FormClosing += new FormClosingEventHandler(surveyForm_FormClosing);
            surveyForm.FormClosed += new FormClosedEventHandler(surveyForm_FormClosed);
        }

        /// <summary>
        /// 测量窗体请求发送子窗体
        /// </summary>
        private void SurveyForm_SendDockForm(object sender, EventArgs e)
        {
            // The sender must be a Form, otherwise the cast throws. Every branch below turns it
            // into a borderless-icon child window before docking.
            Form top = (Form)sender;
            top.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            top.TopLevel = false;
            top.ShowIcon = false;

            dockPanel.SuspendLayout(true);

            // Alert and preview windows are registered in ContentFromPersist so a later layout
            // restore can re-dock these same instances. Each one is shown floating at a fixed
            // rectangle with its current size.
            if (top is SingleSurvey.Controls.AlertInfo)
            {
                alertForm = (SingleSurvey.Controls.AlertInfo)top;

                if (layoutPersistor.ContentFromPersist.ContainsKey(typeof(SingleSurvey.Controls.AlertInfo).ToString()))
                    layoutPersistor.ContentFromPersist.Remove(typeof(SingleSurvey.Controls.AlertInfo).ToString());
                layoutPersistor.ContentFromPersist.Add(typeof(SingleSurvey.Controls.AlertInfo).ToString(), alertForm);

                alertForm.CloseButton = true;
                alertForm.CloseButtonVisible = true;
                alertForm.FormBorderStyle = FormBorderStyle.FixedSingle;

                alertForm.Show(dockPanel, new Rectangle(200, 100, alertForm.Size.Width, alertForm.Size.Height));

                dockPanel.ResumeLayout(true, true);
            }
            else if (top is HCameraFuction.Preview)
            {
                preForm = (HCameraFuction.Preview)top;

                if (layoutPersistor.ContentFromPersist.ContainsKey(typeof(HCameraFuction.Preview).ToString()))
                    layoutPersistor.ContentFromPersist.Remove(typeof(HCameraFuction.Preview).ToString());
                layoutPersistor.ContentFromPersist.Add(typeof(HCameraFuction.Preview).ToString(), preForm);

                preForm.CloseButton = true;
                preForm.CloseButtonVisible = true;
                preForm.FormBorderStyle = FormBorderStyle.FixedSingle;

                preForm.Show(dockPanel, new Rectangle(200, 200, preForm.Width, preForm.Height));

                dockPanel.ResumeLayout(true, true);
            }
            else if (top is DockContent)
            {
                // Any other docking window only gets a close button and a border; it is not shown
                // here.
                DockContent dt = (DockContent)top;
                dt.CloseButton = true;
                dt.CloseButtonVisible = true;
                dt.FormBorderStyle = FormBorderStyle.FixedSingle;

                dockPanel.ResumeLayout(true, true);
            }
        }

        /// <summary>
        /// 布局信息显示为XML
        /// </summary>
        private void SurveyForm_LayoutShowAsXML()
        {
            // Reloads the current layout file. If parsing fails, the default arrangement is
            // rebuilt, the bad file is deleted, and the layout name is returned to the default.
            this.dockPanel.SuspendLayout(true);

            if (File.Exists(configFile))
            {
                // Windows are detached first so that LoadFromXml can dock them again from the
                // file.
                CloseAllContents();

                try
                {
                    dockPanel.LoadFromXml(configFile, deserializeDockContent);
                }
                catch
                {
                    // The reset happens before the delete, so the windows are re-docked even if
                    // deleting the file throws.
                    SurveyForm_ResetLayout();

                    DeleteErrorLayoutFile(configFile);

                    if (layoutPersistor.CurDisplay.CurrentLayoutName != LayoutPersistor.DefaultFilename)
                    {
                        layoutPersistor.CurDisplay.CurrentLayoutName = LayoutPersistor.DefaultFilename;
                        HiMaxSys.CurrentDisplayConfig.SaveParam();
                    }
                }
            }

            dockPanel.ResumeLayout(true, true);

            // A load that does not throw but leaves no panes is treated as a corrupt file: the
            // defaults are restored, the file is deleted and the user is warned.
            if (dockPanel.Panes.Count == 0)
            {
                SurveyForm_ResetLayout();

                DeleteErrorLayoutFile(configFile);

                MessageBox.Show(Properties.Resources.StrLayoutErrorWarning);
            }
        }

        /// <summary>
        /// 删除错误的布局文件
        /// </summary>
        /// <param name="file">文件</param>
        private void DeleteErrorLayoutFile(string file)
        {
            // File.Delete does not throw when the file is already gone, so a second call after the
            // catch path is harmless.
            File.Delete(file);

            // This always points the configuration back to the default layout name and persists
            // it, so the deleted file is not looked up again.
            layoutPersistor.CurDisplay.CurrentLayoutName = LayoutPersistor.DefaultFilename;
            HiMaxSys.CurrentDisplayConfig.SaveParam();
        }

        /// <summary>
        /// 重新定义布局
        /// </summary>
        private void SurveyForm_LayoutChange(string layoutName)
        {
            // Switches to a named layout. The configuration is saved only after the XML loads
            // successfully, and a missing file falls back to the default arrangement without a
            // warning.
            this.dockPanel.SuspendLayout(true);

            CloseAllContents();

            layoutPersistor.CurDisplay.CurrentLayoutName = layoutName;

            configFile = layoutPersistor.GetCurrentLayoutFilePath();

            if (File.Exists(configFile))
            {
                try
                {
                    dockPanel.LoadFromXml(configFile, deserializeDockContent);

                    HiMaxSys.CurrentDisplayConfig.SaveParam();
                }
                catch
                {
                    DeleteErrorLayoutFile(configFile);
                    SurveyForm_ResetLayout();
                    MessageBox.Show(Properties.Resources.StrLayoutErrorWarning);
                }
            }
            else
            {
                SurveyForm_ResetLayout();
            }

            dockPanel.ResumeLayout(true, true);
        }

        /// <summary>
        /// 此处是应用程序保存和恢复窗体布局时起作用的
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            // Unregistered persist strings, including the main form's own (it is never added to
            // ContentFromPersist), resolve to surveyForm.
            DockContent result = null;
            if (layoutPersistor.ContentFromPersist.TryGetValue(persistString, out result))
                return result;

            return surveyForm;
        }

        /// <summary>
        /// 保存布局
        /// </summary>
        private void SurveyForm_SaveLayoutFile(string layoutName)
        {
            // The flag is forced on, so whether the XML is written depends only on
            // SurveyMainForm.IsSave. It also stays on, so OnClosing will later save the default
            // layout as well.
            layoutPersistor.IsSaveLayout = true;

            configFile = layoutPersistor.GetLayoutFileDir(layoutName);

            layoutPersistor.CurDisplay.CurrentLayoutName = layoutName;

            if (layoutPersistor.IsSaveLayout && SurveyMainForm.IsSave)
                dockPanel.SaveAsXml(configFile);

            // The configuration is saved even when IsSave blocked the XML write, so the name can
            // refer to a file that was never written.
            HiMaxSys.CurrentDisplayConfig.SaveParam();
        }

        /// <summary>
        /// 关闭其他窗体，展示中间的主窗体
        /// </summary>
        private void SurveyForm_ResetLayout()
        {
            // Rebuilds the arrangement from FormInitialize: floating windows are closed,
            // everything is detached, then the main form is docked, followed by status on the
            // right at 25% and yaw at the bottom at 15%.
            layoutPersistor.SetDefaultAsCurentLayout();

            dockPanel.SuspendLayout(true);

            CloseOtherForm();

            CloseAllContents();

            surveyForm.Show(dockPanel, DockState.Document);

            statusForm.Show(surveyForm.Pane, DockAlignment.Right, 0.25);

            yawForm.Show(surveyForm.Pane, DockAlignment.Bottom, 0.15);

            dockPanel.ResumeLayout(true, true);
        }

        /// <summary>
        /// 关闭其他非主窗体（如：预览窗体和警戒窗体）
        /// </summary>
        private void CloseOtherForm()
        {
            if (alertForm != null)
            {
                alertForm.Close();
            }

            if (preForm != null)
            {
                preForm.Close();
            }
        }

        /// <summary>
        /// 关闭窗体布局中所有的DockContent
        /// </summary>
        private void CloseAllContents()
        {
            // Setting DockPanel to null detaches the main form without closing it, so it can be
            // shown again later.
            if (surveyForm != null)
                surveyForm.DockPanel = null;

            // The persistor handles the registered windows, such as status, yaw, alert and
            // preview.
            layoutPersistor.CloseAllContents();
        }
        
        /// <summary>
        /// form关闭
        /// </summary>
        private void surveyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After disposing the main form, a custom window message is sent to the owner; this
            // requires Owner to be non-null.
            if (!surveyForm.IsDisposed)
                surveyForm.Dispose();

            WinAPI.SendMessage(this.Owner.Handle, 1824u, 0, 0);
        }

        /// <summary>
        /// 窗体关闭
        /// </summary>
        private void surveyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // e.Cancel is already true if a handler cancelled the close. That outcome is recorded
            // for OnClosing; otherwise every subscription made in FormInitialize is removed.
            if (e.Cancel)
            {
                IsCancel = true;
            }
            else
            {
                surveyForm.SurveyEvent -= new SurveyMainForm.SurveyEventHandler(surveyForm_SurveyEvent);
                surveyForm.YawEvent -= new SurveyMainForm.YawEventHandler(surveyForm_YawEvent);
                surveyForm.DogEvent -= new SurveyMainForm.DogEventHandler(surveyForm_DogEvent);
                surveyForm.SendDockForm -= new EventHandler(SurveyForm_SendDockForm);
                surveyForm.ThemeChange -= new SurveyMainForm.MyOwn(yawForm.SetTheme);
                surveyForm.ThemeChange -= new SurveyMainForm.MyOwn(statusForm.SetTheme);
                surveyForm.LayoutSave -= new Action<string>(SurveyForm_SaveLayoutFile);
                surveyForm.LayoutReset -= new Action(SurveyForm_ResetLayout);
                surveyForm.LayoutChange -= new Action<string>(SurveyForm_LayoutChange);
                surveyForm.LayoutShowAsXML -= new SurveyMainForm.LayoutShowAsXMLEventHandler(SurveyForm_LayoutShowAsXML);
            }
        }

        /// <summary>
        /// 狗事件
        /// </summary>
        private void surveyForm_DogEvent(bool sender)
        {
            // Forwards the dongle state flag from the main form to the status window.
            statusForm.IsDogEnable = sender;
        }

        /// <summary>
        /// 获取主窗体传递过来的信息，生成主窗体需要的数据，并发送到状态窗体显示
        /// </summary>
        private void surveyForm_SurveyEvent(SingleSurveyLib.SingleSurveyInfo sender)
        {
            // Hands the survey info object straight to the status window for display.
            statusForm.SurveyInfo = sender;
        }

        /// <summary>
        /// 获取主窗体传递过来的信息，生成主窗体需要的数据，并发送到yaw窗体显示
        /// </summary>
        private void surveyForm_YawEvent(YawData sender)
        {
            // Copies each yaw field onto the yaw window's matching property.
            yawForm.BoatHeading = sender.BoatHeading;
            yawForm.PLineHeading = sender.PLineHeading;
            yawForm.AngleOffset = sender.AngleOffset;
            yawForm.CurrentDistance = sender.CurrentDistance;
            yawForm.StartDistance = sender.StartDistance;
            yawForm.EndDistance = sender.EndDistance;
        }

        /// <summary>
        /// 当窗体关闭时释放资源
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // On close, the layout is written to the default layout file, not the named one, and
            // only when both save flags allow it.
            configFile = layoutPersistor.GetDefautLayoutFileDir();

            if (layoutPersistor.IsSaveLayout && SurveyMainForm.IsSave)
                dockPanel.SaveAsXml(configFile);

            layoutPersistor.IsSaveLayout = false;

            // Closing the main form raises its FormClosing synchronously, which sets IsCancel when
            // that close is vetoed.
            if (!surveyForm.IsDisposed)
                surveyForm.Close();

            // If the main form refused to close, the container cancels its own close too and keeps
            // the status and yaw windows open.
            if (IsCancel)
            {
                e.Cancel = true;
            }
            else
            {
                statusForm.Close();
                yawForm.Close();
            }

            IsCancel = false;

            base.OnClosing(e);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer component container exists only if components were added; the docking
            // windows are closed in OnClosing, not here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// 初始化界面组件
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormContainer));
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.SuspendLayout();
            // 
            // dockPanel
            // 
            this.dockPanel.AllowFloatOnDoubleClick = false;
            resources.ApplyResources(this.dockPanel, "dockPanel");
            this.dockPanel.DockBottomPortion = 0.15;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingMdi;
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Theme = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme();
            this.dockPanel.RightToLeftLayout = true;
            // 
            // FormContainer
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dockPanel);
            this.IsMdiContainer = true;
            this.Name = "FormContainer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
        #endregion


    }
}
