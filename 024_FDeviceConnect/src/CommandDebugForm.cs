/*
 * Provides a command console for a connected device: the user types commands, each one is checked
 * against the known command list, and it is handed to the device's data analyzer once the analyzer
 * reports a running state. Sent commands and incoming error messages are appended to a colored log
 * box, which can be cleared or appended to a text file. Device callbacks arrive off the UI thread
 * and are marshalled with BeginInvoke before they touch controls. Every send path first checks
 * that adcpDevice, its DataAnalyzer and an open Comm exist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FDeviceConnect.Properties;
using FCollector.DataStruct;
using FDeviceDriver;
using System.IO;
using QUADATIA.CommunicationLibrary;
using System.Diagnostics;
using System.Drawing;

namespace FDeviceConnect
{
    /// <summary>
    /// 命令调试界面
    /// </summary>
    public partial class CommandDebugForm : Form
    {
        /// <summary>
        /// 设备类对象
        /// </summary>
        private QuadatiaIFlow adcpDevice;

        /// <summary>
        /// 设备配置
        /// </summary>
        private IFlowDevice adcpConfig;

        /// <summary>
        /// 将要发送的命令
        /// </summary>
        private iFlowSendCMD sendCMD;

        /// <summary>
        /// 是否正在发送命令
        /// </summary>
        private bool IsSending;

        public CommandDebugForm()
        {
            InitializeComponent();

            // Builds the command holder and keeps the result of Clone() on the shared task device,
            // rather than the shared reference itself.
            sendCMD = new iFlowSendCMD();
            this.adcpConfig = (IFlowDevice)IFlowSys.IFowTask.iFlowDevice.Clone();
        }

        private void DataAnalyzer_OnStateChange(DeviceState obj)
        {
            // Does nothing when already on the UI thread; the icon is updated only when the call
            // comes from another thread and is posted back with BeginInvoke.
            if (this.InvokeRequired)
                this.BeginInvoke(new EventHandler(delegate (Object a, EventArgs e) 
                {
                    if (!this.adcpDevice.Comm.IsOpen)
                        return;

                    // Reads the analyzer's current State when the posted delegate runs, rather
                    // than the obj argument, so the icon matches the state at that moment.
                    var state = this.adcpDevice.DataAnalyzer.State;

                    switch (state)
                    {
                        // The four running or loading states show the Normal icon; every other
                        // state, including unknown values via default, shows InValid.
                        case DeviceState.FPGA_Load:
                        case DeviceState.Standby_Start:
                        case DeviceState.Normal_Start:
                        case DeviceState.Debug:
                            tslConnectInfo.Image = Resources.Normal;
                            break;
                        case DeviceState.NoConnect:
                        case DeviceState.Error:
                        case DeviceState.Breaking:
                        default:
                            tslConnectInfo.Image = Resources.InValid;
                            break;
                    }
                }));
        }

        private void CommandDebugForm_Load(object sender, EventArgs e)
        {
            // Substring(6, Length - 6) drops the first six characters of Frequency and throws if
            // it is shorter than six; for a nine-character value the last three remain before "k"
            // is appended.
            string strDevInfo = Properties.Resources.strDevSorftWareInfo +
                IFlowSys.Frequency.Substring(6, IFlowSys.Frequency.Length - 6)
                + "k" + "    " + IFlowSys.SerialNum + "    " + Properties.Resources.StrDSP + IFlowSys.DSPSoftVersion + "    "
                + Properties.Resources.StrFPGA + IFlowSys.FPGASoftVersion;

            ReceiveInfoShow(strDevInfo);
        }

        /// <summary>
        /// 发送命令的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxCmdInput_KeyDown(object sender, KeyEventArgs e)
        {
            // The null checks come before Comm.IsOpen because Comm is reached through adcpDevice.
            if (this.adcpDevice == null || this.adcpDevice.DataAnalyzer == null)
                return;

            if (!this.adcpDevice.Comm.IsOpen)
                return;

            e.Handled = false;

            // CompareTo against Keys.Shift is zero only when Shift is the sole modifier, so
            // Ctrl+Shift+Enter or a plain Enter is ignored and the multiline box keeps its
            // ordinary newline.
            if (e.Modifiers.CompareTo(Keys.Shift) != 0)
                return;

            if (e.KeyCode != Keys.Return)
                return;

            string cmd = tbxCmdInput.Text;
            // Line breaks typed with plain Enter are removed, so a command split across lines is
            // joined back into one string.
            cmd = cmd.Replace(Environment.NewLine, "");

            if (cmd.Contains(";"))
            {
                // For "A;B;" the pieces are "A", "B" and "", and each is verified on its own; the
                // empty trailing piece is rejected by CMDVerification.
                string[] strCmds = cmd.Split(new char[] { ';' });

                foreach (var strcmd in strCmds)
                {
                    if (CMDVerification(strcmd))
                        SendiFlowCMD(strcmd);
                }
            }
            else
            {
                if (CMDVerification(cmd))
                    SendiFlowCMD(cmd);
            }

            // The input is cleared even when no piece passed verification.
            tbxCmdInput.Clear();
        }

        /// <summary>
        /// 输入命令确认
        /// </summary>
        /// <param name="CMD">要发送的命令</param>
        /// <returns></returns>
        private bool CMDVerification(String CMD)
        {
            // A command passes only if it is non-empty, non-null and found in the collection
            // returned by IFlowSys.SendCMD.AllCommand(); "".Equals(null) is false, so null reaches
            // the second check.
            if("".Equals(CMD))
            {
                return false;
            }

            if (CMD == null)
            {
                return false;
            }

            if (IFlowSys.SendCMD.AllCommand().Contains(CMD))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 数据解析事件接收
        /// </summary>
        /// <param name="Msg"></param>
        /// <param name="data"></param>
        private void DataAnalyzer_OnMessageBack(string Msg, byte[] data)
        {
            // Messages raised on the UI thread are dropped; only cross-thread calls are posted to
            // the form.
            if (!this.InvokeRequired)
                return;

            this.BeginInvoke(new EventHandler(delegate (Object a, EventArgs e) 
            {
                if (Msg == "接收错误")
                {
                    // For a receive error the payload bytes are shown as ASCII text.
                    ReceiveInfoShow(Encoding.ASCII.GetString(data));
                    return;
                }

                if (Msg == "发送错误")
                {
                    String receivestr = "";
                    if (data != null)
                    {
                        for (int i = 0; i < data.Length; i++)
                        {
                            // For a send error each byte is shown as two uppercase hex digits with
                            // no separator, so bytes 0x0A and 0xFF become "0AFF"; null data yields
                            // an empty string, which ReceiveInfoShow ignores.
                            receivestr += data[i].ToString("X2");
                        }
                    }

                    ReceiveInfoShow(receivestr);
                }
            }));
        }

        /// <summary>
        /// 判定显示的内容是接收和发送命令
        /// </summary>
        /// <param name="Msg">接收或发送命令</param>
        private void ReceiveInfoShow(String Msg)
        {
            // Null or empty text is skipped, so no blank line is added to the log.
            if (Msg != null && Msg != "")
            {
                InfoShow(Msg, false);
            }
        }

        /// <summary>
        /// 发送AD命令
        /// </summary>
        /// <param name="CMD">要发送的命令</param>
        private void SendiFlowCMD(String CMD)
        {
            if (CMD == null || CMD == "")
                return;

            // Waits in windows of overTime milliseconds; each window that passes without a running
            // state adds one to retryCount.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            long overTime = 4000;
            int retryCount = 0;
            this.IsSending = true;

            while (this.IsSending)
            {
                // After three full windows retryCount is 3, the flag is cleared and a timeout box
                // is shown; the loop ends at the next while check.
                if (retryCount > 2)
                {
                    this.IsSending = false;
                    MessageBox.Show(Resources.strCMDSendOvertime);
                }

                var state = this.adcpDevice.DataAnalyzer.State;
                // Only Normal_Start or Standby_Start lets the command go out: it is logged, stored
                // in IFlowSys.CustomCMD and sent by SerialPortDebug over the device's Comm.
                if (state == DeviceState.Normal_Start || state == DeviceState.Standby_Start)
                {
                    InfoShow(CMD, true);
                    IFlowSys.CustomCMD = CMD;
                    this.adcpDevice.DataAnalyzer.SerialPortDebug(this.adcpDevice.Comm);
                    this.IsSending = false;
                    continue;
                }

                // Stopping, then restarting, the stopwatch keeps the elapsed time running within a
                // window; Restart resets it to zero for the next window.
                stopwatch.Stop();
                if (stopwatch.ElapsedMilliseconds <= overTime)
                {
                    stopwatch.Start();
                }
                else
                {
                    retryCount++;
                    stopwatch.Restart();
                }
            }
        }

        /// <summary>
        /// 在信息框中追加显示内容
        /// </summary>
        /// <param name="text"></param>
        /// <param name="IsSend">若为true 则在前面加上“预发送”</param>
        private void InfoShow(String text, bool IsSend)
        {
            // Sent text gets the "预发送" prefix and green color; everything else is white.
            if (IsSend)
            {
                text = "预发送" + text;
                rtbInfowShow.SelectionColor = Color.Green;
            }
            else
            {
                rtbInfowShow.SelectionColor = Color.White;
            }
            text = text + Environment.NewLine;

            //滚动条定位在最终行
            rtbInfowShow.SelectionStart = rtbInfowShow.TextLength;
            // A zero-length selection at the end puts the caret after the last character, so new
            // text goes at the bottom.
            rtbInfowShow.SelectionLength = 0;
            //给控件内容新增加行
            rtbInfowShow.AppendText(text);

            // Resets the selection color to the box's ForeColor so later text does not inherit
            // green.
            rtbInfowShow.SelectionColor = rtbInfowShow.ForeColor;
        }

        /// <summary>
        /// 清空接收框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbInfoClear_Click(object sender, EventArgs e)
        {
            rtbInfowShow.Clear();
        }

        /// <summary>
        /// 保存接收框的内容到txt文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbSaveAs_Click(object sender, EventArgs e)
        {
            String logText = rtbInfowShow.Text;
            // Both an empty and a null log show the same strNoInfo message and open no dialog.
            if(logText == null)
            {
                MessageBox.Show(Properties.Resources.strNoInfo);
                return;
            }
            if ("" == logText)
            {
                MessageBox.Show(Properties.Resources.strNoInfo);
                return;

            }
            this.saveFileDialog.RestoreDirectory = true;
            this.saveFileDialog.Filter = Properties.Resources.strSaveFileFormate;
            this.saveFileDialog.FilterIndex = 1;
            this.saveFileDialog.Title = Properties.Resources.strSaveFileTitle;
            if (this.saveFileDialog.ShowDialog() != DialogResult.OK)//保存
                return;
            // The second argument true appends to an existing file instead of overwriting it.
            StreamWriter w = new StreamWriter(this.saveFileDialog.FileName, true);
            w.Write(logText);
            w.Close();
        }

        /// <summary>
        /// 关闭DSP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbShutdown_Click(object sender, EventArgs e)
        {
            // Same guard as the command input: the device, its analyzer and an open port are
            // needed before anything is sent.
            if (this.adcpDevice == null||this.adcpDevice.DataAnalyzer == null)
                return;

            if (!this.adcpDevice.Comm.IsOpen)
            {
                return;
            }

            SendiFlowCMD("");
        }

        /// <summary>
        /// 初始化系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbRestart_Click(object sender, EventArgs e)
        {
            if (this.adcpDevice == null || this.adcpDevice.DataAnalyzer == null)
                return;

            if (!this.adcpDevice.Comm.IsOpen)
            {
                return;
            }

            SendiFlowCMD("");
        }
        
        /// <summary>
        /// 回到正常模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbInitDev_Click(object sender, EventArgs e)
        {
            if (this.adcpDevice == null || this.adcpDevice.DataAnalyzer == null)
                return;

            if (!this.adcpDevice.Comm.IsOpen)
            {
                return;
            }

            SendiFlowCMD("");
        }

        /// <summary>
        /// 回到数据输出模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbDataShow_Click(object sender, EventArgs e)
        {
            if (this.adcpDevice == null || this.adcpDevice.DataAnalyzer == null)
                return;

            if (!this.adcpDevice.Comm.IsOpen)
            {
                return;
            }

            SendiFlowCMD("");
        }

        /// <summary>
        /// 命令帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbCMDHelp_Click(object sender, EventArgs e)
        {
            if (this.adcpDevice == null || this.adcpDevice.DataAnalyzer == null)
                return;

            if (!this.adcpDevice.Comm.IsOpen)
            {
                return;
            }

            SendiFlowCMD("");
        }

        /// <summary>
        /// 释放相关资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose, so the designer's components
            // container is released only then; the base class is always called.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 自动生成的内容

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbxCmdInput = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rtbInfowShow = new System.Windows.Forms.RichTextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbShutdown = new System.Windows.Forms.ToolStripButton();
            this.tsbRestart = new System.Windows.Forms.ToolStripButton();
            this.tsbInitDev = new System.Windows.Forms.ToolStripButton();
            this.tsbDataShow = new System.Windows.Forms.ToolStripButton();
            this.tsbInfoClear = new System.Windows.Forms.ToolStripButton();
            this.tsbSaveAs = new System.Windows.Forms.ToolStripButton();
            this.tsbCMDHelp = new System.Windows.Forms.ToolStripButton();
            this.tslConnectInfo = new System.Windows.Forms.ToolStripLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslTips = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbxCmdInput);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.groupBox2.Location = new System.Drawing.Point(9, 236);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(575, 105);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = global::FCollector.Properties.Resources.strGb_InputCmd;
            // 
            // tbxCmdInput
            // 
            this.tbxCmdInput.Location = new System.Drawing.Point(7, 20);
            this.tbxCmdInput.Multiline = true;
            this.tbxCmdInput.Name = "tbxCmdInput";
            this.tbxCmdInput.Size = new System.Drawing.Size(561, 76);
            this.tbxCmdInput.TabIndex = 0;
            this.tbxCmdInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCmdInput_KeyDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Desktop;
            this.panel1.Controls.Add(this.rtbInfowShow);
            this.panel1.Location = new System.Drawing.Point(9, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(575, 202);
            this.panel1.TabIndex = 3;
            // 
            // rtbInfowShow
            // 
            this.rtbInfowShow.BackColor = System.Drawing.Color.Black;
            this.rtbInfowShow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbInfowShow.ForeColor = System.Drawing.Color.White;
            this.rtbInfowShow.Location = new System.Drawing.Point(7, 9);
            this.rtbInfowShow.Name = "rtbInfowShow";
            this.rtbInfowShow.ReadOnly = true;
            this.rtbInfowShow.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rtbInfowShow.Size = new System.Drawing.Size(560, 180);
            this.rtbInfowShow.TabIndex = 1;
            this.rtbInfowShow.Text = "";
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbShutdown,
            this.tsbRestart,
            this.tsbInitDev,
            this.tsbDataShow,
            this.tsbInfoClear,
            this.tsbSaveAs,
            this.tsbCMDHelp,
            this.tslConnectInfo});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(592, 26);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbShutdown
            // 
            this.tsbShutdown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShutdown.Image = global::FDeviceConnect.Properties.Resources.ShutDown;
            this.tsbShutdown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbShutdown.Name = "tsbShutdown";
            this.tsbShutdown.Size = new System.Drawing.Size(23, 23);
            this.tsbShutdown.Text = global::FCollector.Properties.Resources.strTsb_Shutdown;
            this.tsbShutdown.ToolTipText = global::FDeviceConnect.Properties.Resources.strTooltipShutdown;
            this.tsbShutdown.Click += new System.EventHandler(this.tsbShutdown_Click);
            // 
            // tsbRestart
            // 
            this.tsbRestart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRestart.Image = global::FDeviceConnect.Properties.Resources.RestartLogo;
            this.tsbRestart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRestart.Name = "tsbRestart";
            this.tsbRestart.Size = new System.Drawing.Size(23, 23);
            this.tsbRestart.Text = global::FCollector.Properties.Resources.strTsb_Restart;
            this.tsbRestart.ToolTipText = global::FDeviceConnect.Properties.Resources.strTooltipRestart;
            this.tsbRestart.Click += new System.EventHandler(this.tsbRestart_Click);
            // 
            // tsbInitDev
            // 
            this.tsbInitDev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInitDev.Image = global::FDeviceConnect.Properties.Resources.InitLogo;
            this.tsbInitDev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInitDev.Name = "tsbInitDev";
            this.tsbInitDev.Size = new System.Drawing.Size(23, 23);
            this.tsbInitDev.Text = global::FCollector.Properties.Resources.strTsb_InitDev;
            this.tsbInitDev.ToolTipText = global::FDeviceConnect.Properties.Resources.strTooltipReset;
            this.tsbInitDev.Click += new System.EventHandler(this.tsbInitDev_Click);
            // 
            // tsbDataShow
            // 
            this.tsbDataShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDataShow.Image = global::FDeviceConnect.Properties.Resources.DataLook;
            this.tsbDataShow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDataShow.Name = "tsbDataShow";
            this.tsbDataShow.Size = new System.Drawing.Size(23, 23);
            this.tsbDataShow.Text = global::FCollector.Properties.Resources.strTsb_DataShow;
            this.tsbDataShow.Click += new System.EventHandler(this.tsbDataShow_Click);
            // 
            // tsbInfoClear
            // 
            this.tsbInfoClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbInfoClear.Image = global::FDeviceConnect.Properties.Resources.ClearLogo;
            this.tsbInfoClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbInfoClear.Name = "tsbInfoClear";
            this.tsbInfoClear.Size = new System.Drawing.Size(23, 23);
            this.tsbInfoClear.Text = global::FCollector.Properties.Resources.strTsb_InfoClear;
            this.tsbInfoClear.ToolTipText = global::FDeviceConnect.Properties.Resources.strTooltipClear;
            this.tsbInfoClear.Click += new System.EventHandler(this.tsbInfoClear_Click);
            // 
            // tsbSaveAs
            // 
            this.tsbSaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSaveAs.Image = global::FDeviceConnect.Properties.Resources.SaveLogo;
            this.tsbSaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSaveAs.Name = "tsbSaveAs";
            this.tsbSaveAs.Size = new System.Drawing.Size(23, 23);
            this.tsbSaveAs.Text = global::FCollector.Properties.Resources.strTsb_SaveAs;
            this.tsbSaveAs.ToolTipText = global::FDeviceConnect.Properties.Resources.strTooltipSave;
            this.tsbSaveAs.Click += new System.EventHandler(this.tsbSaveAs_Click);
            // 
            // tsbCMDHelp
            // 
            this.tsbCMDHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCMDHelp.Image = global::FDeviceConnect.Properties.Resources.FindCMDLogo;
            this.tsbCMDHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCMDHelp.Name = "tsbCMDHelp";
            this.tsbCMDHelp.Size = new System.Drawing.Size(23, 23);
            this.tsbCMDHelp.Text = global::FCollector.Properties.Resources.strTsb_CMDHelp;
            this.tsbCMDHelp.ToolTipText = global::FDeviceConnect.Properties.Resources.strTooltipHelp;
            this.tsbCMDHelp.Click += new System.EventHandler(this.tsbCMDHelp_Click);
            // 
            // tslConnectInfo
            // 
            this.tslConnectInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tslConnectInfo.AutoSize = false;
            this.tslConnectInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tslConnectInfo.Image = global::FDeviceConnect.Properties.Resources.InValid;
            this.tslConnectInfo.Name = "tslConnectInfo";
            this.tslConnectInfo.Size = new System.Drawing.Size(23, 23);
            this.tslConnectInfo.Text = "toolStripLabel1";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslTips});
            this.statusStrip1.Location = new System.Drawing.Point(0, 345);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(592, 22);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tsslTips
            // 
            this.tsslTips.BackColor = System.Drawing.SystemColors.Control;
            this.tsslTips.Name = "tsslTips";
            this.tsslTips.Size = new System.Drawing.Size(287, 17);
            this.tsslTips.Text = global::FDeviceConnect.Properties.Resources.strCommandHint;
            this.tsslTips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommandDebugForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(592, 367);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommandDebugForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = global::FCollector.Properties.Resources.strTitle_CommandDebug;
            this.Load += new System.EventHandler(this.CommandDebugForm_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion

        private ToolStrip toolStrip1;
        private ToolStripButton tsbShutdown;
        private ToolStripButton tsbRestart;
        private ToolStripButton tsbInitDev;
        private ToolStripButton tsbDataShow;
        private ToolStripButton tsbCMDHelp;
        private GroupBox groupBox2;
        private TextBox tbxCmdInput;
        private Panel panel1;
        private ToolStripLabel tslConnectInfo;
        private RichTextBox rtbInfowShow;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslTips;
        private ToolStripButton tsbInfoClear;
        private ToolStripButton tsbSaveAs;
        /// <summary>
        /// One dialog is reused for every save; tsbSaveAs_Click sets its title, filter and
        /// directory behavior each time.
        /// </summary>
        private SaveFileDialog saveFileDialog;
    }
}
