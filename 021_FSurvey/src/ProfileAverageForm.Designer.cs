using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace FSurvey
{
    partial class ProfileAverageForm
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ToolTip ttsUnitInfo;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileAverageForm));
            this.ttsUnitInfo = new System.Windows.Forms.ToolTip(this.components);
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSaveAsExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmsMenu
            // 
            resources.ApplyResources(this.cmsMenu, "cmsMenu");
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSaveAsExcel});
            this.cmsMenu.Name = "cmsMenu";
            this.ttsUnitInfo.SetToolTip(this.cmsMenu, resources.GetString("cmsMenu.ToolTip"));
            // 
            // tsmiSaveAsExcel
            // 
            resources.ApplyResources(this.tsmiSaveAsExcel, "tsmiSaveAsExcel");
            this.tsmiSaveAsExcel.Name = "tsmiSaveAsExcel";
            this.tsmiSaveAsExcel.Click += new System.EventHandler(this.tsmiSaveAsExcel_Click_1);
            // 
            // ProfileAverageForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "ProfileAverageForm";
            this.ttsUnitInfo.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.DockStateChanged += new System.EventHandler(this.ProfileAverageForm_DockStateChanged);
            this.cmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAsExcel;
    }
}
