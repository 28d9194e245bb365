/*
 * Sets up the project panel: the constructor creates the progress bar, lays out the designer
 * controls, turns on double-buffered painting, binds a survey line manager, wires the tree view
 * handlers and subscribes to loading and line-check notices. InitializeComponent must run before
 * InitTreeViewList, which reads tree nodes the designer code creates. The static selectedlineindex
 * is reset to 0 whenever the bound manager reports a line change and whenever LanguageInit runs.
 */
using System;
using System.Windows.Forms;
using FSurveyLib;
using System.Drawing;
using FProjectTask;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : FCollector.Controls.BaseWindow
    {
        #region 构造方法
        /// <summary>
        /// 测帆，流量窗体
        /// </summary>
        public FVerticalProjectInfo(FSurveyLib.FSurveyLineManager surveyManager)
            : base()
        {
            loadingBar = new FCollector.Controls.IProgressBar();

            InitializeComponent();

            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                         System.Windows.Forms.ControlStyles.DoubleBuffer |
                         System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer,
                         true);

            this.SetLineManager(surveyManager);

            InitTreeViewList();

            sendLoadingInfo += ShowLoadingInfo;

            // IFlowSys.OnCheckedLineName is a static event, so line-check notices raised anywhere
            // reach UpdateLineCheckedStatus.
            FCollector.DataStruct.IFlowSys.OnCheckedLineName += UpdateLineCheckedStatus;
        }

        public void SetLineManager(FSurveyLib.FSurveyLineManager manager)
        {
            // A null manager is ignored and any manager already bound stays in place.
            if (manager == null)
                return;

            // Unhooking the previous manager first stops it from still calling this form after the
            // swap.
            if (this.surveyLineManager != null)
            {
                this.surveyLineManager.OnCurLineChange -= SurveyLineManager_OnCurLineChange;
                this.surveyLineManager = null;
            }

            this.surveyLineManager = manager;

            this.surveyLineManager.OnCurLineChange += SurveyLineManager_OnCurLineChange;
        }

        private void SurveyLineManager_OnCurLineChange(FCollector.DataStruct.FSurveyLine obj)
        {
            // The index is static, so this reset applies to every instance of the form.
            selectedlineindex = 0;

            // BeginInvoke needs a window handle, so before the form is shown only the index reset
            // happens and the button update is skipped.
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    // Gives the open-project button the same size, image and transparent colour as
                    // the new-project button.
                    this.tsnOpenProject.Size = this.newProject.Size;
                    this.tsnOpenProject.ImageTransparentColor = this.newProject.ImageTransparentColor;
                    this.tsnOpenProject.Image = this.newProject.Image;
                }));
            }
        }
        #endregion

        #region 设置窗体样式
        private void InitTreeViewList()
        {
            projectTreeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.NodeMouseDoubleClick);
            projectTreeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.ProjectTreeView_NodeMouseClick);

            // Assumes the tree already has a root node with at least two children; otherwise the
            // indexers here throw.
            projectTreeView.Nodes[0].Expand();

            projectTreeView.CheckBoxes = true;
            projectTreeView.CheckBoxes = true;

            // With OwnerDrawAll, treeView_DrawNode paints each node in full, including its
            // background.
            projectTreeView.DrawMode = TreeViewDrawMode.OwnerDrawAll;

            //project window background color
            projectTreeView.DrawNode += new DrawTreeNodeEventHandler(treeView_DrawNode);

            projectTreeView.Nodes[0].SelectedImageIndex = 6;

            projectTreeView.Nodes[0].Nodes[0].SelectedImageIndex = 6;
            projectTreeView.Nodes[0].Nodes[1].SelectedImageIndex = 6;

            projectTreeView.AfterCheck += new TreeViewEventHandler(CheckBox_Click);
        }


        #endregion

        public void LanguageInit()
        {
            // The index is reset at once and again on the UI thread after earlier queued messages
            // have run.
            selectedlineindex = 0;

            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new EventHandler(delegate
                {
                    selectedlineindex = 0;
                }));
            }
        }
    }
}
