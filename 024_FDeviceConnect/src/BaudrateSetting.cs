/*
 * A dialog that lets the user pick a serial baud rate and send the matching change command to the
 * device. The constructor fills the rate list and keeps a clone of IFlowSys.IFowTask.iFlowDevice,
 * which Load uses to show the current rate. On OK, the chosen text is turned into a two-character
 * code by IsBaudRate, prefixed with "56" and stored in IFlowSys.SendCMD.CB. BaudRateDisplay is
 * then subscribed to the analyzer of iFlow, the command is sent over iFlow.Comm, and the analyzer
 * state is set to DeviceState.BaudRate. The caller must set iFlow before OK is pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FCollector.DataStruct;
using FDeviceDriver;
using FDeviceConnect.Properties;
using System.Globalization;

namespace FDeviceConnect
{
    /// <summary>
    /// 设置波特率窗口。
    /// </summary>
    public partial class BaudrateSetting : Form
    {
        /// <summary>
        /// 通讯口类对象引用。
        /// </summary>
        public QuadatiaIFlow iFlow;
        /// <summary>
        /// 通讯口信息
        /// </summary>
        private IFlowDevice iFlowDevice;

        /// <summary>
        /// Container for designer components; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox cboBaudrate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// 窗口构造函数
        /// </summary>
        public BaudrateSetting()
        {
            InitializeComponent();
            // The clone is taken once, at construction, so the rate shown on Load is the one from
            // that moment.
            iFlowDevice = (IFlowDevice)IFlowSys.IFowTask.iFlowDevice.Clone();
            // Runs after InitializeComponent because it needs cboBaudrate to exist.
            UpdateComBaund();
        }

        /// <summary>
        ///更新波特率列表；
        /// </summary>
        private void UpdateComBaund()
        {
            cboBaudrate.BeginUpdate();
            cboBaudrate.Items.Clear();
            // The items are added as integers, but the OK handler reads cboBaudrate.Text rather
            // than the selected item.
            cboBaudrate.Items.Add(9600);
            cboBaudrate.Items.Add(19200);
            cboBaudrate.Items.Add(38400);
            cboBaudrate.Items.Add(57600);
            cboBaudrate.Items.Add(115200);
            cboBaudrate.EndUpdate();
        }

        /// <summary>
        /// 确定事件
        /// <remarks>
        /// 按照选定的波特率值，向设备发送改变波特率的命令
        /// </remarks>
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without an assigned iFlow whose port is open, OK does nothing and gives no message.
            if (null == iFlow || false == iFlow.Comm.IsOpen)
            {
                return;
            }
            // Example: with "19200" selected, IsBaudRate returns "C7" and CB becomes "56C7"; text
            // not in the table yields "561".
            IFlowSys.SendCMD.CB = "56" + IsBaudRate(this.cboBaudrate.Text);

            // The handler is attached before BaudRateSend is called, so it is already in place
            // when the command goes out.
            iFlow.DataAnalyzer.OnBaudRateDisplay += new Action<bool>(this.BaudRateDisplay);

            iFlow.DataAnalyzer.BaudRateSend(iFlow.Comm); //发送波特率指令

            // The state is changed only after the command has been sent.
            iFlow.DataAnalyzer.State = DeviceState.BaudRate;
        }

        /// <summary>
        /// 取消事件
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 关闭时触发的事件
        /// </summary>
        private void BaudrateSet_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// 根据更改波特率后的反馈来提示用户已经完成改变波特率的操作。
        /// </summary>
        /// <param name="isChanged">是否完成更改波特率的标志</param>
        /// <remarks>
        /// 提示用户已经完成改变波特率的操作
        /// </remarks>
        private void BaudRateDisplay(bool isChanged)
        {
            // Sets the UI culture before the resource strings are read: culture entry 1 when
            // CurrentLanguage is 0, otherwise entry 0.
            Thread.CurrentThread.CurrentUICulture =
                new CultureInfo((IFlowSys.CurrentLanguage == 0) ? IFlowSys.strLanguageCulture[1].culture : IFlowSys.strLanguageCulture[0].culture);

            if (isChanged == true)
            {
                // The text comes from Resources, so it follows the culture set above.
                MessageBox.Show(Resources.strBaudRateSuccess);
            }
            else
            {
                MessageBox.Show(Resources.strBaudRateFail);
            }
        }

        /// <summary>
        /// 设置波特率窗口的加载函数
        /// <remarks>
        /// 根据通信口的配置信息，显示通讯口当前的波特率。
        /// </remarks>
        /// </summary>
        private void BaudrateSet_Load(object sender, EventArgs e)
        {
            // Shows the stored rate as text, so a rate that is not in the list still appears in
            // the box.
            cboBaudrate.Text = this.iFlowDevice.BaudRate.ToString();
        }

        /// <summary>
        /// 根据通信口波特率获取波特率类型。
        /// </summary>
        /// <param name="baudRate">通信口波特率</param>
        /// <returns>返回波特率类型。</returns>
        private string IsBaudRate(string baudRate)
        {
            // Maps a baud rate string to the code appended after "56"; "1" is the result for null
            // and for any text not matched below.
            string IsReturn = "";

            if (baudRate == null)
            {
                IsReturn = "1";
                return IsReturn;
            }

            // Dispatches on length, then on the first character, then compares the whole string.
            // For example, "38400" has length 5 and starts with '3', so it gives "66", while
            // "38401" falls through to "1".
            switch (baudRate.Length)
            {
                case 4:
                    switch (baudRate[0])
                    {
                        case '1':
                            if (baudRate == "1200")
                            {
                                IsReturn = "A6";
                            }
                            else
                            {
                                IsReturn = "1";
                            }
                            break;
                        case '2':
                            if (baudRate == "2400")
                            {
                                IsReturn = "86";
                            }
                            else
                            {
                                IsReturn = "1";
                            }
                            break;
                        case '4':
                            if (baudRate == "4800")
                            {
                                IsReturn = "26";
                            }
                            else
                            {
                                IsReturn = "1";
                            }
                            break;
                        case '9':
                            if (baudRate == "9600")
                            {
                                IsReturn = "26";
                            }
                            else
                            {
                                IsReturn = "1";
                            }
                            break;
                        default:
                            IsReturn = "1";
                            break;
                    }
                    break;
                case 5:
                    switch (baudRate[0])
                    {
                        case '1':
                            if (baudRate == "19200")
                            {
                                IsReturn = "C7";
                            }
                            else
                            {
                                IsReturn = "1";
                            }
                            break;
                        case '3':
                            if (baudRate == "38400")
                            {
                                IsReturn = "66";
                            }
                            else
                            {
                                IsReturn = "1";
                            }
                            break;
                        case '5':
                            if (baudRate == "57600")
                            {
                                IsReturn = "46";
                            }
                            else
                            {
                                IsReturn = "1";
                            }
                            break;
                        default:
                            IsReturn = "1";
                            break;
                    }
                    break;
                // Six-character input gives "1" in both branches, the same as the default.
                case 6:
                    if (baudRate == "115200")
                    {
                        IsReturn = "1";
                    }
                    else
                    {
                        IsReturn = "1";
                    }
                    break;
                default:
                    IsReturn = "1";
                    break;
            }

            return IsReturn;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four controls, applies their localized layout and text from the form's
        /// resources, and wires the Click, Load and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaudrateSetting));
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cboBaudrate
            // 
            this.cboBaudrate.FormattingEnabled = true;
            resources.ApplyResources(this.cboBaudrate, "cboBaudrate");
            this.cboBaudrate.Name = "cboBaudrate";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // BaudrateSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboBaudrate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaudrateSetting";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaudrateSet_FormClosing);
            this.Load += new System.EventHandler(this.BaudrateSet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
