/*
 * Hosts the mark tools: a tab control carrying a style panel and a mark manager panel, both given
 * the layer manager at construction. Events raised by the style panel are relayed outward through
 * the form's own events, with the area, line and point style changes folded into one operation
 * event tagged by kind. Callers switch the visible tab and the enabled state through
 * ChangeTabPageState and ModifyMarkStyle, and the layer manager's current layer and layer count
 * drive what the style panel allows.
 */
using System.Drawing;
using System.Windows.Forms;
using SurveyLib;
using HCollector.Controls;
using HDatabase;
using System.Drawing.Drawing2D;
using WindowsAPI;
using HCollector.FunctionClass;
using Collector;
using HCollector;
using HMap;
using Survey.Properties;

namespace Survey.Controls
{
    /// <summary>
    /// 标注工具窗体类
    /// </summary>
    public partial class MarkForm : Form
    {
        /// <summary>
        /// Layer manager passed to the constructor; its CurrentLayer is handed to the style panel,
        /// its MarkLayers count decides whether layer selection is enabled, and the export routine
        /// writes through it.
        /// </summary>
        private Base3DControl.MarkLayerManager mLM;
        public event GetMarkPicByIndex GetMarkPic;     //获取符号图的事件委托
        public event MarkLayerControl.MarkLayerStylesControlManager OnMarkDisplayStatusChanged;        //标注状态改变
        public event MarkFormOperationHandler OnMarkFormOperation;         //标注窗体的操作
        public event MarkLayerControl.LayerChooseChangedHandler OnLayerSelectionChanged;    //图层选择改变

        public delegate void MarkOperationHandler(MarkOperation operation, PointXY pos);
        public delegate void MarkTypeChangedHandler(MarkType tp);
        public delegate void MarkAreaStatusChangedHandler(MarkArea a);
        public delegate void MarkLinePointCatchStatusChangedHandler(bool isUsingPointCatch);
        public delegate void MarkLineStatusChangedHandler(MarkLine l);
        public delegate void MarkPointStatusChangedHandler(MarkPoint p);

        /// <summary>
        /// Forwards to the style panel so its displayed mark counts are recomputed.
        /// </summary>
        public void RefreshMarksCounter()
        {
            markStyles.RefreshMarksCounter();
        }

        public MarkForm(Base3DControl.MarkLayerManager ml)
        {
            // Must run first, because markStyles and markManager are created inside
            // InitializeComponent and are used on the next lines.
            InitializeComponent();            
            this.mLM = ml;                      //设置标签层管理器
            // The style panel only receives the current layer, while the manager panel below
            // receives the whole layer manager.
            markStyles.SetMarkLayerManager(ml.CurrentLayer);                //添加当前图层到标注样式控件
            markManager.SetMarkLayerManager(ml);
        }

        /// <summary>
        /// 设置主题
        /// </summary>
        /// <param name="theme"></param>
        public void SetTheme(ThemeStyle theme)
        {

            this.BackColor = theme.Backgroudcolor;
            this.ForeColor = theme.Text_forecolor;
            // Colours are set on the form itself; child controls are then handled by the recursive
            // pass.
            SetControlTheme(this);
        }

        /// <summary>
        /// 递归设置主题
        /// </summary>
        /// <param name="c"></param>
        private void SetControlTheme(Control c)
        {
            foreach (Control control in c.Controls)
            {
                // Only UserControl children are visited; other containers, such as the tab
                // control, are not descended into, and a MarkLayerControl applies its own style
                // instead of being recursed.
                if (control is UserControl)
                {
                    //如果为图层控件，则为其设置样式
                    if (control is MarkLayerControl)
                    {
                        ((MarkLayerControl)control).SetStyle();
                    }
                    else
                    {
                        SetControlTheme(control);
                    }
                }
            } 
        }

