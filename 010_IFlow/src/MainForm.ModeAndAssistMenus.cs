using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using FCollector.Functions;
using FProjectTask;
using FSurvey;
using FSurvey.Controls;
using PlanLine;
using SingleSurvey.Controls;
using QUADATIACore;

namespace IFlow
{
    /// <summary>
    /// 核心视图窗体(主窗体)
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// 打开常规模式
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiCommonMode_Click, DockClose, tsmiDockMode_Click: the fuller copy in 045 MainForm.ModeMenu.cs is built
        private void tsmiCommonMode_Click(object sender, EventArgs e)
        {
            modeFlag = 0;
            // Every MDI child is closed before switching, so no docked-mode window survives into
            // tabbed mode. A copy of the array is iterated because closing forms changes
            // MdiChildren.
            if (this.MdiChildren.Length != 0)
            {
                Form[] children = this.MdiChildren;
                foreach (var item in children)
                {
                    item.Close();
                }
            }
            dockPanel1.Visible = false;
            // IsMdiContainer stays true in both modes. Plan-line and map-import windows are
            // attached with MdiParent, so they work in both.
            this.IsMdiContainer = true;
            LoadWindow();
        }

        /// <summary>
        /// 关闭停靠的窗体
        /// </summary>
        private void DockClose()
        {
            if (dockPanel1.Contents.Count == 0)
                return;
            Form form = dockPanel1.Contents[0] as Form;
            // The form whose caption matches the project-info window is never closed, so project
            // info stays docked across mode switches. Only the first docked content is checked.
            if (form.Text != projectInfo.Text)
                form.Close();
        }

        /// <summary>
        /// 打开缺省模式
        /// </summary>
        private void tsmiDockMode_Click(object sender, EventArgs e)
        {
            DockClose();
            modeFlag = 1;
            dockPanel1.Visible = true;
            // Collapsing to 0x0 lets the layout rebuilt by DockWindow set the final size. Windows
            // Forms clamps the value to the minimum window size.
            this.Size = new Size(0, 0);
            this.IsMdiContainer = true;
            DockWindow();
        }
#endif

        /// <summary>
        /// 创建新工程
        /// </summary>
        private void tsmiNewProject_Click(object sender, EventArgs e)
        {
            // Incoming board data is stopped first, so no acquisition data is written while the
            // current project is being replaced.
            StopSendingCore();//关断板卡数据接收
            projectInfo.newProject.PerformClick();
        }

        /// <summary>
        /// 中间容器模式--bar显示--主界面模式切换的功能
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiPlanLine_Click: the fuller copy in 045 MainForm.ModeMenu.cs is built
        private void tsmiPlanLine_Click(object sender, EventArgs e)
        {
            if (IFlowSys.CurrentProjectPath == null)
            {
                MessageBox.Show(C3D.AppTxt.ProjectNotOpen);
                return;
            }
            PlanLineFormContainer plf = new PlanLineFormContainer();
            plf.MdiParent = this;
            plf.WindowState = this.WindowState;
            plf.Size = this.Size;
            plf.Show();
        }
#endif

        /// <summary>
        /// 导航--用dock方式
        /// </summary>
        private void tsmiSurveyNavigation_Click(object sender, EventArgs e)
        {
            if (surveyManager == null)
            {
                MessageBox.Show(C3D.AppTxt.SurveyLineNotExist);
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Stop)
            {
                MessageBox.Show(C3D.AppTxt.SurveyLineNotExist);
                return;
            }
            // Reuse path: the container and both child windows already exist, so only their size
            // and the menu link are refreshed and nothing is recreated.
            if (formContainer != null && !formContainer.IsDisposed)       //容器已存在
            {
                if (formNavi.Visible)
                {
                    formNavi.Show();
                }
                if (yawForm.Visible)
                {
                    yawForm.Show();
                }
                formContainer.Width = 570;
                formContainer.Height = 570;
                FormtoMenu(sender);
                return;
            }
            // This check only catches the empty string. A null path passes here, unlike the null
            // check in the plan-line handler.
            if (IFlowSys.CurrentProjectPath == "")//当前工程路径为空
            {
                MessageBox.Show(C3D.AppTxt.ProjectNotOpen);
                return;
            }
            formNavi = new FormNavi(surveyLine);//导航窗口重新创建，显示曲线图
            formNavi.YawEvent += surveyForm_YawEvent;//导航窗口，偏航图事件用
            yawForm = new YawForm();//偏航图对象
            yawForm.FormClosing += YawForm_FormClosing;
            formContainer = new FormContainer(formNavi, yawForm);    //从图片和细节里面创建两个窗口显示
            if (formNavi.Visible)
            {
                formNavi.Show();
            }
            if (yawForm.Visible)
            {
                yawForm.Show();
            }
            formContainer.Width = 570;
            formContainer.Height = 570;
            // FormtoMenu returns true when the form tied to this menu item is already open. In
            // that case the new container is not docked a second time.
            if (FormtoMenu(sender))      //存在当前窗体返回true
            {
                return;      //返回
            }
            formContainer.ChangeMenuView = SetfFormView;
            formContainer.Show(dockPanel1, DockState.Document);
            ToolStripMenuItem menu = sender as ToolStripMenuItem;    //点击菜单项
            if (menu != null)      //点击的菜单项
            {
                menu.Checked = !menu.Checked;
                // One form per menu item. Overwriting the entry keeps the menu-to-form map unique,
                // and SetfFormView uses that map to uncheck the item when the form closes.
                MenuitemForm[menu] = formContainer;    //关联菜单项和窗体关系保证唯一
            }
        }

