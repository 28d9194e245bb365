/*
 * Lets an operator read identification data from a connected instrument and write a new model and
 * serial record back to it. Reading sends a request through Device.DataAnalyzer, and
 * ShowDeviceInfos fills the text boxes from the static IFlowSys fields; UpdateDeviceInfos runs
 * ShowDeviceInfos on the UI thread. Writing turns the model text and a 14-character serial into a
 * list of strings and passes that list to InitAboutDevice. The write button's enabled state
 * follows the init checkbox. ShowProgressInfos appends device traffic to a log box, and both
 * callbacks are detached from DataAnalyzer's events when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using HCollector.FunctionClass;
using FCollector;
using FDeviceDriver;
using FCollector.DataStruct;

namespace FDeviceConnect
{
    /// <summary>
    /// 读取仪器出厂编号
    /// </summary>
    public partial class DeviceSerialNumber : Form
    {
        /// <summary>
        /// 同步
        /// </summary>
        private System.Threading.AutoResetEvent autoEvent;

        /// <summary>
        /// 仪器驱动
        /// </summary>
        private FDeviceDriver.QuadatiaIFlow Device;

        /// <summary>
        /// Owns components created with it, including the drop-down menu, so Dispose releases them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The FPGA and DSP boxes are read-only and filled only by code; the type and serial boxes
        /// are editable and are the inputs for writing.
        /// </summary>
        private System.Windows.Forms.TextBox txtfpga;
        private System.Windows.Forms.TextBox txtdsp;
        private System.Windows.Forms.TextBox txtserialnum;
        private System.Windows.Forms.TextBox txttype;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnReading;
        private System.Windows.Forms.Button btnDevInit;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Its CheckedChanged handler switches btnDevInit on and off, so writing needs an explicit
        /// opt-in.
        /// </summary>
        private System.Windows.Forms.CheckBox cbxInit;
        /// <summary>
        /// Log of sent and received lines; ShowProgressInfos appends to it with "S:" or "R:"
        /// prefixes.
        /// </summary>
        private System.Windows.Forms.TextBox tbxInfos;
        /// <summary>
        /// The Name of this split button is rewritten at runtime to the key of the chosen example,
        /// and ShowExampleInfos reads it back. The designer starts it as "RP1200", so clicking
        /// before any menu choice shows the RP1200 example.
        /// </summary>
        private UpgradeCollector.Controls.Component.SplitButton RP1200;
        private System.Windows.Forms.ContextMenuStrip splitBtnDrop;
        private System.Windows.Forms.ToolStripMenuItem tsmiRP300Exp;
        private System.Windows.Forms.ToolStripMenuItem tsmiRP600Exp;
        private System.Windows.Forms.ToolStripMenuItem tsmiRP1200Exp;
        private System.Windows.Forms.ToolStripMenuItem tsmiRP9Exp;
        private System.Windows.Forms.ToolStripMenuItem tsmiRV10Exp;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DeviceSerialNumber()
        {
            // The label change below must come after InitializeComponent, because label1 does not
            // exist until then.
            autoEvent = new System.Threading.AutoResetEvent(false);
            InitializeComponent();
            // Only in the Def design mode does the serial label read "SN:"; in other modes it
            // keeps the text from the resources.
            if (IFlowSys.iFlowTypeDsg == FCollector.DataStruct.iFlowTypeDsg.Def)
            {
                label1.Text = "SN:";
            }
        }

        #region 菜单

        /// <summary>
        /// 读取仪器相关信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReading_Click(object sender, EventArgs e)
        {
            // Each guard ends the click silently; no message is shown when the device is absent or
            // the port is closed.
            if (Device == null)
            {
                return;
            }
            if (Device.DataAnalyzer == null)
            {
                return;
            }
            if (!Device.Comm.IsOpen)
            {
                return;
            }
            // Only sends the read request; this handler neither waits for nor reads a reply.
            Device.DataAnalyzer.ReadDeviceInfo1(Device.Comm);
        }

        /// <summary>
        /// 更新仪器信息
        /// </summary>
        private void UpdateDeviceInfos()
        {
            // Invoke blocks the calling thread until ShowDeviceInfos has run on the UI thread.
            // Without a handle, before the form is shown or after it is destroyed, the update is
            // dropped rather than throwing.
            if (this.IsHandleCreated)
            {
                this.Invoke(new MethodInvoker(ShowDeviceInfos));
            }
        }

        /// <summary>
        /// 设置仪器设备编号内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDevInit_Click(object sender, EventArgs e)
        {
            if (Device == null)
            {
                return;
            }
            if (Device.DataAnalyzer == null)
            {
                return;
            }
            if (!Device.Comm.IsOpen)
            {
                return;
            }
            // Entries are added in a fixed order (model, encoded code, "SN" plus six digits,
            // optional P or M, "A2", "V2"), and InitAboutDevice receives them in that order.
            List<string> list = new List<string>();
            string info = "";
            // A blank model or a serial shorter than 14 characters is rejected before any
            // Substring call is made.
            if ("" == this.txttype.Text || this.txtserialnum.Text.Length < 14)
            {
                MessageBox.Show(FDeviceConnect.Properties.Resources.strSerialNum);
                return;
            }

            // 仪器类型
            if (this.txttype.Text.Contains("RP3"))
            {
                info = "RP300";
            }
            else if (this.txttype.Text.Contains("RV10"))
            {
                info = "RV10";
            }
            else if (this.txttype.Text.Contains("RP6"))
            {
                info = "RP600";
            }
            else if (this.txttype.Text.Contains("9"))
            {
                info = "RP9";
            }
            else if (this.txttype.Text.Contains("RP1"))
            {
                info = "RP1200";
            }
            list.Add(info);

            // 设备编号
            string infoCode = "";
            string serial = this.txtserialnum.Text;
            // Each serial position is mapped on its own, and a digit outside the listed values
            // appends nothing, so the code's length varies. Example "20110000000001": '2' gives
            // "C"; Substring(1,2) is "01", which adds nothing; position 3 gives "1"; positions 4-7
            // each give "0"; result "C10000".
            if (serial.Substring(0, 1) == "0")
            {
                infoCode = "D";
            }
            if (serial.Substring(0, 1) == "1")
            {
                infoCode = "Di";
            }
            if (serial.Substring(0, 1) == "2")
            {
                infoCode = "C";
            }
            if (serial.Substring(0, 1) == "3")
            {
                infoCode = "R";
            }
            if (serial.Substring(1, 2) == "11")
            {
                infoCode += "0";
            }
            if (serial.Substring(1, 2) == "12")
            {
                infoCode += "1";
            }
            // Position 3 is copied as-is, whatever character it holds.
            infoCode += serial.Substring(3, 1);
            if (serial.Substring(4, 1) == "0")
            {
                infoCode += "0";
            }
            if (serial.Substring(4, 1) == "1")
            {
                infoCode += "1";
            }
            if (serial.Substring(5, 1) == "0")
            {
                infoCode += "0";
            }
            if (serial.Substring(5, 1) == "6")
            {
                infoCode += "1";
            }
            if (serial.Substring(6, 1) == "0")
            {
                infoCode += "0";
            }
            if (serial.Substring(6, 1) == "2")
            {
                infoCode += "1";
            }
            if (serial.Substring(7, 1) == "0")
            {
                infoCode += "0";
            }
            if (serial.Substring(7, 1) == "7")
            {
                infoCode += "1";
            }
            list.Add(infoCode);
            // Takes positions 8-13, so any characters after the fourteenth are ignored. For
            // "20110000000001" this adds "SN000001".
            list.Add("SN" + this.txtserialnum.Text.Substring(8, 6));

            // RP1, RP6, RP3 and RV10 types add "P" and a type containing only the "9" match adds
            // "M". A type that matches neither adds nothing, leaving five entries instead of six.
            if (this.txttype.Text.Contains("RP1") || this.txttype.Text.Contains("RP6") ||
                this.txttype.Text.Contains("RP3") || this.txttype.Text.Contains("RV10"))
            {
                list.Add("P");
            }
            else if (this.txttype.Text.Contains("9"))
            {
                list.Add("M");
            }
            list.Add("A2");
            list.Add("V2");

            Device.DataAnalyzer.InitAboutDevice(Device.Comm, list);
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 显示执行进度信息
        /// </summary>
        /// <param name="infos"></param>
        private void ShowProgressInfos(string infos, bool isSend)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            // Invoke runs the body on the UI thread and blocks the caller until the text is
            // appended.
            this.Invoke(new EventHandler(delegate
             {
                 string head = "";
                 if (isSend)
                 {
                     head = "S:";
                 }
                 else
                 {
                     head = "R:";
                 }
                 // Null or empty text is dropped after the prefix is chosen, so nothing reaches
                 // the log.
                 if (infos == null)
                 {
                     return;
                 }
                 if (infos == "")
                 {
                     return;
                 }
                 if (!infos.Contains(Environment.NewLine))
                 {
                     this.tbxInfos.AppendText(head + infos + Environment.NewLine);
                     return;
                 }
                 // Splitting on CR and LF separately turns "a\r\nb" into "a", "", "b". The empty
                 // entries are skipped, so the log gets "R:a" and "R:b" with no blank lines.
                 string[] str = infos.Split(Environment.NewLine.ToCharArray());
                 for (int i = 0; i < str.Length; i++)
                 {
                     if (str[i] == "")
                     {
                         continue;
                     }
                     if (str[i] == null)
                     {
                         continue;
                     }
                     this.tbxInfos.AppendText(head + str[i] + Environment.NewLine);
                 }
             }));
        }

        /// <summary>
        /// 允许初始化操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled simply mirrors Checked in both directions.
            if (this.cbxInit.Checked)
            {
                this.btnDevInit.Enabled = true;
            }
            else
            {
                this.btnDevInit.Enabled = false;
            }
        }

        /// <summary>
        /// 关闭时注销事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceSerialNumber_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Device == null)
            {
                return;
            }
            // Both removals use the same method groups as the handlers they detach, so later
            // events no longer reach a closed form.
            Device.DataAnalyzer.ReturnSNReadingInfo -= new Action<string, bool>(ShowProgressInfos);
            Device.DataAnalyzer.OnUpdataDeviceInfos -= new Action(UpdateDeviceInfos);
        }

        /// <summary>
        /// 选择示例仪器类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowExampleInfo_Click(object sender, EventArgs e)
        {
            // Shared by all five example menu items; a sender that is not a ToolStripMenuItem is
            // ignored.
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }
            // The split button shows the item's caption, while its Name stores a model key that
            // ShowExampleInfos matches. The two must stay consistent with the key strings tested
            // there.
            this.RP1200.Text = item.Text;
            if (item.Name == this.tsmiRP300Exp.Name)
            {
                this.txttype.Text = "RP300";
                // Each example serial has 14 characters, so it passes the length check in
                // btnDevInit_Click.
                this.txtserialnum.Text = "00110000000001";
                this.txtdsp.Text = "V1.0";
                this.txtfpga.Text = "V1.0";
                this.RP1200.Name = "RP300";
            }
            else if (item.Name == this.tsmiRP600Exp.Name)
            {
                this.txttype.Text = "RP600";
                this.txtserialnum.Text = "10120000000001";
                this.txtdsp.Text = "V1.1";
                this.txtfpga.Text = "V1.1";
                this.RP1200.Name = "RP600";
            }
            else if (item.Name == this.tsmiRP1200Exp.Name)
            {
                this.txttype.Text = "RP1200";
                this.txtserialnum.Text = "20110000000001";
                this.txtdsp.Text = "V2.0";
                this.txtfpga.Text = "V2.1";
                this.RP1200.Name = "RP1200";
            }
            else if (item.Name == this.tsmiRP9Exp.Name)
            {
                this.txttype.Text = "RP9";
                this.txtserialnum.Text = "30120000000001";
                this.txtdsp.Text = "V2.0";
                this.txtfpga.Text = "V2.1";
                this.RP1200.Name = "RP9";
            }
            else if (item.Name == this.tsmiRV10Exp.Name)
            {
                this.txttype.Text = "RV10";
                this.txtserialnum.Text = "10110000000002";
                this.txtdsp.Text = "V2.0";
                this.txtfpga.Text = "V2.1";
                this.RP1200.Name = "RV10";
            }
        }

        /// <summary>
        /// 显示当前所选类型的示例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowExampleInfos(object sender, EventArgs e)
        {
            // Repeats the example values keyed by the split button's Name. A Name that matches
            // none leaves the boxes unchanged.
            if (this.RP1200.Name == "RP300")
            {
                this.txttype.Text = "RP300";
                this.txtserialnum.Text = "00110000000001";
                this.txtdsp.Text = "V1.0";
                this.txtfpga.Text = "V1.0";
            }
            else if (this.RP1200.Name == "RP600")
            {
                this.txttype.Text = "RP600";
                this.txtserialnum.Text = "10120000000001";
                this.txtdsp.Text = "V1.1";
                this.txtfpga.Text = "V1.1";
            }
            else if (this.RP1200.Name == "RP1200")
            {
                this.txttype.Text = "RP1200";
                this.txtserialnum.Text = "20110000000001";
                this.txtdsp.Text = "V2.0";
                this.txtfpga.Text = "V2.1";
            }
            else if (this.RP1200.Name == "RP9")
            {
                this.txttype.Text = "RP9";
                this.txtserialnum.Text = "30120000000001";
                this.txtdsp.Text = "V2.0";
                this.txtfpga.Text = "V2.1";
            }
            else if (this.RP1200.Name == "RV10")
            {
                this.txttype.Text = "RV10";
                this.txtserialnum.Text = "10110000000002";
                this.txtdsp.Text = "V2.0";
                this.txtfpga.Text = "V2.1";
            }
        }

        /// <summary>
        /// 显示读取到的仪器信息
        /// </summary>
        private void ShowDeviceInfos()
        {
            // Maps the reported frequency to a model name, e.g. "5.0m" gives RP1200. An empty
            // frequency clears the box, and an unlisted non-empty value leaves the previous text
            // in place.
            if (FCollector.DataStruct.IFlowSys.Frequency == "")
            {
                this.txttype.Text = "";
            }
            else if (FCollector.DataStruct.IFlowSys.Frequency == "2.5m")
            {
                this.txttype.Text = "RP600";
            }
            else if (FCollector.DataStruct.IFlowSys.Frequency == "5.0m")
            {
                this.txttype.Text = "RP1200";
            }
            else if (FCollector.DataStruct.IFlowSys.Frequency == "1.25m")
            {
                this.txttype.Text = "RP300";
            }
            else if (FCollector.DataStruct.IFlowSys.Frequency == "1m")
            {
                this.txttype.Text = "RP9";
            }
            else if (FCollector.DataStruct.IFlowSys.Frequency == "10m")
            {
                this.txttype.Text = "RV10";
            }

            // The serial and both version boxes are always overwritten, either with the stored
            // value or with an empty string, so stale values from an earlier read do not remain.
            if (FCollector.DataStruct.IFlowSys.SerialNum != "")
            {
                this.txtserialnum.Text = FCollector.DataStruct.IFlowSys.SerialNum;
            }
            else
            {
                this.txtserialnum.Text = "";
            }
            if (FCollector.DataStruct.IFlowSys.DSPSoftVersion != "")
            {
                this.txtdsp.Text = FCollector.DataStruct.IFlowSys.DSPSoftVersion;
            }
            else
            {
                this.txtdsp.Text = "";
            }
            if (FCollector.DataStruct.IFlowSys.FPGASoftVersion != "")
            {
                this.txtfpga.Text = FCollector.DataStruct.IFlowSys.FPGASoftVersion;
            }
            else
            {
                this.txtfpga.Text = "";
            }
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Follows the designer pattern: managed components are released only on an explicit
            // dispose, and the base class always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Builds the controls, applies localized layout from resources and wires every event
        /// handler used above, including FormClosing, CheckedChanged and the split button's
        /// ButtonClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSerialNumber));
            this.txtfpga = new System.Windows.Forms.TextBox();
            this.txtdsp = new System.Windows.Forms.TextBox();
            this.txtserialnum = new System.Windows.Forms.TextBox();
            this.txttype = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnReading = new System.Windows.Forms.Button();
            this.btnDevInit = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxInit = new System.Windows.Forms.CheckBox();
            this.tbxInfos = new System.Windows.Forms.TextBox();
            this.splitBtnDrop = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRP300Exp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRP600Exp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRP1200Exp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRP9Exp = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRV10Exp = new System.Windows.Forms.ToolStripMenuItem();
            this.RP1200 = new UpgradeCollector.Controls.Component.SplitButton();
            this.splitBtnDrop.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtfpga
            // 
            resources.ApplyResources(this.txtfpga, "txtfpga");
            this.txtfpga.Name = "txtfpga";
            this.txtfpga.ReadOnly = true;
            // 
            // txtdsp
            // 
            resources.ApplyResources(this.txtdsp, "txtdsp");
            this.txtdsp.Name = "txtdsp";
            this.txtdsp.ReadOnly = true;
            // 
            // txtserialnum
            // 
            resources.ApplyResources(this.txtserialnum, "txtserialnum");
            this.txtserialnum.Name = "txtserialnum";
            // 
            // txttype
            // 
            resources.ApplyResources(this.txttype, "txttype");
            this.txttype.Name = "txttype";
            this.txttype.Tag = "0";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnReading
            // 
            resources.ApplyResources(this.btnReading, "btnReading");
            this.btnReading.Name = "btnReading";
            this.btnReading.UseVisualStyleBackColor = true;
            this.btnReading.Click += new System.EventHandler(this.btnReading_Click);
            // 
            // btnDevInit
            // 
            resources.ApplyResources(this.btnDevInit, "btnDevInit");
            this.btnDevInit.Name = "btnDevInit";
            this.btnDevInit.UseVisualStyleBackColor = true;
            this.btnDevInit.Click += new System.EventHandler(this.btnDevInit_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbxInit
            // 
            resources.ApplyResources(this.cbxInit, "cbxInit");
            this.cbxInit.Name = "cbxInit";
            this.cbxInit.UseVisualStyleBackColor = true;
            this.cbxInit.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // tbxInfos
            // 
            resources.ApplyResources(this.tbxInfos, "tbxInfos");
            this.tbxInfos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxInfos.Name = "tbxInfos";
            // 
            // splitBtnDrop
            // 
            resources.ApplyResources(this.splitBtnDrop, "splitBtnDrop");
            this.splitBtnDrop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRP300Exp,
            this.tsmiRP600Exp,
            this.tsmiRP1200Exp,
            this.tsmiRP9Exp,
            this.tsmiRV10Exp});
            this.splitBtnDrop.Name = "splitBtnDrop";
            this.splitBtnDrop.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tsmiRP300Exp
            // 
            resources.ApplyResources(this.tsmiRP300Exp, "tsmiRP300Exp");
            this.tsmiRP300Exp.Name = "tsmiRP300Exp";
            this.tsmiRP300Exp.Click += new System.EventHandler(this.ShowExampleInfo_Click);
            // 
            // tsmiRP600Exp
            // 
            resources.ApplyResources(this.tsmiRP600Exp, "tsmiRP600Exp");
            this.tsmiRP600Exp.Name = "tsmiRP600Exp";
            this.tsmiRP600Exp.Click += new System.EventHandler(this.ShowExampleInfo_Click);
            // 
            // tsmiRP1200Exp
            // 
            resources.ApplyResources(this.tsmiRP1200Exp, "tsmiRP1200Exp");
            this.tsmiRP1200Exp.Name = "tsmiRP1200Exp";
            this.tsmiRP1200Exp.Click += new System.EventHandler(this.ShowExampleInfo_Click);
            // 
            // tsmiRP9Exp
            // 
            resources.ApplyResources(this.tsmiRP9Exp, "tsmiRP9Exp");
            this.tsmiRP9Exp.Name = "tsmiRP9Exp";
            this.tsmiRP9Exp.Click += new System.EventHandler(this.ShowExampleInfo_Click);
            // 
            // tsmiRV10Exp
            // 
            resources.ApplyResources(this.tsmiRV10Exp, "tsmiRV10Exp");
            this.tsmiRV10Exp.Name = "tsmiRV10Exp";
            this.tsmiRV10Exp.Click += new System.EventHandler(this.ShowExampleInfo_Click);
            // 
            // RP1200
            // 
            resources.ApplyResources(this.RP1200, "RP1200");
            this.RP1200.ContextMenuStrip = this.splitBtnDrop;
            this.RP1200.Name = "RP1200";
            this.RP1200.UseVisualStyleBackColor = true;
            this.RP1200.ButtonClick += new System.EventHandler(this.ShowExampleInfos);
            // 
            // DeviceSerialNumber
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbxInfos);
            this.Controls.Add(this.cbxInit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnDevInit);
            this.Controls.Add(this.btnReading);
            this.Controls.Add(this.txtfpga);
            this.Controls.Add(this.txtdsp);
            this.Controls.Add(this.txtserialnum);
            this.Controls.Add(this.txttype);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.RP1200);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceSerialNumber";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceSerialNumber_FormClosing);
            this.splitBtnDrop.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
