using Survey.Properties;
using System.Text;
using System.Windows.Forms;
using HMap;
namespace Survey.Controls
{
    partial class MarkForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MarkForm));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.markManager = new Survey.Controls.MarkManageUC();
            this.markStyles = new Survey.Controls.MarkStyles();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabControl1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // markManager
            // 
            resources.ApplyResources(this.markManager, "markManager");
            this.markManager.Name = "markManager";
            // 
            // markStyles
            // 
            resources.ApplyResources(this.markStyles, "markStyles");
            this.markStyles.Name = "markStyles";
            this.markStyles.OnLayerSelectionChanged += new Survey.Controls.MarkLayerControl.LayerChooseChangedHandler(this.markStyles_OnLayerSelectionChanged);
            this.markStyles.OnMarkDisplayStatusChanged += new Survey.Controls.MarkLayerControl.MarkLayerStylesControlManager(this.markStyles_OnMarkDisplayStatusChanged);
            this.markStyles.AreaStatusChanged += new Survey.Controls.MarkStyles.AreaStatusChangedHandler(this.MarkStyle_AreaStatusChanged);
            this.markStyles.PointStatusChanged += new Survey.Controls.MarkStyles.PointStatusChangedHandler(this.MarkStyle_PointStatusChanged);
            this.markStyles.LineStatusChanged += new Survey.Controls.MarkStyles.LineStatusChangedHandler(this.MarkStyle_LineStatusChanged);
            this.markStyles.GetMarkPic += new Survey.Controls.GetMarkPicByIndex(this.markStyles_GetMarkPic);
            this.markStyles.OnMarkFormOperation += new Survey.Controls.MarkFormOperationHandler(this.markStyles_OnMarkFormOperation);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.markManager);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.markStyles);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // MarkForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "MarkForm";
            this.tabControl1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region "导出标签文件"

        /// <summary>
        /// 导出标签文件
        /// </summary>
        private void ExportDxf()
        {
            SaveFileDialog ocf = new SaveFileDialog();
            ocf.Title = StringLib.GetString("ExportChartFile");
            ocf.Filter = "标签文件(*.sym)|*.sym";
            if (ocf.ShowDialog() == DialogResult.OK)
            {
                if (mLM.ExportToDxf(ocf.FileName))
                {
                    MessageBox.Show(Resources.StringOutPutSucceful, Resources.StringTips);
                }
                else
                {
                    MessageBox.Show(Resources.StringOutPutError, Resources.StringTips);
                }
            }
        }
        #endregion

        private MarkStyles markStyles;
        private TabControl tabControl1;
        private TabPage tabPage3;
        private MarkManageUC markManager;
        private TabPage tabPage1;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage2;
        private ToolTip toolTip1;

    }
}
