/*
 * A dialog that lets the user pick one of three working modes with radio buttons, shows the
 * commands for that mode in richTextBox1, and sends them to the shared device through its
 * DataAnalyzer. The device and a clone of the task's device configuration are taken from IFlowSys
 * at construction. Handlers subscribed to the analyzer write its log lines into richTextBox2,
 * track state changes, and save YModem blocks to a file in the chosen directory. Sending starts a
 * five-minute timer whose tick reads the analyzer's State to report success or failure, and the
 * log handler added on load is removed when the form closes.
 */
using FCollector.DataStruct;
using FDeviceDriver;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.IO;
using QUADATIA.CommunicationLibrary;
using System.Windows.Forms;
using FDeviceConnect.Properties;
using System.Drawing;
using Window = System.Windows.Forms;

namespace FDeviceConnect
{
    /// <summary>
    /// 工作模式
    /// </summary>
    public class WorkingModeForm : Form
    {
        /// <summary>
        /// 当前设备
        /// </summary>
        private QuadatiaIFlow adcpDevice;
        /// <summary>
        /// 当前配置
        /// </summary>
        IFlowDevice adcpConfig;

        /// <summary>
        /// 创建路径
        /// </summary>
        private string directory;

        /// <summary>
        /// Command array most recently loaded by getCommd for the current work mode; it starts
        /// empty so it is never null.
        /// </summary>
        private string[] mycommd;
        #region 导出文件
        /// <summary>
        /// 导出文件BinaryWriter
        /// </summary>
        BinaryWriter bwriter;
        #endregion

        /// <summary>
        /// Last device state this form has handled: InitDevice at construction, then set to Idle or
        /// InitDevice by DataAnalyzer_OnStateChange.
        /// </summary>
        DeviceState state;

        /// <summary>
        /// 初始化
        /// </summary>
        public WorkingModeForm()
        {
            mycommd = new string[] { };
            InitializeComponent();

            directory = string.Empty;

            richTextBox1.AppendText(Resources.strNotes);

            // The device is cast explicitly, so a shared device of another type throws
            // InvalidCastException here, while a null device passes and is guarded by the null
            // checks in the handlers.
            this.adcpConfig = (IFlowDevice)IFlowSys.IFowTask.iFlowDevice.Clone();
            this.adcpDevice = (QuadatiaIFlow)IFlowSys.Device;
            this.state = DeviceState.InitDevice;
        }

        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataExportYModem_Load(object sender, EventArgs e)
        {
            this.UpdateComName();
            this.UpdateComBaund();
            richTextBox2.Clear();
            if (this.adcpDevice != null)
            {
                // Paired with the removal in SelfContainer_FormClosing, so the analyzer holds no
                // reference to this form after it closes.
                this.adcpDevice.DataAnalyzer.OnLogInfo += this.ShowCMDLog;

            }

        }

        /// <summary>
        /// 更新端口名称
        /// </summary>
        void UpdateComName()
        {
            SerialPort.GetPortNames();
        }

        void UpdateComBaund()
        {
        }

