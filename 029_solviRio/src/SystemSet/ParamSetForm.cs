/*
 * Runs a five-step settings wizard over one survey line, with a page for each of user parameters,
 * area, velocity, summary and commands. Each step's child form is embedded in its own tab page
 * whenever that tab is selected, and the Previous, Next and OK buttons follow the selected index.
 * The line and the state value are passed to every child form at load. On OK, the state picks
 * which child forms apply their settings and what follows: a save of the project parameters, or a
 * refresh of the line.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using iHCollector.DataStruct;
using FCollector.DataStruct;
using iHCollector.Controls;
#endregion

namespace solviRio.SystemSet
{
	/// <summary>
	/// Summary description for ParamSet.
	/// </summary>
	public class ParamSetForm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.TabControl tabSystem;
        private System.Windows.Forms.TabPage tabArea;
        private System.Windows.Forms.TabPage tabVelocity;
        /// <summary>
        /// Survey line shared by reference with every child form created in the Load handler.
        /// </summary>
        private HSurveyLine line;
        private System.Windows.Forms.Button btnPrivous;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnOK;
        private AreaSetupForm areaSetupForm;
        private VelCaculateForm velCaculateForm;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabPage tabParam;
        private UserParamForm userParam;
        private SummaryForm summaryForm;
        private System.Windows.Forms.TabPage tabComm;
        private CommandForm commandForm;
        /// <summary>
        /// Passed to every child form and read by the OK handler, where 0 and 2 have their own
        /// apply paths and any other value applies nothing before closing.
        /// </summary>
        public int m_State;
        private System.ComponentModel.IContainer components;
    
        public ParamSetForm()
        {
            InitializeComponent();
        }
        public ParamSetForm(HSurveyLine line, int state) : this()
        {
            this.line = line;
            m_State = state;
        }

        #region overwrite form

        /// <summary>
        /// The index matches the tab order set in InitializeComponent (0 parameters up to 4
        /// commands), and any other value changes nothing; the child forms must already exist, so
        /// this can only run after Load.
        /// </summary>
        private void CheckSelect(int selectflag)
        {
            switch(selectflag)
            {
                case 0:
                    this.ShowForm(this.userParam, this.tabParam);
                    // Previous is disabled on the first page and Next on the last, so the two
                    // click handlers never move the index to -1 or 5.
                    this.btnPrivous.Enabled = false;
                    this.btnNext.Enabled = true;
                    this.btnOK.Enabled = false;
                    break;
                case 1:
                    this.ShowForm(this.areaSetupForm, this.tabArea);
                    this.btnPrivous.Enabled = true;
                    this.btnNext.Enabled = true;
                    this.btnOK.Enabled = false;
                    break;
                case 2:
                    this.velCaculateForm.SetEndCell();
                    this.ShowForm(this.velCaculateForm, this.tabVelocity);
                    this.btnPrivous.Enabled = true;
                    this.btnNext.Enabled = true;
                    this.btnOK.Enabled = false;
                    break;
                case 3:
                    this.ShowForm(this.summaryForm, this.tabSummary);
                    this.btnPrivous.Enabled = true;
                    this.btnNext.Enabled = true;
                    this.btnOK.Enabled = false;
                    break;	
                case 4:
                    // Values are pulled from every earlier page, and the velocity end cell is
                    // refreshed, before the command page reads its leading command, so these calls
                    // must stay ahead of GetLeadingCommand.
                    this.userParam.GetParam();
                    this.areaSetupForm.GetParam();
                    this.velCaculateForm.SetEndCell();
                    this.velCaculateForm.GetParam();
                    this.commandForm.GetLeadingCommand();
                    this.ShowForm(this.commandForm, this.tabComm);
                    this.btnPrivous.Enabled = true;
                    this.btnNext.Enabled = false;
                    this.btnOK.Enabled = true;
                    break;
            }
        }

        // 将窗口添加到隔离窗口面板中显示
		private void ShowForm( Form form, TabPage tab )
		{
			try
			{
				// A form has to stop being top level before a container control will accept it as
				// a child.
				form.TopLevel = false;
                tab.Controls.Add(form);
                form.FormBorderStyle = FormBorderStyle.None;
                form.Dock = DockStyle.Fill;
                form.Show();
			}
			catch (Exception exc)
			{
				exc.ToString();
			}
		}

        #endregion

        #region Event

        private void tabSystem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Both tab clicks and the Previous and Next buttons reach here, because the buttons
            // only change SelectedIndex.
            CheckSelect(this.tabSystem.SelectedIndex);
        }

        private void ParamSetForm_Load(object sender, System.EventArgs e)
        {
            // 区域设置
            areaSetupForm = new AreaSetupForm(this.line, m_State);

            // 流速计算
            velCaculateForm = new VelCaculateForm(this.line, m_State);

            // 用户参数
            userParam = new UserParamForm(this.line, m_State);

            // 汇总
            summaryForm = new SummaryForm(this.line, m_State);

            // DSP 命令
            commandForm = new CommandForm(this.line, m_State);

            tabSystem.SelectedIndex = 0;

            // Called directly so the first page is filled and the buttons are set, even if
            // assigning an unchanged index raises no event.
            CheckSelect(this.tabSystem.SelectedIndex);
        }

        private void btnPrivous_Click(object sender, System.EventArgs e)
        {
            int tabIndex = this.tabSystem.SelectedIndex;
            tabSystem.SelectedIndex = tabIndex - 1;
        }

        private void btnNext_Click(object sender, System.EventArgs e)
        {
            int tabIndex = this.tabSystem.SelectedIndex;
            tabSystem.SelectedIndex = tabIndex + 1;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            switch(this.m_State)
            {
                // State 0 applies all five pages, including the summary, and then writes the
                // parameters under the current project path.
                case 0:
                    this.userParam.btOK_Click(sender, e);
                    
                    this.areaSetupForm.btOK_Click(sender, e);
                    this.velCaculateForm.btOK_Click(sender, e);
                    this.summaryForm.btOK_Click(sender, e);
                    this.commandForm.btSend_Click(sender, e);

                    // 保存参数到xml文件
                    try
                    {
                        iHFlowSys.ProjectConfig.SaveParam(IFlowSys.CurProjectPath);
                    }
                    catch(Exception ex)
                    {
                        // A save failure is only reported, and the dialog still closes with OK.
                        MessageBox.Show(Properties.Resources.strSaveParamErr + ex.Message);
                    }
                    break;
                // State 2 skips the summary page and the file save, and reloads the line's flow
                // data and interface instead.
                case 2:
                    this.userParam.btOK_Click(sender, e);
                    this.areaSetupForm.btOK_Click(sender, e);
                    this.velCaculateForm.btOK_Click(sender, e);
                    this.commandForm.btSend_Click(sender, e);

                    this.line.GetLineFlowData();
                    this.line.RefreshInterface();
                    break;
            }

            // OK is returned for every state, including ones that applied nothing.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // No result is set here, so a modal caller gets Cancel.
            this.Close();
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

 
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamSetForm));
            this.tabSystem = new System.Windows.Forms.TabControl();
            this.tabParam = new System.Windows.Forms.TabPage();
            this.tabArea = new System.Windows.Forms.TabPage();
            this.tabVelocity = new System.Windows.Forms.TabPage();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.tabComm = new System.Windows.Forms.TabPage();
            this.btnPrivous = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabSystem
            // 
            this.tabSystem.Controls.Add(this.tabParam);
            this.tabSystem.Controls.Add(this.tabArea);
            this.tabSystem.Controls.Add(this.tabVelocity);
            this.tabSystem.Controls.Add(this.tabSummary);
            this.tabSystem.Controls.Add(this.tabComm);
            resources.ApplyResources(this.tabSystem, "tabSystem");
            this.tabSystem.Name = "tabSystem";
            this.tabSystem.SelectedIndex = 0;
            this.tabSystem.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabSystem.SelectedIndexChanged += new System.EventHandler(this.tabSystem_SelectedIndexChanged);
            // 
            // tabParam
            // 
            resources.ApplyResources(this.tabParam, "tabParam");
            this.tabParam.BackColor = System.Drawing.SystemColors.Control;
            this.tabParam.Name = "tabParam";
            // 
            // tabArea
            // 
            this.tabArea.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabArea, "tabArea");
            this.tabArea.Name = "tabArea";
            // 
            // tabVelocity
            // 
            this.tabVelocity.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabVelocity, "tabVelocity");
            this.tabVelocity.Name = "tabVelocity";
            // 
            // tabSummary
            // 
            resources.ApplyResources(this.tabSummary, "tabSummary");
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // tabComm
            // 
            this.tabComm.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabComm, "tabComm");
            this.tabComm.Name = "tabComm";
            // 
            // btnPrivous
            // 
            resources.ApplyResources(this.btnPrivous, "btnPrivous");
            this.btnPrivous.Name = "btnPrivous";
            this.btnPrivous.UseVisualStyleBackColor = true;
            this.btnPrivous.Click += new System.EventHandler(this.btnPrivous_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Name = "btnNext";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ParamSetForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrivous);
            this.Controls.Add(this.tabSystem);
            this.Name = "ParamSetForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ParamSetForm_Load);
            this.tabSystem.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Declared apart from the other fields but created and added to the tab control in
        /// InitializeComponent like the other pages.
        /// </summary>
        private System.Windows.Forms.TabPage tabSummary;
    }
}
