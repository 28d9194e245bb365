using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using FDeviceConnect;
using FDeviceDriver;
using FProjectTask;
using FReport;
using FSurvey;
using FSurveyLib;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using ParamManager;
using SingleSurvey.Controls;
using SingleSurvey.DataStruct;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;

namespace IFlow
{
    public partial class MainForm : Form
    {
        #region 界面状态方法
        private void FormStateOnNoConnect()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(FormStateOnNoConnect));
                return;
            }

            // Connect actions are re-enabled so that the user can retry.
            this.tssEquipmentState.Text = LanghuanUtils.GetUiText("设备未连接");

            this.tsmiConnect.Enabled = true;
            this.tsbQuickConnect.Enabled = true; 
        }

        private void FormStateOnHandshaked()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(FormStateOnHandshaked));
                return;
            }

            this.tssEquipmentState.Text = LanghuanUtils.GetUiText("设备已连接");

            this.tsbRecord.Enabled = true;

            this.tsmiRecord.Enabled = true;
        }

        private void FormStateOnSending()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(SetRecordYieldTaskVisiable));
                return;
            }

            this.tssEquipmentState.Text = LanghuanUtils.GetUiText("设备已连接");

            this.tsmiStopSend.Enabled = true;
            this.tsbStopSend.Enabled = true;
        }

        private void FormStateOnNormal()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(FormStateOnNormal));
                return;
            }
            this.tssEquipmentState.Text = LanghuanUtils.GetUiText("设备已连接");

            this.tsbRecord.Enabled = false;
            this.tsmiRecord.Enabled = false;

            this.tsmiStopSend.Enabled = false;
            this.tsbStopSend.Enabled = false;
        }

        private void InitSurveyManager()
        {
            if (surveyManager != null)
            {
                // Handlers are detached before Dispose so that the old manager cannot raise events
                // into this form.
                surveyManager.OnCurLineChange -= SurveyManager_OnCurLineChange;
                surveyManager.OnCurSurveyFileChange -= SurveyManager_OnCurSurveyFileChange;
                surveyManager.OnCurGNSSFileChange -= SurveyManager_OnCurGNSSFileChange;
                surveyManager.Dispose();
                // This is paired with InitIntPtr at the end, so the handles are released and
                // recreated once per manager.
                DisposeIntPtr();
            }

            surveyManager = new FSurveyLineManager();
            surveyManager.OnCurLineChange += SurveyManager_OnCurLineChange;
            surveyManager.OnCurSurveyFileChange += SurveyManager_OnCurSurveyFileChange;
            surveyManager.OnCurGNSSFileChange += SurveyManager_OnCurGNSSFileChange;

            if (iflowDevice != null)
            {
                if (iflowDevice.DataAnalyzer.State == DeviceState.Connect)
                {
                    // A new manager starts waiting for a new line only when the device is already
                    // connected.
                    FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.WaitNewLine;
                }
            }

            InitIntPtr();
        }
        #endregion

        #region 报表打印

        /// <summary>
        /// 从Dock窗口生成报表打印，现在适用于显示类的界面打印，比如显示图像。
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="content"></param>
#if REPEAT_OF_FULLER_COPY // Print: the fuller copy in 045 MainForm.Print.cs is built
        private void Print(bool flag, object content)
        {
            // Content that is neither a grid viewer nor a graph viewer is silently ignored.
            if (content is BaseGridViewer gridviewer)//网格类
            {
                var grid = gridviewer.GetDataGridView();
                if (grid == null)
                    return;
                // A true flag prints directly, and a false flag opens a preview. When there is no
                // grid or image, nothing is printed.
                if (flag)
                    this.printer.Print(grid);
                else
                    this.printer.PrintPreview(grid);
            }
            else if (content is BaseGraphViewer graphviewer)//图形类
            {
                var v = graphviewer.GetGraphImage();
                if (v == null)
                    return;
                if (flag)
                    this.printer.Print(v);
                else
                    this.printer.PrintPreview(v);
            }
        }
