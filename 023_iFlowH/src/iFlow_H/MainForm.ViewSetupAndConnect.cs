/*
 * Builds the main window's dockable views, keeps the View menu's check marks in step with which
 * views are shown, and handles the device-connect and serial-output dialogs. InitSysParam must run
 * before the other methods here, because it creates every view form, fills MenuitemForm and hooks
 * each form's ChangeMenuView callback. When a view is shown or hidden, that callback runs
 * SetfFormView or SetChildFormView, which read the dock panel's visibility state back into the
 * menu items. tsmConnect_Click replaces the ADCP and water-level device fields with the dialog's
 * choices and re-subscribes their data events.
 */
using HCollector.FunctionClass;
using iHCollector.DataStruct;
using solteRio;
using solteRio.Connect;
using solteRio.DataPut;
using solteRioDriver;
using solteRioDriver.Controls;
using solviRio;
using solviRio.SystemSet;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace iFlow_H
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Passes a null pane for each main view in turn; monitorForm and the four series child
        /// forms are not passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseAllContents()
        {
            //关闭非主界面
            SetContentPane(speedContourForm, null);
            SetContentPane(depthForm, null);
            SetContentPane(flowDataForm, null);
            SetContentPane(timeVelForm, null);
            SetContentPane(instantSpeedForm, null);
            SetContentPane(echoForm, null);
            SetContentPane(profileTableForm, null);
            SetContentPane(parameterForm, null);
            SetContentPane(projectInfo, null);
            SetContentPane(velocityVectorForm, null);
            SetContentPane(showPD19Data, null);
            SetContentPane(timeSeriesForm, null);
        }


        /// <summary>
        /// Creates every view around the shared surveyLine (projectInfo uses surveyManager
        /// instead), so it must run before any menu handler or any method that reads these fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitSysParam()
        {
            speedContourForm = new SpeedContourForm(surveyLine);
            profileTableForm = new ProfileTableForm(surveyLine);
            echoForm = new EchoForm(surveyLine);
            instantSpeedForm = new InstantSpeedForm(surveyLine);
            depthForm = new DepthForm(surveyLine);
            timeVelForm = new TimeVelocityForm(surveyLine);
            parameterForm = new ParameterForm(surveyLine);
            flowDataForm = new FlowDataForm(surveyLine);
            projectInfo = new ProjectInfo(surveyManager);

            //监测
            monitorForm = new MonitorForm(surveyLine);

            velocityVectorForm = new VelocityVectorForm(surveyLine);
            showPD19Data = new ShowPD19Data(surveyLine);

            // These four child forms are handed to TimeSeriesForm rather than mapped in
            // MenuitemForm; their menu items are kept in step by SetChildFormView.
            pitchRollForm = new PitchRollForm();
            velForm = new VelForm();
            temperatureForm = new TemperatureForm();
            transducerDraftForm = new TransducerDraftForm();

            timeSeriesForm = new TimeSeriesForm(surveyLine,
                                                pitchRollForm,
                                                velForm,
                                                temperatureForm, transducerDraftForm);

            // Starts each child menu item's check mark from the form's current IsHidden state,
            // since SetChildFormView only ever clears marks.
            if (pitchRollForm.IsHidden)
            {
                tsmiPitchRoll.Checked = false;
            }
            else
            {
                tsmiPitchRoll.Checked = true;
            }
            if (velForm.IsHidden)
            {
                tsmiVel.Checked = false;
            }
            else
            {
                tsmiVel.Checked = true;
            }
            if (temperatureForm.IsHidden)
            {
                tsmiTemperature.Checked = false;

            }
            else
            {
                tsmiTemperature.Checked = true;

            }
            if (transducerDraftForm.IsHidden)
            {
                tsmiTransducerDraft.Checked = false;
            }
            else
            {
                tsmiTransducerDraft.Checked = true;
            }

            // Lets ProjectInfo react each time the ProjectCreateCompleted event is raised.
            ProjectCreateCompleted += new Action(projectInfo.Form_ProjectCreateCompleted);

            //菜单栏与可停靠窗体映射
            MenuitemForm = new Dictionary<ToolStripMenuItem, DockContent>()
            {
                { tsmSpeedImage, speedContourForm },
                { tsmProfileTable, profileTableForm },
                { tsmParameter, parameterForm },
                { tsmProject, projectInfo },
                { tsmEcho, echoForm },
                { tsmVelocity, instantSpeedForm },//流速剖面图
                { tsmDepth, depthForm },
                { tsmFlow, flowDataForm },                
                { tsmTimeVel, timeVelForm },
                { tsmEquipMonitor, monitorForm },
                { tsmVector, velocityVectorForm },
                { tsmPD19, showPD19Data },
                { tsmiTimeSeries,timeSeriesForm},
            };

            //注册窗体委托
            speedContourForm.ChangeMenuView = new MethodInvoker(SetfFormView);
            // Each main view calls back into SetfFormView when its visibility changes, so the
            // whole menu is rechecked from the dock panel.
            profileTableForm.ChangeMenuView = new MethodInvoker(SetfFormView);
            parameterForm.ChangeMenuView = new MethodInvoker(SetfFormView);
            projectInfo.ChangeMenuView = new MethodInvoker(SetfFormView);
            echoForm.ChangeMenuView = new MethodInvoker(SetfFormView);
            instantSpeedForm.ChangeMenuView = new MethodInvoker(SetfFormView);
            depthForm.ChangeMenuView = new MethodInvoker(SetfFormView);
            flowDataForm.ChangeMenuView = new MethodInvoker(SetfFormView);
            timeVelForm.ChangeMenuView = new MethodInvoker(SetfFormView);
            monitorForm.ChangeMenuView = new MethodInvoker(SetfFormView);
            velocityVectorForm.ChangeMenuView = new System.Windows.Forms.MethodInvoker(SetfFormView);
            showPD19Data.ChangeMenuView = new System.Windows.Forms.MethodInvoker(SetfFormView);
            timeSeriesForm.ChangeMenuView = new MethodInvoker(SetfFormView);

            // The child series forms use SetChildFormView, which also refreshes the time-series
            // dock.
            pitchRollForm.ChangeMenuView = new MethodInvoker(SetChildFormView);
            velForm.ChangeMenuView = new MethodInvoker(SetChildFormView);
            temperatureForm.ChangeMenuView = new MethodInvoker(SetChildFormView);
            transducerDraftForm.ChangeMenuView = new MethodInvoker(SetChildFormView);

            // Reads the stored hot-key and unit settings only after all forms exist.
            GettingHotKeySetInfos();//获取快捷键的信息
            GettingUnitSetInfos();//获取用户设置的信息
        }
        //子窗体菜单
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetfFormView()
        {
            // tt[0] holds the names of shown dock contents and tt[1] the names of hidden ones.
            string[][] tt = GetFormName(dockPanel1);
            foreach (string s in tt[0])
            {
                // Views are matched by their Name, so every menu item whose form shares that name
                // is changed; items whose form is not in the panel keep their state.
                foreach (var item in MenuitemForm.Where(item => item.Value.Name.Equals(s)).ToList())
                {
                    item.Key.Checked = true;
                }
            }
            // Hidden names are applied after shown ones, so if a shown and a hidden content share
            // a name, the item ends up unchecked.
            foreach (string s in tt[1])
            {
                foreach (var item in MenuitemForm.Where(item => item.Value.Name.Equals(s)).ToList())
                {
                    item.Key.Checked = false;
                }
            }
        }

        /// <summary>
        /// Always returns exactly two arrays: shown form names, then hidden form names; an empty
        /// panel gives two empty arrays.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string[][] GetFormName(DockPanel dockpanel)
        {
            List<string[]> res = new List<string[]>();

            List<string> it = new List<string>();
            List<string> il = new List<string>();

            // Walks Contents from last to first, so each array lists names in reverse dock order.
            for (int i = dockpanel.Contents.Count - 1; i >= 0; i--)
            {
                if ((dockpanel.Contents[i] == null))
                {
                    continue;
                }
                IDockContent document = dockpanel.Contents[i];

                //把窗体名字存起来，显示的存在一个队列，隐藏的存在另一队列
                if (document.DockHandler.IsHidden)
                {
                    il.Add(document.DockHandler.Form.Name);
                }
                else
                {
                    it.Add(document.DockHandler.Form.Name);
                }
            }
            res.Add(it.ToArray());
            res.Add(il.ToArray());

            return res.ToArray();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetChildFormView()
        {

            // Only clears marks for hidden forms; a mark is never set here, so showing a form
            // again needs its check set elsewhere.
            if (this.pitchRollForm.IsHidden) { tsmiPitchRoll.Checked = false; }
            if (this.velForm.IsHidden) { tsmiVel.Checked = false; }
            if (this.temperatureForm.IsHidden) { tsmiTemperature.Checked = false; }
            if (this.transducerDraftForm.IsHidden) { tsmiTransducerDraft.Checked = false; }
            RefreshTimeSeriesDock(timeSeriesForm);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmConnect_Click(object sender, EventArgs e)
        {
            // The current devices are passed in so the dialog can start from them; a non-OK result
            // leaves both device fields unchanged.
            DeviceConnectForm dForm = new DeviceConnectForm(adcpDevice, levelDevice);
            if (dForm.ShowDialog() != DialogResult.OK)
                return;

            if (dForm.GetAdcpDevice() != null)
            {
                // Removing the handler before adding it means reconnecting the same device object
                // does not deliver each PD0 frame twice.
                adcpDevice = (QuadatiaHIFlow)dForm.GetAdcpDevice();
                adcpDevice.DataAnalyzer.Msg.GetNewPD0Data -= new HPD0Info.GetNewPD0DataHandle(Msg_GetNewPD0Data);
                adcpDevice.DataAnalyzer.Msg.GetNewPD0Data += new HPD0Info.GetNewPD0DataHandle(Msg_GetNewPD0Data);
                adcpDevice.DataAnalyzer.OnStateChange += new Action<HDeviceState>(DataAnalyzer_OnStateChange);
                // Pushes the analyzer's current protocol state to the UI at once instead of
                // waiting for the next state change.
                SetProtocolState(adcpDevice.DataAnalyzer, GetProtocolState(adcpDevice.DataAnalyzer));
                ControlState(true);
                // For a USB device the project is set up at once: a summary is saved, the
                // creation-completed path runs and the second control set is enabled.
                if (iHCollector.DataStruct.iHFlowSys.HdeviceType == iHCollector.DataStruct.HDeviceType.USB)
                {
                    ClickSaveFileOk(new SummaryForm(surveyLine, 0), sender, e);
                    MainForm_ProjectCreateCompleted(true);
                    InvokeAction(completionAction);
                    ControlState1(true);
                }
            }
            else
            {
                // With no ADCP chosen, start and stop are disabled in both the menu and the
                // toolbar; the adcpDevice field keeps its previous value.
                tsmStart.Enabled = false;
                tsbStart.Enabled = false;
                tsmStop.Enabled = false;
                tsbStop.Enabled = false;
            }

            if (dForm.GetLevelDevice() != null)
            {
                levelDevice = (QuadatiaWaterLevel)dForm.GetLevelDevice();
                // Same remove-then-add pattern as the PD0 handler, so the level handler stays
                // attached only once.
                levelDevice.OnData -= new ReceiveEx<ProtocolWaterLevel, WaterLevelInfo>.DataDispatched(LevelDevice_OnData);
                levelDevice.OnData += new ReceiveEx<ProtocolWaterLevel, WaterLevelInfo>.DataDispatched(LevelDevice_OnData);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void LevelDevice_OnData(solteRioDriver.Controls.WaterLevelInfo m, byte[] commData)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmiSerialSend_Click(object sender, EventArgs e)
        {
            // The dialog is disposed on leaving the block, after the ports have been read from it.
            using (SerialOutputSetting s = new SerialOutputSetting(outDataPorts))
            {
                if (s.ShowDialog() == DialogResult.OK)
                {
                    // Output ports are replaced and the output devices reconfigured only when the
                    // user confirms with OK.
                    outDataPorts = (OutDataPort[])GetOutDataPorts(s);
                    UpdateOutputDeviceSetting();
                }
            }
        } 
    }
}
