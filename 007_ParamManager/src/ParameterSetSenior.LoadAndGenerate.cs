/*
 * Fills the advanced-parameter form from the command strings held in iflowSendCMD, builds the ZD
 * and EK flag strings back from the check boxes, and runs a background query for the U-disk
 * parameters. Before the query's worker task starts, StartUDiskQueryAsync records the analyzer's
 * current State, and RestoreDeviceState can later put that State back. The fields udiskQueryTask,
 * udiskOriginalState, udiskOriginalStateCaptured, udiskHandlersAdded and isLoadRunning are shared
 * across calls and across reloads of the form. ParameterSetSenior_Load decides whether the U-disk
 * query is started, then pushes command values into the controls and fires the dependent change
 * handlers. GetParam writes the control state back into the command object.
 */
using System;
using System.Linq;
using FSurveyLib;
using HCollector;
using System.Windows.Forms;
using FCollector;
using FCollector.DataStruct;
using System.Threading.Tasks;
using FDeviceDriver;

namespace ParamManager
{
    public partial class ParameterSetSenior : Form
    {
        /// <summary>
        /// 启动后台U盘查询任务（非阻塞，不影响界面交互）
        /// 调用方可通过 IsUDiskQueryRunning 检查状态，通过 WaitForUDiskQueryAsync 等待完成
        /// </summary>
        /// <param name="retries">查询重试次数</param>
        /// <param name="timeoutMs">每次查询超时时间（毫秒）</param>
        public void StartBackgroundUDiskQuery(int retries = 3, int timeoutMs = 5000)
        {
            // A new query starts only when none has run or the last one has finished, whether it
            // succeeded, faulted or was cancelled; a call made while a query is in flight does
            // nothing, so at most one query task runs at a time.
            if (udiskQueryTask == null || udiskQueryTask.IsCompleted)
            {
                udiskQueryTask = StartUDiskQueryAsync(retries, timeoutMs);
            }
        }

        /// <summary>
        /// 检查后台U盘查询是否正在运行
        /// </summary>
        /// <returns>true表示查询正在运行中</returns>
        public bool IsUDiskQueryRunning
        {
            // IsCompleted is also true for a faulted or cancelled task, so either of those counts
            // as not running.
            get { return udiskQueryTask != null && !udiskQueryTask.IsCompleted; }
        }

        /// <summary>
        /// 等待后台U盘查询完成（异步方式，可配合 await 使用）
        /// </summary>
        /// <returns>包含查询状态和结果的异步任务</returns>
        public Task<bool> WaitForUDiskQueryAsync()
        {
            // If no query was ever started, this returns an already-completed task holding false,
            // so an awaiting caller sees failure instead of a null task.
            return udiskQueryTask ?? Task.FromResult(false);
        }

        /// <summary>
        /// 将设备状态恢复为U盘操作前的原始状态
        /// </summary>
        public void RestoreDeviceState()
        {
            RestoreDeviceStateCore();
        }

        /// <summary>
        /// Restores only a State that StartUDiskQueryAsync actually captured. Errors are reported
        /// through SendCurRunnningErrInfo and are not rethrown to the caller.
        /// </summary>
        private void RestoreDeviceStateCore()
        {
            try
            {
                // The flag is false if no query has started, if the device or analyzer was null at
                // start, or if reading the State threw.
                if (!udiskOriginalStateCaptured)
                    return;  // 未保存过原始状态，无法恢复

                if (adcpDevice != null && adcpDevice.DataAnalyzer != null)
                {
                    adcpDevice.DataAnalyzer.State = udiskOriginalState;  // 恢复到原始状态
                }
            }
            catch (Exception ex)
            {
                IFlowSys.SendCurRunnningErrInfo?.Invoke("【" + this.GetType().FullName + "】" + "在恢复设备状态时出错", ex);
            }
        }
        #region UDisk

