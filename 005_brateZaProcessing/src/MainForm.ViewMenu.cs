/*
 * Keeps the main form's View menu in step with its dockable tool windows. InitSysParam builds
 * every window, pairs menu items with windows in MenuitemForm, disables items whose window came
 * back null, and points each window's ChangeMenuView callback at SetfFormView or SetChartView.
 * Menu clicks toggle visibility through FormtoMenu or the three current-chart handlers, and the
 * callbacks later bring check marks back in line with what the dock panel actually shows. The
 * velocity, direction and depth charts feed TimeSeriesForm, which is reloaded with the direction
 * and depth check states whenever those change. InitSysParam has to run before any handler or
 * callback here, since they all read fields it assigns.
 */
using iPCollector;
using iPCollector.DataStruct;
using iPCollector.Functions;
using iPDataProcess.Controls;
using iPDataProcess.Controls.SystemSet;
using iPDataProcess.Function;
using brateZaProcessing.Properties;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace brateZaProcessing
{
    partial class MainForm
    {
        /// <summary>
        /// 获得当前Form名称
        /// </summary>
        /// <param name="dockpanel"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[][] GetFormName(DockPanel dockpanel)
        {
            // The result always has exactly two arrays: index 0 holds captions of visible windows
            // and index 1 captions of hidden ones, and SetfFormView depends on that order.
            List<string[]> result = new List<string[]>();
            List<string> shownName = new List<string>();
            List<string> hiddenName = new List<string>();

            // Walks Contents from last to first and skips null slots, so names come out in reverse
            // dock order; no caller relies on that order.
            for (int i = dockpanel.Contents.Count - 1; i >= 0; i--)
            {
                if (dockpanel.Contents[i] == null)
                    continue;
                IDockContent content = dockpanel.Contents[i];
                // Windows are sorted by their caption (Form.Text), so later matching against menu
                // windows is by title, not by reference.
                if (content.DockHandler.IsHidden)
                {
                    hiddenName.Add(content.DockHandler.Form.Text);
                }
                else
                {
                    shownName.Add(content.DockHandler.Form.Text);
                }
            }
            // Example: Contents A, B, C with only C hidden gives shown {"B","A"} and hidden {"C"},
            // returned as [["B","A"],["C"]].
            result.Add(shownName.ToArray());
            result.Add(hiddenName.ToArray());
            return result.ToArray();
        }

        /// <summary>
        /// 通过Form转换Menu
        /// </summary>
        /// <param name="sender"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormtoMenu(object sender)
        {
            // Matches by menu item Name rather than by reference, so every key with that Name is
            // toggled; items removed in InitSysParam never match, leaving nothing to toggle.
            var matchingItems = MenuitemForm.Where(p => p.Key.Name == (sender as ToolStripMenuItem).Name).ToList();
            // The check mark stands for the current state: checked means the window is visible, so
            // the click hides it. The mark is flipped after the window call.
            if ((sender as ToolStripMenuItem).Checked)
            {
                matchingItems.ForEach(p => p.Value.Hide());
                (sender as ToolStripMenuItem).Checked = false;
            }
            else
            {
                // Passing dockPanel1 docks the window back into the main panel when it is shown.
                matchingItems.ForEach(p => p.Value.Show(dockPanel1));
                (sender as ToolStripMenuItem).Checked = true;
            }
        }
        /// <summary>
        /// 设置图标视图菜单界面当前打开的Form
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetfFormView()
        {
            // Runs as the ChangeMenuView callback of the mapped windows and re-derives every
            // mapped item's check from the dock panel's current contents.
            string[][] name = GetFormName(dockPanel1);
            for (int i = 0; i < name[0].Length; i++)
            {
                // Matching is by window caption, so two windows sharing a caption always receive
                // the same mark.
                MenuitemForm.Where(p => p.Value.Text == name[0][i]).ToList().ForEach(p => p.Key.Checked = true);
            }
            for (int i = 0; i < name[1].Length; i++)
            {
                // The hidden pass runs second, so a caption that appears in both lists ends up
                // unchecked.
                MenuitemForm.Where(p => p.Value.Text == name[1][i]).ToList().ForEach(p => p.Key.Checked = false);
            }
        }
        /// <summary>
        /// 设置海流数据菜单界面当前打开的Form
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetChartView()
        {
            // Only clears marks and never sets them; a chart made visible some other way stays
            // unchecked here until its item is clicked.
            if (chartVelForm.IsHidden)
                tsmiVelocity.Checked = false;
            if (chartDirForm.IsHidden)
                tsmiDirection.Checked = false;
            if (chartDepthForm.IsHidden)
                tsmiDepth.Checked = false;
            // The time series is reloaded with the direction and depth flags only; the velocity
            // flag is not passed.
            timeSeriesForm.LoadSeries(tsmiDirection.Checked, tsmiDepth.Checked);
        }

        /// <summary>
        /// 初始化系统参数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitSysParam()
        {
            //创建项目管理界面
            projectMangerForm = new ProjectMangerForm(PostManger);
            //创建设置界面
            propertiesForm = new PropertiesForm(PostManger);
            //创建海流数据界面
            chartVelForm = BuildWindow(() => new ChartVelForm());
            chartDirForm = BuildWindow(() => new ChartDirForm());
            chartDepthForm = BuildWindow(() => new ChartDepthForm());
            //创建时序图表界面
            timeSeriesForm = chartVelForm == null || chartDirForm == null || chartDepthForm == null ? null : new TimeSeriesForm(PostManger, chartVelForm, chartDirForm, chartDepthForm);

            // Each current-chart item starts checked only if its window was built and is not
            // hidden; a null window always starts unchecked.
            if (chartVelForm != null && chartVelForm.DockHandler.IsHidden == false)
            {
                tsmiVelocity.Checked = true;
            }
            else
            {
                tsmiVelocity.Checked = false;
            }
            if (chartDirForm != null && chartDirForm.DockHandler.IsHidden == false)
            {
                tsmiDirection.Checked = true;
            }
            else
            {
                tsmiDirection.Checked = false;
            }
            if (chartDepthForm != null && chartDepthForm.DockHandler.IsHidden == false)
            {
                tsmiDepth.Checked = true;
            }
            else
            {
                tsmiDepth.Checked = false;
            }

            //创建时序列表界面
            timeSeriesTable = new TimeSeriesTable(PostManger);
            //创建要素列表界面
            dataAvgTable = new DataAvgTable(PostManger);
            //创建轮廓列表界面
            profileTableForm = new ProfileTableForm(PostManger);
            //创建雷达图界面
            radarChart = BuildWindow(() => new RadarChart(PostManger));
            //创建矢量图界面
            vectorChart = BuildWindow(() => new VectorChart(PostManger));
            //创建流速列表界面
            velocityTableForm = new VelocityTableForm(PostManger);
            //创建流速玫瑰界面
            velocityRoseForm = BuildWindow(() => new VelocityRoseForm(PostManger));
            //创建计算器
            Calculator = new DataCalculator(PostManger);
            //设置所有菜单与ILook的绑定
            MenuitemForm = new Dictionary<ToolStripMenuItem, DockContent>
            {
                {tsmiProjectMamage,projectMangerForm},
                {tsmiProperty,propertiesForm},
                {tsmiTimeSeries,timeSeriesForm},
                {tsmiTimeSeriesTable,timeSeriesTable},
                {tsmiRadarVel,radarChart},
                {tsmiVectorVelDir,vectorChart},
                {tsmiDataAvgTable,dataAvgTable},
                {tsmiProfileAvg,profileTableForm},
                {tsmiVelocityTable,velocityTableForm},
                {tsmiRoseVel,velocityRoseForm},
            };
            // Windows that could not be built (see BuildWindow) leave the menu: their items are disabled.
            foreach (ToolStripMenuItem item in MenuitemForm.Where(p => p.Value == null).Select(p => p.Key).ToList())
            {
                // The keys are copied with ToList first, so removing entries does not modify the
                // dictionary while it is being enumerated. Once removed, the item is never matched
                // by FormtoMenu or SetfFormView.
                MenuitemForm.Remove(item);
                item.Enabled = false;
            }
            // The three current-chart items are not in MenuitemForm, so they are enabled or
            // disabled here according to whether their window exists.
            tsmiVelocity.Enabled = chartVelForm != null;
            tsmiDirection.Enabled = chartDirForm != null;
            tsmiDepth.Enabled = chartDepthForm != null;

            //设置视图菜单界面事件触发的方法
            projectMangerForm.ChangeMenuView = SetfFormView;
            propertiesForm.ChangeMenuView = SetfFormView;
            // Windows created with new are assigned without a check; the ones created through
            // BuildWindow, and timeSeriesForm, which depends on them, may be null and are guarded.
            if (timeSeriesForm != null) timeSeriesForm.ChangeMenuView = SetfFormView;
            timeSeriesTable.ChangeMenuView = SetfFormView;
            if (radarChart != null) radarChart.ChangeMenuView = SetfFormView;
            if (vectorChart != null) vectorChart.ChangeMenuView = SetfFormView;
            dataAvgTable.ChangeMenuView = SetfFormView;
            profileTableForm.ChangeMenuView = SetfFormView;
            velocityTableForm.ChangeMenuView = SetfFormView;
            if (velocityRoseForm != null) velocityRoseForm.ChangeMenuView = SetfFormView;

            // Chart windows report back to SetChartView instead, because their items live outside
            // MenuitemForm.
            if (chartDirForm != null) chartDirForm.ChangeMenuView = SetChartView;
            if (chartVelForm != null) chartVelForm.ChangeMenuView = SetChartView;
            if (chartDepthForm != null) chartDepthForm.ChangeMenuView = SetChartView;

            //热键注册
            GettingHotKeySetInfos();
            //获得内存检测状态
            GettingMemoryDectedSetInfos();
        }

        /// <summary>
        /// 初始化配置文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitParaSet()
        {
            // Loads the last saved parameter set into PostManger.CurParaSet, passed by ref so the
            // field itself is replaced.
            LastConfig.GetLastPara(ref PostManger.CurParaSet);
        }

        /// <summary>
        /// 系统退出菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiApplicationClose_Click(object sender, EventArgs e)
        {
            // When AutoSave is on, the properties window saves its settings before anything is
            // torn down.
            if (SysConfig.InternalIni.AutoSave)
            {
                propertiesForm.SaveSetPara();
            }
            // Hotkeys are unregistered only when they were in use.
            if (brateZaSys.getInstance.UseHotKey)
            {
                UnRegisterAndBindHotKey();
            }
            // Handles are released before the form closes; Application.Exit then ends the message
            // loop so the process can finish.
            DisposeIntPtr();
            this.Close();
            Application.Exit();
        }

        #region 视图界面菜单按钮触发事件
        /// <summary>
        /// 项目管理界面菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiProjectMamage_Click(object sender, EventArgs e)
        {
            // Every view item handler delegates to FormtoMenu; the sender's Name selects which
            // window is toggled.
            FormtoMenu(sender);
        }

        /// <summary>
        /// 数据设置界面菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiProperty_Click(object sender, EventArgs e)
        {
            FormtoMenu(sender);
        }

        /// <summary>
        /// 时序图界面菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmTimeSeries_Click(object sender, EventArgs e)
        {
            FormtoMenu(sender);
        }
        
        /// <summary>
        /// 时序列表界面菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmTimeSeriesTable_Click(object sender, EventArgs e)
        {
            FormtoMenu(sender);
        }

        /// <summary>
        /// 要素界面菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiDataAvgTable_Click(object sender, EventArgs e)
        {
            FormtoMenu(sender);
        }

        /// <summary>
        /// 轮廓界面菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiProfileAvg_Click(object sender, EventArgs e)
        {
            FormtoMenu(sender);
        }

        /// <summary>
        /// 雷达图界面菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiRadarVel_Click(object sender, EventArgs e)
        {
            FormtoMenu(sender);
        }

        /// <summary>
        /// 矢量图界面菜单按钮触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiVectorVelDir_Click(object sender, EventArgs e)
        {
            FormtoMenu(sender);
        }

        /// <summary>
        /// 流速数据界面菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiVelocityTable_Click(object sender, EventArgs e)
        {
            FormtoMenu(sender);
        }

        /// <summary>
        /// 流速玫瑰界面菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiRoseVel_Click(object sender, EventArgs e)
        {
            FormtoMenu(sender);
        }

        /// <summary>
        /// 海流界面流速菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiVelocity_Click(object sender, EventArgs e)
        {
            // The current charts are toggled directly rather than through MenuitemForm, and Show
            // is called without dockPanel1, unlike FormtoMenu.
            if ((sender as ToolStripMenuItem).Checked)
            {
                chartVelForm.Hide();
                (sender as ToolStripMenuItem).Checked = false;
            }
            else
            {
                chartVelForm.Show();
                (sender as ToolStripMenuItem).Checked = true;
            }
        }

        /// <summary>
        /// 海流界面方向菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiDirection_Click(object sender, EventArgs e)
        {
            if ((sender as ToolStripMenuItem).Checked)
            {
                chartDirForm.Hide();
                (sender as ToolStripMenuItem).Checked = false;
            }
            else
            {
                chartDirForm.Show();
                (sender as ToolStripMenuItem).Checked = true;
            }
            // After the toggle, the time series is reloaded with the new direction and depth marks
            // so it follows the charts' visibility.
            timeSeriesForm.LoadSeries(tsmiDirection.Checked, tsmiDepth.Checked);
        }

        /// <summary>
        /// 海流界面深度菜单按钮触发的方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsmiDepth_Click(object sender, EventArgs e)
        {
            if ((sender as ToolStripMenuItem).Checked)
            {
                chartDepthForm.Hide();
                (sender as ToolStripMenuItem).Checked = false;
            }
            else
            {
                chartDepthForm.Show();
                (sender as ToolStripMenuItem).Checked = true;
            }
            // Same reload as in the direction handler, here after the depth chart has been
            // toggled.
            timeSeriesForm.LoadSeries(tsmiDirection.Checked, tsmiDepth.Checked);
        }
        #endregion
    }
}
