using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FCollector.Controls
{
    /// <summary>
    /// Docking window that shows name/value rows in an InfoViewer filling the window; the parameter
    /// windows derive from it and fill infoViewer1 with their groups.
    /// </summary>
    public class BaseInfoViewer : BaseWindow
    {
        private IContainer components;
        protected InfoViewer infoViewer1;

        public BaseInfoViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the current values of the rows again; derived windows override it to refresh
        /// their own data first.
        /// </summary>
        public virtual void RefreshData()
        {
            infoViewer1.RefreshData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            infoViewer1 = new InfoViewer();
            SuspendLayout();
            // 
            // infoViewer1
            // 
            infoViewer1.Dock = DockStyle.Fill;
            infoViewer1.Location = new Point(0, 0);
            infoViewer1.Name = "infoViewer1";
            infoViewer1.Size = new Size(284, 262);
            infoViewer1.TabIndex = 0;
            // 
            // BaseInfoViewer
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 262);
            Controls.Add(infoViewer1);
            Name = "BaseInfoViewer";
            Text = "";
            ResumeLayout(false);
        }

        #endregion
    }
}
