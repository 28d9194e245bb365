/*
 * Lets the user set up three serial output channels, each with a port name, a baud rate, a set of
 * chosen data items and an on/off tick, all kept in the shared outDataPorts array. On load it
 * fills the rate lists from RateList and the name lists with ports that can be opened, then copies
 * the array's saved state into the controls. Name, rate and data edits are written into the array
 * as they are made. Ticking a channel first validates it with CheckSettingEffect, then locks its
 * fields. Only OK copies the tick states into each entry's status, and the array must already hold
 * three entries with non-null outPort before the form loads.
 */
using FDeviceDriver;
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections.Generic;

using solteRio.DataPut;
namespace FDeviceConnect
{
    public partial class SerialOutputSetting : Form
    {
        /// <summary>
        /// 串口状态
        /// </summary>
        private enum PortSettingStatus
        {
            /// <summary>
            /// Each value other than Normal maps to one resource message in ShowMsgBoxInfo.
            /// CheckSettingEffect returns them in this order: NoPortName, NoBaudRate, NoData,
            /// PortIsUsed.
            /// </summary>
            Normal,         //正常
            NoPortName,     //未填写串口号
            PortIsUsed,     //串口已被占用
            NoBaudRate,     //未填写波特率
            NoData,         //请选择广播数据
        }

        public Dictionary<string, bool> items = new Dictionary<string, bool>()
        {
            { "UDPData", false },
            { "JDProtocol", false },
            { "ZLProtocol", false }
        };

        /// <summary>
        /// 输出口属性
        /// </summary>
        private OutDataPort[] outDataPorts;

