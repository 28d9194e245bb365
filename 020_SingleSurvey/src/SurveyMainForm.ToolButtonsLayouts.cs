/*
 * Toolbar handlers for the main survey window. Each tool button toggles one floating tool window
 * held in the shared currentToolForm field: clicking the button of the window already open closes
 * it. Any other open window is first closed through CloseCurrentToolForm, which must return true
 * before a new one is created. New windows are owned by this form, and their events are wired to
 * this form's handlers. The layout button rebuilds a drop-down of saved layout files on every
 * click. Choosing a layout records it as current, closes other forms and loads its file.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Survey;
using Survey.Controls;
using HCollector.FunctionClass;
using HCollector.DataSturct;
using HCameraFuction;
using SingleSurveyLib;
using Collector;
using PlanLine;
using Crom.Controls.Docking;
using Crom.Controls;
using SingleSurvey.Properties;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        //工具栏_测线
        protected virtual void toolStripButtonSurveyLine_Click(object sender, EventArgs e)
        {
            // A second click on the same button closes the open survey-files window instead of
            // reopening it.
            if (currentToolForm != null && currentToolForm.GetType() == typeof(Controls.SurveyFilesFrm))
            {
                CloseCurrentToolForm();
                return;
            }

            // Nothing opens when the current tool window could not be closed; the other tool
            // buttons get the same result by returning early.
            if (CloseCurrentToolForm())
            {
                SurveyLine[] surveyLines = ((SingleSurveyLineManager)surveyLineManager).SurveyLines;

                currentToolForm = new Controls.SurveyFilesFrm(surveyLines);
                currentToolForm.Owner = this;

                // The custom button of the survey-files window is enabled only for the
                // crack-detection software type.
                if (HiMaxSys.SoftwareType == HiMaxType.CrackDetection)
                {
                    ((Controls.SurveyFilesFrm)currentToolForm).buttonCustom.Enabled = true;
                }

                // This window's closed handler is the capital-C CurrentToolForm_FormClosed, which
                // detaches the two line events subscribed next; the other tool windows use
                // currentToolForm_FormClosed instead.
                currentToolForm.FormClosed += CurrentToolForm_FormClosed;
                (currentToolForm as Controls.SurveyFilesFrm).LinesVisibleChanged += SurveyMainForm_LinesVisibleChanged;
                (currentToolForm as Controls.SurveyFilesFrm).SurveyLineGoto += SurveyMainForm_SurveyLineGoto;
                currentToolForm.Show();
            }
        }

        /// <summary>
        /// Runs only for the survey-files window. It reads currentToolForm while the field still
        /// points at the closing window, so the unsubscription has to come before the field is
        /// cleared. Afterwards the chart layers viewer is marked and applied the same way the
        /// layers button does it.
        /// </summary>
        private void CurrentToolForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            (currentToolForm as Controls.SurveyFilesFrm).LinesVisibleChanged -= SurveyMainForm_LinesVisibleChanged;
            (currentToolForm as Controls.SurveyFilesFrm).SurveyLineGoto -= SurveyMainForm_SurveyLineGoto;
            currentToolForm = null;

            CheckToolStripSelected(chartLayersViewer, Operation.Add);
            SetChartLayer(chartLayersViewer);
        }

        protected virtual void toolStripButtonLayers_Click(object sender, EventArgs e)
        {
            if (currentToolForm != null && currentToolForm.GetType() == typeof(Controls.LayersForm))
            {
                CloseCurrentToolForm();
                return;
            }

            if (!CloseCurrentToolForm())
            {
                return;
            }

            currentToolForm = new Controls.LayersForm(chartLayerList, chartLayerListDefult, chartLayersViewer);
            currentToolForm.Owner = this;
            currentToolForm.FormClosed += this.currentToolForm_FormClosed;
            (currentToolForm as Controls.LayersForm).LayerChanged += SurveyMainForm_LayerChanged;
            (currentToolForm as Controls.LayersForm).LayerVisibleChanged += SurveyMainForm_LayerVisibleChanged;
            currentToolForm.Show();

            // The layers viewer is marked and applied right after the layers window opens, not
            // when it closes.
            CheckToolStripSelected(chartLayersViewer, Operation.Add);
            SetChartLayer(chartLayersViewer);
        }

        //导航窗口
        private void toolStripButtonNavigation_Click(object sender, EventArgs e)
        {
            if (currentToolForm != null && currentToolForm.GetType() == typeof(NavigationForm))
            {
                CloseCurrentToolForm();
                return;
            }

            if (!CloseCurrentToolForm())
            {
                return;
            }

            // The navigation window receives the shared userEventArgs, and its state changes come
            // back through NavigationStateChange.
            currentToolForm = new NavigationForm(userEventArgs);
            currentToolForm.Owner = this;
            currentToolForm.FormClosed += this.currentToolForm_FormClosed;
            (currentToolForm as NavigationForm).NavigationStateChange +=
                new EventHandler<UserEventArgs>(NavigationStateChange);
            currentToolForm.Show();
        }

        /// <summary>
        /// 摄像头显示控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButtonCamera_Click(object sender, EventArgs e)
        {
            // Only one preview is created; while cameraPreview is set, further clicks do nothing
            // here. The preview is not shown in this method but handed, with the click arguments,
            // to commonEventHandler when one is attached.
            if (cameraPreview == null)
            {
                cameraPreview = new Preview();
                cameraPreview.Owner = this;
                cameraPreview.FormBorderStyle = FormBorderStyle.SizableToolWindow;

                cameraPreview.FormClosed += WindowsView_FormClosed;//此事件应放在LOAD后，为了解决光标点击，打开摄像头报异常，无法关闭摄像头的功能。

                commonEventHandler?.Invoke(cameraPreview, e);
            }
        }

        /// <summary>
        /// 工具栏_图形导入
        /// </summary>
        private void toolStripButtonDxf_Click(object sender, EventArgs e)
        {
            if (currentToolForm != null && currentToolForm.GetType() == typeof(MapImport.MapImportForm))
            {
                CloseCurrentToolForm();
                return;
            }

            if (!CloseCurrentToolForm())
            {
                return;
            }

            currentToolForm = new MapImport.MapImportForm();
            ((MapImport.MapImportForm)currentToolForm).IsShow = false;
            currentToolForm.Dock = DockStyle.Fill;

            currentToolForm.StartPosition = FormStartPosition.CenterParent;

            currentToolForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;

            currentToolForm.StartPosition = FormStartPosition.CenterScreen;

            currentToolForm.FormClosed += this.currentToolForm_FormClosed;

            currentToolForm.Show();

            if (resetMapImportHandler != null)
            {
                resetMapImportHandler();
            }
        }

        /// <summary>
        ///  工具栏_布局
        /// </summary>
        protected void toolStripButtonWindowsLayout_Click(object sender, EventArgs e)
        {
                int toolStripButtonWidth = 0;
                // The menu opens under the left edge of the layout button. Its x offset is the
                // total width of the toolbar items before the button, and its y is the toolbar's
                // height.
                toolStripButtonWidth = GetToolStripButtonWidth(toolStripButtonWindowsLayout);
                LoadSubMenu(ref windowsLayoutMenu);

                windowsLayoutMenu.Show(toolStrip1.PointToScreen(new Point(toolStripButtonWidth, toolStrip1.Size.Height)));
        }

        /// <summary>
        /// Adds item widths in toolbar order until the given button is reached. With items 40 and
        /// 60 pixels wide ahead of it, the result is 100. If the button is not among the items, the
        /// width of all items is returned.
        /// </summary>
        private int GetToolStripButtonWidth(ToolStripButton tsbtn)
        {
            int width = 0;
            foreach (ToolStripItem item in toolStrip1.Items)
            {
                if (item == tsbtn) break;
                width += item.Width;
            }
            return width;
        }

        #region 布局

        /// <summary>
        /// Reads the file names in the layout directory and rebuilds the layout menu from them each
        /// time it opens, so newly saved layouts appear.
        /// </summary>
        private void LoadSubMenu(ref ContextMenuStrip topMenu)
        {
            //读取布局文件夹所文件
            List<string> layoutNames =
                LayoutPersistor.GetDirFileList(LayoutPersistor.LayoutDirectory);

            LoadlayoutSubmenu(layoutNames);
        }

        //载入布局子菜单
        private void LoadlayoutSubmenu(List<string> layoutNames)
        {
            // Clearing and re-adding keeps the three fixed commands (set, new, reset) at the top,
            // with one entry per layout file below them.
            windowsLayoutMenu.Items.Clear();
            windowsLayoutMenu.Items.Add(toolStripMenuItemWindowLayoutSet);
            windowsLayoutMenu.Items.Add(toolStripMenuItemWindowLayoutNew);
            windowsLayoutMenu.Items.Add(toolStripMenuItemWindowLayoutReset);

            //取得已选择布局，设置菜单前的勾选，
            layoutPersistor.CurDisplay = HiMaxSys.CurrentDisplayConfig;
            string currentLayoutName = layoutPersistor.CurDisplay.CurrentLayoutName; //获得已选择布的名字，用于模板匹配。
            foreach (var layoutName in layoutNames)
            {
                ToolStripMenuItem tsm = new ToolStripMenuItem();
                // The raw layout name is kept in Name because layoutFileMenu_Click reads it back
                // from there, while Text may show a different caption.
                tsm.Name = layoutName;
                tsm.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                // The entry named Default is displayed with the resource caption for the recently
                // used layout.
                if (layoutName == "Default")
                {
                    tsm.Text = Properties.Resources.StrRecentlyusedlayout;
                }
                else
                {
                    tsm.Text = layoutName;
                }
                // The entry matching the current layout name from the display configuration gets
                // the Ok image as its check mark.
                if (layoutName == currentLayoutName)
                {
                    tsm.Image = Properties.Resources.Ok;
                }
                tsm.Click += new EventHandler(layoutFileMenu_Click);
                windowsLayoutMenu.Items.Add(tsm);
            }
        }
      
        //布局设置
        private void toolStripButtonWindowLayoutSet_Click(object sender, EventArgs e)
        {
            // A new modeless settings window is created on each click. Its two events let it set
            // the current layout or restore the default one.
            HCollector.Controls.Layout.LayoutSetting frmLayoutSetting = new HCollector.Controls.Layout.LayoutSetting();
            frmLayoutSetting.LayoutSetCurrent += LayoutSet_LayoutSetCurrent;
            frmLayoutSetting.RestoreDefaultLayout += LayoutSet_RestoreDefaultLayout;
            frmLayoutSetting.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            frmLayoutSetting.StartPosition = FormStartPosition.CenterScreen;
            frmLayoutSetting.Owner = this;
            frmLayoutSetting.Show();
        }

        private void LayoutSet_RestoreDefaultLayout()
        {
            // Restoring goes through the reset menu item's Click, so the same handlers run as when
            // the user picks that item.
            toolStripMenuItemWindowLayoutReset.PerformClick();
        }


        private void toolStripButtonWindowLayoutNew_Click(object sender, EventArgs e)
        {
            // Saving is left to whoever subscribes to LayoutSave; this window only supplies the
            // name through Layout_LayoutNew.
            HCollector.Controls.Layout.LayoutSave frmSaveLayoutFile = new HCollector.Controls.Layout.LayoutSave();
            frmSaveLayoutFile.LayoutNew += Layout_LayoutNew;
            frmSaveLayoutFile.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            frmSaveLayoutFile.StartPosition = FormStartPosition.CenterScreen;
            frmSaveLayoutFile.Owner = this;
            frmSaveLayoutFile.Show();
        }

        private void toolStripButtonWindowLayoutReset_Click(object sender, EventArgs e)
        {
            CloseOtherForm();
            // The delegate field is copied to a local before the null check, so the call uses the
            // value that was tested. With no reset action attached, only the other forms are
            // closed.
            System.Action resetLayout = simpleAction;
            if (resetLayout == null)
                return;
            resetLayout();
        }

        //布局菜单栏事件
        private void layoutFileMenu_Click(object sender, EventArgs e)
        {
            string layoutName = (sender as ToolStripMenuItem).Name;

            // Choosing the layout that is already current does nothing, so its file is not
            // reloaded.
            if (layoutName == layoutPersistor.CurDisplay.CurrentLayoutName)
            {
                return;
            }

            // The name is recorded before loading, so it stays recorded even if loading fails and
            // the default layout is restored.
            layoutPersistor.CurDisplay.CurrentLayoutName = layoutName; //记录当前已选择布局状态；
            // Path is built from the clicked item's Name, which holds the listed file name, with a
            // ".lyt" extension added.
            string fileName = layoutPersistor.GetLayoutFileDir(layoutPersistor.CurDisplay.CurrentLayoutName);

            CloseOtherForm();

            if (layoutPersistor.LoadLayout(fileName))
            {
                // On success the chosen layout name is passed to textAction when one is attached.
                System.Action<string> tempfunc = textAction;
                if (tempfunc != null)
                {
                    tempfunc(layoutName);
                }
            }
            else
            {
                // On failure the default layout is restored before the error message is shown.
                ResetDefaultLayout();
                MessageBox.Show(Properties.Resources.StrOpenLayoutFileFail);
            }
        }

        //布局设置当前布局
        private void LayoutSet_LayoutSetCurrent(string layoutName)
        {
            // Same steps as choosing a layout from the menu, except that a failed load only shows
            // the error and does not restore the default layout.
            if (layoutName == layoutPersistor.CurDisplay.CurrentLayoutName)
            {
                return;
            }

            layoutPersistor.CurDisplay.CurrentLayoutName = layoutName; //记录当前已选择布局状态；

            string fileName = layoutPersistor.GetLayoutFileDir(layoutPersistor.CurDisplay.CurrentLayoutName);

            CloseOtherForm();

            if (layoutPersistor.LoadLayout(fileName))
            {
                System.Action<string> tempfunc = textAction;
                if (tempfunc != null)
                {
                    tempfunc(layoutName);
                }
            }
            else
            {
                MessageBox.Show(Properties.Resources.StrOpenLayoutFileFail);
            }
        }

        // <summary>
        //     新建自定义布局
        // </summary>
        // <param name="layoutName"></param>
        private void Layout_LayoutNew(string layoutName)
        {
            // Forwards the name to LayoutSave; with no subscriber, nothing is saved here.
            LayoutSave?.Invoke(layoutName);
        }

        /// <summary>
        /// Performs the same reset as the reset menu item, but without closing the other forms
        /// first.
        /// </summary>
        public void ResetDefaultLayout()
        {
            System.Action resetLayout = simpleAction;
            if (resetLayout == null)
                return;
            resetLayout();
        }

        #endregion
    }
}
