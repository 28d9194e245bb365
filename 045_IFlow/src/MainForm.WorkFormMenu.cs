using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using FSurvey.Controls;
using WeifenLuo.WinFormsUI.Docking;
using WareSetter;
using FCollector.Functions;
using System.Drawing.Printing;
using MapImport;
using HCollector;
using FCollector.DataStruct;
using Microsoft.Win32;
using FSurvey;
using FSurvey.Properties;
using FProjectTask;
using ParamManager;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 窗体菜单选择


        #region HeadingForm
#if REPEAT_OF_FULLER_COPY // tsmiHeading_Click: the fuller copy in 010 MainForm.ChartViewMenu.cs is built
        private void tsmiHeading_Click(object sender, EventArgs e)
        {
            // In a non-zero mode the click goes to FormtoMenu instead of making the form an MDI
            // child. The same branch guards every view menu below.
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            // Only in mode 0 is the form attached as an MDI child of this window before it is
            // shown.
            headingForm.MdiParent = this;
            headingForm.Show();
        }
#endif
        #endregion
        #region 分层流速表
#if REPEAT_OF_FULLER_COPY // tsmiStratifiedVel_Click: the fuller copy in 010 MainForm.ChartViewMenu.cs is built
        private void tsmiStratifiedVel_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            stratifyVelForm.MdiParent = this;
            stratifyVelForm.Show();
        }
#endif
        #endregion
        #region 噪声分析
#if REPEAT_OF_FULLER_COPY // tsmiFourNoise_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiFourNoise_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            originalData.MdiParent = this;
            originalData.Show();
        }
#endif
        #endregion
        #region 流量计算参数
#if REPEAT_OF_FULLER_COPY // tsmiParameter_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiParameter_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            parameterForm.MdiParent = this;
            parameterForm.Show();
        }
#endif


        #endregion
        #region OpenWorkForm
        private void tsmiLoadWorkForm_Click(object sender, EventArgs e)
        {
            //弹出打开对话框
            OpenFileDialog fileDg = new OpenFileDialog();
            //当前文件夹
            fileDg.InitialDirectory = "";
            //是否接受任何文件
            fileDg.CheckFileExists = true;
            //过滤文件类型
            fileDg.Filter = "project files (*.iwk)|*.iwk";
            fileDg.FilterIndex = 1;
            //打开上次页面
            fileDg.RestoreDirectory = true;
            //标题
            fileDg.Title = Properties.Resources.PROJECTTITLE;
            //创建一个窗体的数组，方便循环查找关闭
            Form[] mdiForms = this.MdiChildren;
            //若点击确定按钮，在就进入
            if (fileDg.ShowDialog() == DialogResult.OK)
            {
                //循环关闭窗体
                for (int i = 0; i < mdiForms.Length; i++)
                {
                    //关闭窗口
                    mdiForms[i].Close();
                }
                //载入窗口
                LoadWindow(fileDg.FileName);
            }
        }
        #endregion
        #region SaveWorkForm
        private void tsmiSaveWorkForm_Click(object sender, EventArgs e)
        {
            SaveFileDialog fileDg = new SaveFileDialog();
            //过滤文件类型
            fileDg.Filter = "project files (*.iwk)|*.iwk";
            fileDg.FilterIndex = 1;
            //打开上次页面
            fileDg.RestoreDirectory = true;
            //标题
            fileDg.Title = Properties.Resources.PROJECTSAVETITLE;
            //是否覆盖
            fileDg.OverwritePrompt = true;
            if (fileDg.ShowDialog() == DialogResult.OK)
            {
                //保存窗口
                SaveWindow(fileDg.FileName);
            }
        }
        #endregion
        #region 页面设置
