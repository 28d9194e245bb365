/*
 * Handlers and helpers for the quick project setup dialog. Project names are checked against a
 * character blacklist, a project folder is created under the chosen path, and the shared IFlowSys
 * state is updated with the new project path. The radio, combo and picture-box handlers copy user
 * choices into iflowSendCMD, IFlowSys or the numeric fields as they change. WriteValue later
 * persists two of those iflowSendCMD values to an INI file.
 */
using System;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FProjectTask
{
    /// <summary>快速工程设置窗口</summary>
    public partial class QuickProject : Form
    {
        /// <summary>检查字符串中是否不含SQL危险字符
        /// 可单独调用示例: bool isSafeFileName = QuickProject.IsSafeSqlString("file_name");
        /// </summary>
        public static bool IsSafeSqlString(string str)
        {
            // Returns false if the string contains any character in the bracket class, including
            // the '|' separators. For example, "file_name" passes, while "a-b" or "x(1)" fail.
            return !System.Text.RegularExpressions.Regex.IsMatch(str, @"[-|;|,|/|\(|\)|\[|\]|\}|\{|%|@|\*|!|\']");
        }

        /// <summary>
        /// 将相应参数设置，写入内部设置文件
        /// </summary>
        /// <param name="section">写入配置的节点</param>
        private void WriteValue(string section)
        {
            // The INI file sits directly under the application data path. The two keys are written
            // under whichever section the caller passes.
            LastConfig config = new LastConfig(FCollector.DataStruct.IFlowSys.FCollectorAppDataPath + "LastConfig.Ini");
            config.INIWriteValue(section, "DataAcquire", iflowSendCMD.iDataAcquire.ToString());
            config.INIWriteValue(section, "StartCollect", iflowSendCMD.iStartCollect.ToString());
        }

        /// <summary>
        /// 创建、保存当前工程
        /// </summary>
        private bool SaveFile() 
        {
            try 
            {
                string fileName = tbxProjectFileName.Text;
                string path = tbxFilePath.Text;
                // The parent folder is created before the name is validated, so it can exist even
                // when the method then returns false.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                /// 检查文件名有效性
                if (fileName == "" || !IsSafeSqlString(fileName))
                {
                    MessageBox.Show("工程名称为空或包含非法字符，请重新输入！");
                    return false;
                }

                // With path "D:\Work" and name "A1", the project folder becomes "D:\Work\A1".
                path = path + "\\" + fileName;
                // Refusing an existing folder keeps a new project from reusing another project's
                // directory.
                if (Directory.Exists(path))
                {
                    MessageBox.Show("该工程已存在，请重新输入工程名称！");
                    return false;
                }

                // The .FDT path repeats the name inside its own folder, for example
                // "D:\Work\A1\A1.FDT". Only the path is stored here; no .FDT file is written by
                // this method.
                FCollector.DataStruct.IFlowSys.CurProjectPath = path + "\\" + fileName + ".FDT";
                Directory.CreateDirectory(path + "\\");
                // The new path goes into the recent-file history and also becomes the initial path
                // for later open dialogs.
                new RecentFile(historyFilePath, 5).WriteRecentFile(FCollector.DataStruct.IFlowSys.CurProjectPath);
                FCollector.DataStruct.IFlowSys.OpenFileInitPath = FCollector.DataStruct.IFlowSys.CurProjectPath;
                FCollector.DataStruct.IFlowSys.IFowTask.PD0FileSet.Spancer = spacer;
                return true;
            }
            catch (Exception ex) 
            {
                // Builds a location string from the namespace, the declaring type's full name and
                // the method signature. The error callback is invoked only if one is registered.
                string _namespace = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                string fullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                string methodName = System.Reflection.MethodBase.GetCurrentMethod().ToString();
                string message = _namespace + @"." + fullName + @"." + methodName;
                IFlowSys.SendCurRunnningErrInfo?.Invoke(message, ex);
                MessageBox.Show("项目文件错误，请读取下一个项目文件！");
                return false;
            }
        }

        /// <summary>
        /// 设置窗口Cancel按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A flag of 0 marks that the dialog was cancelled, as opposed to 2 for a new project.
            IFlowSys.QuickProjectFlag = 0;
            this.Close();
        }

        /// <summary>
        /// 新建工程，窗口返回OK结果
        /// </summary>
        private void btNewProject_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it, so no explicit Close call is
            // needed here.
            this.DialogResult = DialogResult.OK;
            IFlowSys.QuickProjectFlag = 2;
        }

        /// <summary>
        /// 选择测量船类型
        /// </summary>
        private void rbtnSmallVel_CheckedChanged(object sender, EventArgs e)
        {
            // Guards against the event firing before iflowSendCMD is assigned, for example during
            // form initialisation.
            if (iflowSendCMD == null)
            {
                return;
            }
            if (rbtnSmallVel.Checked)
            {
                iflowSendCMD.iDataAcquire = (int)CollectionType.CSMALLT_VESSEL;
            }
            else if (rbtnBigVel.Checked)
            {
                iflowSendCMD.iDataAcquire = (int)CollectionType.CLARGE_VESSEL;
            }
            else if (rbtnIntellegentVel.Checked)
            {
                iflowSendCMD.iDataAcquire = (int)CollectionType.CINTELLGEN_VESSEL;
            }
            else if (rbtnShallowHighPrecision.Checked)
            {
                // The shallow high-precision option uses the same acquisition type as the small
                // vessel.
                iflowSendCMD.iDataAcquire = (int)CollectionType.CSMALLT_VESSEL;
            }
        }

        /// <summary>
        /// 展开或收起路径区域
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            // A true pbOpenFlag means the path area is collapsed, so this branch expands it. The
            // two branches apply exactly opposite offsets, which returns the layout to its start
            // after each pair of clicks.
            if (pbOpenFlag)
            {
                pbOpen.Image = FProjectTask.Properties.Resources.箭头_收;
                this.Height += 110;
                // The group box moves 428 pixels while the form and buttons move only 110, so the
                // box jumps into the enlarged lower area.
                this.gbPath.Top += 428;
                this.gbPath.Width += 130;
                btNewProject.Location = new System.Drawing.Point(btNewProject.Location.X, btNewProject.Location.Y + 110);
                btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, btnCancel.Location.Y + 110);
                btnOK.Location = new System.Drawing.Point(btnOK.Location.X, btnOK.Location.Y + 110);
                pbOpenFlag = false;
            }
            else 
            {
                pbOpen.Image = FProjectTask.Properties.Resources.箭头_开;
                this.Height -= 110;
                this.gbPath.Top -= 428;
                this.gbPath.Width -= 130;
                btNewProject.Location = new System.Drawing.Point(btNewProject.Location.X, btNewProject.Location.Y - 110);
                btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, btnCancel.Location.Y - 110);
                btnOK.Location = new System.Drawing.Point(btnOK.Location.X, btnOK.Location.Y - 110);
                pbOpenFlag = true;
            }
        }

        /// <summary>
        /// 根据起点岸别设置起止点参数值
        /// </summary>
        private void cmbStartEdge_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 maps element 0 of each pair to the start fields and element 1 to the end
            // fields; index 0 swaps them. Any other index, such as -1, leaves the fields
            // unchanged.
            if (cmbStartEdge.SelectedIndex == 1)
            {
                // NumericUpDown.Value throws ArgumentOutOfRangeException if the converted value
                // lies outside the control's Minimum or Maximum.
                this.numStartDist.Value = Convert.ToDecimal(IFlowSys.IFowTask.ParaSet.Dist[0]);
                this.numEndDist.Value = Convert.ToDecimal(IFlowSys.IFowTask.ParaSet.Dist[1]);
                this.numStartWaterLevel.Value = Convert.ToDecimal(IFlowSys.curWaterLevel[0]);
                this.numEndWaterLevel.Value = Convert.ToDecimal(IFlowSys.curWaterLevel[1]);
                // Edge depth and vertical coefficient fields are filled only when iFlowSoftType is
                // 1.
                if (iFlowSoftType == 1)
                {
                    this.numStartDepth.Value = Convert.ToDecimal(IFlowSys.EdgeDepth[0]);
                    this.numEndDepth.Value = Convert.ToDecimal(IFlowSys.EdgeDepth[1]);
                    this.numStartType.Value = Convert.ToDecimal(IFlowSys.VerticalAlpha[0]);
                    this.numEndType.Value = Convert.ToDecimal(IFlowSys.VerticalAlpha[1]);
                }
            }
            else if (cmbStartEdge.SelectedIndex == 0)
            {
                this.numStartDist.Value = Convert.ToDecimal(IFlowSys.IFowTask.ParaSet.Dist[1]);
                this.numEndDist.Value = Convert.ToDecimal(IFlowSys.IFowTask.ParaSet.Dist[0]);
                this.numStartWaterLevel.Value = Convert.ToDecimal(IFlowSys.curWaterLevel[1]);
                this.numEndWaterLevel.Value = Convert.ToDecimal(IFlowSys.curWaterLevel[0]);
                if (iFlowSoftType == 1)
                {
                    this.numStartDepth.Value = Convert.ToDecimal(IFlowSys.EdgeDepth[1]);
                    this.numEndDepth.Value = Convert.ToDecimal(IFlowSys.EdgeDepth[0]);
                    this.numStartType.Value = Convert.ToDecimal(IFlowSys.VerticalAlpha[1]);
                    this.numEndType.Value = Convert.ToDecimal(IFlowSys.VerticalAlpha[0]);
                }
            }
        }

        /// <summary>
        /// Set on the first FormClosing so that the Close call made inside that handler does not
        /// run the handler's logic again.
        /// </summary>
        private bool quickProjectCloseRequested;

        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        private void QuickProject_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Re-entrant closing events return at once, which stops the Close call below from
            // recursing.
            if (quickProjectCloseRequested)
            {
                return;
            }
            quickProjectCloseRequested = true;
            this.Close();
        }

        /// <summary>
        /// 选择自由断面或固定断面
        /// </summary>
        private void rbFreeSection_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two section radio buttons mutually exclusive. Section import is enabled
            // only for a fixed section, and the shared IsFixedSection flag is kept in step with
            // the choice.
            if (rbFreeSection.Checked)
            {
                this.rbFixedSection.Checked = false;
                this.btImportSection.Enabled = false;
                IFlowSys.IsFixedSection = false;
            }
            else
            {
                this.rbFixedSection.Checked = true;
                this.btImportSection.Enabled = true;
                IFlowSys.IsFixedSection = true;
            }
        }
    }
}
