/*
 * Runs live measurement for the form. A start/stop button handler opens the cofferdam receive and
 * a task, then starts a background thread. That thread polls the newest vertical reading, drops
 * repeats by sequence number and appends new readings to __VerticalData. Once enough readings are
 * held, it runs VelCaculation.FlowMain and posts the velocity to the text boxes and the flow
 * summary. The handler and the thread share __VerticalData, __CurrentLine, __Person and the
 * __bExit_Caculation flag, and the handler must clear that flag before FlowCaculation starts the
 * thread. Stopping saves the line through SaveLine on a delayed background thread, and the save
 * helpers only act for the Vd1Fm method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Resources;

using QUADATIA.CommunicationLibrary;
using QUADATIAFunction;
using FDeviceDriver;
using DeviceDriver;
using HCollector;
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FSurveyLib;
using FSurvey;
using FSurvey.FDataWindow.Format;
using FSurvey.Functions;
using FDeviceConnect.Views;
using FVerticalVelocity.FunctionClass;
using Properties = FVerticalVelocity.Properties;

namespace IFlow
{
    /// <summary>
    /// 横险
    /// </summary>
    public partial class FixedPointOfVerticalForm : Form
    {
        #region 数据保存

        /// <summary>
        /// 保存线路信息
        /// </summary>
        private bool SaveLine(FSurveyLine survey_line)
        {
            // Only Vd1Fm saves anything; any other __FlowMethod returns false. The values written
            // come from the form's project file, parameter set, person and GPS fields.
            switch (__FlowMethod)
            {
                case FVerticalVelocity.DataStruct.FlowMethod.Vd1Fm:
                    return iFlowTask.SaveLineParam1(_projectFile, __par_set, __Person, __gps, __gpsheight);
            }
            return false;
        }

        /// <summary>
        /// 保存点相信息
        /// </summary>
        private bool SaveVertical(FSurveyLine survey_line)
        {
            // Writes the readings gathered in __VerticalData, together with the project file,
            // parameter set and person. Methods other than Vd1Fm return false.
            switch (__FlowMethod)
            {
                case FVerticalVelocity.DataStruct.FlowMethod.Vd1Fm:
                    return iFlowTask.SaveVertical(_projectFile, __par_set, __Person, __VerticalData);
            }
            return false;
        }

        #endregion

        #region 流量计算

        /// <summary>
        /// 流量计算
        /// </summary>
        private void FlowCaculation()
        {
            //流量计算线程,根据记录索引表搜索数组,执行实时计算,将结果保存下来.
            Thread thrdCaculation = new Thread(new ParameterizedThreadStart((Label) =>
            {
                // Recreated before each calculation, so it holds only the latest result; FlowMain
                // returns at most one.
                List<iFlowInfo> res_list_vd1 = new List<iFlowInfo>();

                // Limits each polling burst to about 100 ms. It is stopped and reset at the end of
                // every cycle that completes.
                Stopwatch sw = new Stopwatch();

                // Sequence number of the last accepted reading. Zero means no reading has been
                // accepted yet, so the first reading is always accepted.
                uint sequence = 0;

                // __bExit_Caculation is checked once per cycle, after the 200 ms sleep, so the
                // thread ends on the first check that finds it set.
                while(true)
                {
                    Thread.Sleep(200);

                    if (__bExit_Caculation) break;

                    // An exception anywhere in the cycle is dropped by the empty catch at the end,
                    // and the outer loop goes on with the next cycle.
                    try
                    {
                        sw.Start();

                        // Keeps reading the first port's latest status result. It leaves through
                        // the break after a calculation, or otherwise once 100 ms have passed.
                        while (sw.ElapsedMilliseconds < 100)
                        {
                            // The as cast gives null when port 0 holds no VerticalData, and that
                            // pass does nothing.
                            VerticalData vd_this = __HCollector_Analysis.status_result.PortsData[0] as VerticalData;

                            if (vd_this != null)
                            {
                                // A reading counts as new on the first pass (sequence 0), or when
                                // it is ahead of the last accepted one by less than half of 65535.
                                // The second clause takes a reading that is behind by more than
                                // half that range, which is how a counter that wrapped around
                                // appears. Example: last 10, new 12 gives a difference of 2 and is
                                // accepted. Seeing 12 again gives 0, which fails both clauses and
                                // is skipped.
                                if ((sequence == 0) || (vd_this._sequence - sequence > 0 &&
                                    (vd_this._sequence - sequence < 65535 * 0.5) ||
                                    vd_this._sequence - sequence < 0 &&
                                    (sequence - vd_this._sequence > 65535 * 0.5)))
                                {
                                    // The sequence is stored before any further work. A reading
                                    // that makes a later step throw is therefore still not
                                    // accepted again on the next pass.
                                    sequence = vd_this._sequence;

                                    // Invalid depths are cleared first, so SaveLastVerticalData
                                    // and the shared list both receive the reading after
                                    // ClearInvalidWaterDepth has run.
                                    vd_this.ClearInvalidWaterDepth();

                                    __Person.SaveLastVerticalData(vd_this, _projectFile);

                                    __VerticalData.Add(vd_this);

                                    // A calculation runs when exactly one reading is held and
                                    // imported vertical data is in use, or when the count reaches
                                    // __par_set.NearVerticalDistance. Example: with
                                    // NearVerticalDistance 3 and no import, the third accepted
                                    // reading triggers FlowMain. Because the list is not cleared
                                    // here, every later reading triggers it again over the whole
                                    // list.
                                    if ((__VerticalData.Count == 1 && __bImportVerData ||
                                        (__VerticalData.Count >= __par_set.NearVerticalDistance)))
                                    {
                                                                                
                                        res_list_vd1 = new List<iFlowInfo>();

                                        // FlowMain works on a copied array, so a Clear of
                                        // __VerticalData from the button handler does not change
                                        // the readings being calculated.
                                        VerticalData[] vds = __VerticalData.ToArray();

                                        // FlowMain returns null for methods other than Vd1Fm, in
                                        // which case the result list stays empty.
                                        iFlowInfo info = VelCaculation.FlowMain(vds, __FlowMethod);
                                        if (info != null)
                                            res_list_vd1.Add(info);

                                        iFlowInfo[] rlv = res_list_vd1.ToArray();

                                        foreach (iFlowInfo srv in rlv)
                                        {
                                            // FlowMain passes CalType.normal to each iFlowInfo it
                                            // builds, so its results pass this test.
                                            if (srv.CalType == CalType.normal)
                                            {
                                                Action actionOut0 = () =>
                                                {
                                                    textBox_fInfo.Text = srv.Velocity.V.ToString();
                                                };
                                                // This runs on the worker thread, so both text boxes
                                                // are updated through BeginInvoke. Both show the
                                                // same velocity value V.
                                                textBox_fInfo.BeginInvoke(actionOut0);

                                                Action actionOut1 = () =>
                                                {
                                                    textBox_iFlowVel.Text = srv.Velocity.V.ToString();
                                                };

                                                if (textBox_fInfo.InvokeRequired)
                                                    textBox_fInfo.BeginInvoke(actionOut1);
                                            }
                                        }

                                        // SaveIFlowInfo receives the Clone results, not the rlv
                                        // objects. The last rlv element itself becomes the line's
                                        // current info.
                                        iFlowInfo[] rlvclone = (from x in rlv select (iFlowInfo)x.Clone()).ToArray();

                                        __Person.SaveIFlowInfo(rlvclone, _projectFile);

                                        try
                                        {
                                            // Last() throws when rlv is empty because FlowMain
                                            // returned null. The empty catch then leaves
                                            // CurIflowInfo unchanged.
                                            __CurrentLine.CurIflowInfo = rlv.Last();
                                        }
                                        catch { }

                                        Action actionDisplay = () =>
                                        {
                                            fFlowSummary.Display();
                                        };

                                        // The summary is refreshed only once its handle exists,
                                        // since BeginInvoke needs a window handle.
                                        if (fFlowSummary.IsHandleCreated)
                                            fFlowSummary.BeginInvoke(actionDisplay);

                                        // Leaves the polling burst right after a calculation, so
                                        // one cycle runs at most one calculation.
                                        break;
                                    }
                                }
                            }
                        }

                        sw.Stop();
                        // Reset stops the clock and zeroes the elapsed time, so every cycle gets a
                        // fresh 100 ms window.
                        sw.Reset();
                    }
                    catch { };
                }
            }));

            // As a background thread, it does not keep the process running once all foreground
            // threads have ended.
            thrdCaculation.IsBackground = true;
            thrdCaculation.Start();
        }

        #endregion

        #region 公用函数
        /// <summary>
        /// 清除数据
        /// </summary>
        private void ClearData(FSurveyLine survey_line)
        {
            // Clears only the line's record list; the button handler clears __VerticalData
            // separately.
            survey_line.RecordListDataClear();
        }

        /// <summary>
        /// 记录结果数据
        /// </summary>
        private void RecordResult(ReceiveEx receive, FSurveyLine survey_line, string ob)
        {
            // Stores the label in the form's character field and parses the number box. int.Parse
            // throws FormatException for text that is not an integer, and nothing here catches it.
            character = ob;

            receiving = int.Parse(tbNumbering.Text);

            FVerticalResult HCmotor_result = new FVerticalResult(character, receiving, receive, survey_line.Name);
            HCmotor_result.SaveResult(survey_line);
        }
        #endregion

        #region 按钮动作
        /// <summary>
        /// One handler serves both start and stop, and IsLineRecording picks the branch. Start
        /// opens the cofferdam receive, prepares the line and task, starts the calculation thread
        /// and may read one labelled result. Stop ends recording and saves.
        /// </summary>
        public void buttonItemStart_Click(object sender, EventArgs e)
        {
            _start_exit = false;

            // A label that begins with a letter is copied into the vertical list box. Example:
            // "A1" is copied; "1A" and an empty box are not.
            if (!string.IsNullOrEmpty(textBoxAppraise.Text) && char.IsLetter(textBoxAppraise.Text, 0))
            cbVerticalList.Text = textBoxAppraise.Text;

            //执行数据记录(如果未在记录中,启动记录,更改图标；如果记录中,判断当前记录是否符合本断面设定,不符合终止运行)
            switch (IsLineRecording)
            {
                case false:
                    // Start is refused without an analysis object, or when its cofferdam receive
                    // device is closed.
                    if (__HCollector_Analysis == null)
                    {
                        MessageBox.Show(Properties.Resources.strNullProject);
                        return;
                    }
                    if (__HCollector_Analysis.Receive_cofferdam.DeviceStatus == DeviceStatus.Closed)
                    {
                        MessageBox.Show(Properties.Resources.strNullCoffer);
                        return;
                    }
                    //启动尺.
                    __HCollector_Analysis.IncludeReceive_Cofferdam = true;

                    Action actionOut1 = () =>
                    {
                        WaitingForm._WaitingForm.Visible = true;
                        WaitingForm._WaitingForm.BringToFront();
                    };

                    // The click runs on the UI thread, so the posted action shows the waiting form
                    // only after this handler gives control back to the message loop.
                    this.BeginInvoke(actionOut1);

                    // The water meter starts only when CreatStatusAnalysisResult reports success.
                    // The device status is then checked again.
                    if (__HCollector_Analysis.CreatStatusAnalysisResult())
                    {
                        __WaterMeter.Start();
                    }
                    // A device still closed after creation means setup did not open it. The
                    // waiting form is hidden before returning.
                    if (__HCollector_Analysis.Receive_cofferdam.DeviceStatus == DeviceStatus.Closed)
                    {
                        MessageBox.Show(Properties.Resources.strCreatFailed);
                        Action actionOut0 = () =>
                        {
                            WaitingForm._WaitingForm.Visible = false;
                        };

                        this.BeginInvoke(actionOut0);
                        return;
                    }
                    //处理工作.
                    if (__CurrentLine == null ||
                        (__CurrentLine.LineMeasureMethod != FlowMethod.Vd1Fm))
                        __CurrentLine = _Line_Manager.CurrentLine;

                    // By this point the held line has been replaced by _Line_Manager.CurrentLine
                    // if it was null or not Vd1Fm. If that is null as well, the start is
                    // abandoned.
                    if (__CurrentLine == null)
                    {
                        MessageBox.Show(Properties.Resources.strNullProject);
                        return;
                    }

                    // A new task is created only when no task is already recording. If vertical
                    // data is not imported and the line already holds records, a confirmation
                    // dialog is shown first, and answering No returns without starting.
                    if (!__bIsTaskRecording)
                    {
                        if (!__bImportVerData)
                        {
                            if (__CurrentLine.RecordListCount != 0)
                            {
                                FrmImformation frmImformation = FrmImformation.GetDlg();
                                if (frmImformation.ShowDialog() == DialogResult.No)
                                {
                                    // If the form was disposed or lost its handle while the dialog
                                    // was open, it is disposed and the task's form reference
                                    // cleared. AddProtocal_ProtocolIFlow is then called on the
                                    // port form if that form is alive.
                                    if (this.IsDisposed || !this.IsHandleCreated)
                                    {
                                        this.Dispose();
                                        iFlowTask.InstFlowForm = null;

                                        if (HCommPortForm.InstHCommPortForm != null &&
                                            !HCommPortForm.InstHCommPortForm.IsDisposed)
                                            HCommPortForm.InstHCommPortForm.AddProtocal_ProtocolIFlow();
                                    }
                                    return;
                                }
                            }
                        }
                        //创建一个新任务
                        __Person.CreateTask();

                        Action actionOut0 = () =>
                        {
                            cbxLineList.Enabled = false;
                            cLineEvaluation.Enabled = false;
                        };

                        this.BeginInvoke(actionOut0);
                    }

                    // The number box is set to 0 and the weight box to 1 for the new run.
                    tbNumbering.Text = "0";
                    tbWeights.Text = "1";

                    ClearData(__CurrentLine);

                    // The exit flag has to be cleared before FlowCaculation; otherwise the new
                    // thread would stop on its first check.
                    __bExit_Caculation = false;
                    //启动流量计算
                    FlowCaculation();

                    // With no staff entries, the DataVerifier dialog runs modally before recording
                    // starts.
                    if (__staff.Count == 0)
                    {
                        DataVerifier verifier = new DataVerifier(__CurrentLine, this);
                        verifier.ShowDialog();
                    }

                    // The staff and weather text is read from the controls hosted by cmbStaff and
                    // cmbWeather. The cast throws if those controls are not TextBox.
                    TextBox tb_staff = (TextBox)cmbStaff.Control;
                    TextBox tb_weather = (TextBox)cmbWeather.Control;

                    __CurrentLine.StartRecord(__Person.task_name,
                        tb_staff.Text, tb_weather.Text,
                        __water_depth, __dGauheight, false);

                    __CurrentLine.IsRecording = true;//开始记录
                    __bIsTaskRecording = true;

                    // Earlier readings are dropped, unless imported vertical data is in use, in
                    // which case they are kept in the list.
                    if (__VerticalData != null && 
                        !__bImportVerData)
                        __VerticalData.Clear();

                    string this_char = textBoxAppraise.Text;

                    // A label that begins with a letter triggers a one-off reading. The __iFLOW
                    // command is sent, and then the handler waits for data.
                    if (!string.IsNullOrEmpty(this_char) && char.IsLetter(this_char, 0))
                    {
                        __HCommPort_ProtocolIFlow.SendCMD(__iFLOW);

                        bool bExitTimer = false;

                        // Sleeps in steps of __T0_Tim until that much time has passed or
                        // bExitTimer is set. Example: with __T0_Tim at 2 s, one sleep brings the
                        // elapsed time to at least 2000 ms and the loop ends after one pass.
                        Thread thrd = new Thread(new ThreadStart(() =>
                        {
                            Stopwatch sw = new Stopwatch();
                            sw.Start();

                            while (sw.ElapsedMilliseconds < __T0_Tim.TotalMilliseconds)
                            {
                                Thread.Sleep(__T0_Tim);

                                if (bExitTimer) break;
                            }
                        }));

                        // MTimer's interval matches __T0_Tim. The posted action starts the timer,
                        // or sets bExitTimer instead if the timer was disposed.
                        MTimer.Interval = (int)__T0_Tim.TotalMilliseconds;

                        Action actionOut3 = () =>
                        {
                            if (!MTimer.IsDisposed)
                                MTimer.Start();
                            else bExitTimer = true;
                        };

                        MTimer.Tick += (object obj, EventArgs arg) =>
                        {
                            bExitTimer = true;
                        };

                        this.BeginInvoke(actionOut3);

                        thrd.IsBackground = true;
                        thrd.Start();

                        // Join holds the handler until the waiting thread above has finished.
                        thrd.Join();

                        // Checks every 200 ms until __iFLOW reports data, and gives up once MTimer
                        // is no longer enabled.
                        while (!__iFLOW.RecDataCount)
                        {
                            Thread.Sleep(200);
                            if (MTimer.Enabled == false) break;
                        }

                        // The result is recorded under the label, and the line saved to the
                        // project file, only when data arrived.
                        if (__iFLOW.RecDataCount)
                        {
                            RecordResult(__HCollector_Analysis.CommPort.ports_instances.ReceiveEx, __CurrentLine, this_char);

                            __CurrentLine.SaveFSurveyLine(_projectFile);
                        }

                        Action actionOut2 = () =>
                        {
                            if (!MTimer.IsDisposed)
                                MTimer.Stop();
                        };

                        this.BeginInvoke(actionOut2);
                    }

                    // The buttons switch to their stop look only if the line holds SB or flow
                    // data.
                    if (__CurrentLine.SBDataCount || __CurrentLine.FlowDataCount)
                    {
                        buttonItemStart.Image = Properties.Resources.StopLanuch;
                        buttonItemStart.ToolTipText = Properties.Resources.strStopVertical;
                        buttonItemStart.Tag = Properties.Resources.StopSide;
                        toolStripButtonStart.Image = Properties.Resources.StopLanuch1;
                        toolStripButtonStart.ToolTipText = Properties.Resources.strStopVertical;
                        toolStripButtonStart.Tag = Properties.Resources.StopSide;

                        __bIsTaskRecording = true;//开始任务

                        buttonCtrl.Text = Properties.Resources.StartSide3;
                    }

                    // Covers the case where the analysis did not change the cofferdam setting
                    // while the device is opening or open. The cofferdam is then excluded again,
                    // the waiting form hidden and the status result recreated, which restarts the
                    // water meter on success.
                    if (__HCollector_Analysis.ChangeCofferDamIncluded == false &&
                        (__HCollector_Analysis.Receive_cofferdam.DeviceStatus == DeviceStatus.Opening ||
                        __HCollector_Analysis.Receive_cofferdam.DeviceStatus == DeviceStatus.Open))
                    {
                        __HCollector_Analysis.IncludeReceive_Cofferdam = false;

                        Action actionOut2 = () =>
                        {
                            WaitingForm._WaitingForm.Visible = false;
                        };

                        this.BeginInvoke(actionOut2);

                        if (__HCollector_Analysis.CreatStatusAnalysisResult())
                        {
                            __WaterMeter.Start();
                        }
                    }

                    // The line list is locked during recording, either directly or through
                    // BeginInvoke depending on the calling thread.
                    if (cbxLineList.InvokeRequired)
                    {
                        Action actionOut3 = () =>
                        {
                            cbxLineList.Enabled = false;
                        };
                        cbxLineList.BeginInvoke(actionOut3);
                    }
                    else cbxLineList.Enabled = false;

                    // The summary shows the second element of the iFlow custom command, read when
                    // the posted action runs.
                    if (fFlowSummary.IsHandleCreated)
                        fFlowSummary.BeginInvoke(new Action(() =>
                        {
                            fFlowSummary.NbrSetOfIflow = __iFLOW.SendingCMD.CustomCMD[1];
                        }));
                    break;

                // The stop branch has two paths. If a line is recording, it ends recording,
                // restores the start icons and either discards a short run or finishes it. If not,
                // it sends the stop command, records any final reading and saves on a background
                // thread.
                case true:
                    if ((__CurrentLine != null) &&(__CurrentLine.IsRecording))
                    {
                        __CurrentLine.IsRecording = false;

                        buttonItemStart.Image = Properties.Resources.Connects;
                        buttonItemStart.ToolTipText = Properties.Resources.strStartVertical;
                        buttonItemStart.Tag = Properties.Resources.StartSide3;

                        toolStripButtonStart.Image = Properties.Resources.StartLanuch3;
                        toolStripButtonStart.ToolTipText = Properties.Resources.strStartVertical;
                        toolStripButtonStart.Tag = Properties.Resources.StartSide3;

                        __bIsTaskRecording = false;

                        buttonCtrl.Text = Properties.Resources.StartSide3;

                        // The count comes from _Line_Manager.CurrentLine. Fewer than two records
                        // brings up a question, and Yes deletes the last line's records and the
                        // task. Example: 1 record prompts; 2 or more take the else branch, which
                        // includes the cofferdam receive again and stops the water meter.
                        int listcnt = _Line_Manager.CurrentLine.RecordListCount;

                        if (listcnt < 2)
                        {
                            if (MessageBox.Show(Properties.Resources.strDataLostInfo, Properties.Resources.strInformation,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                //删除所有与此次任务相关的记录～～～～
                                __CurrentLine.DeleteLastLine(_projectFile);

                                //删除参数
                                __Person.DeleteTask();
                            }
                        }
                        else
                        {
                            __HCollector_Analysis.IncludeReceive_Cofferdam = true;

                            Action actionOut2 = () =>
                            {
                                WaitingForm._WaitingForm.Visible = true;
                                WaitingForm._WaitingForm.BringToFront();
                                WaitingForm._WaitingForm.Supersede = true;

                                __WaterMeter.Stop();
                            };

                            this.BeginInvoke(actionOut2);

                            if (__HCollector_Analysis.CreatStatusAnalysisResult())
                            {
                            }

                            // Makes sure __Person.TaskIDlist holds at least one task.
                            if (__Person.TaskIDlist.Count == 0)
                                __Person.CreateTask();
                        }

                        //测流到此结束. /////////////////////////////////////////////////////////////////////////
                        if (listcnt != 0)
                            __Person.SaveLastOneTask(_projectFile);
                        else
                        {
                            Action actionOut5 = () =>
                            {
                                tbWeights.Text = "0";
                                tbNumbering.Text = "0";
                            };

                            this.BeginInvoke(actionOut5);

                            Thread thrdSave = new Thread(new ThreadStart(() =>
                                {
                                    Thread.Sleep(1000);

                                    // Only the parameter assignment depends on Vd1Fm; SaveLine
                                    // runs whatever the method. Indexing LabelNameIDlist[0] throws
                                    // if that list is empty.
                                    if (__CurrentLine.LineMeasureMethod == FlowMethod.Vd1Fm)
                                        __CurrentLine.SetupParameter =
                                            __Person.ParaSetDict[__Person.LabelNameIDlist[0] as string];

                                        SaveLine(__CurrentLine);

                                    if (cbxLineList.InvokeRequired)
                                    {
                                        Action actionOut0 = () =>
                                        {
                                            cbxLineList.Enabled = true;
                                        };
                                        cbxLineList.BeginInvoke(actionOut0);
                                    }
                                    else cbxLineList.Enabled = true;
                                }));

                            thrdSave.IsBackground = true;
                            thrdSave.Start();
                        }
                    }
                    else
                    {
                        // When no line is recording, the custom command is set to "0" with an
                        // empty second field before any final read.
                        __iFLOW.SendingCMD.CustomCMD = new string[] { "0", "" };

                        // A final reading is recorded only if data arrived and _start_exit is
                        // still false.
                        if ((__iFLOW.RecDataCount) && _start_exit == false)
                        {
                            RecordResult(__HCollector_Analysis.CommPort.ports_instances.ReceiveEx, __CurrentLine, this.textBoxAppraise.Text);
                        }
                         __HCollector_Analysis.IncludeReceive_Cofferdam = true;

                        Action actionOut2 = () =>
                        {
                            WaitingForm._WaitingForm.Visible = true;
                            WaitingForm._WaitingForm.BringToFront();
                            WaitingForm._WaitingForm.Supersede = true;

                            __WaterMeter.Stop();
                        };

                            this.BeginInvoke(actionOut2);

                            if (__HCollector_Analysis.CreatStatusAnalysisResult())
                            {
                            }

                            if (__Person.TaskIDlist.Count == 0)
                                __Person.CreateTask();

                        tbWeights.Text = "0";
                        tbNumbering.Text = "0";
                    
                        // The toolbar button gets a literal text while both buttons return to
                        // their start images, tooltips and tags.
                        buttonItemStart.Text = Properties.Resources.strStopVertical;
                        
                        toolStripButtonStart.Text = "停止";
                        buttonItemStart.Image = Properties.Resources.StartLanuch2;
                        buttonItemStart.ToolTipText = Properties.Resources.strStartVertical;
                        buttonItemStart.Tag = Properties.Resources.StartSide3;

                        toolStripButtonStart.Image = Properties.Resources.StartLanuch2;
                        toolStripButtonStart.ToolTipText = Properties.Resources.strStartVertical;
                        toolStripButtonStart.Tag = Properties.Resources.StartSide3;
                        buttonCtrl.Image = null;
                        buttonCtrl.Text = Properties.Resources.StartSide3;

                        // After one second this thread resets the command and stops sending on the
                        // port, then saves the line. It then clears gathered readings, ends
                        // recording, releases the survey data and removes the line's last
                        // iFlowInfo. Finally it enables the line list again.
                        Thread thrdSave = new Thread(new ThreadStart(() =>
                        {
                            Thread.Sleep(1000);

                            __iFLOW.SendingCMD.CustomCMD = new string[] { "0", "" };
                            __HCommPort_ProtocolIFlow.StopSending(__iFLOW);

                            // As in the other save thread, only the parameter assignment depends
                            // on Vd1Fm; SaveLine runs in every case.
                            if (__CurrentLine.LineMeasureMethod == FlowMethod.Vd1Fm)
                                __CurrentLine.SetupParameter =
                                    __Person.ParaSetDict[__Person.LabelNameIDlist[0] as string];

                                SaveLine(__CurrentLine);

                            if (__VerticalData != null)
                                __VerticalData.Clear();
                            __CurrentLine.IsRecording = false;

                            __CurrentLine._survey_data.Release();
                            // Any() guards Last(), which would throw on an empty list.
                            if (__CurrentLine.iFlowInfo_s.Any())
                                __CurrentLine.iFlowInfo_s.Remove(__CurrentLine.iFlowInfo_s.Last());
                            
                                if (cbxLineList.InvokeRequired)
                                {
                                    Action actionOut4 = () =>
                                    {
                                        cbxLineList.Enabled = true;
                                    };
                                    cbxLineList.BeginInvoke(actionOut4);
                                }
                                else cbxLineList.Enabled = true;
                        }));

                        thrdSave.IsBackground = true;
                        thrdSave.Start();
                    }
                    // Set at the end of both stop paths.
                    _start_exit = true;
                    break;
            }            
        }
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FixedPointOfVerticalForm));
            this.TopStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripFlowInfo = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
            this.labelItemLineList = new System.Windows.Forms.ToolStripLabel();
            this.cbxLineList = new System.Windows.Forms.ToolStripComboBox();
            this.labelItemVerticalList = new System.Windows.Forms.ToolStripLabel();
            this.cbVerticalList = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.textBoxAppraise = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBoxStyle = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.tbNumbering = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.tbWeights = new System.Windows.Forms.ToolStripTextBox();
            this.buttonCtrl = new System.Windows.Forms.ToolStripLabel();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatus1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatus = new System.Windows.Forms.ToolStripLabel();
            this.statusListPros = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusListState = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusListMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.vS2012LightTheme1 = new WeifenLuo.WinFormsUI.Docking.VS2012LightTheme();
            this.panel2 = new System.Windows.Forms.Panel();
            this.MTimer = new System.Windows.Forms.Timer(this.components);
            this.cLineEvaluation = new System.Windows.Forms.ToolStripComboBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.TopStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.StatusStrip.SuspendLayout();
            this.panel2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TopStrip
            // 
            this.TopStrip.BackColor = System.Drawing.SystemColors.Control;
            this.TopStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.TopStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.TopStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNew,
            this.toolStripButtonOpen,
            this.toolStripButtonConnect,
            this.toolStripButtonStart,
            this.toolStripButtonStop});
            this.TopStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.TopStrip.Name = "TopStrip";
            this.TopStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripButtonNew
            // 
            resources.ApplyResources(this.toolStripButtonNew, "toolStripButtonNew");
            this.toolStripButtonNew.Image = global::FVerticalVelocity.Properties.Resources.NewProject;
            this.toolStripButtonNew.Name = "toolStripButtonNew";
            // 
            // toolStripButtonOpen
            // 
            resources.ApplyResources(this.toolStripButtonOpen, "toolStripButtonOpen");
            this.toolStripButtonOpen.Image = global::FVerticalVelocity.Properties.Resources.OpenFile;
            this.toolStripButtonOpen.Name = "toolStripButtonOpen";
            // 
            // toolStripButtonConnect
            // 
            resources.ApplyResources(this.toolStripButtonConnect, "toolStripButtonConnect");
            this.toolStripButtonConnect.Image = global::FVerticalVelocity.Properties.Resources.Connects;
            this.toolStripButtonConnect.Name = "toolStripButtonConnect";
            // 
            // toolStripButtonStart
            // 
            resources.ApplyResources(this.toolStripButtonStart, "toolStripButtonStart");
            this.toolStripButtonStart.Image = global::FVerticalVelocity.Properties.Resources.StartLanuch;
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            // 
            // toolStripButtonStop
            // 
            resources.ApplyResources(this.toolStripButtonStop, "toolStripButtonStop");
            this.toolStripButtonStop.Image = global::FVerticalVelocity.Properties.Resources.StopLanuch;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Window;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripFlowInfo,
            this.toolStripButton1,
            this.toolStripButton2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.labelItemLineList,
            this.cbxLineList,
            this.labelItemVerticalList,
            this.cbVerticalList,
            this.toolStripSeparator5,
            this.toolStripLabel2,
            this.textBoxAppraise,
            this.toolStripSeparator2,
            this.toolStripComboBoxStyle,
            this.toolStripLabel3,
            this.tbNumbering,
            this.toolStripLabel4,
            this.tbWeights,
            this.buttonCtrl,
            this.cLineEvaluation});
            this.toolStrip1.Location = new System.Drawing.Point(3, 27);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripFlowInfo
            // 
            resources.ApplyResources(this.toolStripFlowInfo, "toolStripFlowInfo");
            this.toolStripFlowInfo.Image = global::FVerticalVelocity.Properties.Resources.FlowSummary1;
            this.toolStripFlowInfo.Name = "toolStripFlowInfo";
            // 
            // toolStripButton1
            // 
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Image = global::FVerticalVelocity.Properties.Resources.step_Tostart;
            this.toolStripButton1.Name = "toolStripButton1";
            // 
            // toolStripButton2
            // 
            resources.ApplyResources(this.toolStripButton2, "toolStripButton2");
            this.toolStripButton2.Image = global::FVerticalVelocity.Properties.Resources.step_backward;
            this.toolStripButton2.Name = "toolStripButton2";
            // 
            // toolStripButton3
            // 
            resources.ApplyResources(this.toolStripButton3, "toolStripButton3");
            this.toolStripButton3.Image = global::FVerticalVelocity.Properties.Resources.step_forward;
            this.toolStripButton3.Name = "toolStripButton3";
            // 
            // toolStripButton4
            // 
            resources.ApplyResources(this.toolStripButton4, "toolStripButton4");
            this.toolStripButton4.Image = global::FVerticalVelocity.Properties.Resources.step_Toend;
            this.toolStripButton4.Name = "toolStripButton4";
            // 
            // labelItemLineList
            // 
            resources.ApplyResources(this.labelItemLineList, "labelItemLineList");
            this.labelItemLineList.Name = "labelItemLineList";
            // 
            // cbxLineList
            // 
            resources.ApplyResources(this.cbxLineList, "cbxLineList");
            this.cbxLineList.Name = "cbxLineList";
            this.cbxLineList.SelectedIndexChanged += new System.EventHandler(this.cbxLineList_SelectedIndexChanged);
            // 
            // labelItemVerticalList
            // 
            resources.ApplyResources(this.labelItemVerticalList, "labelItemVerticalList");
            this.labelItemVerticalList.Name = "labelItemVerticalList";
            // 
            // cbVerticalList
            // 
            resources.ApplyResources(this.cbVerticalList, "cbVerticalList");
            this.cbVerticalList.Name = "cbVerticalList";
            this.cbVerticalList.SelectedIndexChanged += new System.EventHandler(this.cbVerticalList_SelectedIndexChanged);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripLabel2
            // 
            resources.ApplyResources(this.toolStripLabel2, "toolStripLabel2");
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // textBoxAppraise
            // 
            this.textBoxAppraise.Name = "textBoxAppraise";
            resources.ApplyResources(this.textBoxAppraise, "textBoxAppraise");
            this.textBoxAppraise.TextChanged += new System.EventHandler(this.textBoxAppraise_TextChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripComboBoxStyle
            // 
            resources.ApplyResources(this.toolStripComboBoxStyle, "toolStripComboBoxStyle");
            this.toolStripComboBoxStyle.Name = "toolStripComboBoxStyle";
            // 
            // toolStripLabel3
            // 
            resources.ApplyResources(this.toolStripLabel3, "toolStripLabel3");
            this.toolStripLabel3.Name = "toolStripLabel3";
            // 
            // tbNumbering
            // 
            this.tbNumbering.Name = "tbNumbering";
            resources.ApplyResources(this.tbNumbering, "tbNumbering");
            // 
            // toolStripLabel4
            // 
            resources.ApplyResources(this.toolStripLabel4, "toolStripLabel4");
            this.toolStripLabel4.Name = "toolStripLabel4";
            // 
            // tbWeights
            // 
            this.tbWeights.Name = "tbWeights";
            resources.ApplyResources(this.tbWeights, "tbWeights");
            // 
            // buttonCtrl
            // 
            this.buttonCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCtrl.IsLink = true;
            resources.ApplyResources(this.buttonCtrl, "buttonCtrl");
            this.buttonCtrl.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.buttonCtrl.Name = "buttonCtrl";
            this.buttonCtrl.ToolTipText = ".";
            this.buttonCtrl.Click += new System.EventHandler(this.buttonCtrl_Click);
            // 
            // StatusStrip
            // 
            this.StatusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.StatusStrip.Location = new System.Drawing.Point(3, 654);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.ShowItemToolTips = true;
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatus1,
                this.toolStripStatus,
                this.statusListPros,
                this.statusListState,
                this.statusListMsg});
            // 
            // toolStripStatus1
            // 
            resources.ApplyResources(this.toolStripStatus1, "toolStripStatus1");
            this.toolStripStatus1.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatus1.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.toolStripStatus1.Name = "toolStripStatus1";
            // 
            // toolStripStatus
            // 
            resources.ApplyResources(this.toolStripStatus, "toolStripStatus");
            this.toolStripStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripStatus.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripStatus.Name = "toolStripStatus";
            // 
            // statusListPros
            // 
            resources.ApplyResources(this.statusListPros, "statusListPros");
            this.statusListPros.AutoToolTip = false;
            this.statusListPros.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusListPros.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.statusListPros.Name = "statusListPros";
            this.statusListPros.Tag = "线路:";
            // 
            // statusListState
            // 
            resources.ApplyResources(this.statusListState, "statusListState");
            this.statusListState.AutoToolTip = false;
            this.statusListState.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusListState.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.statusListState.Name = "statusListState";
            this.statusListState.Tag = "垂线:";
            // 
            // statusListMsg
            // 
            resources.ApplyResources(this.statusListMsg, "statusListMsg");
            this.statusListMsg.Image = global::FVerticalVelocity.Properties.Resources._1447153915_18;
            this.statusListMsg.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.statusListMsg.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.statusListMsg.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedInner;
            this.statusListMsg.Name = "statusListMsg";
            this.statusListMsg.Tag = "点击修改当前垂线位置";
            this.statusListMsg.Click += new System.EventHandler(this.statusListMsg_Click);
            // 
            // dockPanel
            // 
            this.dockPanel.BackColor = System.Drawing.SystemColors.Control;
            this.dockPanel.DockBackColor = System.Drawing.Color.White;
            this.dockPanel.DockLeftPortion = 300.0003363590931;
            this.dockPanel.DockRightPortion = 300.0003363590931;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            resources.ApplyResources(this.dockPanel, "dockPanel");
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Theme = this.vS2012LightTheme1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dockPanel);
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.TopStrip);
            this.panel2.Controls.Add(this.StatusStrip);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // MTimer
            // 
            this.MTimer.Interval = 2000;
            this.MTimer.Tick += new System.EventHandler(this.MTimer_Tick);
            // 
            // cLineEvaluation
            // 
            this.cLineEvaluation.Name = "cLineEvaluation";
            resources.ApplyResources(this.cLineEvaluation, "cLineEvaluation");
            this.cLineEvaluation.SelectedIndexChanged += new System.EventHandler(this.cLineEvaluation_SelectedIndexChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip1.Size = new System.Drawing.Size(1630, 24);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FixedPointOfVerticalForm
            // 
            resources.ApplyResources(this, "$this");
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FixedPointOfVerticalForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FixedPointOfVerticalForm_Load);
            this.TopStrip.ResumeLayout(false);
            this.TopStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