        /// <summary>
        /// 输出端口属性
        /// </summary>
        public OutDataPort[] OutDataPorts { get => outDataPorts; private set => outDataPorts = value; }
        /// <summary>
        /// 可以设置的波特率表
        /// </summary>
        private string[] RateList;
        /// <summary>
        /// 设置窗口生成
        /// <para> 设定默认波特率</para>
        /// </summary>
        public SerialOutputSetting()
        {
            InitializeComponent();

            // Filled in the constructor, before Load runs. The same five strings are both the
            // choices in the rate combos and the allow-list that CheckSettingEffect tests a saved
            // rate against.
            RateList = new string[] { "1200", "2400", "4800", "9600", "115200" };
        }
        /// <summary>
        /// 设置窗口加载
        /// <para> 获得可使用的串口列表</para>
        /// <para> 设定默认波特率</para>
        /// </summary>
        /// <param name="sender">字面意思.</param>
        /// <param name="e">字面意思.</param>
        private void SerialOutputSetting_Load(object sender, EventArgs e)
        {
            // The order matters. The combos are drop-down lists, so the Text assignments in
            // LoadPortLastSetting can only select a value that is already in the lists filled by
            // the two calls before it.
            UpdateComBaund();//列出可更改的波特率的选项
            UpdateComName();//从系统获取可用的串口
            LoadPortLastSetting();//上次配置
        }
        /// <summary>
        /// 得到端口名与波特率
        /// <para> 当更改时即时反映到输出端口属性</para>
        /// <para> //index 0 cmbPortName1,cmbPortRate1</para>
        /// <para> //index 1 cmbPortName2,cmbPortRate2</para>
        /// <para> //index 2 cmbPortName3,cmbPortRate3</para>
        /// </summary>
        /// <param name="sender">字面意思.</param>
        /// <param name="e">字面意思.</param>
        private void ComboxSelectIndexChanged_Click(object sender, EventArgs e)
        {
            // One handler serves all six combos and picks the channel by comparing control names.
            // Each change goes straight into the array rather than waiting for OK. For example,
            // choosing "9600" in cmbPortRate2 sets outDataPorts[1].outPort.BaudRate to 9600 at
            // once.
            ComboBox cmb = sender as ComboBox;

            if (cmb == null)
            {
                return;
            }

            if (cmb.Name == cmbPortName1.Name)
            {
                outDataPorts[0].outPort.PortName = cmb.Text;
            }
            else if (cmb.Name == cmbPortName2.Name)
            {
                outDataPorts[1].outPort.PortName = cmb.Text;
            }
            else if (cmb.Name == cmbPortName3.Name)
            {
                outDataPorts[2].outPort.PortName = cmb.Text;
            }
            else if (cmb.Name == cmbPortRate1.Name)
            {
                // The rate combos are drop-down lists that hold only RateList entries, so the
                // selected text is one of the five listed integers.
                outDataPorts[0].outPort.BaudRate = Convert.ToInt32(cmb.Text);
            }
            else if (cmb.Name == cmbPortRate2.Name)
            {
                outDataPorts[1].outPort.BaudRate = Convert.ToInt32(cmb.Text);
            }
            else if (cmb.Name == cmbPortRate3.Name)
            {
                outDataPorts[2].outPort.BaudRate = Convert.ToInt32(cmb.Text);
            }

        }
        /// <summary>
        /// 保存配置
        /// </summary>
        private void SaveSettingInfos()
        {
            // Only the tick states are stored here, and this runs only from btnOK_Click. Port
            // names, rates and data were already written by the other handlers.
            outDataPorts[0].status = cbxPort1.Checked;
            outDataPorts[1].status = cbxPort2.Checked;
            outDataPorts[2].status = cbxPort3.Checked;
        }
        /// <summary>
        /// 恢复上次的配置
        /// </summary>
        private void LoadPortLastSetting()
        {
            //=====================================================================
            if (outDataPorts[0].outPort.PortName != null && outDataPorts[0].outPort.PortName != "")
            {
                // A saved name is present, so the name and rate are shown; a stored rate of 9600
                // appears as "9600". This indexes entries 0 to 2 and reads outPort, so both must
                // exist before the form loads.
                cmbPortName1.Text = outDataPorts[0].outPort.PortName;
                cmbPortRate1.Text = outDataPorts[0].outPort.BaudRate.ToString();
            }
            else
            {
                cmbPortName1.Text = "";
                cmbPortRate1.Text = "";
                // With no saved name, the entry gets a fresh OutPort with an empty name and rate
                // 0. Ticking this channel then fails with NoPortName until a port is chosen.
                outDataPorts[0].outPort = new OutPort();
                outDataPorts[0].outPort.PortName = "";
                outDataPorts[0].outPort.BaudRate = 0;
            }

            if (outDataPorts[1].outPort.PortName != null && outDataPorts[1].outPort.PortName != "")
            {
                cmbPortName2.Text = outDataPorts[1].outPort.PortName;
                cmbPortRate2.Text = outDataPorts[1].outPort.BaudRate.ToString();
            }
            else
            {
                cmbPortName2.Text = "";
                cmbPortRate2.Text = "";
                outDataPorts[1].outPort = new OutPort();
                outDataPorts[1].outPort.PortName = "";
                outDataPorts[1].outPort.BaudRate = 0;
            }

            if (outDataPorts[2].outPort.PortName != null && outDataPorts[2].outPort.PortName != "")
            {
                cmbPortName3.Text = outDataPorts[2].outPort.PortName;
                cmbPortRate3.Text = outDataPorts[2].outPort.BaudRate.ToString();
            }
            else
            {
                cmbPortName3.Text = "";
                cmbPortRate3.Text = "";
                outDataPorts[2].outPort = new OutPort();
                outDataPorts[2].outPort.PortName = "";
                outDataPorts[2].outPort.BaudRate = 0;
            }
            //=====================================================================

            #region 端口1设置状态
            cbxPort1.Checked = outDataPorts[0].status;
            // Setting Checked in code raises CheckedChanged, not Click, so CheckBoxPort_Click's
            // validation is not rerun here. A channel saved as ticked is simply locked with the
            // values it already has.
            if (!cbxPort1.Checked)
            {
                cmbPortName1.Enabled = true;
                cmbPortRate1.Enabled = true;
                btnData1.Enabled = true;
            }
            else
            {
                cmbPortName1.Enabled = false;
                cmbPortRate1.Enabled = false;
                btnData1.Enabled = false;
            }
            #endregion

            #region 端口2设置状态
            cbxPort2.Checked = outDataPorts[1].status;
            if (!cbxPort2.Checked)
            {
                cmbPortName2.Enabled = true;
                cmbPortRate2.Enabled = true;
                btnData2.Enabled = true;
            }
            else
            {
                cmbPortName2.Enabled = false;
                cmbPortRate2.Enabled = false;
                btnData2.Enabled = false;
            }
            #endregion

            #region 端口3设置状态
            cbxPort3.Checked = outDataPorts[2].status;
            if (!cbxPort3.Checked)
            {
                cmbPortName3.Enabled = true;
                cmbPortRate3.Enabled = true;
                btnData3.Enabled = true;
            }
            else
            {
                cmbPortName3.Enabled = false;
                cmbPortRate3.Enabled = false;
                btnData3.Enabled = false;
            }
            #endregion

        }
        /// <summary>
        /// 点击复选框
        /// <para> 将相应的控件设定呢状态</para>
        /// <para> 若有错误会报错</para>
        /// </summary>
        /// <param name="sender">字面意思.</param>
        /// <param name="e">字面意思.</param>
        private void CheckBoxPort_Click(object sender, EventArgs e)
        {
            // One handler serves all three boxes and picks the channel by comparing control names.
            // The call to ShowMsgBoxInfo is short-circuited, so no check or message happens when a
            // box is being unticked.
            CheckBox chk = sender as CheckBox;

            if (chk == null)
            {
                return;
            }

            if (chk.Name == cbxPort1.Name)
            {
                // Click fires after the box has already toggled, so this check runs only when the
                // channel is being turned on. Any non-Normal result shows a message and
                // forces the box back to unticked, leaving the fields unlocked.
                if (cbxPort1.Checked && ShowMsgBoxInfo(CheckSettingEffect(0)))
                {
                    cbxPort1.Checked = false;
                    return;
                }

                // Unticking always unlocks the fields. A tick that passed validation locks the
                // name, the rate and the data button, so the checked values can't change while the
                // channel is on.
                if (!this.cbxPort1.Checked)
                {
                    cmbPortName1.Enabled = true;
                    cmbPortRate1.Enabled = true;
                    btnData1.Enabled = true;
                }
                else
                {
                    cmbPortName1.Enabled = false;
                    cmbPortRate1.Enabled = false;
                    btnData1.Enabled = false;
                }
            }
            else if (chk.Name == cbxPort2.Name)
            {
                // This applies the same rule as channel 1, validating array index 1.
                if (cbxPort2.Checked && ShowMsgBoxInfo(CheckSettingEffect(1)))
                {
                    cbxPort2.Checked = false;
                    return;
                }

                if (!this.cbxPort2.Checked)
                {
                    cmbPortName2.Enabled = true;
                    cmbPortRate2.Enabled = true;
                    btnData2.Enabled = true;
                }
                else
                {
                    cmbPortName2.Enabled = false;
                    cmbPortRate2.Enabled = false;
                    btnData2.Enabled = false;
                }
            }
            else if (chk.Name == cbxPort3.Name)
            {
                // This applies the same rule again for array index 2.
                if (cbxPort3.Checked && ShowMsgBoxInfo(CheckSettingEffect(2)))
                {
                    cbxPort3.Checked = false;
                    return;
                }

                if (!this.cbxPort3.Checked)
                {
                    cmbPortName3.Enabled = true;
                    cmbPortRate3.Enabled = true;
                    btnData3.Enabled = true;
                }
                else
                {
                    cmbPortName3.Enabled = false;
                    cmbPortRate3.Enabled = false;
                    btnData3.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 弹出消息提示
        /// </summary>
        /// <param name="status">要显示的提示信息</param>
        /// <returns>是否弹出了错误提示</returns>
        private bool ShowMsgBoxInfo(PortSettingStatus status)
        {
            // It starts as true, so every status except Normal returns true after showing its
            // message. That includes any value not listed, which is caught by default.
            bool bError = true;
            switch (status)
            {
                case PortSettingStatus.Normal:
                    bError = false;
                    break;
                case PortSettingStatus.NoPortName:
                    MessageBox.Show(Properties.Resources.strNoPortName);
                    break;
                case PortSettingStatus.NoData:
                    MessageBox.Show(Properties.Resources.strNoSelectedData);
                    break;
                case PortSettingStatus.PortIsUsed:
                    MessageBox.Show(Properties.Resources.strSerialPortIsUsed);
                    break;
                case PortSettingStatus.NoBaudRate:
                    MessageBox.Show(Properties.Resources.strNoBaudRate);
                    break;
                default:
                    MessageBox.Show(Properties.Resources.strSerialPortError);
                    break;
            }
            return bError;
        }
        /// <summary>
        /// 检查修改后数据的可用性
        /// </summary>
        /// <param name="portSNum">0/1/2</param>
        private PortSettingStatus CheckSettingEffect(int portSNum)
        {
            // An index outside the array skips every check and returns Normal.
            if (portSNum >= 0 && portSNum < outDataPorts.Length)
            {
                OutDataPort odp = outDataPorts[portSNum];
                // Checks run in a fixed order, and only the first failure is returned. A channel
                // missing both a name and data reports NoPortName.
                if (odp.outPort.PortName == null || odp.outPort.PortName == "")
                {
                    return PortSettingStatus.NoPortName; //请选择串口名
                }
                if (odp.outPort.BaudRate <= 0)
                {
                    return PortSettingStatus.NoBaudRate;
                }
                // A positive rate that is not in the list also counts as NoBaudRate. For example,
                // 19200 is compared as the string "19200" and is not found among the five entries.
                if (!RateList.Contains(odp.outPort.BaudRate.ToString()))
                {
                    return PortSettingStatus.NoBaudRate;
                }
                if (odp.outData == null)
                {
                    return PortSettingStatus.NoData;
                }
                // bAllFalse becomes true at the first entry whose Value is true. An empty outData,
                // or one where every value is false, gives NoData. For example, UDPData false with
                // JDProtocol true passes.
                bool bAllFalse = false;
                foreach (var item in odp.outData)
                {
                    if (item.Value)
                    {
                        bAllFalse = item.Value;
                        break;
                    }
                }
                if (!bAllFalse)
                {
                    return PortSettingStatus.NoData;
                }
                // The duplicate-port test only looks at other channels whose box is currently
                // ticked, so channels ticked earlier in this same session are counted too.
                CheckBox[] chks = { cbxPort1, cbxPort2, cbxPort3 };
                for (int chkIdx = 0; chkIdx < outDataPorts.Length; chkIdx++)
                {
                    if (chkIdx == portSNum)
                    {
                        continue;
                    }

                    // For the first three indices the live checkbox decides whether the other
                    // channel counts. Any index beyond the checkbox array falls back to that
                    // entry's stored status.
                    if (chkIdx < chks.Length ? !chks[chkIdx].Checked : !outDataPorts[chkIdx].status)
                    {
                        continue;
                    }

                    // The names are compared as exact strings. If channel 1 is ticked on COM3 and
                    // channel 3 is being ticked on COM3, the result is PortIsUsed.
                    if (odp.outPort.PortName == outDataPorts[chkIdx].outPort.PortName)
                    {
                        return PortSettingStatus.PortIsUsed;
                    }
                }
            }
            return PortSettingStatus.Normal;
        }

        /// <summary>
        /// 选择数据源
        /// </summary>
        /// <param name="sender">来源控件</param>
        /// <param name="e">不知道是啥？？</param>
        private void SelectData_Click(object sender, EventArgs e)
        {
            // One handler serves all three data buttons. It does nothing unless the array holds
            // exactly three entries.
            Button btn = sender as Button;
            if(btn == null)
            {
                return;
            }
            if (outDataPorts == null)
            {
                return;
            }

            if(outDataPorts.Length != 3)
            {
                return;
            }
            if (btn.Name == btnData1.Name)
            {
                // The picker opens with the channel's current data. Its Items replace outData only
                // when it returns OK, and they are read before the using block disposes the
                // dialog. Like the combo edits, this change stays even if this form is later
                // cancelled.
                using (DataSelect dataSelect = new DataSelect(outDataPorts[0].outData))
                {
                    if (dataSelect.ShowDialog() == DialogResult.OK)
                    {
                        outDataPorts[0].outData = dataSelect.Items;
                    }
                }
            }
            else if (btn.Name == btnData2.Name)
            {
                using (DataSelect dataSelect = new DataSelect(outDataPorts[1].outData))
                {
                    if (dataSelect.ShowDialog() == DialogResult.OK)
                    {
                        outDataPorts[1].outData = dataSelect.Items;
                    }
                }
            }
            else if (btn.Name == btnData3.Name)
            {
                using (DataSelect dataSelect = new DataSelect(outDataPorts[2].outData))
                {
                    if (dataSelect.ShowDialog() == DialogResult.OK)
                    {
                        outDataPorts[2].outData = dataSelect.Items;
                    }
                }
            }
        }
        /// <summary>
        /// 更新波特率
        /// </summary>
        private void UpdateComBaund()
        {
            // Each list is cleared before it is filled, so reloading never duplicates rates.
            // BeginUpdate and EndUpdate group the changes into one repaint per combo.
            cmbPortRate1.BeginUpdate();
            cmbPortRate1.Items.Clear();
            cmbPortRate1.Items.AddRange(RateList);
            cmbPortRate1.EndUpdate();

            cmbPortRate2.BeginUpdate();
            cmbPortRate2.Items.Clear();
            cmbPortRate2.Items.AddRange(RateList);
            cmbPortRate2.EndUpdate();

            cmbPortRate3.BeginUpdate();
            cmbPortRate3.Items.Clear();
            cmbPortRate3.Items.AddRange(RateList);
            cmbPortRate3.EndUpdate();
        }
        /// <summary>
        /// 更新串口名
        /// </summary>
        private void UpdateComName()
        {
            // One filtered list is copied into all three name combos, so the same port can be
            // picked for two channels. That clash is caught only when the second channel is
            // ticked.
            string[] portName = System.IO.Ports.SerialPort.GetPortNames();

            cmbPortName1.BeginUpdate();
            cmbPortName2.BeginUpdate();
            cmbPortName3.BeginUpdate();
            cmbPortName1.Items.Clear();
            cmbPortName2.Items.Clear();
            cmbPortName3.Items.Clear();

            for (int i = 0; i < portName.Length; i++)
            {
                string serialName = portName[i];
                // A port that refuses access is treated as used; any other exception leaves it
                // treated as free and still listed.
                if (SerialUsed(serialName))
                {
                    continue;
                }
                cmbPortName1.Items.Add(serialName);
                cmbPortName2.Items.Add(serialName);
                cmbPortName3.Items.Add(serialName);

            }

            cmbPortName1.EndUpdate();
            cmbPortName2.EndUpdate();
            cmbPortName3.EndUpdate();
        }
        /// <summary>
        /// 判断指定COM口是否被使用
        /// </summary>
        /// <param name="serialName">用于判断使用的串口名</param>
        /// <returns></returns>
        private bool SerialUsed(string serialName)
        {
            bool bUsed;
            try
            {
                // The probe opens the port with default settings, and the using block closes it
                // right away. A successful open marks the port as free.
                using (SerialPort existingSerialPort = new SerialPort(serialName))
                {
                    //如果为真被占用为假则未被占用
                    existingSerialPort.Open();
                    bUsed = false;

                }
            }
            catch (UnauthorizedAccessException)
            {
                // Only an access denial counts as in use. Every other failure falls through to
                // false.
                bUsed = true;
            }
            catch
            {
                bUsed = false;
            }
            return bUsed;
        }
        /// <summary>
        /// 应用配置
        /// <para> 关闭窗口</para>
        /// </summary>
        /// <param name="sender">来源控件</param>
        /// <param name="e">不知道是啥？？</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The tick states are saved before DialogResult is set, so a caller that reads
            // OutDataPorts after OK sees the current ticks.
            SaveSettingInfos();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 放弃配置
        /// </summary>
        /// <param name="sender">来源控件</param>
        /// <param name="e">不知道是啥？？</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here skips SaveSettingInfos, so tick changes are dropped. Name, rate and
            // data edits stay, because they were already written into the array.
            this.Close();
        }
        /// <summary>
        /// 推出前
        /// </summary>
        /// <param name="disposing">不知道是啥？？</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing, the designer's component container is released if one exists, then
            // the base form cleans up its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
