/*
 * A dialog that edits three serial output entries held in the outDataPorts array. Each entry has a
 * port name, a baud rate from a fixed list, a set of data items chosen in a DataSelect dialog, and
 * an on/off checkbox. On load it fills the rate and port-name drop-downs and then shows each
 * entry's saved values, so the lists must be filled before the saved text is applied. Name, rate
 * and data choices are written into outDataPorts as soon as the user makes them, while the on/off
 * flags are copied only when OK is pressed. Switching a port on runs CheckSettingEffect and
 * ShowMsgBoxInfo; a failed check shows a message and switches it back off, and a port that is on
 * has its name, rate and data controls locked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;

namespace solteRio.DataPut
{
    /// <summary>
    /// 输出端口、串口设置
    /// </summary>
    public partial class SerialOutputSetting : Form
    {
        public Dictionary<string, bool> items = new Dictionary<string, bool>
        {
            {"&Save", false }, {"&Revert", false }

        };
        
        //输出端口配置
        private OutDataPort[] outDataPorts;

        /// <summary>
        /// Returns the same array reference the form edits in place, so a caller reading it after
        /// ShowDialog sees the values the handlers wrote. outDataPorts must hold at least three
        /// entries before the form loads, because LoadPortLastSetting indexes entries 0 to 2
        /// directly.
        /// </summary>
        public OutDataPort[] OutDataPorts
        {
            get { return outDataPorts; }
            private set { outDataPorts = value; }
        }

        //波特率预设
        private string[] RateList;

        /// <summary>
        /// 私有类：端口设置状态
        /// </summary>
        private enum PortSettingStatus
        {
            /// <summary> 属性完善 </summary> 
            Normal,
            /// <summary>无端口名 </summary> 
            NoPortName,
            /// <summary>已启用端口 </summary> 
            PortIsUsed,
            /// <summary>无波特率 </summary>
            NoBaudRate,
            /// <summary> 没有数据输出 </summary>
            NoData
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public SerialOutputSetting()
        {
            //窗体登录初始化
            InitializeComponent();          

            // The five preset rates serve twice. UpdateComBaund puts them in every rate drop-down,
            // and CheckSettingEffect rejects any rate not in this list. A stored rate of 115200
            // therefore fails with NoBaudRate even though it is a positive number.
            RateList = new string[] 
                {"2400","4800","7200","9600","14400"};

        }

        #region ------窗体初始化登录
        /// <summary>
        /// Handles the <see cref="E:System.Windows.Forms.Form.Load" /> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
        private void SerialOutputSetting_Load(object sender, EventArgs e)
        {
            // Both lists must be filled before LoadPortLastSetting runs, because the drop-downs
            // use DropDownList style and assigning Text can only select an item that already
            // exists.
            UpdateComBaund();//加载波特率
            UpdateComName();//加载端口名称

            //加载串口配置
            LoadPortLastSetting();

        }


        /// <summary>
        /// Updates the com baund.
        /// 加载波特率-更新端口波特率
        /// </summary>
        private void UpdateComBaund()
        {
            

            // BeginUpdate holds off redrawing until EndUpdate, and Clear before AddRange keeps
            // repeated calls from doubling the entries.
            cmbPortRate1.BeginUpdate();
            cmbPortRate2.BeginUpdate();
            cmbPortRate3.BeginUpdate();

            cmbPortRate1.Items.Clear();
            cmbPortRate2.Items.Clear();
            cmbPortRate3.Items.Clear();

            cmbPortRate1.Items.AddRange(RateList);
            cmbPortRate2.Items.AddRange(RateList);
            cmbPortRate3.Items.AddRange(RateList);

            cmbPortRate1.EndUpdate();
            cmbPortRate2.EndUpdate();
            cmbPortRate3.EndUpdate();
        }

        /// <summary>
        /// Updates the name of the COM.
        /// 查找系统有效的串口
        /// </summary>
        private void UpdateComName()
        {
            //从系统串口信息中建立设备的列表。
            string[] names = SerialPort.GetPortNames();

            // Each name from GetPortNames goes into all three lists, so the same port can be
            // picked for more than one entry. That clash is caught in CheckSettingEffect when a
            // second port using it is switched on.
            cmbPortName1.BeginUpdate();
            cmbPortName2.BeginUpdate();
            cmbPortName3.BeginUpdate();

            cmbPortName1.Items.Clear();
            cmbPortName2.Items.Clear();
            cmbPortName3.Items.Clear();

            string temp;
            for (int i = 0; i < names.Length; i++)
            {
                temp = names[i];
                //判断该端口是否正在被使用。
                if (SerialUsed(temp))
                {
                    // Names for which SerialUsed reports true are left out of all three lists.
                    continue;
                }
                cmbPortName1.Items.Add(temp);
                cmbPortName2.Items.Add(temp);
                cmbPortName3.Items.Add(temp);
            }
            cmbPortName1.EndUpdate();
            cmbPortName2.EndUpdate();
            cmbPortName3.EndUpdate();
        }

        /// <summary>
        /// Serials the used.
        /// 判断端口是否为真实可用的。
        /// </summary>
        /// <param name="serialName">Name of the serial.</param>
        /// <returns><c>true</c> if [is serial used] [the specified serial name]; otherwise, <c>false</c>.</returns>
        private bool SerialUsed(string serialName)
        {
            try
            {
                // A SerialPort object is built for the name without calling Open, and its IsOpen
                // value decides the result. The using block disposes it either way.
                using (SerialPort _port = new SerialPort(serialName)) 
                {
                    if (_port.IsOpen)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // Any exception from constructing or querying the port yields false, so that name
                // stays in the drop-down lists.
                return false;
            }
            
        }

        /// <summary>
        /// Loads the port last setting.
        /// 加载端口上次设置
        /// </summary>
        private void LoadPortLastSetting()
        {
            // A null or empty saved name resets the entry to a default OutPort with an empty name
            // and a zero rate. CheckSettingEffect then answers NoPortName for it. The same pattern
            // repeats for entries 1 and 2.
            if (outDataPorts[0].outPort.PortName == null || outDataPorts[0].outPort.PortName == "")
            {
                cmbPortName1.Text = "";
                cmbPortRate1.Text = "";
                outDataPorts[0].outPort = default(OutPort);
                outDataPorts[0].outPort.PortName = "";
                outDataPorts[0].outPort.BaudRate = 0;
            }
            else
            {
                // When this text matches a list item, the item is selected and
                // SelectedIndexChanged fires. ComboxSelectIndexChanged_Click then writes the same
                // value back into outDataPorts[0].
                cmbPortName1.Text = outDataPorts[0].outPort.PortName;
                cmbPortRate1.Text = outDataPorts[0].outPort.BaudRate.ToString();
            }
            //端口2信息
            if (outDataPorts[1].outPort.PortName == null || outDataPorts[1].outPort.PortName == "")
            {
                cmbPortName2.Text = "";
                cmbPortRate2.Text = "";
                outDataPorts[1].outPort = default(OutPort);
                outDataPorts[1].outPort.PortName = "";
                outDataPorts[1].outPort.BaudRate = 0;
            }
            else
            {
                cmbPortName2.Text = outDataPorts[1].outPort.PortName;
                
                cmbPortRate2.Text = outDataPorts[1].outPort.BaudRate.ToString();
            }
            //端口3初始化
            if (outDataPorts[2].outPort.PortName == null || outDataPorts[2].outPort.PortName == "")
            {
                cmbPortName3.Text = "";
                cmbPortRate3.Text = "";
                outDataPorts[2].outPort = default(OutPort);
                outDataPorts[2].outPort.PortName = "";
                outDataPorts[2].outPort.BaudRate = 0;
            }
            else
            {
                cmbPortName3.Text = outDataPorts[2].outPort.PortName;
                cmbPortRate3.Text = outDataPorts[2].outPort.BaudRate.ToString();
            }

            // Setting Checked from code does not raise the checkbox Click event, so
            // CheckBoxPort_Click does not run here and the enabled state is set directly. An entry
            // saved as on starts with its name, rate and data controls locked.
            cbxPort1.Checked = outDataPorts[0].status;
            if (cbxPort1.Checked)
            {
                cmbPortName1.Enabled = false;
                cmbPortRate1.Enabled = false;
                btnData1.Enabled = false;
            }
            else
            {
                cmbPortName1.Enabled = true;
                cmbPortRate1.Enabled = true;
                btnData1.Enabled = true;
            }

            cbxPort2.Checked = outDataPorts[1].status;
            if (cbxPort2.Checked)
            {
                cmbPortName2.Enabled = false;
                cmbPortRate2.Enabled = false;
                btnData2.Enabled = false;
            }
            else
            {
                cmbPortName2.Enabled = true;
                cmbPortRate2.Enabled = true;
                btnData2.Enabled = true;
            }

            cbxPort3.Checked = outDataPorts[2].status;
            if (cbxPort3.Checked)
            {
                cmbPortName3.Enabled = false;
                cmbPortRate3.Enabled = false;
                btnData3.Enabled = false;
            }
            else
            {
                cmbPortName3.Enabled = true;
                cmbPortRate3.Enabled = true;
                btnData3.Enabled = true;
            }
            
        }
        #endregion

        /// <summary>
        /// Comboxes the select index changed_ click.
        /// 波特率改变
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ComboxSelectIndexChanged_Click(object sender, EventArgs e)
        {
            // All six drop-downs share this handler. The sender is matched by control Name, and
            // the first match writes its value into the matching outDataPorts entry and returns.
            ComboBox _comb = sender as ComboBox;
            if (_comb == null)
                return;
            if (_comb.Name == cmbPortName1.Name)
            {
                outDataPorts[0].outPort.PortName = _comb.Text;
                return;
            }

            if (_comb.Name == cmbPortName2.Name)
            {
                outDataPorts[1].outPort.PortName = _comb.Text;
                return;
            }

            if (_comb.Name == cmbPortName3.Name)
            {
                outDataPorts[2].outPort.PortName = _comb.Text;
                return;
            }

            if (_comb.Name == cmbPortRate1.Name)
            {
                // Rate lists hold only RateList strings in DropDownList style, so a selected rate
                // such as "9600" parses to 9600.
                outDataPorts[0].outPort.BaudRate = Convert.ToInt32(_comb.Text);
                return;
            }

            if (_comb.Name == cmbPortRate2.Name)
            {
                outDataPorts[1].outPort.BaudRate = Convert.ToInt32(_comb.Text);
                return;
            }

            if (_comb.Name == cmbPortRate3.Name)
            {
                outDataPorts[2].outPort.BaudRate = Convert.ToInt32(_comb.Text);
                return;
            }
        }

        /// <summary>
        /// Saves the setting infos.
        /// 保存当前设置信息到OutDataPorts中
        /// </summary>
        private void SaveSettingInfos()
        {
            // Only the on/off flags are copied here. Names, rates and data choices were already
            // written into outDataPorts by the combo and data handlers when the user made them.
            outDataPorts[0].status = cbxPort1.Checked;
            outDataPorts[1].status = cbxPort2.Checked;
            outDataPorts[2].status = cbxPort3.Checked;
        }

        /// <summary>
        /// Checkboxes the port_ click.
        /// 设置端口是否输出事件
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void CheckBoxPort_Click(object sender, EventArgs e)
        {
            // CheckBox raises Click after its Checked value has flipped, so Checked here is the
            // new state the user asked for.
            CheckBox _cbx = sender as CheckBox;
            if (_cbx == null)
                return;
            if (_cbx.Name == cbxPort1.Name)
            {
                //判断是否应用后，消息提示并取消当前操作
                if (cbxPort1.Checked && ShowMsgBoxInfo(CheckSettingEffect(0)))
                {
                    // Turning a port on runs CheckSettingEffect for its index. Any result other
                    // than Normal shows a message, and this line turns the box back off before any
                    // controls are locked. Turning a port off is not checked.
                    cbxPort1.Checked = false;
                    return;
                }
                
                // A port that is on has its name, rate and data controls disabled so its settings
                // stay fixed while it is on. Switching it off enables them again.
                if (cbxPort1.Checked)
                {
                    cmbPortName1.Enabled = false;
                    cmbPortRate1.Enabled = false;
                    btnData1.Enabled = false;
                }
                else
                {
                    cmbPortName1.Enabled = true;
                    cmbPortRate1.Enabled = true;
                    btnData1.Enabled = true;
                }
                return;
            }//end of 端口1

            if (_cbx.Name == cbxPort2.Name)
            {
                //判断是否应用后，消息提示并取消当前操作
                if (cbxPort2.Checked && ShowMsgBoxInfo(CheckSettingEffect(1)))
                {
                    cbxPort2.Checked = false;
                    return;
                }

                if (cbxPort2.Checked)
                {
                    cmbPortName2.Enabled = false;
                    cmbPortRate2.Enabled = false;
                    btnData2.Enabled = false;
                }
                else
                {
                    cmbPortName2.Enabled = true;
                    cmbPortRate2.Enabled = true;
                    btnData2.Enabled = true;
                }
                return;
            }//end of 端口2

            if (_cbx.Name == cbxPort3.Name)
            {
                //判断是否应用后，消息提示并取消当前操作
                if (cbxPort3.Checked && ShowMsgBoxInfo(CheckSettingEffect(2)))
                {
                    cbxPort3.Checked = false;
                    return;
                }

                if (cbxPort3.Checked)
                {
                    cmbPortName3.Enabled = false;
                    cmbPortRate3.Enabled = false;
                    btnData3.Enabled = false;
                }
                else
                {
                    cmbPortName3.Enabled = true;
                    cmbPortRate3.Enabled = true;
                    btnData3.Enabled = true;
                }
                return;
            }//端口3的处理

            
        }

        /// <summary>
        /// Shows the MSG box information.
        /// 设置信息前检查端口设置是否合理并显示消息
        /// </summary>
        /// <param name="status">The status.</param>
        private bool ShowMsgBoxInfo(PortSettingStatus status)
        {
            bool iswarning;//显示的消息为警告

            // Each status except Normal shows its text from Properties.Resources and returns true,
            // which the checkbox handler takes as a reason to undo the change. Normal shows
            // nothing and returns false.
            switch (status)
            {
                case PortSettingStatus.Normal:
                    {
                        iswarning = false;
                    }
                    break;
                case PortSettingStatus.NoPortName:
                    {
                        MessageBox.Show(Properties.Resources.strNoPortName);
                        iswarning = true;
                    }
                    break;
                case PortSettingStatus.PortIsUsed:
                    {
                        MessageBox.Show(Properties.Resources.strSerialPortIsUsed);
                        iswarning = true;
                    }
                    break;
                case PortSettingStatus.NoBaudRate:
                    {
                        MessageBox.Show(Properties.Resources.strNoBaudRate);
                        iswarning = true;
                    }
                    break;
                case PortSettingStatus.NoData:
                    {
                        MessageBox.Show(Properties.Resources.strNoSelectedData);
                        iswarning = true;
                    }
                    break;
                // Covers enum values without a case of their own, and keeps iswarning assigned on
                // every path before the return.
                default://其他类型的错误
                    {
                        MessageBox.Show(Properties.Resources.strSerialPortError);
                        iswarning = true;
                    }
                    break;
            }

            return iswarning;//不警告继续执行
        }


        /// <summary>
        /// 检查指定端口端口的输出设置状态
        /// </summary>
        /// <param name="portSNum">端口序号，</param>
        /// <returns></returns>
        private PortSettingStatus CheckSettingEffect(int portSNum)
        {
            // The checks run in a fixed order and the first failure is returned. An empty name
            // gives NoPortName; a rate of zero or less, or one outside RateList, gives NoBaudRate;
            // a null data dictionary or one with no true value gives NoData; a name shared with
            // another port that is on gives PortIsUsed.
            OutDataPort _current = default(OutDataPort); //当前选择的端口记录
            bool isUsed = false;//使用判断

            //无效的端口序号不检查有效性
            if (portSNum < 0 || portSNum >= outDataPorts.Length)
            {
                // An index outside the array is treated as Normal rather than as an error.
                return PortSettingStatus.Normal;
            }
            _current = outDataPorts[portSNum];

            if (_current.outPort.PortName == null || _current.outPort.PortName == "")
            {
                return PortSettingStatus.NoPortName;
            }
            if (_current.outPort.BaudRate <= 0)
            {
                return PortSettingStatus.NoBaudRate;
            }
            // The rate is compared as text: 9600 passes because "9600" is in RateList, while 19200
            // returns NoBaudRate.
            if (!RateList.Contains(_current.outPort.BaudRate.ToString()))
            {
                return PortSettingStatus.NoBaudRate;
            }

            //无数据输出
            if (_current.outData == null)
            {
                return PortSettingStatus.NoData;
            }
            // One data item set to true is enough. A dictionary whose values are all false counts
            // as having no data.
            foreach (KeyValuePair<string, bool> _item in _current.outData)
            {
                if (_item.Value)
                {
                    isUsed = true;
                    break;
                }
            }
            if (!isUsed)
            {
                return PortSettingStatus.NoData;
            }

            //端口可用判断(检查其他已启用端口的端口号)
            var port = 0;//检查循环记数
            // Only other ports that are switched on are compared. The checkboxes are read as they
            // stand now; an entry without a checkbox uses its saved status.
            CheckBox[] _boxes = { cbxPort1, cbxPort2, cbxPort3 };
            while (port < outDataPorts.Length)
            {
                // The port being checked is skipped so it never clashes with itself.
                if (portSNum == port)
                {
                    port++;
                    continue;
                }
                if (!(port < _boxes.Length ? _boxes[port].Checked : outDataPorts[port].status))
                {
                    port++;
                    continue;
                }

                //比对串口
                if (_current.outPort.PortName == outDataPorts[port].outPort.PortName)
                {
                    // Example: entry 0 is set to COM3 at 9600 with one data item on, while
                    // cbxPort2 is checked and entry 1 also names COM3; the check returns
                    // PortIsUsed. The == comparison on names is ordinal and case-sensitive.
                    return PortSettingStatus.PortIsUsed;
                }
                port++;
            }

            return PortSettingStatus.Normal;
        }

        /// <summary>
        /// Selects the data_ click.
        /// 数据选择框
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SelectData_Click(object sender, EventArgs e)
        {
            Button _btn = sender as Button;
            if (_btn == null)
                return;
            // Data selection works only when the array holds exactly three entries, one per
            // button.
            if (outDataPorts == null || outDataPorts.Length != 3)
                return;
            if (_btn.Name == btnData1.Name)
            {
                // The entry's current dictionary is handed to DataSelect. Only when the dialog
                // ends with OK is outData replaced by its Items; cancelling leaves outData as it
                // was. The using block disposes the dialog afterwards.
                using (DataSelect _ds = new DataSelect(outDataPorts[0].outData))
                {
                    if (_ds.ShowDialog() == DialogResult.OK)
                    {
                        outDataPorts[0].outData = _ds.Items;
                    }
                }
                return;
            }

            if (_btn.Name == btnData2.Name)
            {
                using (DataSelect _ds = new DataSelect(outDataPorts[1].outData))
                {
                    if (_ds.ShowDialog() == DialogResult.OK)
                    {
                        outDataPorts[1].outData = _ds.Items;
                    }
                }
                return;
            }

            if (_btn.Name == btnData3.Name)
            {
                using (DataSelect _ds = new DataSelect(outDataPorts[2].outData))
                {
                    if (_ds.ShowDialog() == DialogResult.OK)
                    {
                        outDataPorts[2].outData = _ds.Items;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// 确定并保存
        /// 保存配置到设置信息中
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //各端口信息写入OutPorts中
            SaveSettingInfos();
            // The on/off flags were copied just before by SaveSettingInfos, so a ShowDialog caller
            // that gets OK finds every setting in OutDataPorts.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 使设置无效
        /// 退出当前窗体和卸载数据
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only the on/off flags go unsaved here, since name, rate and data choices made in
            // this session are already in outDataPorts. Closing a modal form without setting
            // DialogResult gives the caller Cancel.
            this.Close();
        }

    }
}