#if REPEAT_OF_FULLER_COPY // tsmiPageSet_Click: the fuller copy in 010 MainForm.RecordAndHelpMenu.cs is built
        private void tsmiPageSet_Click(object sender, EventArgs e)
        {
            // The flag is raised before the modal dialog opens, so code that runs while the dialog
            // is up can tell that page setup is in progress.
            isInPageSetting = true;

            this.printer.PrintSetting.ShowDialog();
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiPageSet_Click1: the fuller copy in 010 MainForm.RecordAndHelpMenu.cs is built
        private void tsmiPageSet_Click1(object sender, EventArgs e)
        {
            isInPageSetting = true;

            this.printer.PrintSetting.ShowDialog();

            // The page settings are copied only after the dialog closes, so the document picks up
            // whatever the user chose.
            this.printdocument.OriginAtMargins = true;
            this.printdocument.DefaultPageSettings = this.printer.PrintSetting.PageSettings;

            // The preview exists only once it has been opened. When it does, it is re-bound and
            // refreshed so the new margins show at once.
            if (this.recordPrintPreviewDialog != null)
            {
                recordPrintPreviewDialog.Document = printdocument;
                recordPrintPreviewDialog.Refresh();
            }
        }
#endif

        #endregion
        #region 打印
#if REPEAT_OF_FULLER_COPY // tsmiPrint_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            // Prints the document that is active in the dock panel at the moment of the click.
            Print(true, dockPanel1.ActiveDocument);
        }
#endif
        #endregion
        #region set default style
#if REPEAT_OF_FULLER_COPY // tsmiDefault_Click: the fuller copy in 010 MainForm.RecordAndHelpMenu.cs is built
        private void tsmiDefault_Click(object sender, EventArgs e)
        {
            // Every current window is closed first, so the default layout starts from an empty
            // workspace.
            Form[] mdiForms = this.MdiChildren;
            //循环关闭窗体
            for (int i = 0; i < mdiForms.Length; i++)
            {
                //关闭窗口
                mdiForms[i].Close();
            }

            // Called with no file argument, unlike the load from a chosen file above.
            LoadWindow();
        }
#endif
        #endregion
        #region Lanuch
#if REPEAT_OF_FULLER_COPY // tsmiLanuch_Click: the fuller copy in 010 MainForm.RecordAndHelpMenu.cs is built
        private void tsmiLanuch_Click(object sender, EventArgs e)
        {
            this.tsbRecord.PerformClick();
        }
#endif
        #endregion

        #region Record
#if REPEAT_OF_FULLER_COPY // tsmiRecord_Click: the fuller copy in 010 MainForm.RecordAndHelpMenu.cs is built
        private void tsmiRecord_Click(object sender, EventArgs e)
        {
            // Recording is routed through the toolbar button so that the menu and the button share
            // one code path and one state.
            this.tsbRecord.PerformClick();
        }
#endif
        #endregion

        #region StopRecord
#if REPEAT_OF_FULLER_COPY // tsmiStopRecord_Click: the fuller copy in 010 MainForm.RecordAndHelpMenu.cs is built
        private void tsmiStopRecord_Click(object sender, EventArgs e)
        {
            // Stopping clicks the same button as starting, so that button's handler has to decide
            // between start and stop.
            this.tsbRecord.PerformClick();
        }
#endif
        #endregion

        #region StopLanuch
#if REPEAT_OF_FULLER_COPY // tsmiStopLanuch_Click: the fuller copy in 010 MainForm.RecordAndHelpMenu.cs is built
        private void tsmiStopLanuch_Click(object sender, EventArgs e)
        {
            // Stopping the send uses its own toolbar button, unlike record and stop record.
            this.tsbStopSend.PerformClick();
        }
#endif
        #endregion

        /// <summary>
        /// 用户使用指南
        /// </summary>
#if REPEAT_OF_FULLER_COPY // tsmiUserGuide_Click: the fuller copy in 010 MainForm.RecordAndHelpMenu.cs is built
        private void tsmiUserGuide_Click(object sender, EventArgs e)
        {
            try
            {
                Process p = new Process();

                p.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                // The guide program is looked for in iFlowExePath. If the file is missing or
                // cannot start, Start throws and the catch below handles it.
                p.StartInfo.FileName = this.iFlowExePath + "\\ManagerPannel.exe";
                p.Start();
            }
            catch (Exception err)
            {
                MonitorErrLog("启动iFlowSupport服务程序出错" + this.iFlowExePath);

                // Builds a "namespace : class : method" string through reflection to identify
                // where the error happened.
                string namespaceName = MethodInfo.GetCurrentMethod().ReflectedType.Namespace;
                string className = MethodInfo.GetCurrentMethod().ReflectedType.FullName;
                string methodName = MethodInfo.GetCurrentMethod().Name;
                string methodLocation = namespaceName + " : " + className + " : " + methodName;
                // The error is forwarded only if a handler is attached. With no handler, ?. skips
                // the call and the failure is only logged.
                FCollector.DataStruct.IFlowSys.SendCurRunnningErrInfo?.Invoke(methodLocation, err);
            }
        }
