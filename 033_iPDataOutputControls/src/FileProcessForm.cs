/*
 * Shows a tab window for file processing in which other forms are embedded as tab pages. The
 * parameterless constructor only builds the tab control and its three pages. The FileFunc
 * constructor then embeds the cut and combine forms and picks the opening tab from the enum's
 * integer value.
 */
using FCollector.Controls;
using iPDataOutput.Function;
using System.ComponentModel;
using System.Windows.Forms;

namespace iPDataOutput.Controls
{
    public class FileProcessForm : BaseWindow
    {
        public FileProcessForm()
        {
            InitializeComponent();
        }

        public FileProcessForm(FileFunc fileFunc) : this()
        {
            // Must be stored before InitializeFileProcess, which reads it. Values other than 0, 1
            // or 2 match no branch and keep the first tab, which InitializeComponent selected.
            pageIndex = (int)fileFunc;
            InitializeFileProcess();
        }

        private DataTransferForm dataTransfer;
        private DataCutForm dataCut;
        private DataCombineForm dataCombine;

        private int pageIndex = 0;
        private void InitializeFileProcess()
        {
            dataTransfer = new DataTransferForm();
            // A Form can only be placed inside another control once TopLevel is false.
            dataTransfer.TopLevel = false;
            dataTransfer.FormBorderStyle = FormBorderStyle.None;
            dataTransfer.Visible = true;
            dataCut = new DataCutForm();
            dataCut.TopLevel = false;
            dataCut.FormBorderStyle = FormBorderStyle.None;
            dataCut.Visible = true;
            dataCombine = new DataCombineForm();
            dataCombine.TopLevel = false;
            dataCombine.FormBorderStyle = FormBorderStyle.None;
            dataCombine.Visible = true;
            // The lookup key is the page Name assigned in InitializeComponent.
            tabFileProcess.Controls[tabTransfer.Name].Parent = null;
            tabCut.Controls.Add(dataCut);
            tabCombine.Controls.Add(dataCombine);
            // Mono's modal loop disables every form open before it, the pages too: they are enabled once shown.
            Shown += (s, e) => { dataCut.Enabled = dataCombine.Enabled = true; };
            if (pageIndex == 0)
            {
                tabFileProcess.SelectedTab = tabTransfer;
            }
            else if (pageIndex == 1)
            {
                tabFileProcess.SelectedTab = tabCut;
            }
            else if (pageIndex == 2)
            {
                tabFileProcess.SelectedTab = tabCombine;
            }
        }

        private IContainer components;
        private TabControl tabFileProcess;
        private TabPage tabTransfer;
        private TabPage tabCut;
        private TabPage tabCombine;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control names come from the resource lookup by numeric id rather than from literals.
        /// </summary>
        private static string GetResourceString(int id)
        {
            return ResourceAccess.ResourceLookup.ol99ukmDA(id);
        }

        /// <summary>
        /// Layout stays suspended until all three pages are added, so it is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FileProcessForm));
            tabFileProcess = new TabControl();
            tabTransfer = new TabPage();
            tabCut = new TabPage();
            tabCombine = new TabPage();
            tabFileProcess.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(tabFileProcess, GetResourceString(1056));
            tabFileProcess.Controls.Add(tabTransfer);
            tabFileProcess.Controls.Add(tabCut);
            tabFileProcess.Controls.Add(tabCombine);
            tabFileProcess.Name = GetResourceString(1056);
            tabFileProcess.SelectedIndex = 0;
            resources.ApplyResources(tabTransfer, GetResourceString(1030));
            tabTransfer.Name = GetResourceString(1030);
            tabTransfer.UseVisualStyleBackColor = true;
            resources.ApplyResources(tabCut, GetResourceString(1088));
            tabCut.Name = GetResourceString(1088);
            tabCut.UseVisualStyleBackColor = true;
            resources.ApplyResources(tabCombine, GetResourceString(1104));
            tabCombine.Name = GetResourceString(1104);
            tabCombine.UseVisualStyleBackColor = true;
            resources.ApplyResources(this, GetResourceString(806));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabFileProcess);
            Name = GetResourceString(1128);
            ShowIcon = false;
            tabFileProcess.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