#endif
        #endregion

        #region 菜单控制
        private bool FormtoMenu(object? sender)
        {
            // Only live forms whose menu key has the same name as the clicked item are matched.
            // Disposed or null forms never count.
            var fm = MenuitemForm.Where(p => p.Value != null && !p.Value.IsDisposed && p.Key.Name == (sender as ToolStripMenuItem)?.Name).ToList();

            if (fm.Any())
            {
                if (fm.First().Value == null)
                    return false;

                var menuItem = sender as ToolStripMenuItem;
                // The Checked state drives the toggle. A checked item hides its panels, and an
                // unchecked item shows them in dockPanel1.
                if (menuItem.Checked)
                {
                    fm.ForEach(p =>
                    {
                        if (p.Value != null)
                            p.Value.Hide();
                    });
                    menuItem.Checked = false;
                }
                else
                {
                    fm.ForEach(p => p.Value.Show(this.dockPanel1));
                    menuItem.Checked = true;
                }
                return true;
            }
            else
            {
                // False tells the caller that no live panel exists for this menu item.
                return false;
            }

        }
        #endregion

        /// <summary>
        /// 控制该DockContent以浮动窗口方式弹出
        /// </summary>
        /// <param name="dockForm"></param>
        private void FloatPanelShow(WeifenLuo.WinFormsUI.Docking.DockContent dockForm)
        {
            var point = new Point();
            // Centres the panel relative to this form. For example, a Height of 800 and a panel
            // height of 400 give Y = 200. A panel larger than the form gets a negative offset.
            point.Y = (this.Height - dockForm.Size.Height) / 2;
            point.X = (this.Width - dockForm.Size.Width) / 2;

            dockForm.Show(dockPanel1, new Rectangle(point, dockForm.Size));
            // Float is set after Show so that the content is already attached to dockPanel1.
            dockForm.DockState = DockState.Float;
        }

        #region yawForm
        private void YawForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            yawForm.Hide();
            // Cancelling the close keeps the single yawForm instance alive for later yaw updates.
            e.Cancel = true;
        }

        private void surveyForm_YawEvent(YawData sender)
        {
            // Yaw data arriving before yawForm exists is dropped.
            if (yawForm == null)
                return;

            yawForm.BoatHeading = sender.BoatHeading;
            yawForm.PLineHeading = sender.PLineHeading;
            yawForm.AngleOffset = sender.AngleOffset;
            yawForm.CurrentDistance = sender.CurrentDistance;
            yawForm.StartDistance = sender.StartDistance;
            yawForm.EndDistance = sender.EndDistance;
        }

        #endregion

        /// <summary>
        /// 从ADP数据建立iFlow数据
        /// </summary>
        /// <param name="Info">当前读取的ADP数据</param>
        /// <param name="lineId">测线ID</param>
        /// <returns></returns>
        private iFlowInfo BuildIFLowInfo(ADPInfo Info, int lineId)
        {
            var iFlow = new iFlowInfo(Info);

            iFlow.UseOuterGNSS = FCollector.DataStruct.IFlowSys.IFowTask.GNSSEnable;
            iFlow.UseOuterHeading = FCollector.DataStruct.IFlowSys.IFowTask.MRUEnable;
            //外置测深仪数据是否使用
            iFlow.UseOuterDepth = FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.DepthFlag == 1;

            #region 外置GNSS
            var ADPDS_Gnss = Info.GNSS;
            if (ADPDS_Gnss != null && ADPDS_Gnss.Length > 0)
            {
                // Every raw GNSS sentence in the ping is relayed as ASCII, whether or not outer
                // GNSS is enabled. Nothing is sent while primarySerialSender is null.
                for (var j = 0; j < ADPDS_Gnss.Length; j++)
                {
                    var adpds_Gnss = ADPDS_Gnss[j];
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(adpds_Gnss.ToString());
                    this.primarySerialSender?.Invoke(bytes);
                }
            }

            if (iFlow.UseOuterGNSS)
                iFlow.SetOuterGNSS(this.GetGnssDeviceEffectValue());
            #endregion

            #region 外置船行向的数据使用
            if (iFlow.UseOuterHeading)
                iFlow.SetOuterHeading(this.headingBuffer.ToArray());
            #endregion

            if (iFlow.UseOuterDepth)
                iFlow.SetOuterDepth(this.GetSounderDepthEffectValue());

            // When RaiseEvent returns false, the ping is neither forwarded nor added to the line,
            // and pingIndex is left unchanged.
            if (!iFlow.GetIFlowData(pingIndex, FCollector.DataStruct.IFlowSys.IFowTask.Closedloop.endlineflag, lineId))
                return iFlow;

            ForwardingiFlowInfoBySerialPort(iFlow);

            // PingNum is expected to be one ahead of pingIndex. With pingIndex 5, only PingNum 6
            // is accepted. A gap or restart resets the counter to 0 and leaves this ping out of
            // surveyLine, though it has already been forwarded.
            if (iFlow.CurSingleData.PingNum - 1 != this.pingIndex)
            {
                pingIndex = 0;
                return iFlow;
            }

            this.surveyLine.Add(iFlow);
            pingIndex++;

            return iFlow;
        }

        /// <summary>
        /// 增加船行向记录的缓存
        /// </summary>
        /// <param name="compInfo"></param>
        private void Msg_MRUGetNewData(HCollector.DataSturct.CompassInfo? compInfo)
        {
            if (compInfo == null)
                return;
            // Invalid headings never enter the buffer, so interpolation only sees valid samples.
            if (!compInfo.HeadingValid)
                return;

            var headingInfo = new HCollector.DataSturct.HeadingInfo();
            headingInfo.Heading = compInfo.Heading;
            headingInfo.Quality = HCollector.DataSturct.HeadingInfo.HeadingQuality.Valid;
            // The local arrival time is the time base used to match headings against ping times.
            headingInfo.Time = DateTime.Now;
            headingInfo.Flag = compInfo.Flag;

            // Trimming happens before the add, so the buffer holds at most 11 entries afterwards.
            // For example, a count of 14 drops the oldest 4 to leave 10, then the add makes 11.
            while (this.headingBuffer.Count > 10)
            {
                this.headingBuffer.RemoveRange(0, this.headingBuffer.Count - 10);
            }
            this.headingBuffer.Add(headingInfo);

            // Headings are buffered at all times but written to the survey file only during data
            // collection.
            if(FCollector.DataStruct.IFlowSys.IFowTask.SurveyStatus == SurveyStatusType.CollectData)
            {
                //测量记录数据时记录船行向，船行向有效
                if (this.surveyFile != null)
                {
                    this.surveyFile.Write(headingInfo);
                }
            }
         }
    }
}