        /// <summary>
        /// 实时图像
        /// </summary>
        private void tsmiRtCamera_Click(object sender, EventArgs e)
        {
            // In tabbed mode the existing camera form is reparented as an MDI child instead of
            // being recreated, so it must already exist at this point.
            if (modeFlag == 0)
            {
                rtCameraImageForm.MdiParent = this;
                rtCameraImageForm.Show();
                return;
            }
            if (FormtoMenu(sender))
            {
                return;
            }
            rtCameraImageForm = new RtCameraImageForm();
            rtCameraImageForm.ChangeMenuView = SetfFormView;
            rtCameraImageForm.Show(dockPanel1, DockState.Document);
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            if (menu != null)
            {
                menu.Checked = !menu.Checked;
                MenuitemForm[menu] = rtCameraImageForm;
            }
        }

        /// <summary>
        /// 转换
        /// </summary>
        private void tsmiCoordSet_Click(object sender, EventArgs e)
        {
            if (surveyManager == null)
            {
                MessageBox.Show(C3D.AppTxt.SurveyLineNotExist);
                return;
            }
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Stop)
            {
                MessageBox.Show(C3D.AppTxt.SurveyLineNotExist);
                return;
            }
            if (IFlowSys.CurrentProjectPath == "")
            {
                MessageBox.Show(C3D.AppTxt.ProjectNotOpen);
                return;
            }
            // Changing the coordinate system during a live or paused survey is refused. The same
            // task status is read up to three times in this handler, so it can change between the
            // checks.
            if (IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Survey || IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.Pause)
            {
                MessageBox.Show(C3D.AppTxt.CloseSurveyLine);
                return;
            }
            try
            {
                // The project path is a folder inside a parent directory. The coordinate library
                // lives in a subfolder named after that parent, e.g. D:\Dam1\Proj → D:\Dam1\Dam1\.
                DirectoryInfo dir = new DirectoryInfo(IFlowSys.CurrentProjectPath).Parent;
                if (dir == null)
                    return;
                string coordName = dir.Name;
                string firstDir = dir.FullName;
                IFlowSys.CoordLibPath = firstDir + "\\" + coordName + "\\";
                if (string.IsNullOrWhiteSpace(IFlowSys.CurProjectPath))
                {
                    LastConfig lastView = new LastConfig(IFlowSys.CurProjectPath);
                    coordName = lastView.LoadLastPara(null, "Project", "CoordAxisPath");
                }
                else
                {
                    string axisPath = Path.Combine(firstDir, coordName);
                    // Path.Combine of a non-empty directory never yields a blank string, so in
                    // practice coordName is replaced by the parent folder name without extension.
                    if (string.IsNullOrWhiteSpace(axisPath))
                    {
                        string axisDir = Path.Combine(firstDir, "Axis");
                        if (!Directory.Exists(axisDir))
                        {
                            Directory.CreateDirectory(axisDir);
                        }
                    }
                    else
                    {
                        coordName = Path.GetFileNameWithoutExtension(axisPath);
                    }
                }
                // At this point coordPath may point to a file that does not exist. Any error
                // thrown by Load is caught below and reported, and the form then is not shown.
                string coordPath = Path.Combine(firstDir, coordName);
                if (!string.IsNullOrWhiteSpace(coordPath))
                {
                    coordName = Path.GetFileNameWithoutExtension(coordPath);
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.LoadParam(coordPath);
                }
                // The name chosen here is written back to the project config as CoordAxisPath
                // after the form opens, so the next session starts from the same axis.
                HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.DamName = coordName;

                CoordSys.CoordForm form = new CoordSys.CoordForm();
                form.ControlBox = false;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.Dock = DockStyle.Fill;
                form.StartPosition = FormStartPosition.CenterParent;
                form.WindowState = FormWindowState.Maximized;
                form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                form.Show();

                string damName = HCollector.DataSturct.HiMaxSys.ProjectTask.ProjectCoord.DamName;
                if (!string.IsNullOrWhiteSpace(damName))
                {
                    new LastConfig(IFlowSys.CurProjectPath).INIWriteValue("Project", "CoordAxisPath", damName);
                }
            }
            catch (Exception ex)
            {
                // The error is reported with its namespace, class and method. The callback may be
                // unset, and then the exception is silently dropped.
                string space = MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string clsname = MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string funcName = MethodBase.GetCurrentMethod().Name;
                string newin = space + ",文件名:" + clsname + ",方法名as:" + funcName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(newin, ex);
            }
        }

        /// <summary>
        /// 调用坐标转换打开转换的坐标系
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiMapSet_Click, mnsPlayBack_Click, tsmiVesionInfo_Click: the fuller copy in 045 MainForm.MapAndVersionMenu.cs is built
        private void tsmiMapSet_Click(object sender, EventArgs e)
        {
            if (IFlowSys.CurrentProjectPath == "")
            {
                MessageBox.Show(C3D.AppTxt.ProjectNotOpen);
                return;
            }

            // If the project path is null this throws, because the check above only tests for the
            // empty string. A root directory has no Parent, so a root path also fails here.
            DirectoryInfo dir = new DirectoryInfo(IFlowSys.CurrentProjectPath);
            string coordName = dir.Parent.Name;
            IFlowSys.CoordLibPath = dir.Parent.FullName + "\\" + coordName + "\\";

            var mapImportForm = new MapImport.MapImportForm();
            // TopLevel must be false, and MdiParent is set afterwards, so the form is embedded in
            // the main window and not shown as a separate top-level window.
            mapImportForm.TopLevel = false;
            mapImportForm.ControlBox = false;
            mapImportForm.MaximizeBox = false;
            mapImportForm.Dock = DockStyle.Fill;
            mapImportForm.ShowIcon = false;
            mapImportForm.ShowInTaskbar = false;
            mapImportForm.StartPosition = FormStartPosition.CenterParent;
            mapImportForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            mapImportForm.WindowState = FormWindowState.Maximized;
            mapImportForm.MinimizeBox = false;
            mapImportForm.MdiParent = this;
            mapImportForm.Show();
            // The navigation view reloads its data because importing a map can change the
            // displayed background.
            if (formNavi != null)
                formNavi.DataSourceChanged();
        }

        /// <summary>
        /// 回放工程
        /// </summary>
        private void mnsPlayBack_Click(object sender, EventArgs e)
        {
            if (this.surveyLine == null)
            {
                MessageBox.Show(C3D.AppTxt.RecordLineNotExist);
            }
        }

        /// <summary>
        /// 获取版本信息
        /// </summary>
        private void tsmiVesionInfo_Click(object sender, EventArgs e)
        {
            new WareSetter.Controls.WareVersionForm().Show();
        }
#endif

        /// <summary>
        /// 处理握手状态--
        /// </summary>
        private void HandleHandshakedState(FDeviceDriver.DeviceState state)
        {
            //握手上的板子
            if (state == FDeviceDriver.DeviceState.Handshaked)
            {
                // Invoke marshals the button update onto the UI thread, because the device state
                // callback can arrive on another thread. Invoke blocks until it runs, and it
                // throws if the window handle is not yet created or is already destroyed.
                this.Invoke(new Action(UpdateRecordButtons));
                FCollector.DataStruct.iFlowAcquireStatue.HeadingStatus = true;
                FCollector.DataStruct.iFlowAcquireStatue.StatusChange();
            }
        }
    }
}