        /// <summary>
        /// 窗体状态改变
        /// </summary>
        /// <param name="index"></param>
        public void ChangeTabPageState(int index)
        {
            // Index 1 shows the style tab and refreshes the layer, index 2 disables every tab, and
            // any other value just re-enables them.
            if (index == 1)
            {
                this.tabControl1.Enabled = true;
                this.tabControl1.SelectedTab = tabPage4;
                markStyles.SetMarkLayerManager(mLM.CurrentLayer);
                // With exactly one layer there is nothing to choose between, so row editing and
                // the layer choose button are turned off; with two or more they are turned on.
                if (mLM.MarkLayers.Count == 1)
                {
                    this.markStyles.RowEnabled = false;
                    this.markStyles.MarkLayer_UC.Enabled = false;
                    this.markStyles.MarkLayerChoose_BT.Enabled = false;
                }
                else
                {
                    this.markStyles.RowEnabled = true;
                    this.markStyles.MarkLayer_UC.Enabled = true;
                    this.markStyles.MarkLayerChoose_BT.Enabled = true;

                }
                // Whatever the branch above chose, the layer list control ends disabled here; only
                // the row flag and choose button keep the count-based setting.
                this.markStyles.MarkLayer_UC.Enabled = false;
            }
            else if (index == 2)
            {
                this.tabControl1.Enabled = false;
            }
            else
            {
                this.tabControl1.Enabled = true;
            }
        }

        /// <summary>
        /// 修改标注样式
        /// </summary>
        /// <param name="type"></param>
        public void ModifyMarkStyle(MarkType type)
        {
            // Area selects tabPage4, Line tabPage5 and Point tabPage2, each also telling the style
            // panel which type is chosen; any other type only re-enables the tabs without changing
            // the selection.
            if (type == MarkType.Area)
            {
                this.tabControl1.Enabled = true;
                this.tabControl1.SelectedTab = tabPage4;
                markStyles.SetMarkTypeChoose(MarkType.Area);
            }
            else if (type == MarkType.Line)
            {
                this.tabControl1.Enabled = true;
                this.tabControl1.SelectedTab = tabPage5;
                markStyles.SetMarkTypeChoose(MarkType.Line);
            }
            else if (type == MarkType.Point)
            {
                this.tabControl1.Enabled = true;
                this.tabControl1.SelectedTab = tabPage2;
                markStyles.SetMarkTypeChoose(MarkType.Point);
            }
            else
            {
                this.tabControl1.Enabled = true;
            }
        }

        /// <summary>
        /// 接收明细表回调
        /// </summary>
        /// <param name="markDetails"></param>
        /// <param name="markData"></param>
        public void MarkDetailsCallBack(long markDetails, MarkData markData)
        {
            // Passed straight to the manager panel, which owns the details list.
            markManager.MarkDetailsCallBack(markDetails, markData);
        }

        /// <summary>
        /// 区
        /// </summary>
        /// <param name="area"></param>
        private void MarkStyle_AreaStatusChanged(MarkArea area)
        {
            // The null check makes the relay a no-op when nothing is subscribed; subscribers
            // receive the area as an object and tell its kind by the operation value.
            if (OnMarkFormOperation != null)
            {
                OnMarkFormOperation.Invoke(MarkFormOperation.ModifyMarkAreaStlye, area);
            }
        }

        /// <summary>
        /// 线
        /// </summary>
        /// <param name="line"></param>
        private void MarkStyle_LineStatusChanged(MarkLine line)
        {
            if (OnMarkFormOperation != null)
            {
                OnMarkFormOperation.Invoke(MarkFormOperation.ModifyMarkLineStlye, line);
            }
        }


        /// <summary>
        /// 点
        /// </summary>
        /// <param name="point"></param>
        private void MarkStyle_PointStatusChanged(MarkPoint point)
        {
            if (OnMarkFormOperation != null)
            {
                OnMarkFormOperation.Invoke(MarkFormOperation.ModifyMarkPointStlye, point);
            }
        }

        /// <summary>
        /// The remaining handlers relay the style panel's events unchanged to the form's matching
        /// events, again doing nothing when no subscriber exists.
        /// </summary>
        private void markStyles_OnMarkDisplayStatusChanged(MarkLayerStylesControlState state)
        {
            if (OnMarkDisplayStatusChanged != null)
            {
                OnMarkDisplayStatusChanged.Invoke(state);
            }
        }

        private void markStyles_GetMarkPic(int index)
        {
            if (GetMarkPic != null)
            {
                GetMarkPic.Invoke(index);
            }
        }

        private void markStyles_OnLayerSelectionChanged(int index)
        {
            if (OnLayerSelectionChanged != null)
            {
                OnLayerSelectionChanged.Invoke(index);
            }
        }

        /// <summary>
        /// Operations raised directly by the style panel keep their own operation value and
        /// payload.
        /// </summary>
        private void markStyles_OnMarkFormOperation(MarkFormOperation markFormOperation, object obj)
        {
            if (OnMarkFormOperation != null)
            {
                OnMarkFormOperation.Invoke(markFormOperation, obj);                
            }
        }
    }
}
