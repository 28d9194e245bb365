/*
 * Runs a settings dialog for the current survey line. A tree on the left picks one of several
 * settings sub-forms, and that sub-form is embedded in panel1 in place of the previous one.
 * EnableFlag, set by the caller before the form loads, decides whether the pages are editable and
 * which buttons show. Apply and apply-all run each page's own btOK_Click and copy the line's
 * BackPara into the global task. They then mark the survey as calculating and show a SwitchForm
 * modally until a background thread posts a close of it and of this dialog. During playback, each
 * action first asks for confirmation and raises StopAutoPalying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FCollector.Functions;
using FCollector.DataStruct;
using FSurveyLib;
using ResourceLibrary;

namespace FProjectTask
{
    public class Configuration : Form
    {
        /// <summary>
        /// Raised only after the user confirms the playback reminder in apply, default or
        /// apply-all, and before any setting is changed; subscribers are expected to stop playback.
        /// </summary>
        public event Action StopAutoPalying;
        /// <summary>
        /// Must be set before the form loads, because Configuration_Load passes it to every
        /// sub-form constructor and uses it to pick the buttons; 0 means read-only, any other value
        /// means editable.
        /// </summary>
        public int EnableFlag;
        FSurveyLineManager SurveyManager;
        ParamManager.CommandPreView commandPreview;
        ParamManager.SystemSet systemSet;
        ParamManager.CoefficientSet coefficientSet;
        ParamManager.EdgeSet edgeSet;
        ParamManager.FlowSet flowSet;
        ParamManager.ScreenSet screenSet;
        ParamManager.ThresholdSet threshlodSet;
        OutPutFileOption outputFile;
        /// <summary>
        /// The most recent background thread started by apply, default or apply-all; FormClosing
        /// aborts it when it is not null.
        /// </summary>
        Thread thread;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView treeView1;
        public System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.ProgressBar pbDeal;
        public System.Windows.Forms.Button btApply;
        private System.Windows.Forms.Button btDefault;
        private System.Windows.Forms.Button btnallapply;
        /// <summary>
        /// Pages are told apart only by their node text, which NodeMouseClick compares with the
        /// same resource strings, so these strings must stay distinct. The coefficient page is only
        /// listed in developer mode.
        /// </summary>
        public Configuration(FSurveyLineManager surveyManager)
        {
            InitializeComponent();
            this.SurveyManager = surveyManager;
            treeView1.Font = new System.Drawing.Font(Properties.Resources.strMicrosoftYaHei, 13, GraphicsUnit.Pixel);
            treeView1.Nodes.Add(Properties.Resources.strProperty);
            treeView1.Nodes[0].Nodes.Add(Properties.Resources.strCommand);
            treeView1.Nodes[0].Nodes.Add(Properties.Resources.strParamSet);
            treeView1.Nodes[0].Nodes.Add(Properties.Resources.strEdgeSet);
            treeView1.Nodes[0].Nodes.Add(Properties.Resources.strFlowSet);
            treeView1.Nodes[0].Nodes.Add(Properties.Resources.strScreenSet);
            treeView1.Nodes[0].Nodes.Add(Properties.Resources.strThreshlodSet);
            if (iFlowWareSetting.DeveloperMode)
            {
                treeView1.Nodes[0].Nodes.Add(Properties.Resources.strCoefficientSet);
            }
            treeView1.ExpandAll();
            // Title and icon are replaced only for the Coherent type; other types keep the values
            // applied from the designer resources.
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.Coherent)
            {
                this.Text = Properties.Resources.strConfigurationTitle;
                this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Configuration));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btOK = new System.Windows.Forms.Button();
            this.btApply = new System.Windows.Forms.Button();
            this.pbDeal = new System.Windows.Forms.ProgressBar();
            this.btDefault = new System.Windows.Forms.Button();
            this.btnallapply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btApply
            // 
            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.Name = "btApply";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // pbDeal
            // 
            resources.ApplyResources(this.pbDeal, "pbDeal");
            this.pbDeal.Name = "pbDeal";
            // 
            // btDefault
            // 
            resources.ApplyResources(this.btDefault, "btDefault");
            this.btDefault.Name = "btDefault";
            this.btDefault.UseVisualStyleBackColor = true;
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // btnallapply
            // 
            resources.ApplyResources(this.btnallapply, "btnallapply");
            this.btnallapply.Name = "btnallapply";
            this.btnallapply.UseVisualStyleBackColor = true;
            this.btnallapply.Click += new System.EventHandler(this.btnallapply_Click);
            // 
            // Configuration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnallapply);
            this.Controls.Add(this.btDefault);
            this.Controls.Add(this.pbDeal);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Configuration_FormClosing);
            this.Load += new System.EventHandler(this.Configuration_Load);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Turns a top-level form into a child control that fills panel1. Controls.Clear only
        /// detaches the previous page without disposing it, so the same instances can be re-added
        /// later with their edits intact.
        /// </summary>
        private void ReplaceForm(Form fm)
        {
            fm.TopLevel = false;
            fm.FormBorderStyle = FormBorderStyle.None;
            fm.Dock = DockStyle.Fill;
            fm.StartPosition = FormStartPosition.CenterParent;
            panel1.Controls.Clear();
            panel1.Controls.Add(fm);
        }

        /// <summary>
        /// Every sub-form is created once here, so edits made on one page survive switching to
        /// another page until Apply reads them. The coefficient page gets the current line instead
        /// of the whole manager.
        /// </summary>
        private void Configuration_Load(object sender, EventArgs e)
        {
            commandPreview = new ParamManager.CommandPreView();
            systemSet = new ParamManager.SystemSet(SurveyManager, EnableFlag);
            coefficientSet = new ParamManager.CoefficientSet(SurveyManager.CurrentLine, EnableFlag);
            edgeSet = new ParamManager.EdgeSet(SurveyManager, EnableFlag);
            flowSet = new ParamManager.FlowSet(SurveyManager, EnableFlag);
            screenSet = new ParamManager.ScreenSet(SurveyManager, EnableFlag);
            threshlodSet = new ParamManager.ThresholdSet(SurveyManager, EnableFlag);
            outputFile = new OutPutFileOption(SurveyManager);
            // In read-only mode only OK stays visible, and OK just closes the dialog; default,
            // apply and apply-all are hidden and disabled.
            if (EnableFlag == 0)
            {
                btDefault.Visible = false;
                btDefault.Enabled = false;
                btOK.Visible = true;
                btOK.Enabled = true;
                btApply.Visible = false;
                pbDeal.Visible = false;
                btnallapply.Enabled = false;
                btnallapply.Visible = false;
            }
            else
            {
                btDefault.Visible = true;
                btDefault.Enabled = true;
                btOK.Visible = true;
                btOK.Enabled = true;
                btApply.Visible = true;
                pbDeal.Visible = false;
                btnallapply.Enabled = true;
                btnallapply.Visible = true;
            }
            // Finds the command node anywhere in the tree, selects it and shows the command
            // preview as the first page; the return stops at the first match. The preview's own
            // default and edit buttons are hidden in both modes.
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                for (int j = 0; j < treeView1.Nodes[i].Nodes.Count; j++)
                {
                    if (treeView1.Nodes[i].Nodes[j].Text == Properties.Resources.strCommand)
                    {
                        treeView1.SelectedNode = treeView1.Nodes[i].Nodes[j];
                        treeView1.Focus();
                        commandPreview.btnDefault.Visible = false;
                        commandPreview.btnEditOrSave.Visible = false;
                        if (EnableFlag == 0)
                            commandPreview.EnableSet(false);
                        else
                            commandPreview.EnableSet(true);
                        this.ReplaceForm(commandPreview);
                        commandPreview.Show();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// A node whose text matches no page, such as the root, leaves the current page in the
        /// panel, but that page still passes through the enable loop below.
        /// </summary>
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            treeView1.SelectedNode = e.Node;
            string nodeText = treeView1.SelectedNode.Text;
            if (nodeText == Properties.Resources.strCommand)
            {
                this.ReplaceForm(commandPreview);
                commandPreview.btnDefault.Visible = false;
                commandPreview.btnEditOrSave.Visible = false;
                commandPreview.Show();
            }
            else if (nodeText == Properties.Resources.strParamSet)
            {
                this.ReplaceForm(systemSet);
                systemSet.Show();
            }
            else if (nodeText == Properties.Resources.strEdgeSet)
            {
                this.ReplaceForm(edgeSet);
                edgeSet.IsManual = true;
                edgeSet.Show();
            }
            else if (nodeText == Properties.Resources.strFlowSet)
            {
                this.ReplaceForm(flowSet);
                flowSet.Show();
            }
            else if (nodeText == Properties.Resources.strScreenSet)
            {
                this.ReplaceForm(screenSet);
                screenSet.Show();
            }
            else if (nodeText == Properties.Resources.strThreshlodSet)
            {
                this.ReplaceForm(threshlodSet);
                threshlodSet.Show();
            }
            else if (nodeText == Properties.Resources.strCoefficientSet)
            {
                this.ReplaceForm(coefficientSet);
                coefficientSet.Show();
            }
            else if (nodeText == Properties.Resources.strRecord)
            {
                this.ReplaceForm(outputFile);
                outputFile.Show();
            }

            // After ReplaceForm the panel normally holds a single page. The command and
            // coefficient pages are toggled through their own EnableSet; every other page has its
            // whole Enabled property set from EnableFlag.
            foreach (Control c in this.panel1.Controls)
            {
                if (EnableFlag == 0)
                {
                    if (nodeText == Properties.Resources.strCommand)
                        commandPreview.EnableSet(false);
                    else if (nodeText == Properties.Resources.strCoefficientSet)
                        coefficientSet.EnableSet(false);
                    else
                        c.Enabled = false;
                }
                else
                {
                    if (nodeText == Properties.Resources.strCommand)
                        commandPreview.EnableSet(true);
                    else if (nodeText == Properties.Resources.strCoefficientSet)
                        coefficientSet.EnableSet(true);
                    else
                        c.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Closes without committing edits from the pages; only the apply buttons call the pages'
        /// btOK_Click handlers.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void btApply_Click(object sender, EventArgs e)
        {
            // If the user cancels the playback reminder, the method returns before touching any
            // setting. On OK the reminder is disposed in the finally block, and then
            // StopAutoPalying is raised.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.playing)
            {
                InfoReminder iFlowReminder = new InfoReminder(Properties.Resources.strPlayingBackTips);
                try
                {
                    iFlowReminder.TopMost = true;
                    if (iFlowReminder.ShowDialog() != DialogResult.OK)
                        return;
                }
                finally
                {
                    if (iFlowReminder != null) iFlowReminder.Dispose();
                }
                if (StopAutoPalying != null)
                    StopAutoPalying();
            }
            pbDeal.Visible = true;
            Form fm = new FSurvey.Controls.SwitchForm();
            btApply.Enabled = false;
            // Each page commits its edits through its own OK handler, called with this button's
            // sender and args. The BackPara clone below is taken after all six have run, so it
            // reflects whatever they wrote.
            systemSet.btOK_Click(sender, e);
            edgeSet.btOK_Click(sender, e);
            flowSet.btOK_Click(sender, e);
            screenSet.btOK_Click(sender, e);
            threshlodSet.btOK_Click(sender, e);
            coefficientSet.btOK_Click(sender, e);
            // Cloning gives the task its own ParaSet, so later edits to the line's BackPara do not
            // change the task's parameters.
            IFlowSys.IFowTask.ParaSet = (ParaSet)SurveyManager.CurrentLine.BackPara.Clone();
            IFlowSys.IFowTask.Closedloop.OptPara = new OptPara(1);
            // The task is switched to calculating with a fresh OptPara(1), and SetEdgeFlag is
            // reset to 0.
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.calculating;
            IFlowSys.SetEdgeFlag = 0;
            // The thread's only work is to post, through BeginInvoke, a close of the SwitchForm
            // and of this dialog to the UI thread. The posted call runs when the UI thread pumps
            // messages, which the modal ShowDialog below does.
            thread = new Thread(()=>
                {
                    this.BeginInvoke(new MethodInvoker(delegate { fm.Close(); this.Close(); }));
                });
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.IsBackground = true;
            thread.Start();
            fm.TopMost = true;
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.FormBorderStyle = FormBorderStyle.None;
            // Blocks this handler until the posted close runs. Closing this dialog then raises
            // FormClosing.
            fm.ShowDialog();
        }

        /// <summary>
        /// Sets the progress bar to index out of length, and when the two are equal it re-enables
        /// Apply and hides the bar. Once the handle exists, the update is marshalled synchronously
        /// with Invoke; before that, it writes the controls directly. For example, btDefault passes
        /// DataCount - 1 twice, so with 50 records Maximum and Value are both 49 and the bar hides
        /// at once.
        /// </summary>
        void UpdateProgress(int length, int index)
        {
            if (this.IsHandleCreated == true)
            {

                this.Invoke(new EventHandler(delegate(object a, EventArgs b)
                {
                    pbDeal.Visible = true;
                    pbDeal.Maximum  = length;
                    pbDeal.Value = index;
                    if (pbDeal.Value == pbDeal.Maximum)
                    {
                        btApply.Enabled = true;
                        pbDeal.Visible = false;
                    }
                }));
            }
            else
            {
                pbDeal.Maximum  = length;
                pbDeal.Value = index;
                if (pbDeal.Value == pbDeal.Maximum)
                {
                    btApply.Enabled = true;
                    pbDeal.Visible = false;
                }
            }
        }

        private void Configuration_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the background thread if one was started by any of the three actions.
            if (thread != null)
            {
                thread.Abort();
            }
            if (SurveyManager != null)
                SurveyManager.CurrentLine = this.SurveyManager.CurrentLine;
        }

        private void btDefault_Click(object sender, EventArgs e)
        {
            // Uses the same playback confirmation as Apply: cancelling returns with nothing
            // changed.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.playing)
            {
                var iFlowReminder = new InfoReminder(Properties.Resources.strPlayingBackTips);
                try
                {
                    iFlowReminder.TopMost = true;
                    if (iFlowReminder.ShowDialog() != DialogResult.OK)
                        return;
                }
                finally
                {
                    if (iFlowReminder != null) iFlowReminder.Dispose();
                }
                if (StopAutoPalying != null)
                    StopAutoPalying();
            }

            // In read-only mode, the branch points CurIflowInfo at the last record (index
            // DataCount - 1) and closes. The close is posted with BeginInvoke when this runs off
            // the UI thread.
            if (EnableFlag == 0)
            {
                SurveyManager.CurrentLine.OriFlowRecordList.CopyTo(SurveyManager.CurrentLine.iFlowRecordList.ToArray());
                UpdateProgress(SurveyManager.CurrentLine.DataCount - 1, SurveyManager.CurrentLine.DataCount - 1);
                SurveyManager.CurrentLine.CurIflowInfo = SurveyManager.CurrentLine.iFlowRecordList[SurveyManager.CurrentLine.DataCount - 1];
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new EventHandler(delegate(object a, EventArgs b)
                    {
                        this.Close();
                    }));
                }
                else
                {
                    this.Close();
                }
                return;
            }

            // In editable mode, the beam matrices are reset to separate copies of BEAMCORREACT,
            // both coefficients are reset to 1 and the custom matrix flag is cleared.
            IFlowSys.IFowTask.CustMtx = false;
            IFlowSys.IFowTask.SysPara.Trans_Matrix = (float[])ConstPara.BEAMCORREACT.Clone();
            IFlowSys.IFowTask.Trans_Matrix_Low = (float[])ConstPara.BEAMCORREACT.Clone();
            IFlowSys.IFowTask.SysPara.bottomcoeff = 1 ;
            IFlowSys.IFowTask.SysPara.watercoeff = 1 ;
            // The task's ParaSet and the line's BackPara each get their own clone of CurParaSet,
            // so neither shares an object with the current parameters.
            IFlowSys.IFowTask.ParaSet = (ParaSet)this.SurveyManager.CurrentLine.CurParaSet.Clone();
            Form fm = new FSurvey.Controls.SwitchForm();
            SurveyManager.CurrentLine.BackPara = (ParaSet)this.SurveyManager.CurrentLine.CurParaSet.Clone();
            // Unlike Apply, the SwitchForm created here is never shown; the thread only posts the
            // close of it and of this dialog.
            thread = new Thread(()=>
                {
                    this.BeginInvoke(new MethodInvoker(delegate { fm.Close(); this.Close(); }));
                });
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Does everything Apply does, then also calls the apply-all methods of the system, flow,
        /// screen and threshold pages after the task is set to calculating. The edge and
        /// coefficient pages have no such call.
        /// </summary>
        private void btnallapply_Click(object sender, EventArgs e)
        {
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.playing)
            {
                InfoReminder iFlowReminder = new InfoReminder(Properties.Resources.strPlayingBackTips);
                try
                {
                    iFlowReminder.TopMost = true;
                    if (iFlowReminder.ShowDialog() != DialogResult.OK)
                        return;
                }
                finally
                {
                    if (iFlowReminder != null) iFlowReminder.Dispose();
                }
                if (StopAutoPalying != null)
                    StopAutoPalying();
            }
            pbDeal.Visible = true;
            Form fm = new FSurvey.Controls.SwitchForm();
            btApply.Enabled = false;
            systemSet.btOK_Click(sender, e);
            edgeSet.btOK_Click(sender, e);
            flowSet.btOK_Click(sender, e);
            screenSet.btOK_Click(sender, e);
            threshlodSet.btOK_Click(sender, e);
            coefficientSet.btOK_Click(sender, e);
            IFlowSys.IFowTask.ParaSet = (ParaSet)SurveyManager.CurrentLine.BackPara.Clone();
            IFlowSys.IFowTask.Closedloop.OptPara = new OptPara(1);
            IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.calculating;
            IFlowSys.SetEdgeFlag = 0;
            // These four calls run on the UI thread before the closing thread starts, so the
            // dialog stays open until they return.
            systemSet.ApplyAll();
            flowSet.ApplyAllFlowSet();
            screenSet.ApplyAllScreenSet();
            threshlodSet.ApplyAllThresholdSet();
            thread = new System.Threading.Thread(()=>
                {
                    this.BeginInvoke(new MethodInvoker(delegate { fm.Close(); this.Close(); }));
                });
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.IsBackground = true;
            thread.Start();
            // Shown modally after the thread starts, as in Apply, so the posted close runs inside
            // this dialog's message loop.
            fm.TopMost = true;
            fm.StartPosition = FormStartPosition.CenterScreen;
            fm.FormBorderStyle = FormBorderStyle.None;
            fm.ShowDialog();
        }
    }
}
