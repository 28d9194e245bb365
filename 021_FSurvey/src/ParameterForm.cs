/*
 * A parameter viewer form built on BaseInfoViewer that follows one survey line at a time. The
 * constructor reads the public fields of KeyPointStruct by reflection, builds the designer
 * controls and menus, adds the toolbar menu only in 布设 mode, and listens for unit type changes.
 * CurrentLineChange moves the info-change subscription from the previous line to the new one, then
 * calls the handler once so the view matches the new line at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FCollector.DataStruct;
using System.ComponentModel;
using FCollector.Controls;
using System.Reflection;

namespace FSurvey
{
    /// <summary>
    /// 参数管理器
    /// </summary>
    public partial class ParameterForm : BaseInfoViewer
    {
        FCollector.DataStruct.FSurveyLine surveyLine;

        List<FCollector.DataStruct.InfoDataStruct> infoList;//仪器信息参数得更新
        public MethodInvoker ChangeMenuView;//改变菜单状态
        FieldInfo[] fi;//反射获取基本类型属性
        public List<BaseStruct> SelectedInfo;//选择的仪器数据
        public ParameterForm()
        {
            SelectedInfo = new List<BaseStruct>();
            fi = typeof(KeyPointStruct).GetFields();
            InitializeComponent();
            infoList = new List<FCollector.DataStruct.InfoDataStruct>();
            ConfigToolsMenu(infoViewer1.ctmsBase, this.tsmiConfig);
            InitializeViewer();
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.布设)
            {
                RegisterMenu(this, this.toolStrip1);
            }
            IFlowSys.IFowTask.OnUnitTypeChange += new Action(ChangeUnitLabelInfos);

            SetViewColumsWidth();
        }
        public void CurrentLineChange(FSurveyLine line)
        {
            // A null line is ignored, so the previous line stays current and subscribed.
            if (line != null)
            {
                if (surveyLine != null)
                {
                    // Unsubscribing first keeps events from the old line from updating this view.
                    surveyLine.OnCurIflowInfoChange -= new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
                }
                surveyLine = line;
                surveyLine.OnCurIflowInfoChange += new Action<object, iFlowInfo>(SurveyLine_OnCurIflowInfoChange);
                // Called directly because the event only fires on later changes.
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
        }
        bool showSurface;
        private int kpFlag;//0均没有点击过 1点击状态栏重置按钮 2点击管道坐标记录按键 

        private ColumnHeader chName;
        private ColumnHeader chValue;
        private ToolStripButton tsbConfigure;
        private ToolStrip toolStrip1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem tsmiConfig;
    }
}
