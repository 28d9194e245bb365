/*
 * Shows a small window of link labels for editing a line mark: three pick a point-editing mode
 * (move, delete point, set point), one deletes the mark and one exits. Each choice writes the
 * currentOperation member inherited from MarkToolForm and then calls OnOperationChanged; the mode
 * links also set LinkVisited on the chosen link and clear it on the other two, so exactly one mode
 * looks selected. Loading the form selects move mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;
using HCollector;

namespace Survey.Controls
{
    public class MarkLineToolForm : MarkToolForm
    {
        /// <summary>
        /// Stays null here because InitializeComponent never assigns it, which is why Dispose
        /// checks it before use.
        /// </summary>
        private IContainer components;
        private LinkLabel linkLabelMove;
        private LinkLabel linkLabelDeletePoint;
        private LinkLabel linkLabelSetPoint;
        private LinkLabel linkLabelDelete;
        private LinkLabel linkLabelExit;

        #region ---------------------------- 窗体初始化 ----------------------------

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public MarkLineToolForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( MarkLineToolForm ) );
            linkLabelMove = new LinkLabel();
            linkLabelDeletePoint = new LinkLabel();
            linkLabelSetPoint = new LinkLabel();
            linkLabelDelete = new LinkLabel();
            linkLabelExit = new LinkLabel();
            SuspendLayout();
            // 
            // linkLabelMove
            // 
            linkLabelMove.AccessibleDescription = null;
            linkLabelMove.AccessibleName = null;
            resources.ApplyResources( linkLabelMove, "linkLabelMove" );
            linkLabelMove.Font = null;
            linkLabelMove.Name = "linkLabelMove";
            linkLabelMove.TabStop = true;
            linkLabelMove.LinkClicked += new LinkLabelLinkClickedEventHandler( linkLabelMove_LinkClicked );
            // 
            // linkLabelDeletePoint
            // 
            linkLabelDeletePoint.AccessibleDescription = null;
            linkLabelDeletePoint.AccessibleName = null;
            resources.ApplyResources( linkLabelDeletePoint, "linkLabelDeletePoint" );
            linkLabelDeletePoint.Font = null;
            linkLabelDeletePoint.Name = "linkLabelDeletePoint";
            linkLabelDeletePoint.TabStop = true;
            linkLabelDeletePoint.LinkClicked += new LinkLabelLinkClickedEventHandler( linkLabelDeletePoint_LinkClicked );
            // 
            // linkLabelSetPoint
            // 
            linkLabelSetPoint.AccessibleDescription = null;
            linkLabelSetPoint.AccessibleName = null;
            resources.ApplyResources( linkLabelSetPoint, "linkLabelSetPoint" );
            linkLabelSetPoint.Font = null;
            linkLabelSetPoint.Name = "linkLabelSetPoint";
            linkLabelSetPoint.TabStop = true;
            linkLabelSetPoint.LinkClicked += new LinkLabelLinkClickedEventHandler( linkLabelSetPoint_LinkClicked );
            // 
            // linkLabelDelete
            // 
            linkLabelDelete.AccessibleDescription = null;
            linkLabelDelete.AccessibleName = null;
            resources.ApplyResources( linkLabelDelete, "linkLabelDelete" );
            linkLabelDelete.Font = null;
            linkLabelDelete.Name = "linkLabelDelete";
            linkLabelDelete.TabStop = true;
            linkLabelDelete.LinkClicked += new LinkLabelLinkClickedEventHandler( linkLabelDelete_LinkClicked );
            // 
            // linkLabelExit
            // 
            linkLabelExit.AccessibleDescription = null;
            linkLabelExit.AccessibleName = null;
            resources.ApplyResources( linkLabelExit, "linkLabelExit" );
            linkLabelExit.Font = null;
            linkLabelExit.Name = "linkLabelExit";
            linkLabelExit.TabStop = true;
            linkLabelExit.LinkClicked += new LinkLabelLinkClickedEventHandler( linkLabelExit_LinkClicked );
            // 
            // MarkLineToolForm
            // 
            AccessibleDescription = null;
            AccessibleName = null;
            AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources( this, "$this" );
            BackgroundImage = null;
            Controls.Add( linkLabelExit );
            Controls.Add( linkLabelDelete );
            Controls.Add( linkLabelSetPoint );
            Controls.Add( linkLabelDeletePoint );
            Controls.Add( linkLabelMove );
            Icon = null;
            Name = "MarkLineToolForm";
            Load += new EventHandler( MarkLineToolForm_Load );
            ResumeLayout( false );
            PerformLayout();
        }

        #endregion 

        #region ---------------------------- 操作选择 ----------------------------

        /// <summary>
        /// 移动点操作选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelMove_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // The mode is stored before OnOperationChanged so anything reacting to the change
            // reads the new value.
            currentOperation = Operation.MovePoint;
            // Keep these three flags in step with the other two mode handlers; LinkVisited is the
            // only visible cue of the active mode.
            linkLabelMove.LinkVisited = true;
            linkLabelDeletePoint.LinkVisited = false;
            linkLabelSetPoint.LinkVisited = false;
            OnOperationChanged();
        }

        /// <summary>
        /// 删除点操作选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelDeletePoint_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            currentOperation = Operation.DeletePoint;
            linkLabelMove.LinkVisited = false;
            linkLabelDeletePoint.LinkVisited = true;
            linkLabelSetPoint.LinkVisited = false;
            OnOperationChanged();
        }

        /// <summary>
        /// 设置点操作选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelSetPoint_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            currentOperation = Operation.SetPoint;
            linkLabelMove.LinkVisited = false;
            linkLabelDeletePoint.LinkVisited = false;
            linkLabelSetPoint.LinkVisited = true;
            OnOperationChanged();
        }

        /// <summary>
        /// 删除选择项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelDelete_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // Delete is a one-shot action rather than a mode: the visited flags are left as they
            // are, and the form closes right after the notification.
            currentOperation = Operation.Delete;
            OnOperationChanged();
            Close();
        }

        /// <summary>
        /// 退出操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkLabelExit_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // Exit leaves currentOperation unchanged and does not call OnOperationChanged.
            Close();
        }

        #endregion

        #region ---------------------------- 窗体装载 ----------------------------

        /// <summary>
        /// 窗体装载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MarkLineToolForm_Load( object sender, EventArgs e)
        {
            // Reuses the move handler with an empty Link so the form opens in move mode, with one
            // change notification at load.
            linkLabelMove_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
        }

        #endregion
    }
}