#endif

        /// <summary>
        /// 开发模式切换
        /// </summary>
        private void tsmiDeveloperMode_Click(object sender, EventArgs e)
        {
            // The using block disposes of the dialog after it closes, whatever result it returns.
            using (WareSetter.Controls.ModeSwitchForm modeSwitchForm = new WareSetter.Controls.ModeSwitchForm())
            {
                if (modeSwitchForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The mode is updated only when it actually changes, so choosing the current
                    // setting again does not trigger UpdateSorftwareDeveloperMode.
                    if (FCollector.DataStruct.iFlowWareSetting.DeveloperMode != modeSwitchForm.CurSet)
                    {
                        FCollector.DataStruct.iFlowWareSetting.DeveloperMode = modeSwitchForm.CurSet;     //设置标志
                        UpdateSorftwareDeveloperMode();
                    }
                }
            }
        }

#if REPEAT_OF_FULLER_COPY // tsmiBeamCorrectMatrix_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiBeamCorrectMatrix_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                // In a non-zero mode the pane is hidden through IsHidden rather than closed, so it
                // keeps its state. The menu check mark tracks whether the pane is visible.
                if (this.tsmiBeamCorrectMatrix.Checked)
                {
                    this.tsmiBeamCorrectMatrix.Checked = false;
                    this.beamCorrectMatrix.IsHidden = true;
                }
                else
                {
                    // A hidden pane is brought back with Show, and the check mark is set to match.
                    this.beamCorrectMatrix.Show();
                    this.tsmiBeamCorrectMatrix.Checked = true;
                }
                return;
            }
            this.beamCorrectMatrix.MdiParent = this;
            this.beamCorrectMatrix.Show();
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiGPSTable_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiGPSTable_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            gpsTableForm.MdiParent = this;
            gpsTableForm.Show();
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiSingePing_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiSingePing_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            singlePingTableForm.MdiParent = this;
            singlePingTableForm.Show();
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiSequential_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiSequential_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            sequentialForm.MdiParent = this;
            sequentialForm.Show();
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiAveragePro_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiAveragePro_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            profileAverageForm.MdiParent = this;
            profileAverageForm.Show();
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiRateOfFlowTable_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiRateOfFlowTable_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            rateOfFlowTable.MdiParent = this;
            rateOfFlowTable.Show();
        }
#endif
        #endregion

        #region 显示NMEA GPS数据
#if REPEAT_OF_FULLER_COPY // tsmiShowNMEA_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiShowNMEA_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                // This toggle follows the same rule as the beam-correction pane: hide through
                // IsHidden, re-show through Show, and keep the check mark in step.
                if (this.tsmiShowNMEA.Checked)
                {
                    this.showNMEA.IsHidden = true;
                    this.tsmiShowNMEA.Checked = false;
                }
                else
                {
                    this.showNMEA.Show();
                    this.tsmiShowNMEA.Checked = true;
                }
                return;
            }
            showNMEA.MdiParent = this;
            showNMEA.Show();
        }
#endif
        #endregion

#if REPEAT_OF_FULLER_COPY // tsmiStack_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiStack_Click(object sender, EventArgs e)
        {
            // These layout commands arrange only MDI children. Docked panes are not affected.
            LayoutMdi(MdiLayout.Cascade);
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiHorizontal_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }
#endif

#if REPEAT_OF_FULLER_COPY // tsmiVertical_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }
#endif


#if REPEAT_OF_FULLER_COPY // tsmiAcquireControl_Click: the fuller copy in 010 MainForm.TableAndWindowMenus.cs is built
        private void tsmiAcquireControl_Click(object sender, EventArgs e)
        {
            if (modeFlag != 0)
            {
                FormtoMenu(sender);
                return;
            }
            acquireControl.MdiParent = this;
            acquireControl.Show();
        }
#endif
    }
}