        /// <summary>
        /// 后台U盘查询核心逻辑（在工作线程中执行）
        /// </summary>
        /// <param name="retries">查询重试次数</param>
        /// <param name="timeoutMs">超时时间（毫秒）</param>
        /// <returns>true表示查询成功并已更新UI，false表示查询失败</returns>
        private Task<bool> StartUDiskQueryAsync(int retries, int timeoutMs)
        {
            #region 先保存U盘操作前的原始状态（异步任务外完成，确保原子性）
            // The capture runs on the calling thread before Task.Run, so the saved State is the
            // one from before SendUdiskParamQuery is sent.
            try
            {
                if (adcpDevice != null && adcpDevice.DataAnalyzer != null)
                {
                    udiskOriginalState = adcpDevice.DataAnalyzer.State;
                    udiskOriginalStateCaptured = true;
                }
                else
                {
                    udiskOriginalStateCaptured = false;
                }
            }
            catch
            {
                udiskOriginalStateCaptured = false;
            }
            #endregion

            // The body runs on a thread-pool thread, and the returned task carries true only on
            // the success path.
            return Task.Run(() =>
            {
                #region U盘参数获取
                // The loop allows retries + 1 attempts: with retries = 3, attempts 0 to 3 give
                // four tries. A negative retries skips the loop and falls through to false.
                for (int attempt = 0; attempt <= retries; attempt++)
                {
                    try
                    {
                        // If sending fails, the code waits 3500 ms and tries again. On the last
                        // attempt it gives up with false.
                        bool allCommandsSucceeded = adcpDevice.SendUdiskParamQuery();

                        if (!allCommandsSucceeded)
                        {
                            if (attempt < retries)
                            {
                                System.Threading.Thread.Sleep(3500);
                                continue;
                            }
                            return false;
                        }

                        // 等待并验证UDisk查询结果
                        long deadlineMsWaitThis;

                        // Ticks count 100 ns units, so dividing by 10000 gives milliseconds. With
                        // timeoutMs = 5000 and a 300 ms poll, the status is checked about 17 times
                        // before the deadline passes.
                        deadlineMsWaitThis = DateTime.Now.Ticks / 10000 + timeoutMs;
                        bool UDiskQueryOk = false;

                        while (DateTime.Now.Ticks / 10000 < deadlineMsWaitThis)
                        {
                            // A UDiskFrameStatus of 1 ends the wait as a success, 2 ends it at
                            // once without success, and any other value keeps the loop polling.
                            if (adcpDevice.OuterStatus.UDiskFrameStatus == 1)
                            {
                                UDiskQueryOk = true;
                                break;
                            }
                            else if (adcpDevice.OuterStatus.UDiskFrameStatus == 2)
                            {
                                break;
                            }
                            else
                            {
                                System.Threading.Thread.Sleep(300);
                                continue;
                            }
                        }




                        // A false here covers both a timeout and status 2, and both take the same
                        // retry path below.
                        if (UDiskQueryOk)
                        {
                            // 查询成功，UDisk事件处理器已填充数据
                            ProtocolIFlow analyzer = adcpDevice.DataAnalyzer;
                            if (analyzer != null)
                            {
                                // The tip is only sent when the analyzer is present, and it passes
                                // the analyzer's StringBuilder along with it.
                                FCollector.DataStruct.IFlowSys.SendCurShowingTipEventHandler?.Invoke(new ImportanceDataDiectInfo
                                {
                                    Infomation = BuilderPwrDwnCtrl.ActionString,
                                    Intensity = (int)IFlowStatusInfo.ControlSta
                                }, analyzer.StringBuilder);
                            }

                            // 查询完成后根据 SaveResultOrigin 设置默认保存位置
                            if (FCollector.DataStruct.IFlowSys.SaveResultOrigin == 0)
                            {
                                // 本地
                                FCollector.DataStruct.IFlowSys.IsUDiskResult = false;
                                // With origin 0 both U-disk flags are cleared and the box is
                                // unchecked. With origin 1 only the box is checked. Any other
                                // value leaves all three unchanged.
                                FCollector.DataStruct.IFlowSys.IsUDiskOrigin = false;
                                checkBox1.Checked = false;
                            }
                            else if (FCollector.DataStruct.IFlowSys.SaveResultOrigin == 1)
                            {
                                // U盘
                                checkBox1.Checked = true;
                            }

                            return true;
                        }
                        else
                        {
                            if (attempt < retries)
                            {
                                System.Threading.Thread.Sleep(3500);
                                continue;
                            }
                            return false;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        // Unlike the send-failure and timeout paths, an exception retries at once
                        // with no 3500 ms pause.
                        if (attempt == retries)
                        {
                            return false;   // 超过最大重试次数，放弃查询
                        }
                        continue;
                    }
                    catch (Exception ex)
                    {
                        if (attempt == retries)
                        {
                            return false;  // 捕获异常，查询失败
                        }
                        continue;
                    }
                }
                // Each branch returns on its final attempt, so this line is reached only when the
                // loop body never runs.
                return false; // 达到最大重试次数，查询失败
                #endregion
            });
        }

        #endregion

        #region 获取各个参数的数值
        /// <summary>
        /// Finds the first character that parses as a single digit and then parses everything from
        /// there to the end. For "EA25", beginPos is 2 and the result is 25. For "V-5", the minus
        /// sign is skipped and the result is 5. An empty string returns 0. A string with no digit
        /// keeps beginPos at 0, and a non-digit after the digits makes Int32.Parse throw
        /// FormatException.
        /// </summary>
        private Int32 GetNumFromCommand(string strCMD)
        {
            Int32 deltaNum = 0;
            char[] charList = strCMD.ToCharArray();
            Int32 index = 0;
            Int32 beginPos = 0;
            #region Find num begin pos
            for (index = 0; index < charList.Length; index++)
            {
                Int32 localNumber = 0;
                // Each character is parsed on its own, so only a decimal digit matches and a sign
                // character never starts the number.
                if (Int32.TryParse(charList[index].ToString(), out localNumber))
                {
                    beginPos = index;
                    break;
                }
            }
            #endregion


            //除开非法的之外，我们总是可以自动的从一个可以找到数字的地方开始读取
            if (strCMD != string.Empty)
                deltaNum = Int32.Parse(strCMD.Substring(beginPos));

            return deltaNum;
        }

        #endregion


        /// <summary>
        /// 获取最后的串口指令
        /// </summary>
        #region Generate And Get AL String
        public void GetParam()
        {
            // Each generator writes its result into iflowSendCMD, so calling GetParam refreshes
            // all four command strings from the current control state.
            GenerateWD();
            GenerateEZ();
            GenerateZD();
            GenerateKD();
        }

        #endregion

        #region 对应到载入时候的状态
        /// <summary>
        /// 载入时候的状态初始化
        /// </summary>
        public void ParameterSetSeniorInit()
        {
            float value;

            // "LB0" selects index 0. Any other suffix after "LB" selects index 1. An LB without
            // that prefix leaves the selection as it is.
            if (iflowSendCMD.LB != "" && iflowSendCMD.LB.StartsWith("LB"))
            {
                if (iflowSendCMD.LB.Substring(2) == "0")
                {
                    cboStartEdge.SelectedIndex = 0;
                }
                else
                {
                    cboStartEdge.SelectedIndex = 1;
                }
            }

            value = GetNumFromCommand(iflowSendCMD.EA);
            numPing.Value = (decimal)value;

            value = GetNumFromCommand(iflowSendCMD.LD);
            // LD and RD are stored in hundredths: "LD250" gives 250 and shows as 2.5. Setting a
            // NumericUpDown outside its Minimum and Maximum throws ArgumentOutOfRangeException.
            numLeftDis.Value = (decimal)((float)value / 100);

            value = GetNumFromCommand(iflowSendCMD.RD);
            numRightDis.Value = (decimal)((float)value / 100);
        }

        /// <summary>
        /// isLoadRunning makes a nested or repeated call return at once while a load is in
        /// progress. The finally block clears it even if the load throws.
        /// </summary>
        public void ParameterSetSenior_Load(object sender, EventArgs e)
        {
            if (isLoadRunning)
                return;
            isLoadRunning = true;

            try
            {
                // A null Device stays null. A device of another type makes the cast throw
                // InvalidCastException.
                adcpDevice = (QuadatiaIFlow)IFlowSys.Device;
                float value;

                if (checkBox1.Checked)
                {
                    // In U-disk mode with no device or a device that is sending, the user chooses.
                    // No unchecks the U-disk box and carries on with the load. Yes marks the form
                    // invalid and closes it.
                    if (adcpDevice == null || adcpDevice.DataAnalyzer.State == FDeviceDriver.DeviceState.Sending)
                    {
                        if (MessageBox.Show(
                                      FixParamStrings.UDiskUiChangeWhenMeasuringIsWorking,
                                      FixParamStrings.DirectClosing,
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            checkBox1.Checked = false;
                        }
                        else
                        {
                            IsValid = false;
                            this.Invoke(new Action(() => { this.Close(); }));
                            return;
                        }
                    }
                    else
                    {
                        // Subscribe to the SendingStrs event to receive progress updates
                        if (!udiskHandlersAdded)
                        {
                            try
                            {
                                ProtocolIFlow analyzer = adcpDevice.DataAnalyzer;
                                // Delegate.Combine adds ShowStorageProgressTip to the analyzer's
                                // multicast SendingStrs. The flag below stops the handler being
                                // added twice on reload, and it is set even when subscribing
                                // threw, so a failed subscription is not tried again.
                                analyzer.SendingStrs = (Action<string[], int>)Delegate.Combine(analyzer.SendingStrs, new Action<string[], int>(ShowStorageProgressTip));
                            }
                            catch
                            {
                                // Handler may already be added or DataAnalyzer may be null
                            }
                            udiskHandlersAdded = true;
                        }

                        // 启动后台U盘查询（非阻塞，不冻结界面）
                        // 查询完成后自动更新UI；查询期间用户可正常操作界面
                        try
                        {
                            if (adcpDevice != null)
                            {
                                // The query starts only when the analyzer exists and the port is
                                // open. It is not awaited, so the rest of the load continues at
                                // once.
                                if (adcpDevice.DataAnalyzer != null && adcpDevice.Comm.IsOpen)
                                {
                                    StartBackgroundUDiskQuery(3, 5000);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            IFlowSys.SendCurRunnningErrInfo?.Invoke("启动U盘查询时出错", ex);
                        }
                    }
                }

                #region refresh values

                lblSELimitUnit.Text = "(" + ConvertDistanceUnit.GetCurUnit(IFlowSys.IFowTask.CurUnit).ToString() + ")";
                lblDepthPreUnit.Text = "(" + ConvertDepthUnit.GetCurUnit(IFlowSys.IFowTask.CurUnit).ToString() + ")";
                lblSoundVelUnit.Text = "(" + ConvertSvUnit.GetCurUnit(IFlowSys.IFowTask.CurUnit).ToString() + ")";
                #endregion

                WaterCurrentBox.Text = GetNumFromCommand(iflowSendCMD.WC).ToString(); //
                // WE is stored in thousandths, so "WE1500" gives 1.5, which is then converted into
                // the task's current distance unit for display.
                value = GetNumFromCommand(iflowSendCMD.WE) / 1000.0f;//
                value = (float)ConvertDistanceUnit.DistanceConvertTo(value, ConvertDistanceUnit.GetCurUnit(IFlowSys.IFowTask.CurUnit));
                ErrorVelocityBox.Text = ((decimal)value).ToString();
                // Calling the handler directly refreshes the existing ranges without waiting for a
                // user edit.
                nudMsMzNum_ValueChanged(this, new EventArgs());//刷新现有的范围
                if (checkBox1.Checked)
                {
                    comboBox1.SelectedIndex = 0;
                    comboBox1.Enabled = true;
                    cboOutput.SelectedIndex = 0;
                }

                #region U盘及其模式选择相关
                /*
                 * 保存模式 SaveResultOrigin 0：本地 1:U盘
                */
                load = true;
                // Both origin values check the U-disk box and set IsUDiskResult, but only origin 1
                // also sets IsUDiskOrigin. For any other origin, load stays true.
                if (IFlowSys.SaveResultOrigin == 0)
                {
                    IFlowSys.IsUDiskResult = true;
                    checkBox1.Checked = true;
                    load = false;
                }
                else if (IFlowSys.SaveResultOrigin == 1)
                {
                    IFlowSys.IsUDiskOrigin = true;
                    IFlowSys.IsUDiskResult = true;
                    checkBox1.Checked = true;
                    load = false;
                }

                // Index 0 means the result alone goes to the U-disk. Every other flag combination,
                // including neither flag set, selects index 1.
                if (IFlowSys.IsUDiskResult && !IFlowSys.IsUDiskOrigin)//仅仅结果写在U盘，那么选择的是第二位，也就是结果
                {
                    comboBox1.SelectedIndex = 0;
                }
                else //结果和过程都写在U盘
                {
                    comboBox1.SelectedIndex = 1;
                }


                #endregion


                #region 获取噪音检测和噪音阈值
                //噪音检测
                if (iflowSendCMD.EAString != "")
                {
                    cbxBottomNoiseModel.Checked = true;
                }
                else
                {
                    cbxBottomNoiseModel.Checked = false;
                }


                //噪音阈值
                if (iflowSendCMD.EAS != "")
                {
                    cbxZeroCorr.Checked = true;
                }
                else
                {
                    //没有设置
                    cbxZeroCorr.Checked = false;
                }
                #endregion


                #region 声速
                // "V-1500" puts "1500" into the sound-velocity box. A value without the "V-"
                // prefix leaves the box as it is.
                if (iflowSendCMD.SV != "" && iflowSendCMD.SV.StartsWith("V-"))
                {
                    string onlyV = iflowSendCMD.SV.Substring(2);
                    cboSV.Text = onlyV;
                }

                #endregion



                #region 信号类型及数据输出类型
                // Only an exact "A-" selects index 0, and any other WB value selects 1. Likewise
                // only "B-" selects beam output, so exactly one of the two speed boxes ends up
                // checked.
                if (iflowSendCMD.WB == "A-")
                    cmbSignalType.SelectedIndex = 0;
                else
                    cmbSignalType.SelectedIndex = 1;

                if (iflowSendCMD.SB == "B-")
                {
                    chkBeamSpeedOut.Checked = true;
                    chkENUSpeedOut.Checked = false;

                }
                else
                {
                    chkBeamSpeedOut.Checked = false;
                    chkENUSpeedOut.Checked = true;
                }
                #endregion

                EnvironParamsInit();

                #region 导入原先的数据输出类型库
                WDToDataOutParams(iflowSendCMD.WD);

                EZToDataOutParams(iflowSendCMD.EZ);

                ZDToDataOutParams(iflowSendCMD.ZD);
                #endregion

                #region New ZD,ZE.
                // A number from Z0 greater than zero enables the ZD-related boxes. Int32.Parse
                // throws if that text is not an integer.
                if (Int32.Parse(GetStrFromCommand(iflowSendCMD.Z0)) > 0)
                {
                    chkDepthOut.Enabled = true;
                    cbVelLeader.Enabled = true;
                    chkVerticalDesampleOut.Enabled = true;
                }
                else
                {
                    chkDepthOut.Enabled = false;
                    cbVelLeader.Enabled = false;
                    chkVerticalDesampleOut.Enabled = false;
                }

                // E0 gates the two controls that feed GenerateKD in the same way.
                if (Int32.Parse(GetStrFromCommand(iflowSendCMD.E0)) > 0)
                {
                    ckKP.Enabled = true;
                    cbSurface.Enabled = true;
                }
                else
                {
                    ckKP.Enabled = false;
                    cbSurface.Enabled = false;
                }


                #endregion


                #region 状态初始化

                // These handlers are fired by hand so that the controls depending on each sensor
                // checkbox match the state that was just loaded.
                chkHeadingFromSensor_CheckedChanged(this, new EventArgs());
                chkSoundSpeedFromSensor_CheckedChanged(this, new EventArgs());
                chkPitchFromSensor_CheckedChanged(this, new EventArgs());
                chkRollFromSensor_CheckedChanged(this, new EventArgs());
                chkTemperatureFromSensor_CheckedChanged(this, new EventArgs());

                #endregion


                // Hiding a control does not change its Checked value, so the generators still read
                // cbSurface and chkVerticalDesampleOut when they are hidden.
                if (!FCollector.DataStruct.iFlowWareSetting.DeveloperMode)
                {
                    cbxBottomNoiseModel.Visible = false;
                    cbxZeroCorr.Visible = false;
                    chkWaterDesampleOut.Visible = false;
                    chkEarthDesampleOut.Visible = false;
                    chkVerticalDesampleOut.Visible = false;
                    cbSurface.Visible = false;
                }


                // These handlers are fired last so that their derived values are computed from the
                // fully loaded controls.
                nudEB_ValueChanged(this, new EventArgs());
                nubEA_ValueChanged(this, new EventArgs());
                numY_ValueChanged(this, new EventArgs());
                numX_ValueChanged(this, new EventArgs());
            }
            finally
            {
                isLoadRunning = false;
            }
        }
        #endregion

        #region generate params (EA EB EC ED EE)

        #region ZD  generate

        private void GenerateZD()
        {
            // The first five positions are always 0 here. For example, depth on, velocity leader
            // off and vertical resample on give "ZD000001010".
            iflowSendCMD.ZD = SetZD(false, false, false, false, false,
                chkDepthOut.Checked,//ZD，“ZD0” ，水层剖面
                cbVelLeader.Checked,//最大速度层搜索
                chkVerticalDesampleOut.Checked,//垂向重采样
                false//RESERVE
                );
        }

        /// <summary>
        /// ZD + ZV ZC ZA ZP ZS ZD ZL ZR RESERVE，每项一位
        /// </summary>
        /// <param name="ZVflag"></param>
        /// <param name="ZCflag"></param>
        /// <param name="ZAflag"></param>
        /// <param name="ZPflag"></param>
        /// <param name="ZSflag"></param>
        /// <param name="ZDflag"></param>
        /// <param name="ZLflag"></param>
        /// <param name="ZRflag"></param>
        /// <param name="reserve"></param>
        /// <returns></returns>
        private string SetZD(bool ZVflag,
           bool ZCflag,
           bool ZAflag,
           bool ZPflag,
           bool ZSflag,
           bool ZDflag,
           bool ZLflag,
           bool ZRflag,
           bool reserve)
        {

            // Nine characters follow the prefix, one per parameter in declaration order, each "1"
            // when its flag is true and "0" otherwise.
            return "ZD"
                + (ZVflag ? "1" : "0")//速度和流量的计算
                + (ZCflag ? "1" : "0")//波速
                + (ZAflag ? "1" : "0")//声波强度
                + (ZPflag ? "1" : "0")//姿态信息
                + (ZSflag ? "1" : "0")//电压，电流，噪声
                + (ZDflag ? "1" : "0")//水层剖面
                + (ZLflag ? "1" : "0")//最大速度层搜寻
                + (ZRflag ? "1" : "0")//垂向重采样
                + (reserve ? "1" : "0");//ReSERVE

        }
        #endregion

        #region EK domd
        /// <summary>
        /// EK domd
        /// </summary>
        private void GenerateKD()
        {
            // ckKP drives positions 1 to 4 and 6, cbSurface drives position 7, and positions 5, 8
            // and 9 are always 0. With ckKP checked and cbSurface unchecked the result is
            // "EK111101000".
            iflowSendCMD.KD = SetKD(ckKP.Checked,
                 ckKP.Checked,
                 ckKP.Checked,
                 ckKP.Checked,
                 false,
                ckKP.Checked,
                cbSurface.Checked,
                false,
                false);
        }

        /// <summary>
        /// EK + KV KC KA KP KS KL KD RESERVE RESERVE，每项一位
        /// </summary>
        /// <param name="KVflag"></param>
        /// <param name="KCflag"></param>
        /// <param name="KAflag"></param>
        /// <param name="KPflag"></param>
        /// <param name="KSflag"></param>
        /// <param name="KLflag"></param>
        /// <param name="KDflag"></param>
        /// <param name="reserveA"></param>
        /// <param name="reserveB"></param>
        /// <returns></returns>
        private string SetKD(bool KVflag,
          bool KCflag,
          bool KAflag,
          bool KPflag,
          bool KSflag,
          bool KLflag,
          bool KDflag,
          bool reserveA,
          bool reserveB)
        {

            // The prefix is "EK" even though the result is stored in iflowSendCMD.KD. Nine flag
            // characters follow it in parameter order.
            return "EK"
                + (KVflag ? "1" : "0")//KP剖面
                + (KCflag ? "1" : "0")//水底数据
                + (KAflag ? "1" : "0")//保留1
                + (KPflag ? "1" : "0")//保留2
                + (KSflag ? "1" : "0")//水底数据
                + (KLflag ? "1" : "0")//积分数据
                + (KDflag ? "1" : "0")//地面数据
                + (reserveA ? "1" : "0")//ReSERVE
                + (reserveB ? "1" : "0");//ReSERVE

        }
        #endregion
        
        /// <summary>
        /// 更新不在Change事件影响范围内的设置
        /// </summary>
        public void UpdateOuterSetting()
        {
            // The KA string is reduced by GetTE to "h:m:s" text before it goes into
            // dateTimePicker3.
            dateTimePicker3.Text = GetTE(iflowSendCMD.KA);
        }

        #region TE --> datetimepickerValue

        /// <summary>
        /// Splits the string on ':' and needs exactly three parts, otherwise it returns "0:0:0".
        /// The hour is read only when the first part starts with "+", skipping its first three
        /// characters. For example, "+0108:05:30.7" gives hh 8, mm 5 and ss 30, with the fraction
        /// truncated, and returns "8:5:30" with no zero padding.
        /// </summary>
        private string GetTE(string TE)
        {
            int hh = 0, mm = 0, ss = 0;

            //KA指令设置开始/结束时间
            if (TE.Contains(":"))
            {
                string[] TE_S = TE.Split(':');

                if (TE_S.Count() == 3)
                {
                    if (TE_S[0].StartsWith("+"))
                    {
                        hh = Convert.ToInt16(TE_S[0].Substring(3));
                    }
                    mm = Convert.ToInt16(TE_S[1]);
                    ss = (int)Convert.ToSingle(TE_S[2]);
                }
            }

            return hh.ToString() + ":" + mm.ToString() + ":" + ss.ToString();
        }
        #endregion
        #endregion
    }
}