        /// <summary>
        /// Handles YModem blocks: kind 1 is a header that names the output file and opens it, and
        /// kind 2 is data appended to that file. Other kinds are ignored.
        /// </summary>
        void DataAnalyzer_OnGetYModemData(byte[] block, int kind, int number)
        {
            if (!InvokeRequired)
            {
                return;
            }
            // BeginInvoke queues the work on the UI thread, so message boxes and file handling run
            // there, in the order the blocks arrived.
            this.BeginInvoke(new Action(() =>
            {
                switch (kind)
                {
                    case 1:
                        var dataList = new List<byte>();
                        string filename = string.Empty;
                        int fileLen = -1;
                        int size = block.Length;
                        // Reads NUL-terminated ASCII fields from index 1 onward, skipping byte 0.
                        // For bytes after index 0 of "a.bin\0123\0", the first NUL yields filename
                        // "a.bin" and clears the buffer, and the second yields fileLen 123. If
                        // TryParse fails, fileLen becomes 0 instead of -1, so the next NUL still
                        // ends the loop.
                        for (int index = 1; index < size; index++)
                        {
                            dataList.Add(block[index]);
                            if (block[index] != 0)
                            {
                                continue;
                            }
                            dataList.RemoveAt(dataList.Count - 1);
                            if (filename == string.Empty)
                            {
                                filename = Encoding.ASCII.GetString(dataList.ToArray());
                                dataList.Clear();
                            }
                            else if (fileLen == -1)
                            {
                                int.TryParse(Encoding.ASCII.GetString(dataList.ToArray()), out fileLen);
                            }
                            else
                            {
                                break;
                            }
                        }
                        // A block whose first field is empty, such as one that is all zeros after
                        // index 0, opens no file, and any writer opened earlier stays active.
                        if (filename == "")
                        {
                            MessageBox.Show(Resources.strNullFile);
                            return;
                        }
                        string path = directory + "\\" + filename;
                        if (File.Exists(path))
                        {
                            // Yes deletes the existing file. No keeps it and finds a free numbered
                            // name, so "a.bin" becomes "1)a.bin", then "2)a.bin", and so on.
                            var dr = MessageBox.Show(Resources.strOverwirte, string.Empty, MessageBoxButtons.YesNo);
                            if (dr == Window.DialogResult.Yes)
                            {
                                File.Delete(path);
                            }

                            if (dr == Window.DialogResult.No)
                            {
                                int sign = 0;
                                while (File.Exists(path))
                                {
                                    path = directory + "\\" + ++sign + ")" + filename;
                                }
                            }
                        }
                        // Only one output file is open at a time: a new header flushes and closes
                        // the previous file before the next one is created.
                        if (bwriter != null)
                        {
                            bwriter.Flush();
                            bwriter.Close();
                            bwriter.Dispose();
                            bwriter = null;
                        }
                        bwriter = new BinaryWriter(File.Open(path, FileMode.Create));
                        break;

                    // Data blocks are written whole, including any padding they carry. Blocks that
                    // arrive before any header are dropped because bwriter is still null.
                    case 2:
                        if (bwriter != null)
                        {
                            bwriter.Write(block);
                        }
                        break;
                }
            }));
        }

        /// <summary>
        /// Subscribed in btnFormat_Click. It toggles the group boxes while a storage query or
        /// format is running, and the End states detach the text handler that the matching button
        /// click attached.
        /// </summary>
        void DataAnalyzer_OnStateChange(DeviceState obj)
        {
            if (!InvokeRequired)
            {
                return;
            }
            this.BeginInvoke(new Action(() =>
            {
                DeviceState oldState = obj;

                switch (oldState)
                {
                    case DeviceState.Idle:
                        state = DeviceState.Idle;
                        btSend.Enabled = true;
                        break;

                    case DeviceState.StorageQuery:
                        ControlAllGroupbox(false);
                        break;

                    case DeviceState.StorageQueryEnd:
                        ControlAllGroupbox(true);
                        state = DeviceState.Idle;
                        adcpDevice.DataAnalyzer.SendingStrs -= this.ShowStorageText;
                        break;

                    case DeviceState.FormatDisk:
                        ControlAllGroupbox(false);
                        break;

                    case DeviceState.FormatDiskEnd:
                        ControlAllGroupbox(true);
                        adcpDevice.DataAnalyzer.SendingStrs -= this.ShowFormatText;
                        break;

                    case DeviceState.InitDevice:
                        state = DeviceState.InitDevice;
                        break;
                }
            }));
        }

        private void ControlAllGroupbox(bool flag)
        {
        }

        /// <summary>
        /// Export needs a directory picked by double-clicking the text box (textBox1_DoubleClick)
        /// that still exists; then the download runs on the device's Comm port.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            if (directory == string.Empty)
            {
                MessageBox.Show(Resources.strPathEmpty);
                return;
            }
            if (!Directory.Exists(directory))
            {
                MessageBox.Show(Resources.strPathExist);
                return;
            }

            if (this.adcpDevice != null)
            {
                adcpDevice.DataAnalyzer.YModemDownLoad(adcpDevice.Comm);
            }
        }

