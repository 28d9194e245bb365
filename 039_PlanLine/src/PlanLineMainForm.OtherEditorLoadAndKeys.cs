/*
 * Wires up the plan-line main form: on Load it runs the viewer, map and plan-line initializers,
 * creates the PLManager over the layer viewer and tree view, subscribes to its name, undo/redo and
 * save events, and then loads a plan. Toolbar state follows the manager: a single undo button
 * alternates between undo and redo, and the window title is rebuilt from the plan file name plus
 * datum parameters. Each KeyDown first feeds the event to the KeyBind, then checks key
 * combinations that split lines, click toolbar buttons, undo or redo, add points by azimuth, or
 * reload the plan.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using CoordLib;
using MapLib;
using WindowsAPI;
using Collector;
using Survey;
using Crom.Controls;
using HCollector;
using SurveyLib;
using ControlLib;
using DXFReader;
using MCTL = Collector.ControlTool;

namespace PlanLine
{
    public partial class PlanLineMainForm : BaseForm
    {
        #region FormLoad

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {

            // Order is fixed: viewer cursor, then chart map, then plan-line setup; the PLManager
            // is created only after this whole call returns, in the Load handler.
            this.InitViewerCursor();
            this.ChartMapInit();
            this.PlanLineInit();
        }
        /// <summary>
        /// 线路管理实例
        /// </summary>
        PLManager _PLMgr;
        #endregion

        #region 键盘操作
        /// <summary>
        /// 按键
        /// </summary>
        KeyBind _Key;
        #endregion
        #region ChoiceAndSelectedPar
        /// <summary>
        /// 频繁使用的工具控件提示框初始化
        /// </summary>
        private void InitPromptTip()
        {
            // The two name labels start with empty tips; the save-picture button's tip is later
            // replaced on mouse enter so that it includes the save path.
            this.toolTip_currentPartName.SetToolTip(this.toolStripLabel_currentPartName.Control, "");
            this.toolTip_currentLineName.SetToolTip(this.toolStripLabel_currentLineName.Control, "");
            this.toolTip_save.SetToolTip(this.toolStripButton_Save.Control, "保存 [Ctrl+S]");
            this.toolTip_savePic.SetToolTip(this.toolStripButton_SavePic.Control, "保存当前化简后的图 [Ctrl+I]");
        }
        #endregion

        #region 线路方案的打开、保存、退出模块
        #region 撤销重做

        /// <summary>
        /// 撤销重做
        /// </summary>
        private void UnDoRedo()
        {
            // Before Load has created the manager, the shortcut does nothing.
            if (_PLMgr == null)
                return;
            // One button alternates: with _isRedone false (the start state) a press undoes and
            // flips the flag to true, so the next press redoes and flips it back.
            if (_isRedone)
            {
                _PLMgr.Redo();
            }
            else
            {
                _PLMgr.Undo();
            }
            _isRedone = !_isRedone;

            this.toolStripButton_Undo.Enabled = _PLMgr.EableUndoRedo;
            // The icon shows what the next press will do: the redo image after an undo, the undo
            // image after a redo.
            this.toolStripButton_Undo.Image = _isRedone ? Crom.Controls.Properties.Resources.PR_Redo : Crom.Controls.Properties.Resources.PR_Undo;

            this.statusBarPanel3.Text = "撤销：" + _PLMgr.RedoName;
            this.Draw();
        }

        /// <summary>
        /// 恢复按钮
        /// </summary>
        bool _isRedone = false;
        #endregion

        /// <summary>
        /// 加载线路方案
        /// </summary>
        private void LoadFile()
        {
            if (_PLMgr == null)
                return;
            // A load that returns false leaves the title and the undo state untouched.
            if (!_PLMgr.Load())
                return;

            SetViewText();

            // A freshly loaded plan starts with redo disabled; the same flag is passed to
            // ModeKeyDown in the key handler. _isRedone is not reset here, so the icon keeps the
            // state from the last undo or redo.
            _PLMgr.EnableRedo = false;
            this.toolStripButton_Undo.Enabled = _PLMgr.EableUndoRedo;
            this.toolStripButton_Undo.Image = _isRedone ? Crom.Controls.Properties.Resources.PR_Redo : Crom.Controls.Properties.Resources.PR_Undo;
        }

        /// <summary>
        /// 状态改变设置标题名称
        /// </summary>
        private void SetViewText()
        {
            // Needs both the manager and the coordinate object; otherwise the title is left as it
            // is.
            if (_PLMgr == null || _HiMaxCoord == null)
            {
                return;
            }
            string str = Path.GetFileNameWithoutExtension(_PLMgr.FileName);
            // The prefix is added only once: with TitleName "A-", file Route1.pl gives "A-Route1",
            // and a file already named A-Route1 is not prefixed again.
            if (!str.StartsWith(TitleName))
                str = TitleName + str; //生成新的文本

            this.Text = str;
            try
            {
                // Datum text is appended only when the plan holds at least one part; any exception
                // here leaves the title with just the file name.
                if (_PLMgr.PlanLineList.Count > 0)
                {
                    string strDatumPar = "当前基准参数：" + _HiMaxCoord.DatumPar;
                    this.Text = this.Text + strDatumPar;
                }
            }
            catch { return; }
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        private void AssociateEvent()
        {
            this.Load += new EventHandler(PlanLineMainForm_Load);
            // Invoking SaveEvent directly also runs the title refresh attached in the Load handler.
            this.toolStripButton_SavePic.Control.MouseUp += (o, e) => { this._PLMgr.SaveEvent(o, e); };
            // Refreshing the tooltip on each hover picks up the current save path.
            this.toolStripButton_SavePic.Control.MouseEnter += new EventHandler(Control_MouseEnter);
            // KeyPreview lets the form's KeyDown handler see keys before the focused child control
            // does.
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(PlanLineMainForm_KeyDown);
            layerViewer1.OperationStart += new EventHandler(layerViewer1_OperationStart);
            this. treeView1.MouseUp += new MouseEventHandler(treeView1_MouseUp);
        }
        /// <summary>
        /// 控件行为
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        void Control_MouseEnter(object o, EventArgs e)
        {
            this.toolStripButton_SavePic.ToolTipText = "保存当前化简后的图 " + this.MetrodBtnSavePath;
        }
        /// <summary>
        /// 获取当前线
        /// </summary>
        /// <returns></returns>
        PS_Line GetCurrentLine()
        {
            if (IsCurrentLineNull())
                return null;
            // Indexes the current part, then the current line within it; callers reach this only
            // after IsCurrentLineNull returns false.
            PS_Line pL = _PLMgr.PlanLineList[_currentPartNo].PlanLineArray[_currentLineNo];
            return pL;
        }
        /// <summary>
        /// 当前线是否为空
        /// </summary>
        bool IsCurrentLineNull()
        {
            // The || chain short-circuits, so the manager is null-checked before PlanLineList is
            // read, and the list is checked for entries before the current part is indexed.
            bool b = (_currentPartNo < 0 || _currentLineNo < 0 || _PLMgr == null || _PLMgr.PlanLineList.Count == 0 || _PLMgr.PlanLineList[_currentPartNo].PlanLineArray.Count == 0);
            return b;
        }
        #endregion
        #region FormLoad事件
        /// <summary>
        /// 线路方案管理窗体加载
        /// </summary>
        void PlanLineMainForm_Load(object sender, EventArgs e)
        {
            this.Init();
            // The manager is created after Init, so the viewer and tree it receives are already
            // set up.
            this._PLMgr = new PLManager(layerViewer1, this.treeView1, this.mHardxmlToolStripMenuItem);
            this._PLMgr.NameChanged += new EventHandler((o, e2) => { this.OnNameChanged(); });
            this._PLMgr.EnableUndoRedoChanged += this.EnableUndoRedo;
            this._PLMgr.SaveEvent += new EventHandler((o, e2) => { this.SetViewText(); });
            // Handlers are attached before the first load, so the title and the undo button can
            // respond to the manager's events from the start.
            this.LoadFile();
        }

        /// <summary>
        /// 线路方案的撤销
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void EnableUndoRedo(Object sender, EventArgs e)
        {
            // Keeps the button's enabled state in step with the manager whenever undo/redo
            // availability changes, without touching the icon.
            this.toolStripButton_Undo.Enabled = _PLMgr.EableUndoRedo;
        }

        /// <summary>
        /// 按键事件
        /// </summary>
        void PlanLineMainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // IsKeyDown records this event into the KeyBind state that every check below reads;
            // KeyUp at the end hands the same event back before the handler returns.
            _Key.IsKeyDown(e);
            
            if (_Key.IsDeleteDown )
            {
                if (this._PLMgr.DeletePLine())
                {
                    Draw();
                }
            }
            if ( this._Key.IsLeftDown
                && _Key.IsCtrlDown)//ctrl+b
            {
                // Splitting applies only to an existing current line marked IsNormalLine; the
                // split goes through the manager's CUR object, with a different argument for the
                // left and the right arrow.
                if (!IsCurrentLineNull() 
                    && this._PLMgr.PlanLineList[_currentPartNo].PlanLineArray[_currentLineNo].IsNormalLine)
                {
                    this._PLMgr.CUR.Split(180);
                }
            }
            if (_Key.IsRightDown
                && _Key.IsCtrlDown) //ctrl+n
            {
                if (!IsCurrentLineNull() 
                    && this._PLMgr.PlanLineList[_currentPartNo].PlanLineArray[_currentLineNo].IsNormalLine)
                {
                    this._PLMgr.CUR.Split(181);
                }
            }
            if (_Key.IsShiftDown
                && _Key.IsSDown)    //shift+S
            {
                this.toolStripButton_StarCode.PerformClick();
            }
            if (_Key.IsCtrlDown
                && _Key.IsLDown) //ctrl+l
            {
                this.toolStripButton_SubBreak.PerformClick();
            }
            if (_Key.IsCtrlDown && _Key.IsNDown)
            {
                this.toolStrip.PerformClick();
            }
            if (_Key.IsCtrlDown && _Key.IsUDown)
            {
                UnDoRedo();
            }
            // The pressed number's KeyValue, together with the preceding line length and the last
            // mouse point, yields an azimuth, and a new point is then added at that length and
            // azimuth.
            if (_Key.IsShiftDown && _Key.IsNumberDown)
            {
                int nLencth = this._PLMgr.CUR.GetPreLineLength();
                double dAz = this._PLMgr.CUR.GetAzimuthByLength(_Key._MouseEventPoint,nLencth, e.KeyValue);
                this._PLMgr.CUR.AddNewPinByAzimuth(_Key._MouseEventPoint, nLencth,  dAz);
            }
            // When ModeKeyDown reports true for this key, given the manager's redo flag, the plan
            // is reloaded through LoadFile.
            if (_Key.ModeKeyDown(e, this._PLMgr.EnableRedo))
            {
                this.LoadFile();
            }

            _Key.KeyUp(e);
        }

        /// <summary>
        /// 树形列表被点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            // A tree click only refreshes the status bar with the manager's RedoName.
            this.statusBarPanel3.Text = _PLMgr.RedoName;
        }

        /// <summary>
        /// When TabHandUp is set, any viewer operation first runs the hand-mode button handler.
        /// </summary>
        void layerViewer1_OperationStart(object sender, EventArgs e)
        {
            if (this.TabHandUp)
            {
                this.toolStripButton_HandMode_Click(sender, e);
            }
        }

        public delegate void DrawHandler();
        #endregion
    }
}
