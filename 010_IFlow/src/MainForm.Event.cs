/*
 * Runs the main form's startup and shutdown and drives the playback window. Load selects the coder
 * and survey device, initialises files and guns, and flashes the loading dialog. It then
 * subscribes to configuration notifications and builds the survey line UI. Closing asks before
 * discarding unsaved line rows. The playback handler creates or tears down the playback form from
 * a line/show pair.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IFlow.Properties;
using FDeviceDriver;
using FDeviceConnect;
using FCollector.DataStruct;
using FCollector.DataStruct.Codes;
using FCollector.Functions;
using FCollector;
using HCollector;
using ParamManager;
using FCollector.Receiver;

namespace IFlow {
    public partial class MainForm {

        #region MainForm Events

        //窗体初始化
        private void FrmIFlowMain_Load(object sender, EventArgs e) {             
            ChooseCooder();
            ChooseSurveyDevice();
            Init();//初始化文件和Frame适配器，在设备选择之后,且之前已经选择过厂商了
            InitSeismicGun();
            LoadingDetectToolTip();
            TurnToolTips();

            // Each notification forwards to a MainForm method. The vibrator delay is written
            // directly into FSurveyCore.Instance.DelayInEvokeTime. The lambdas are not stored, so
            // these subscriptions stay for the form's lifetime.
            AssemblyConfigValue.Instance.RefreshDevicesList += RefrshFseriesDevices;//刷新设备列表通知
            AssemblyConfigValue.Instance.RefreshMinFlow += (state) => { RefreshMinFlow(state); };//需要刷新变成Mini测线模式通知
            AssemblyConfigValue.Instance.SiteReceiversAutoSearch += (siteAuto) => { SiteReceiversAutoSearch(siteAuto); };//检波器串号自动搜索通知
            AssemblyConfigValue.Instance.UpdateDelay += (i) => { FSurveyCore.Instance.DelayInEvokeTime = i; };//震源延迟时间通知
            InitMiniMode();//初始化NodeSys和MininFlow功能
            propertyGrid1.PropertySort = PropertySort.Categorized;
            btnStart.Select();
            // Turns off the WinForms check that throws when controls are touched from a non-UI
            // thread.
            CheckForIllegalCrossThreadCalls = false;

            InitSurveyLines();//添加测线名称标签
            UISaveAndOpenInitSubLine();//加载测线文件
            UpdateInstrumentOptMode();//根据工程配置的主机设置更新仪器操作模式(大支持集成化开发/简单化)
            UpdateInstrumentControlForm();//更新仪器控制界面的连接模式
            //DM2软件初始化NB盒子模式调用
            MiniModelStart();
        }

        /// <summary>
        /// Reruns the INT load step and then rebuilds the survey line name labels.
        /// </summary>
        public void INTReload() {
            INTLoadReload();
            InitSurveyLines();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            SaveAppConfiguration();
            //判定是否有测线文件数据没有被保存
            if (FSurveyLine.Instance.SaveDataRow != 0) {
                DialogResult dr = MessageBox.Show(Resources.strPromtExistingUnSavedDataBeforeClose, Resources.strPromtHistory, MessageBoxButtons.OKCancel);
                if (dr == DialogResult.OK) {
                    //保存磁盘文件
                    Init();
                    FSurveyLine.Instance.SaveDataRow = 0;
                }
                else {
                    e.Cancel = true;
                }
            }

            // 申请对象的内存释放
            if (!e.Cancel) {
                Dispose();
            }
        }
        public void ch_showaccordingtophoneorder() {
            // Only 100 or 200 are accepted. Any other value, such as 150, turns phone-order
            // display off and shows an error; otherwise the system setting decides.
            if (FSurveyCore.Instance.PhoneOrderMode_MaxProfIndex != 100 && FSurveyCore.Instance.PhoneOrderMode_MaxProfIndex != 200) {
                FSurveyLine.Instance.ShowAccordingToPhoneOrder = false;
                MessageBox.Show(Resources.strPhoneOrderModeError);
            }
            else {
                FSurveyLine.Instance.ShowAccordingToPhoneOrder = IFSysSetting.Ins.IsAccordingToPhoneOrder;
            }
        }
        //添加控制UI界面windows动态侦查
        private delegate void LockWindowUpdateEvent(int IntPtr);//托管 解锁UI界面
        private delegate void bandWindowUpdateEvent(IntPtr hwndLock);//锁定UI界面

        //DM2软件初始化调用逻辑
        private void MiniModelStart() {
        }

        //回放窗体的创建与关闭
        private void OnPlayBackStateChanged(FSurveyLine fSurveyLine, bool IsShow) {
            this.Invoke(new EventHandler(delegate (object obj, EventArgs args) {
                // Show with a line: any existing playback form is closed and disposed first, and
                // then a new one is built for this line. RefreshCurPinPlayBack is subscribed once
                // per show.
                if (fSurveyLine != null & IsShow) {
                    if (playBackForm != null) {
                        PlayBackButtonIsConn(!IsShow);
                        playBackForm.Close();
                        playBackForm.Dispose();
                        playBackForm = null;
                        PlayBackButtonIsable(!IsShow);
                    }
                    playBackForm = new FSurvey.Controls.PlayBacks1(fSurveyLine, tbPlyabackBar, tsbPlay);
                    speedContourForm.RefreshCurPinForPlayBack += new Action<int>(RefreshCurPinPlayBack);
                    PlayBackButtonIsConn(IsShow);
                    PlayBackButtonIsable(IsShow);
                }
                else if (fSurveyLine == null && !IsShow) {
                    if (playBackForm != null) {
                        PlayBackButtonIsConn(IsShow);
                        playBackForm.Close();
                        playBackForm.Dispose();
                        playBackForm = null;
                    }
                    PlayBackButtonIsable(IsShow);
                    // Removal with a fresh delegate works because delegate equality compares
                    // target and method, so it matches the one added on show.
                    speedContourForm.RefreshCurPinForPlayBack -= new Action<int>(RefreshCurPinPlayBack);
                    // Hiding playback resets the task's survey status to None.
                    IFlowSys.IFowTask.SurveyStatus = SurveyStatusType.None;
                }
            }));
        }
        #endregion MainForm Events
    }
}
