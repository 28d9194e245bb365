using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using FCollector.DataStruct;
using FCollector.Functions;

namespace WareSetter.Controls
{
    public class CacheSettingForm : Form
    {
        private global::System.ComponentModel.IContainer components = default(IContainer);
        private global::System.Windows.Forms.GroupBox groupBox1 = default(GroupBox);
        private global::System.Windows.Forms.CheckBox cbxCahceClear = default(CheckBox);
        private global::System.Windows.Forms.Label label2 = default(Label);
        private global::System.Windows.Forms.CheckBox cbxNearbyCahce = default(CheckBox);
        private global::System.Windows.Forms.NumericUpDown numCacheMaxPingNum = default(NumericUpDown);
        private global::System.Windows.Forms.Label label1 = default(Label);
        private global::System.Windows.Forms.Button btnOK = default(Button);
        private global::System.Windows.Forms.Button btnCancel = default(Button);
        private global::System.Windows.Forms.CheckBox cbxCacheEnable = default(CheckBox);

        public CacheSettingForm()
        {
            this.InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            GetCacheSettingParams();
            this.DialogResult = DialogResult.OK;
        }

        private void GetCacheSettingParams()
        {
            iFlowWareSetting.CacheMaxPingSum = (int)this.numCacheMaxPingNum.Value;
            if (this.cbxCahceClear.Checked)
            {
                iFlowWareSetting.ClearCacheMethd = 0;
            }
            else
            {
                iFlowWareSetting.ClearCacheMethd = 1;
            }
            LastConfig lastConfig = new LastConfig(Application.StartupPath
               + @"\DataCfg.ini");
            lastConfig.INIWriteValue("Warehouse", "CacheMaxPingSum", iFlowWareSetting.CacheMaxPingSum.ToString());
            lastConfig.INIWriteValue("Warehouse", "ClearCacheMethd", iFlowWareSetting.ClearCacheMethd.ToString());
            lastConfig.INIWriteValue("Warehouse", "UseCache", iFlowWareSetting.UseCache.ToString());
        }

        private void CacheSettingForm_Load(object sender, EventArgs e)
        {
            this.numCacheMaxPingNum.Value = iFlowWareSetting.CacheMaxPingSum;
            this.cbxCacheEnable.Checked = iFlowWareSetting.UseCache;
            this.SetCahceMethd(iFlowWareSetting.ClearCacheMethd);
            this.SetCacheStatus(this.cbxCacheEnable.Checked);
        }

        private void SetCahceMethd(int methd)
        {
            if (iFlowWareSetting.ClearCacheMethd == 0)
            {
                this.cbxCahceClear.Checked = true;
                this.cbxNearbyCahce.Checked = false;
                return;
            }
            this.cbxCahceClear.Checked = false;
            this.cbxNearbyCahce.Checked = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cbxCahce_Click(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            if (checkBox == null)
            {
                return;
            }
            checkBox.Checked = true;
            string name = checkBox.Name;
            if (name == "cbxCahceClear")
            {
                this.cbxNearbyCahce.Checked = false;
                return;
            }
            if (name == "cbxNearbyCahce")
            {
                this.cbxCahceClear.Checked = false;
                return;
            }
        }

        private void cbxCacheEnable_CheckedChanged(object sender, EventArgs e)
        {
            this.SetCacheStatus(this.cbxCacheEnable.Checked);
        }

        private void SetCacheStatus(bool status)
        {
            if (!status)
            {
                iFlowWareSetting.UseCache = false;
                this.label1.Enabled = false;
                this.numCacheMaxPingNum.Enabled = false;
                this.label2.Enabled = false;
                this.cbxNearbyCahce.Enabled = false;
                this.cbxCahceClear.Enabled = false;
                this.btnOK.Enabled = true;
                this.btnCancel.Enabled = true;
                return;
            }
            iFlowWareSetting.UseCache = true;
            this.label1.Enabled = true;
            this.numCacheMaxPingNum.Enabled = true;
            this.label2.Enabled = true;
            this.cbxNearbyCahce.Enabled = true;
            this.cbxCahceClear.Enabled = true;
            this.btnOK.Enabled = true;
            this.btnCancel.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CacheSettingForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbxCacheEnable = new System.Windows.Forms.CheckBox();
            this.cbxCahceClear = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxNearbyCahce = new System.Windows.Forms.CheckBox();
            this.numCacheMaxPingNum = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCacheMaxPingNum)).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cbxCacheEnable);
            this.groupBox1.Controls.Add(this.cbxCahceClear);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbxNearbyCahce);
            this.groupBox1.Controls.Add(this.numCacheMaxPingNum);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            resources.ApplyResources(this.cbxCacheEnable, "cbxCacheEnable");
            this.cbxCacheEnable.Name = "cbxCacheEnable";
            this.cbxCacheEnable.UseVisualStyleBackColor = true;
            this.cbxCacheEnable.CheckedChanged += cbxCacheEnable_CheckedChanged;
            resources.ApplyResources(this.cbxCahceClear, "cbxCahceClear");
            this.cbxCahceClear.Name = "cbxCahceClear";
            this.cbxCahceClear.UseVisualStyleBackColor = true;
            this.cbxCahceClear.Click += cbxCahce_Click;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.cbxNearbyCahce, "cbxNearbyCahce");
            this.cbxNearbyCahce.Name = "cbxNearbyCahce";
            this.cbxNearbyCahce.UseVisualStyleBackColor = true;
            this.cbxNearbyCahce.Click += cbxCahce_Click;
            resources.ApplyResources(this.numCacheMaxPingNum, "numCacheMaxPingNum");
            this.numCacheMaxPingNum.Maximum = new decimal(new int[]
            {
                5000,
                0,
                0,
                0
            });
            this.numCacheMaxPingNum.Minimum = new decimal(new int[]
            {
                1000,
                0,
                0,
                0
            });
            this.numCacheMaxPingNum.Name = "numCacheMaxPingNum";
            this.numCacheMaxPingNum.Value = new decimal(new int[]
            {
                1000,
                0,
                0,
                0
            });
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = System.Drawing.SystemColors.Window;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += btnOK_Click;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.SystemColors.Window;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += btnCancel_Click;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CacheSettingForm";
            this.ShowIcon = false;
            this.Load += CacheSettingForm_Load;
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCacheMaxPingNum)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
