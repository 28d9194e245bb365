/*
 * Hosts a settings dialog that shows one of four parameter pages in a panel, picked from a tree on
 * the left. The pages are built from the manager's current parameter set when the form loads and
 * are kept in fields, so switching pages keeps edits not yet applied. Apply copies each page's
 * values back into that shared set and passes it to LastConfig, OK also writes it out, and Default
 * runs OK on pages rebuilt from a default set.
 */
using System;
using System.Windows.Forms;
using iPCollector.DataStruct;
using iPCollector.Functions;
using System.Threading;

namespace iPDataProcess.Controls.SystemSet
{
    public class ParaSetContainer : Form
    {
        /// <summary>
        /// Null until the Load handler creates them, and replaced by Default.
        /// </summary>
        private MDIParam.SystemParams systemParams;
        private MDIParam.CollectionMode collectionMode;
        private MDIParam.ScreenSetting screenSetting;
        private MDIParam.ThreshlodSetting threshlodSetting;
        private Thread thread;
        private brateZaManager manager;
        private string displayfilePath = Application.StartupPath + Properties.Resources.strpsend;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.TreeView tvParamMenu;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnDefault;

        public ParaSetContainer()
        {
            InitializeComponent();
            // One root node with four children; the Load and click handlers find pages by
            // comparing node text with these same resource strings.
            tvParamMenu.Nodes.Add(Properties.Resources.strProperty);
            tvParamMenu.Nodes[0].Nodes.Add(Properties.Resources.strParamSet);
            tvParamMenu.Nodes[0].Nodes.Add(Properties.Resources.strCollectionSet);
            tvParamMenu.Nodes[0].Nodes.Add(Properties.Resources.strScreenSet);
            tvParamMenu.Nodes[0].Nodes.Add(Properties.Resources.strThreshlodSet);
            tvParamMenu.ExpandAll();
        }

        /// <summary>
        /// Load reads manager.CurParaSet, so the dialog must be built through this constructor;
        /// otherwise the field stays null.
        /// </summary>
        public ParaSetContainer(ref brateZaManager manager) : this()
        {
            this.manager = manager;
        }

        /// <summary>
        /// 替换FORM
        /// </summary>
        /// <param name="fm"></param>
        private void ReplaceForm(Form fm)
        {
            // A Form can only sit inside another control once TopLevel is false; removing the
            // border and filling the panel makes the page look like part of this dialog.
            fm.TopLevel = false;
            fm.FormBorderStyle = FormBorderStyle.None;
            fm.Dock = DockStyle.Fill;
            fm.StartPosition = FormStartPosition.CenterParent;
            // Only one page is in the panel at a time; Clear removes the previous page without
            // disposing it, so the same instance can be shown again.
            pnlContainer.Controls.Clear();
            pnlContainer.Controls.Add(fm);
        }

        private void ParaSetContainer_Load(object sender, EventArgs e)
        {
            systemParams = new MDIParam.SystemParams(manager.CurParaSet);
            collectionMode = new MDIParam.CollectionMode(manager.CurParaSet);
            screenSetting = new MDIParam.ScreenSetting(manager.CurParaSet);
            threshlodSetting = new MDIParam.ThreshlodSetting(manager.CurParaSet);
            // Selects and shows the system parameter page at startup; break leaves only the inner
            // loop, which is enough with the single root node.
            for (int i = 0; i < tvParamMenu.Nodes.Count; i++)
            {
                for (int j = 0; j < tvParamMenu.Nodes[i].Nodes.Count; j++)
                {
                    if (tvParamMenu.Nodes[i].Nodes[j].Text == Properties.Resources.strParamSet)
                    {
                        tvParamMenu.SelectedNode = tvParamMenu.Nodes[i].Nodes[j];
                        tvParamMenu.Focus();
                        ReplaceForm(systemParams);
                        systemParams.Show();
                        break;
                    }
                }
            }
        }

        private void tvParamMenu_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            tvParamMenu.SelectedNode = e.Node;
            string strText = tvParamMenu.SelectedNode.Text;
            // Clicking the root node or any other text leaves the current page in place.
            if (strText == Properties.Resources.strParamSet)
            {
                ReplaceForm(systemParams);
                systemParams.Show();
            }
            else if (strText == Properties.Resources.strCollectionSet)
            {
                ReplaceForm(collectionMode);
                collectionMode.Show();
            }
            else if (strText == Properties.Resources.strScreenSet)
            {
                ReplaceForm(screenSetting);
                screenSetting.Show();
            }
            else if (strText == Properties.Resources.strThreshlodSet)
            {
                ReplaceForm(threshlodSetting);
                threshlodSetting.Show();
            }
            else
            {
                return;
            }
        }

        private void btnApply1_Click(object sender, EventArgs e)
        {
            // The pages write into manager.CurParaSet through ref in this order, so if two set the
            // same value the later one wins; LastConfig.SetCurParam then gets the updated set.
            btnApply.Enabled = false;
            systemParams.GetSetting(ref manager.CurParaSet);
            collectionMode.GetSetting(ref manager.CurParaSet);
            screenSetting.GetSetting(ref manager.CurParaSet);
            threshlodSetting.GetSetting(ref manager.CurParaSet);
            LastConfig.SetCurParam(manager.CurParaSet);
            btnApply.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Applies first so the saved values are the ones just read from the pages; setting
            // DialogResult closes the dialog when it was opened with ShowDialog.
            btnApply1_Click(sender, e);
            WriteValue();
            this.DialogResult = DialogResult.OK;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ParaSetContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (thread != null)
                thread.Abort();
        }

        private void WriteValue()
        {
            LastConfig.WriteLastPara(manager.CurParaSet);
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // btnOK_Click then reads these new default-built pages, so edits made on the earlier
            // pages are dropped and the defaults are applied and saved.
            ParaSetting paraSetting = new ParaSetting(true);
            systemParams = new MDIParam.SystemParams(paraSetting);
            collectionMode = new MDIParam.CollectionMode(paraSetting);
            screenSetting = new MDIParam.ScreenSetting(paraSetting);
            threshlodSetting = new MDIParam.ThreshlodSetting(paraSetting);
            btnOK_Click(sender, e);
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParaSetContainer));
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.tvParamMenu = new System.Windows.Forms.TreeView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            resources.ApplyResources(this.pnlContainer, "pnlContainer");
            this.pnlContainer.Name = "pnlContainer";
            // 
            // tvParamMenu
            // 
            resources.ApplyResources(this.tvParamMenu, "tvParamMenu");
            this.tvParamMenu.Name = "tvParamMenu";
            this.tvParamMenu.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvParamMenu_NodeMouseClick);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.BackColor = System.Drawing.SystemColors.Window;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.BackColor = System.Drawing.SystemColors.Window;
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply1_Click);
            // 
            // btnDefault
            // 
            resources.ApplyResources(this.btnDefault, "btnDefault");
            this.btnDefault.BackColor = System.Drawing.SystemColors.Window;
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.UseVisualStyleBackColor = false;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // ParaSetContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tvParamMenu);
            this.Controls.Add(this.pnlContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = Properties.Resources.brateZaLogo;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParaSetContainer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ParaSetContainer_FormClosing);
            this.Load += new System.EventHandler(this.ParaSetContainer_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