        private void textBox1_DoubleClick(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                directory = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Sends the GetCMD list through HandshakeTF2 without any line that contains "TS". The list
        /// is walked backwards so that removing an entry never shifts entries not yet checked.
        /// </summary>
        private void btnRecord_Click(object sender, EventArgs e)
        {
            if (this.adcpDevice == null)
            {
                return;
            }
            List<string> mc = new List<string>();
            string[] m = IFlowSys.SendCMD.GetCMD();
            if (m.Length != 0)
            {
                mc.AddRange(m);
                for (int i = mc.Count - 1; i >= 0; i--)
                {
                    if (mc[i].Contains("TS"))
                    {
                        mc.Remove(mc[i]);
                    }
                }
            }
            adcpDevice.DataAnalyzer.HandshakeTF2(adcpDevice.Comm, mc);
            mc.Clear();
        }

        private void btnStorageQuery_Click(object sender, EventArgs e)
        {
            if (this.adcpDevice == null)
            {
                return;
            }
            // The text handler is attached before the handshake so that response lines raised
            // during it are not missed; it is detached again on StorageQueryEnd.
            adcpDevice.DataAnalyzer.SendingStrs += this.ShowStorageText;
            adcpDevice.DataAnalyzer.HandshakeMM(adcpDevice.Comm);
        }

        private void ShowStorageText(string[] storageStrs, int startindex)
        {
            if (storageStrs == null)
            {
                return;
            }
            TextboxShow(GetUDiskString(storageStrs, startindex));
        }

        /// <summary>
        /// Joins the entries from startindex to the end, each followed by a newline. For
        /// ["a","b","c"] and 1 the result is "b" and "c" on separate lines. A startindex at or past
        /// the length gives an empty string.
        /// </summary>
        string GetUDiskString(string[] storageStrs, int startindex)
        {
            StringBuilder sb = new StringBuilder();
            int totalDataLen = storageStrs.Length;
            for (int i = startindex; i < totalDataLen; i++)
            {
                sb.AppendLine(storageStrs[i]);
            }
            return sb.ToString();
        }

        void TextboxShow(string sb)
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                }));
            }
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {
            if (this.adcpDevice != null)
            {
                // The handshake is sent before the state and text handlers are attached.
                adcpDevice.DataAnalyzer.HandshakeME(adcpDevice.Comm);
                adcpDevice.DataAnalyzer.OnStateChange += this.DataAnalyzer_OnStateChange;
                adcpDevice.DataAnalyzer.SendingStrs += this.ShowFormatText;
            }
        }

        private void ShowFormatText(string[] formatStrs, int startindex)
        {
            if (formatStrs == null)
            {
                return;
            }
            TextboxShow(GetUDiskString(formatStrs, startindex));
        }

        private void button2_Click(object sender, EventArgs e)
        {
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// CheckedChanged fires both when a radio button becomes checked and when it becomes
        /// unchecked, so the box is rebuilt on either change: first the mode's commands, then the
        /// resource text.
        /// </summary>
        private void rtbAutomaticboot_CheckedChanged(object sender, EventArgs e)
        {
            richTextBox1.Clear();
            getCommd();
            richTextBox1.AppendText(Resources.DataSendingInterfaceAutomaticbootCommand);
        }

        void getCommd()
        {
            // Any work mode not listed falls back to the 1200K command set.
            iFlowWorkMode sys = IFlowSys.WorkMode;
            switch (sys)
            {
                case iFlowWorkMode.RP300:
                    mycommd = IFlowSys.SendCMD.GetCMD_300K();
                    break;
                case iFlowWorkMode.RP600:
                    mycommd = IFlowSys.SendCMD.GetCMD_600K();
                    break;
                case iFlowWorkMode.RP1200:
                    mycommd = IFlowSys.SendCMD.GetCMD_1200K();
                    break;
                case iFlowWorkMode.RP9High:
                    mycommd = IFlowSys.SendCMD.GetCMD_3000K_High();
                    break;
                case iFlowWorkMode.RP9Low:
                    mycommd = IFlowSys.SendCMD.GetCMD_3000K_Low();
                    break;
                default:
                    mycommd = IFlowSys.SendCMD.GetCMD_1200K();
                    break;
            }
            string[] cmds = mycommd;
            string cmd;
            for (int i = 0; i < cmds.Length; i++)
            {
                cmd = cmds[i];
                // Each command is appended as it is, with no separator added, so btSend_Click can
                // only split the commands apart if the strings carry their own line breaks.
                richTextBox1.AppendText(cmd);
            }
        }

        private void rtbSelfContiner_CheckedChanged(object sender, EventArgs e)
        {
            richTextBox1.Clear();
            getCommd();
            richTextBox1.AppendText(Resources.DataSendingInterfaceSelfContainerownCommand);

        }

        private void rtbVoyage_CheckedChanged(object sender, EventArgs e)
        {
            richTextBox1.Clear();
            richTextBox1.AppendText(Resources.DataSendingInterfaceVoyageCommand);
        }

        /// <summary>
        /// The dialog reports OK however it is closed. Any export file still open is closed here.
        /// </summary>
        private void SelfContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            if (bwriter != null)
            {
                bwriter.Close();
                bwriter = null;
            }

            if (adcpDevice != null)
            {
                this.adcpDevice.DataAnalyzer.OnLogInfo -= this.ShowCMDLog;
            }
        }

        /// <summary>
        /// Runs every 300000 ms (five minutes) after btSend_Click. InitDevice means the commands
        /// were not accepted, so Send is re-enabled. Idle means success. In both cases the timer
        /// stops; any other state leaves it running, and it checks again five minutes later.
        /// </summary>
        private void timerConnect_Tick(object sender, EventArgs e)
        {
            if (this.adcpDevice.DataAnalyzer.State == DeviceState.InitDevice)
            {
                btSend.Enabled = true;
                timerConnect.Enabled = false;
                MessageBox.Show(Resources.StrAutoCommFail);
            }
            if (this.adcpDevice.DataAnalyzer.State == DeviceState.Idle)
            {
                timerConnect.Enabled = false;
                MessageBox.Show(Resources.StrAutoComm);
            }
        }

        /// <summary>
        /// Stopping needs a device, an analyzer and an open port. IsAuto is cleared only after
        /// StopSending has been issued.
        /// </summary>
        private void btStop_Click(object sender, EventArgs e)
        {
            if (this.adcpDevice != null)
            {
                if (this.adcpDevice.DataAnalyzer != null)
                {
                    if (this.adcpDevice.Comm.IsOpen)
                    {
                        adcpDevice.DataAnalyzer.StopSending(adcpDevice.Comm);
                        IFlowSys.IFowTask.IsAuto = false;
                    }
                }
            }
        }

        private void btSend_Click(object sender, EventArgs e)
        {
            // The button is disabled and the timer started before validation, so the failure
            // branch below must undo both.
            btSend.Enabled = false;
            timerConnect.Enabled = true;

            List<string> cmdlist = new List<string>();

            if (this.adcpDevice == null || this.adcpDevice.DataAnalyzer == null || !this.adcpDevice.Comm.IsOpen)
            {
                btSend.Enabled = true;
                timerConnect.Enabled = false;
                MessageBox.Show(Resources.strPortNotOpen);
                return;
            }

            // Voyage mode sends one fixed command and clears IsAuto. The other two modes send the
            // text of richTextBox1 and set it.
            if (rtbVoyage.Checked)
            {
                cmdlist.Add("<command A>");
                adcpDevice.DataAnalyzer.InitAboutDevice(adcpDevice.Comm, cmdlist);
                IFlowSys.IFowTask.IsAuto = false;
            }

            if (rtbAutomaticboot.Checked)
            {
                // The text is split on '\r' and '\n' separately, so "A\r\nB" gives ["A","","B"],
                // and the empty entries stay in the list. Lines with either marker or "TS" are
                // removed backwards so no index is skipped.
                cmdlist = richTextBox1.Text.Split(new char[2] { '\r', '\n' }).ToList();
                for (int i = cmdlist.Count - 1; i >= 0; i--)
                {
                    if (cmdlist[i].Contains("<command B>") || cmdlist[i].Contains("TS") || cmdlist[i].Contains("<command C>"))
                    {
                        cmdlist.RemoveAt(i);
                    }
                }
                adcpDevice.DataAnalyzer.InitAboutDevice(adcpDevice.Comm, cmdlist);
                IFlowSys.IFowTask.IsAuto = true;
            }

            if (rtbSelfContiner.Checked)
            {
                // cmd becomes the TS command as soon as any line lacks the marker. Empty split
                // entries lack it too, so any multi-line text qualifies. It is sent first,
                // followed by every line unfiltered. If every line holds the marker, an empty
                // string leads the list.
                string[] cm = richTextBox1.Text.Split(new char[2] { '\r', '\n' });
                string cmd = "";
                foreach (string line in cm)
                {
                    if (!line.Contains("<command B>"))
                    {
                        cmd = IFlowSys.SendCMD.GetTSCommand();
                    }
                }
                cmdlist.Clear();
                cmdlist.Add(cmd);
                cmdlist.AddRange(cm);
                adcpDevice.DataAnalyzer.InitAboutDevice(adcpDevice.Comm, cmdlist);
                IFlowSys.IFowTask.IsAuto = true;
            }
        }

        /// <summary>
        /// Does nothing until the window handle exists. Invoke is synchronous, so the analyzer's
        /// thread waits until the line is shown. The caret moves to the end first so that the box
        /// scrolls to the newest entry.
        /// </summary>
        private void ShowCMDLog(string loginfo)
        {
            string cmd = loginfo + "\r\n";
            if (!IsHandleCreated)
            {
                return;
            }
            this.Invoke(new Action(() =>
            {
                richTextBox2.Focus();
                richTextBox2.Select(richTextBox2.TextLength, 0);
                richTextBox2.ScrollToCaret();
                richTextBox2.AppendText(cmd);
            }));
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            // Only the log view is cleared; the analyzer and its subscriptions are untouched.
            richTextBox2.Clear();
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkingModeForm));
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rtbAutomaticboot = new System.Windows.Forms.RadioButton();
            this.rtbSelfContiner = new System.Windows.Forms.RadioButton();
            this.rtbVoyage = new System.Windows.Forms.RadioButton();
            this.button3 = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.richTextBox2 = new System.Windows.Forms.RichTextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btStop = new System.Windows.Forms.Button();
            this.btSend = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.timerConnect = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbAutomaticboot
            // 
            resources.ApplyResources(this.rtbAutomaticboot, "rtbAutomaticboot");
            this.rtbAutomaticboot.Name = "rtbAutomaticboot";
            this.rtbAutomaticboot.UseVisualStyleBackColor = true;
            this.rtbAutomaticboot.CheckedChanged += new System.EventHandler(this.rtbAutomaticboot_CheckedChanged);
            // 
            // rtbSelfContiner
            // 
            resources.ApplyResources(this.rtbSelfContiner, "rtbSelfContiner");
            this.rtbSelfContiner.Name = "rtbSelfContiner";
            this.rtbSelfContiner.UseVisualStyleBackColor = true;
            this.rtbSelfContiner.CheckedChanged += new System.EventHandler(this.rtbSelfContiner_CheckedChanged);
            // 
            // rtbVoyage
            // 
            resources.ApplyResources(this.rtbVoyage, "rtbVoyage");
            this.rtbVoyage.Checked = true;
            this.rtbVoyage.Name = "rtbVoyage";
            this.rtbVoyage.TabStop = true;
            this.rtbVoyage.UseVisualStyleBackColor = true;
            this.rtbVoyage.CheckedChanged += new System.EventHandler(this.rtbVoyage_CheckedChanged);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // richTextBox1
            // 
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.richTextBox2);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // richTextBox2
            // 
            resources.ApplyResources(this.richTextBox2, "richTextBox2");
            this.richTextBox2.Name = "richTextBox2";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.richTextBox1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rtbVoyage);
            this.groupBox2.Controls.Add(this.rtbSelfContiner);
            this.groupBox2.Controls.Add(this.rtbAutomaticboot);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // btStop
            // 
            resources.ApplyResources(this.btStop, "btStop");
            this.btStop.Name = "btStop";
            this.btStop.UseVisualStyleBackColor = true;
            this.btStop.Click += new System.EventHandler(this.btStop_Click);
            // 
            // btSend
            // 
            resources.ApplyResources(this.btSend, "btSend");
            this.btSend.Name = "btSend";
            this.btSend.UseVisualStyleBackColor = true;
            this.btSend.Click += new System.EventHandler(this.btSend_Click);
            // 
            // btClear
            // 
            resources.ApplyResources(this.btClear, "btClear");
            this.btClear.Name = "btClear";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // timerConnect
            // 
            this.timerConnect.Interval = 300000;
            this.timerConnect.Tick += new System.EventHandler(this.timerConnect_Tick);
            // 
            // WorkingModeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btSend);
            this.Controls.Add(this.btStop);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkingModeForm";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelfContainer_FormClosing);
            this.Load += new System.EventHandler(this.DataExportYModem_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion Windows 窗体设计器生成的代码

        private FolderBrowserDialog folderBrowserDialog1;
        private ToolTip toolTip1;
        private RadioButton rtbVoyage;
        private RadioButton rtbAutomaticboot;
        private RadioButton rtbSelfContiner;
        private Button button3;
        /// <summary>
        /// Editable command text; what it holds when Send is clicked is what the automatic-boot and
        /// self-contained modes transmit.
        /// </summary>
        private RichTextBox richTextBox1;
        private GroupBox groupBox1;
        /// <summary>
        /// Its interval is set to 300000 ms in InitializeComponent. It is enabled only by
        /// btSend_Click and disabled by its own tick or by a failed send check.
        /// </summary>
        private Timer timerConnect;
        private Button btStop;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Button btSend;
        private GroupBox groupBox4;
        /// <summary>
        /// Log view filled by ShowCMDLog and emptied on load and by btClear_Click.
        /// </summary>
        private RichTextBox richTextBox2;
        private Button btClear;
    }
}
