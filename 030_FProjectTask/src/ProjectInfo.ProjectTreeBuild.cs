/*
 * Fills the project tree view of the ProjectInfo window from the survey line manager. For each
 * survey line it adds a node with three children in a fixed order (offline record, field config,
 * playback config), marks the current line's offline record, and greys out config nodes that
 * should not be edited. Helper types append flow records to a line, push loading progress onto the
 * loading bar, and lay out a native tree-view item for interop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using WeifenLuo.WinFormsUI.Docking;

using FCollector.Controls;
using FCollector.Functions;
using FCollector.DataStruct;

using FSurveyLib;


namespace FProjectTask
{
    /// <summary>
    /// 工程信息 波形回放管理窗体
    /// </summary>
    public partial class ProjectInfo : BaseWindow
    {
        #region"构建工程树：测线节点、离线记录、外业配置与回放配置"
        private sealed partial class LanguageContext
        {

            internal void BuildProjectTree(object sender, EventArgs e)
            {
                // The second child of the root node holds the survey lines; it is cleared first so
                // repeated builds do not duplicate nodes.
                TreeNode linesRoot = this.Owner.projectTreeView.Nodes[0].Nodes[1];
                linesRoot.Nodes.Clear();
                //工程节点显示工程所在文件夹名
                string itemPath = new DirectoryInfo(IFlowSys.CurrentProjectPath).Parent.Name;
                this.Owner.projectTreeView.Nodes[0].Text = itemPath;

                // Loop order decides node order, so node positions follow the manager's Lines
                // array.
                FCollector.DataStruct.FSurveyLine[] lines = Owner.surveyLineManager.Lines;
                for (int o = 0; o < lines.Length; o++)
                {
                    FCollector.DataStruct.FSurveyLine t = lines[o];

                    //测线节点
                    TreeNode surveyLineNode = new TreeNode();
                    surveyLineNode.Checked = true;//选中状态
                    // The number in the label comes from the running Index counter, which is
                    // incremented once per line at the end of the loop.
                    surveyLineNode.Text = Properties.Resources.strTest + this.Index.ToString();
                    surveyLineNode.Name = Properties.Resources.strTest + this.Index.ToString(); //键值
                    // Tag strings such as "surveyLine" and "offline" tell node kinds apart, since
                    // the labels come from localized resources.
                    surveyLineNode.Tag = "surveyLine";
                    linesRoot.Nodes.Add(surveyLineNode);

                    //离线记录节点
                    TreeNode _item = new TreeNode();
                    _item.Text = t.FileName.ToString() + Properties.Resources.strOfflineRecordTag;
                    _item.Name = t.FileName.ToString() + Properties.Resources.strOfflineRecordTag;
                    _item.Tag = "offline";
                    _item.ImageIndex = 6;
                    surveyLineNode.Nodes.Add(_item);

                    //外业配置节点
                    TreeNode fieldConfigNode = new TreeNode();
                    fieldConfigNode.Text = Properties.Resources.strFieldConfig;
                    fieldConfigNode.ImageIndex = 6;
                    surveyLineNode.Nodes.Add(fieldConfigNode);

                    //回放配置节点
                    TreeNode playbackConfigNode = new TreeNode();
                    playbackConfigNode.Text = Properties.Resources.strPlaybackConfig;
                    playbackConfigNode.ImageIndex = 6;
                    surveyLineNode.Nodes.Add(playbackConfigNode);

                    //当前测线作为选中测线
                    if (t.FileName == this.Owner.surveyLineManager.CurrentLine.FileName)
                    {
                        ProjectInfo.selectedlineindex = this.Index;
                    }
                    this.Index++;
                }

                linesRoot.Expand();//展开节点
                if (linesRoot.Nodes.Count > 0)
                {
                    // Child 0 is always the offline record node, because it is added before the
                    // two config nodes.
                    TreeNode selectedNode = linesRoot.Nodes[ProjectInfo.selectedlineindex];
                    selectedNode.Expand();
                    selectedNode.Nodes[0].NodeFont = new System.Drawing.Font(new System.Drawing.FontFamily(Properties.Resources.strMicrosoftYaHei), 10, System.Drawing.FontStyle.Bold);
                    selectedNode.Nodes[0].ForeColor = Color.Blue;//设置节点文本颜色
                }

                //非当前测线的配置节点为灰色；任务执行中当前测线的回放配置也为灰色
                for (int fn = 0; fn < linesRoot.Nodes.Count; fn++)
                {
                    // Only the playback config (child 2) of the selected line is greyed, and only
                    // while a survey task is executing. Every other line has both config nodes
                    // (children 1 and 2) greyed, and the offline node keeps its default colour.
                    if (fn == ProjectInfo.selectedlineindex)
                    {
                        if (IFlowSys.IFowTask.SurveyStatus == FCollector.Functions.SurveyStatusType.EXECUTING)
                        {
                            linesRoot.Nodes[fn].Nodes[2].ForeColor = Color.Gray;
                        }
                    }
                    else
                    {
                        linesRoot.Nodes[fn].Nodes[1].ForeColor = Color.Gray;
                        linesRoot.Nodes[fn].Nodes[2].ForeColor = Color.Gray;
                    }
                }

                // Passes the line count as text, for example "3" when three lines were listed.
                this.Owner.AddNextMeasureNode(this.Owner.surveyLineManager.Lines.Length.ToString());
            }
        }
        #endregion
        #region"收集IFlow记录到测线"
        /// <summary>
        /// Collects flow records into one line; tempLine must be assigned before AddFlowRecord is
        /// called.
        /// </summary>
        private sealed class FlowRecordCollector
        {
            public FCollector.DataStruct.FSurveyLine tempLine;

            internal void AddFlowRecord(iFlowInfo iFlowInfo)
            {
                tempLine.iFlowRecordList.Add(iFlowInfo);
            }
        }
        #endregion
        #region"加载进度条更新"
        /// <summary>
        /// The caller sets the three fields, then runs OnProgressTick, whose signature matches
        /// EventHandler.
        /// </summary>
        private sealed class LoadingProgressHandler
        {
            public ProjectInfo owner;
            public int maximumValue;
            public int progressValue;

            internal void OnProgressTick(object sender, EventArgs e)
            {
                owner.loadingBar.Visible = true;
                // Maximum is set before Value because ProgressBar rejects a Value above the
                // current Maximum. For example, a Value of 80 is accepted only after Maximum has
                // been raised to 100.
                owner.loadingBar.Maximum = maximumValue;
                owner.loadingBar.Value = progressValue;
                //加载完成后隐藏进度条
                if (owner.loadingBar.Value == owner.loadingBar.Maximum)
                {
                    owner.loadingBar.Visible = false;
                }
            }
        }
        #endregion
        #region"委托，传递加载进度信息"
        /// <summary>
        /// Carries the current progress first and the maximum second.
        /// </summary>
        private delegate void SendLoadingInfo(int progressValue, int maximumValue);
        #endregion
        #region"树节点结构"
        /// <summary>
        /// Sequential layout mirrors the Win32 TVITEM structure. CharSet.Auto marshals lpszText as
        /// a Unicode string on Windows, and mask selects which fields are valid.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        public struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }
        #endregion
    } //__end ProjectInfo


}//__end
