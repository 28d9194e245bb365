/*
 * Edits the project's datum and truck offset through a hosted CoordSetCE control in a borderless
 * form. It loads that data from the project's dam file and writes it back. On Load a worker thread
 * calls Init, which posts LoadDatum to the UI thread. LoadDatum fills the control from the dam
 * file or, if loading fails and the user agrees, copies the default dam file into the project and
 * zeroes the truck offsets. Save is reached from the control's SaveParamas event or from the close
 * prompt; it writes the datum file, copies the results into the shared project settings and
 * reloads the current coordinate. The control's IsSaved flag decides whether closing asks to save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QUADATIA.CoordSetCE;
using QUADATIA.CoordLib;

namespace CoordSys
{
    public class CoordForm : HCollector.Controls.SkinForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBoxNo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private QUADATIA.CoordSetCE.CoordSetCE coordSetCE1;

        /// <summary>
        /// Reads and sets the visibility of the close picture box, so hiding it hides the close
        /// button.
        /// </summary>
        public bool CanClosed
        {
            get { return pictureBoxNo.Visible; }
            set { pictureBoxNo.Visible = value; }
        }
        public bool ShowClose { set { pictureBoxNo.Visible = value; } }
        public bool ShowLine { set { pictureBox1.Visible = value; } }
        public bool ShowHeaderText { set { label1.Visible = value; } }

        public DockStyle FillTabControl { set { coordSetCE1.Dock = value; } }
        public CoordForm()
        {
            InitializeComponent();
            // Routes the control's SaveParamas event to pictureBoxOK_Click, so a save request from
            // inside the control runs Save.
            coordSetCE1.SaveParamas += pictureBoxOK_Click;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        public bool Save()
        {
            // EnterValue runs before DatumName and the other values are read; the close handler
            // calls it before checking IsSaved.
            coordSetCE1.EnterValue();
            // Plain string concatenation onto the project directory, so the StringSaveDirectory
            // resource must supply the path separators.
            string s = Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath) + CoordSys.Properties.Resources.StringSaveDirectory + coordSetCE1.DatumName + CoordSys.Properties.Resources.DamExtName;
            // On failure nothing in the project settings changes and IsSaved is not set, so a
            // close that asked for this save is aborted.
            if (!coordSetCE1.SaveDatum(s))
            {
                MessageBox.Show(CoordSys.Properties.Resources.StringSaveDamErr);
                return false;
            }
            HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.DamName = coordSetCE1.DatumName;
            TruckPoint tp = coordSetCE1.TruckPoint;
            HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.TruckX = tp.dx;
            HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.TruckY = tp.dy;
            HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.TruckH = tp.dh;
            HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.ChartDatumHeight = coordSetCE1.ChartDatumHeight;
            // The project file is written first, then CurrentCoord is reloaded from the datum file
            // just saved, so the in-memory coordinate matches what is on disk.
            HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
            HCollector.DataSturct.HiMaxSys.CurrentCoord.LoadParam(Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath) + CoordSys.Properties.Resources.StringSaveDirectory + HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.DamName + CoordSys.Properties.Resources.DamExtName);
            // Marks the state clean so the close handler will not prompt again.
            coordSetCE1.IsSaved = true;
            return true;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxNo_Click(object sender, EventArgs e)
        {
            // Yes saves and stays open if Save fails; No discards the edits; Cancel or dismissing
            // the box keeps the form open.
            coordSetCE1.EnterValue();
            if (!coordSetCE1.IsSaved)
            {
                DialogResult dialogResult = MessageBox.Show(CoordSys.Properties.Resources.StringSaveTip, CoordSys.Properties.Resources.StringTip, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    if (!Save())
                    {
                        return;
                    }
                }
                else if (dialogResult != DialogResult.No)
                {
                    return;
                }
            }
            // When the form has an owner, the owner is closed instead, which also closes this
            // owned form.
            if (this.Owner == null)
            {
                this.Close();
            }
            else
            {
                this.Owner.Close();
            }
        }

        private void CoordForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called on the worker thread; BeginInvoke needs a window handle, so without one LoadDatum
        /// is never posted.
        /// </summary>
        public void Init()
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new EventHandler(LoadDatum));
            }
        }

        /// <summary>
        /// load窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CoordForm_Load(object sender, EventArgs e)
        {
            // The thread only posts LoadDatum to the message queue, so loading happens after Load
            // returns rather than inside it.
            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(Init));
            t1.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            t1.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            t1.Start();
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxOK_Click(object sender, EventArgs e)
        {
            Save();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, before the base class releases
            // the window.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new EventHandler(CoordForm_Load);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CoordForm));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.coordSetCE1 = new QUADATIA.CoordSetCE.CoordSetCE();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxNo = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.coordSetCE1);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.pictureBoxNo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Name = "panel1";
            // 
            // coordSetCE1
            // 
            resources.ApplyResources(this.coordSetCE1, "coordSetCE1");
            this.coordSetCE1.DatumName = "";
            this.coordSetCE1.GeoPath = "";
            this.coordSetCE1.IsReadOnlyDatumName = true;
            this.coordSetCE1.Name = "coordSetCE1";
            this.coordSetCE1.ProjPath = "";
            this.coordSetCE1.SysPath = "";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Image = global::CoordSys.Properties.Resources.border;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // pictureBoxNo
            // 
            resources.ApplyResources(this.pictureBoxNo, "pictureBoxNo");
            this.pictureBoxNo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxNo.Image = global::CoordSys.Properties.Resources.No;
            this.pictureBoxNo.Name = "pictureBoxNo";
            this.pictureBoxNo.TabStop = false;
            this.pictureBoxNo.Click += new System.EventHandler(this.pictureBoxNo_Click);
            // 
            // CoordForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CoordForm";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.CoordForm_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Runs on the UI thread via BeginInvoke; paths are set before InitControl, and the datum
        /// name becomes editable only afterwards.
        /// </summary>
        private void LoadDatum(object sender, EventArgs e)
        {
            coordSetCE1.SysPath = HCollector.DataSturct.HiMaxSys.GeoPathDirectoy;
            coordSetCE1.GeoPath = HCollector.DataSturct.HiMaxSys.GeoPathDirectoy;
            coordSetCE1.InitControl();
            coordSetCE1.IsReadOnlyDatumName = false;
            string projectDir = Path.GetDirectoryName(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
            string damDir = projectDir + CoordSys.Properties.Resources.StringDamDirectory;
            string path = damDir + CoordSys.Properties.Resources.StringDamFilePrefix + HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.DamName + CoordSys.Properties.Resources.DamExtName;
            // The dam directory is created up front so the copy below has a target folder.
            if (!Directory.Exists(damDir))
            {
                Directory.CreateDirectory(damDir);
            }
            if (coordSetCE1.LoadDamFile(path))
            {
                // The truck offsets from the project settings are applied only when the dam file
                // loaded.
                TruckPoint tp = new TruckPoint();
                tp.dx = HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.TruckX;
                tp.dy = HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.TruckY;
                tp.dh = HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.TruckH;
                coordSetCE1.TruckPoint = tp;
            }
            else
            {
                // Declining goes through the close handler, which may still prompt to save before
                // closing.
                if (DialogResult.Yes != MessageBox.Show(CoordSys.Properties.Resources.StringLoadDamErr, CoordSys.Properties.Resources.StringTip, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    this.pictureBoxNo_Click(this, new EventArgs());
                    return;
                }
                // The new datum is named after the project file, e.g. a project file "Site7.prj"
                // gives the datum name "Site7".
                string projectName = Path.GetFileNameWithoutExtension(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
                // Overwrite is true, so an existing file with that name is replaced by the default
                // dam file.
                File.Copy(HCollector.DataSturct.HiMaxSys.DefaultDamPath, damDir + CoordSys.Properties.Resources.StringDamFilePrefix + projectName + CoordSys.Properties.Resources.DamExtName, true);
                HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.DamName = projectName;
                // The offsets are reset to zero and persisted together with the new datum name.
                HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.TruckX = 0d;
                HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.TruckY = 0d;
                HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.TruckH = 0d;
                HCollector.DataSturct.HiMaxSys.ProjectTask.SaveParam(HCollector.DataSturct.HiMaxSys.CurrentProjectPath);
                HCollector.DataSturct.HiMaxSys.CurrentCoord.LoadParam(projectDir + CoordSys.Properties.Resources.StringSaveDirectory + HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.DamName + CoordSys.Properties.Resources.DamExtName);
                // The control gets an empty truck point to match the zeroed project offsets.
                coordSetCE1.TruckPoint = new TruckPoint();
                coordSetCE1.LoadDamFile(projectDir + CoordSys.Properties.Resources.StringSaveDirectory + projectName + CoordSys.Properties.Resources.DamExtName);
            }
            coordSetCE1.ShowDatum();
            // Set after loading so that freshly loaded values are not treated as unsaved edits on
            // close.
            coordSetCE1.IsSaved = true;
        }
    }


}
