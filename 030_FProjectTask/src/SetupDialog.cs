/*
 * Runs a five-page setup wizard that embeds separate page forms inside tab pages: station info,
 * instrument parameters (basic and senior views), flow configuration (basic and senior views),
 * output file options and command preview. The Load handler creates the page forms and embeds them
 * through ShowForm, and each tab change re-runs CheckSelect to re-embed or refresh the page for
 * the new index. Next moves forward one page, but leaving the save-config page first gathers
 * parameters and waits on the device's U-disk file number before the command preview is built.
 * Finish reads every page in a fixed order, stops on invalid parameters or a failed save, then
 * clears summary data and raises ProjectCreateCompleted. Closing waits for any running U-disk
 * query, restores the device state and disposes the basic pages, while CloseAndDeviceConn passes
 * the senior page's close result on to the caller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Drawing;
using System.Drawing.Drawing2D;
using FDeviceConnect;
using FCollector.DataStruct;
using HCollector.FunctionClass;
using FCollector.Functions;
using System.ComponentModel;
using System.Reflection;
using FDeviceDriver;

namespace FProjectTask
{
    /// <summary>
    /// The constructor only builds controls; the page forms are created in SetupDialog_Load, so
    /// parameterSet, flowSet and the other page fields are null until Load has run.
    /// </summary>
    public class SetupDialog : Form
    {
        /// <summary>
        /// 该接口用于传递该窗口关闭情况，特别是关闭时带入的关闭返回值
        /// </summary>
        public Action<bool> CloseAndDeviceConn;

        /// <summary>
        /// Raised only after the output page reports PassOrNot true on Finish; the early-return
        /// branch of btnOk_Click raises it without setting DialogResult.
        /// </summary>
        public event Action ProjectCreateCompleted;
        FSurveyLib.FSurveyLineManager SurveyManager;
        FDeviceDriver.QuadatiaIFlow iflowDevice;
        /// <summary>
        /// Reassigned on every tab draw to the brush for the label being drawn.
        /// </summary>
        Brush brush;
        public OutPutFileOption OutPutFileOption;

        public StationInfo StationInfo;

        ParamManager.ParameterSet parameterSet;

        /// <summary>
        /// ifDevice进行驱动时呈现输出的窗口
        /// </summary>
        ADCPDeviceSerial frmDeviceConnect;

        FlowConfgPage flowSet;

        ParamManager.CommandPreView commandPreView;
        ParamManager.ParameterSetSenior parameterSetSenior;
        FlowSeniorConfgPage flowSeniorConfgPage;
        /// <summary>
        /// Blocks re-entry into Next while PrepareCommandPreviewAsync is awaited; it is cleared in
        /// that method's finally block.
        /// </summary>
        private bool isPreparingCommandPreview = false;
        /// <summary>
        /// Set when the first user close is deferred for a U-disk query, so the second Close issued
        /// by the handler skips the wait and goes straight to cleanup.
        /// </summary>
        private bool isAwaitingDeviceOnClose = false;
        /// <summary>
        /// Keeps the exact delegate last attached to the senior page's CloseAndDeviceConn, so that
        /// delegate can be detached before a new one is attached and the result is not forwarded
        /// more than once by these handlers.
        /// </summary>
        private Action<bool> parameterSetSeniorCloseHandler;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabSet;
        private System.Windows.Forms.TabPage tabStation;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TabPage tabFlow;
        private System.Windows.Forms.TabPage tabSaveConfig;
        private System.Windows.Forms.TabPage tabComPreview;
        private System.Windows.Forms.TabPage tabInstrument;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrivous;
        private System.Windows.Forms.Button btCancel;
        public System.Windows.Forms.Button btnOk;

        public SetupDialog(FSurveyLib.FSurveyLineManager surveyManager)
        {
            InitializeComponent();
            // Passed on to the StationInfo and OutPutFileOption pages when they are created.
            this.SurveyManager = surveyManager;
            this.btnPrivous.Enabled = false;
            this.MaximizeBox = false;
            // The window icon is replaced only for the RG12 type; other types keep the icon set by
            // the designer.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.RG12)
            {
                this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }

        //选择的标签改变
        private void tabSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refresh the page for the new index before the navigation buttons are updated.
            CheckSelect(tabSet.SelectedIndex);

            // Previous is off on the first page and Next is off on the last; Finish is enabled
            // only on the last page, index 4, the command preview.
            if (tabSet.SelectedIndex == 0)
            {
                btnPrivous.Enabled = false;

            }
            else
            {
                btnPrivous.Enabled = true;
            }

            if (tabSet.SelectedIndex == tabSet.TabPages.Count - 1)
            {
                btnNext.Enabled = false;

            }
            else
            {
                btnNext.Enabled = true;
            }

            if (tabSet.SelectedIndex == tabSet.TabPages.Count - 1)
            {
                btnOk.Enabled = true;
            }
            else
            {
                btnOk.Enabled = false;

            }
        }

        private void CheckSelect(int selectflag)
        {
            // Indexes follow the tab order set in InitializeComponent: 0 station, 1 instrument, 2
            // flow, 3 save config, 4 command preview.
            switch (selectflag)
            {
                case 0:
                    // 切换到测站信息
                    ShowForm(this.StationInfo, tabStation);
                    break;
                case 1:
                    // 切换到仪表设置
                    if (parameterSet != null)
                    {
                        // Detach before attaching so that repeated visits to this tab leave a
                        // single ShowParaSenior subscription.
                        parameterSet.ParaSeniorCalled -= ShowParaSenior;
                    }
                    parameterSet.ParaSeniorCalled += ShowParaSenior;
                    // ShowBasicPara hides the senior form, then TriggerParaSeniorInBackground
                    // embeds it again with fresh outer settings, and GetParam reads its values.
                    ShowBasicPara();
                    TriggerParaSeniorInBackground();
                    if (parameterSetSenior != null)
                    {
                        parameterSetSenior.GetParam();
                    }
                    break;
                case 2:
                    // 切换到流程设置
                    if (flowSet != null)
                    {
                        // Same detach-then-attach pattern as case 1, so revisits keep one
                        // ShowFlowCfgSenior handler.
                        flowSet.FlowCfgSeniorCalled -= ShowFlowCfgSenior;
                    }
                    flowSet.FlowCfgSeniorCalled += ShowFlowCfgSenior;
                    ShowBasicFlowCfg();
                    break;
                case 3:
                    // 切换到保存配置
                    if (this.OutPutFileOption != null)
                    {
                        // The existing output page and its entered values are reused; a new one is
                        // created only when the field is null.
                        ShowForm(this.OutPutFileOption, tabSaveConfig);
                    }
                    else
                    {
                        this.OutPutFileOption = new OutPutFileOption(SurveyManager);
                        ShowForm(this.OutPutFileOption, tabSaveConfig);
                    }
                    break;
                case 4:
                    // 切换到命令预览
                    ShowForm(commandPreView, tabComPreview);
                    break;
            }
        }

        /// <summary>
        /// Prepares the senior parameter page while the basic page is in use: it creates the page
        /// if needed, rewires its close handler, refreshes it from outer settings and embeds it in
        /// the instrument tab. Exceptions are reported through SendCurRunnningErrInfo instead of
        /// being thrown.
        /// </summary>
        private void TriggerParaSeniorInBackground()
        {
            try
            {
                if (parameterSetSenior == null)
                {
                    parameterSetSenior = new ParamManager.ParameterSetSenior();
                    parameterSetSenior.BasicParaCalled += ShowBasicPara;
                }

                if (parameterSetSeniorCloseHandler != null)
                {
                    parameterSetSenior.CloseAndDeviceConn -= parameterSetSeniorCloseHandler;
                }

                // An invalid result is ignored and the dialog stays open; a valid one detaches
                // this handler first, so a second valid close is not forwarded again, then passes
                // the result to CloseAndDeviceConn.
                parameterSetSeniorCloseHandler = isValid =>
                {
                    try
                    {
                        if (!isValid)
                        {
                            return;
                        }

                        parameterSetSenior.CloseAndDeviceConn -= parameterSetSeniorCloseHandler;
                        CloseAndDeviceConn?.Invoke(isValid);
                    }
                    catch (Exception ex)
                    {
                        IFlowSys.SendCurRunnningErrInfo?.Invoke(GetType().Namespace + "." + GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, ex);
                    }
                };
                parameterSetSenior.CloseAndDeviceConn += parameterSetSeniorCloseHandler;
                parameterSetSenior.UpdateOuterSetting();
                // Reading Handle forces the senior form's window handle to be created.
                _ = parameterSetSenior.Handle;

                // Calls from another thread are marshalled onto the UI thread, since ShowForm
                // changes controls.
                if (InvokeRequired)
                {
                    Invoke(new Action(() => ShowForm(parameterSetSenior, tabInstrument)));
                }
                else
                {
                    ShowForm(parameterSetSenior, tabInstrument);
                }
            }
            catch (Exception ex)
            {
                IFlowSys.SendCurRunnningErrInfo?.Invoke(GetType().Namespace + "." + GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, ex);
            }
        }

        /// <summary>
        /// Runs when the basic page asks for the senior view: same wiring as
        /// TriggerParaSeniorInBackground, plus hiding the basic page so only the senior form is
        /// visible in the tab.
        /// </summary>
        private void ShowParaSenior()
        {
            if (parameterSetSenior == null)
            {
                parameterSetSenior = new ParamManager.ParameterSetSenior();
                parameterSetSenior.BasicParaCalled += ShowBasicPara;
            }

            if (parameterSetSeniorCloseHandler != null)
            {
                parameterSetSenior.CloseAndDeviceConn -= parameterSetSeniorCloseHandler;
            }

            parameterSetSeniorCloseHandler = isValid =>
            {
                try
                {
                    if (!isValid)
                    {
                        return;
                    }

                    parameterSetSenior.CloseAndDeviceConn -= parameterSetSeniorCloseHandler;
                    CloseAndDeviceConn?.Invoke(isValid);
                }
                catch (Exception ex)
                {
                    IFlowSys.SendCurRunnningErrInfo?.Invoke(GetType().Namespace + "." + GetType().FullName + "." + MethodBase.GetCurrentMethod().Name, ex);
                }
            };
            parameterSetSenior.CloseAndDeviceConn += parameterSetSeniorCloseHandler;

            parameterSet.Hide();
            parameterSetSenior.UpdateOuterSetting();
            ShowForm(parameterSetSenior, tabInstrument);
        }
        /// <summary>
        /// Reverse switch: hides the senior page, refreshes the basic page from outer settings and
        /// shows it again; relies on parameterSetSenior having been created in Load.
        /// </summary>
        private void ShowBasicPara()
        {

            parameterSetSenior.Hide();
            parameterSet.UpdateOuterSetting();
            ShowForm(parameterSet, tabInstrument);
        }

        /// <summary>
        /// Switches the flow tab to the senior view, creating that page and its back-link on first
        /// use.
        /// </summary>
        private void ShowFlowCfgSenior()
        {
            if (flowSeniorConfgPage == null)
            {
                flowSeniorConfgPage = new FlowSeniorConfgPage();
                flowSeniorConfgPage.BasicFlowCfgCalled += ShowBasicFlowCfg;
            }

            flowSet.Hide();
            ShowForm(flowSeniorConfgPage, tabFlow);
        }

        /// <summary>
        /// Switches the flow tab back to the basic page; flowSeniorConfgPage is created in Load, so
        /// it exists here.
        /// </summary>
        private void ShowBasicFlowCfg()
        {
            flowSeniorConfgPage.Hide();
            ShowForm(flowSet, tabFlow);

        }

        /// <summary>
        /// Embeds a Form as a child control of a tab. TopLevel must be false before the Add call,
        /// because WinForms does not accept a top-level form as a child control. The form is then
        /// made borderless and docked to fill the tab.
        /// </summary>
        private void ShowForm(Form form, TabPage tab)
        {
            try
            {
                form.TopLevel = false;
                tab.Controls.Add(form);
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;

                form.Show();
            }
            catch (Exception ex)
            {
                // Builds a namespace.type.method location string for the error report.
                string nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string classNameAndMathod = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string curClassName = MethodBase.GetCurrentMethod().Name;
                string errStr = nameSpace + "." + classNameAndMathod + "." + curClassName;

                IFlowSys.SendCurRunnningErrInfo?.Invoke(errStr, ex);
            }
        }

        //窗口加载事件
        private void SetupDialog_Load(object sender, EventArgs e)
        {
            // All page forms are created here with their handlers attached. The instrument, flow,
            // save and preview pages are embedded once up front.
            tabSet.SelectedIndex = 0;
            btnOk.Enabled = false;
            StationInfo = new StationInfo(SurveyManager);
            parameterSet = new ParamManager.ParameterSet();
            parameterSetSenior = new ParamManager.ParameterSetSenior();
            ParamManager.ParameterSetSenior parasenior = parameterSetSenior;
            parasenior.BasicParaCalled += ShowBasicPara;
            // The senior page's close result is routed through HandleSeniorCloseAndDeviceConn.
            parasenior.CloseAndDeviceConn += HandleSeniorCloseAndDeviceConn;
            flowSet = new FlowConfgPage();
            flowSeniorConfgPage = new FlowSeniorConfgPage();

            FlowSeniorConfgPage flowSenior = flowSeniorConfgPage;
            flowSenior.BasicFlowCfgCalled += ShowBasicFlowCfg;
            OutPutFileOption = new OutPutFileOption(SurveyManager);
            commandPreView = new ParamManager.CommandPreView();

            ShowForm(parameterSet, tabInstrument);
            ShowForm(flowSet, tabFlow);
            ShowForm(this.OutPutFileOption, tabSaveConfig);
            ShowForm(commandPreView, tabComPreview);
            // The station page is shown explicitly because StationInfo did not exist yet when the
            // index was set to 0 above.
            CheckSelect(0);
        }

        //完成按钮
        public void btnOk_Click(object sender, EventArgs e)
        {
            // When the output page is missing, a fresh one is saved with only the senior flow
            // values gathered, and the event is raised without setting DialogResult.
            if (this.OutPutFileOption == null)
            {
                this.OutPutFileOption = new OutPutFileOption(SurveyManager);

                if (flowSeniorConfgPage != null)
                {
                    flowSeniorConfgPage.GetFlowCfgSenior();
                }

                this.OutPutFileOption.btnSave_Click(sender, e);

                if (this.OutPutFileOption.PassOrNot)
                {
                    if (ProjectCreateCompleted != null)
                    {
                        ProjectCreateCompleted();
                    }
                }
                return;
            }

            if (this.StationInfo != null)
            {
                this.StationInfo.btnNext_Click(sender, e);
            }

            if (parameterSet != null)
            {
                parameterSet.btnOK_Click(sender, e);

                // An invalid basic or senior parameter set ends Finish here and leaves the dialog
                // open; the later pages are not read.
                if (!parameterSet.IsValid)
                {
                    return;
                }

                if (!parameterSetSenior.IsValid)
                {
                    return;
                }
            }

            if (flowSet != null)
            {
                flowSet.button1_Click(sender, e);
            }

            if (commandPreView != null)
            {
                commandPreView.btnGetUserCMD_Click(sender, e);
            }

            if (flowSeniorConfgPage != null)
            {
                flowSeniorConfgPage.GetFlowCfgSenior();
            }

            if (this.OutPutFileOption != null)
            {
                this.OutPutFileOption.btnSave_Click(sender, e);
            }

            if (!this.OutPutFileOption.PassOrNot)
            {
                return;
            }

            new FCollector.Functions.CalSummary().DataClear();
            IFlowSys.LastEdgeValue = 0;

            if (ProjectCreateCompleted != null)
            {
                ProjectCreateCompleted();
            }

            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// The first user close while a U-disk query is running is cancelled: the form is disabled
        /// with a wait cursor, the query is awaited, the device state is restored and Close is
        /// called again. Because isAwaitingDeviceOnClose is now set, that second close skips this
        /// branch and reaches the cleanup below. Exceptions from the wait and the restore are
        /// swallowed so the second Close still runs.
        /// </summary>
        private async void SetupDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isAwaitingDeviceOnClose && e.CloseReason == CloseReason.UserClosing &&
                parameterSetSenior != null && parameterSetSenior.IsUDiskQueryRunning)
            {
                e.Cancel = true;
                isAwaitingDeviceOnClose = true;
                Enabled = false;
                Cursor = Cursors.WaitCursor;

                try
                {
                    await parameterSetSenior.WaitForUDiskQueryAsync();
                }
                catch
                {
                }

                try
                {
                    parameterSetSenior.RestoreDeviceState();
                }
                catch
                {
                }

                Cursor = Cursors.Default;
                Close();
                return;
            }

            try
            {
                var params1 = parameterSetSenior;
                // Runs on every close that reaches cleanup, so on the deferred path the restore
                // happens a second time.
                params1?.RestoreDeviceState();
            }
            catch
            {
            }

            if (frmDeviceConnect != null)
            {
                if (frmDeviceConnect.ADCP != null)
                {
                    frmDeviceConnect.ADCP.Close();
                    frmDeviceConnect.ADCP.Dispose();
                }
            }

            // Each basic page is closed, disposed and nulled.
            if (parameterSet != null)
            {
                parameterSet.Close();
                parameterSet.Dispose();
                parameterSet = null;
            }

            if (flowSet != null)
            {
                flowSet.Close();
                flowSet.Dispose();
                flowSet = null;
            }

            if (StationInfo != null)
            {
                StationInfo.Close();
                StationInfo.Dispose();
                StationInfo = null;
            }
        }


        /// <summary>
        /// A valid result is forwarded to CloseAndDeviceConn and the dialog stays open. An invalid
        /// result closes this dialog first, marshalled to the UI thread if needed, and then looks
        /// for a main form in this order: Owner, an open form whose type name is MainForm, the
        /// first open form. The callback is posted to that form with BeginInvoke, or called
        /// directly when no usable form is found.
        /// </summary>
        private void HandleSeniorCloseAndDeviceConn(bool isValid)
        {
            try
            {
                if (isValid)
                {
                    CloseAndDeviceConn?.Invoke(isValid); // 触发主窗体逻辑
                    return;
                }

                if (InvokeRequired)
                {
                    Invoke(new Action(Close));
                }
                else
                {
                    this.Close();        // 关闭当前窗体
                }

                Form mainForm = this.Owner;
                if (mainForm == null)
                {
                    mainForm = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name == "MainForm");
                    if (mainForm == null)
                    {
                        mainForm = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
                    }
                }

                if (mainForm != null && mainForm.IsHandleCreated && !mainForm.IsDisposed)
                {
                    // BeginInvoke queues the callback on the main form's thread instead of running
                    // it inside this close sequence.
                    mainForm.BeginInvoke(new Action(() => CloseAndDeviceConn?.Invoke(isValid)));
                }
                else
                {
                    CloseAndDeviceConn?.Invoke(isValid);
                }
            }
            catch (Exception ex)
            {
                string nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string classNameAndMathod = GetType().FullName;
                string curClassName = MethodBase.GetCurrentMethod().Name;
                string errStr = nameSpace + "." + classNameAndMathod + "." + curClassName;

                IFlowSys.SendCurRunnningErrInfo?.Invoke(errStr, ex);
            }
        }

        /// <summary>
        /// 绘制选项卡标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabSet_DrawItem(object sender, DrawItemEventArgs e)
        {
            Font tabFont;
            if (e.Index == this.tabSet.SelectedIndex)
            {
                tabFont = new Font(e.Font, FontStyle.Bold);
                brush = Brushes.Blue;
            }
            else
            {
                tabFont = e.Font;
                brush = new SolidBrush(Color.Black);
            }

            string tabName = tabSet.TabPages[e.Index].Text;
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;

            RectangleF recF = tabSet.GetTabRect(e.Index);
            e.Graphics.DrawString(tabName, tabFont, brush, recF, stringFormat);
        }


        /// <summary>
        /// Leaving the save-config page (index 3) goes through PrepareCommandPreviewAsync and
        /// advances only if that returns true; other pages advance at once, and
        /// SelectedIndexChanged then updates the buttons.
        /// </summary>
        private async void btnNext_Click(object sender, EventArgs e)
        {
            if (isPreparingCommandPreview)
            {
                return;
            }

            if (tabSet.SelectedIndex == 3)
            {
                if (await PrepareCommandPreviewAsync())
                {
                    // Raises SelectedIndexChanged, which shows the preview page and enables
                    // Finish.
                    tabSet.SelectedIndex += 1;
                }

                return;
            }

            tabSet.SelectedIndex += 1;
        }

        /// <summary>
        /// Disables all navigation, pulls the senior parameter and flow values, awaits
        /// EnsureUDiskFileNumberReadyAsync(1, 5000), then builds the leading command. Any exception
        /// is reported and the method returns false, so Next does not advance.
        /// </summary>
        private async Task<bool> PrepareCommandPreviewAsync()
        {
            isPreparingCommandPreview = true;
            try
            {
                btnNext.Enabled = false;
                btnPrivous.Enabled = false;
                btnOk.Enabled = false;

                parameterSetSenior.GetParam();
                flowSeniorConfgPage.GetFlowCfgSenior();

                await parameterSetSenior.EnsureUDiskFileNumberReadyAsync(1, 5000);

                commandPreView.GetLeadingCommand();

                return true;
            }
            catch (Exception ex)
            {
                string nameSpace = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string classNameAndMathod = GetType().FullName;
                string curClassName = MethodBase.GetCurrentMethod().Name;
                string errStr = nameSpace + "." + classNameAndMathod + "." + curClassName;

                IFlowSys.SendCurRunnningErrInfo?.Invoke(errStr, ex);
                return false;
            }
            finally
            {
                isPreparingCommandPreview = false;

                // The index is still 3 here, because the caller advances only after this method
                // returns; the buttons are recomputed by the same rules as in
                // SelectedIndexChanged.
                CheckSelect(tabSet.SelectedIndex);
                btnPrivous.Enabled = tabSet.SelectedIndex != 0;
                btnNext.Enabled = tabSet.SelectedIndex != tabSet.TabPages.Count - 1;
                btnOk.Enabled = tabSet.SelectedIndex == tabSet.TabPages.Count - 1;
            }
        }

        private void btnPrivous_Click(object sender, EventArgs e)
        {
            // On the first page Previous does nothing.
            if (tabSet.SelectedIndex != 0)
            {
                tabSet.SelectedIndex = tabSet.SelectedIndex - 1;
            }
        }

        //窗口关闭按钮
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Goes through FormClosing, so a running U-disk query delays this close in the same
            // way as the window's close box.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the basic pages are closed and disposed
            // in FormClosing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The tab pages are added in the order that the CheckSelect indexes rely
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupDialog));
            this.tabSet = new System.Windows.Forms.TabControl();
            this.tabStation = new System.Windows.Forms.TabPage();
            this.tabInstrument = new System.Windows.Forms.TabPage();
            this.tabFlow = new System.Windows.Forms.TabPage();
            this.tabSaveConfig = new System.Windows.Forms.TabPage();
            this.tabComPreview = new System.Windows.Forms.TabPage();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrivous = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.tabSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSet
            // 
            resources.ApplyResources(this.tabSet, "tabSet");
            this.tabSet.Controls.Add(this.tabStation);
            this.tabSet.Controls.Add(this.tabInstrument);
            this.tabSet.Controls.Add(this.tabFlow);
            this.tabSet.Controls.Add(this.tabSaveConfig);
            this.tabSet.Controls.Add(this.tabComPreview);
            this.tabSet.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabSet.ImageList = this.imageList1;
            this.tabSet.Multiline = true;
            this.tabSet.Name = "tabSet";
            this.tabSet.SelectedIndex = 0;
            this.tabSet.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabSet.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabSet_DrawItem);
            this.tabSet.SelectedIndexChanged += new System.EventHandler(this.tabSet_SelectedIndexChanged);
            // 
            // tabStation
            // 
            this.tabStation.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tabStation, "tabStation");
            this.tabStation.Name = "tabStation";
            // 
            // tabInstrument
            // 
            this.tabInstrument.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabInstrument, "tabInstrument");
            this.tabInstrument.Name = "tabInstrument";
            // 
            // tabFlow
            // 
            resources.ApplyResources(this.tabFlow, "tabFlow");
            this.tabFlow.Name = "tabFlow";
            this.tabFlow.UseVisualStyleBackColor = true;
            // 
            // tabSaveConfig
            // 
            resources.ApplyResources(this.tabSaveConfig, "tabSaveConfig");
            this.tabSaveConfig.Name = "tabSaveConfig";
            this.tabSaveConfig.UseVisualStyleBackColor = true;
            // 
            // tabComPreview
            // 
            resources.ApplyResources(this.tabComPreview, "tabComPreview");
            this.tabComPreview.Name = "tabComPreview";
            this.tabComPreview.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "tab.png");
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrivous
            // 
            resources.ApplyResources(this.btnPrivous, "btnPrivous");
            this.btnPrivous.Name = "btnPrivous";
            this.btnPrivous.UseVisualStyleBackColor = true;
            this.btnPrivous.Click += new System.EventHandler(this.btnPrivous_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.Tag = "";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // SetupDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btnPrivous);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabSet);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetupDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupDialog_FormClosing);
            this.Load += new System.EventHandler(this.SetupDialog_Load);
            this.tabSet.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
