using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using solteRioDriver;
using solteRioDriver.Controls;
using solteRioDriver.DeviceDataStruct;

namespace solteRio.Connect
{
    /// <summary>
    /// 水位计设备连接页（WFH-2A）：选择串口与波特率，连接后显示收到的水位。
    /// </summary>
    public class WaterLevelForm : Form
    {
        private QuadatiaWaterLevel levelDevice;
        /// <summary>
        /// 已连接的水位计
        /// </summary>
        public QuadatiaWaterLevel LevelDevice
        {
            get { return levelDevice; }
        }

        /// <summary>
        /// 设备设置
        /// </summary>
        private static LevelDevice levelSetting = new LevelDevice();

        private ComboBox cbPortName = new ComboBox { Location = new Point(90, 20), Size = new Size(120, 20), DropDownStyle = ComboBoxStyle.DropDownList };
        private ComboBox cbBaudRate = new ComboBox { Location = new Point(90, 50), Size = new Size(120, 20), DropDownStyle = ComboBoxStyle.DropDownList };
        private TextBox txbLevel = new TextBox { Location = new Point(90, 80), Size = new Size(120, 20), ReadOnly = true, BackColor = SystemColors.Window };
        private Button btnStartTest = new Button { Location = new Point(230, 18), Size = new Size(75, 23), BackColor = SystemColors.ButtonHighlight };
        private PictureBox picStatus = new PictureBox { Location = new Point(230, 50), Size = new Size(24, 24), SizeMode = PictureBoxSizeMode.Zoom };

        public WaterLevelForm(QuadatiaWaterLevel device)
        {
            levelDevice = device;
            BackColor = SystemColors.Window;
            ClientSize = new Size(420, 140);
            Controls.Add(new Label { Text = "COM", Location = new Point(20, 23), AutoSize = true });
            Controls.Add(new Label { Text = "BaudRate", Location = new Point(20, 53), AutoSize = true });
            Controls.Add(new Label { Text = "Level(m)", Location = new Point(20, 83), AutoSize = true });
            Controls.AddRange(new Control[] { cbPortName, cbBaudRate, txbLevel, btnStartTest, picStatus });
            // Item 0 is the close-port entry and stands for "no port"; a real port is at index 1
            // or later.
            cbPortName.Items.Add(Properties.Resources.StringClosePort);
            cbPortName.Items.AddRange(SerialPort.GetPortNames());
            cbBaudRate.Items.AddRange(new object[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 });
            // A saved port that is missing from the list falls back to item 0, the no-port entry.
            cbPortName.SelectedItem = cbPortName.Items.Contains(levelSetting.PortName) ? levelSetting.PortName : cbPortName.Items[0];
            cbBaudRate.SelectedItem = levelSetting.BaudRate;
            // These handlers are attached after the initial selection, so showing the saved values
            // does not write them back.
            cbPortName.SelectedIndexChanged += (s, e) => levelSetting.PortName = cbPortName.SelectedIndex <= 0 ? "" : (string)cbPortName.SelectedItem;
            // The items are boxed ints, so the unboxing cast holds.
            cbBaudRate.SelectedIndexChanged += (s, e) => levelSetting.BaudRate = (int)cbBaudRate.SelectedItem;
            btnStartTest.Click += btnStartTest_Click;
            // The device can outlive this form, so the handler is removed to stop it reaching a
            // closed form.
            FormClosing += (s, e) => { if (levelDevice != null) levelDevice.DataAnalyzer.Msg.GetNewData -= LevelDevice_GetNewData; };
            ShowState();
            if (levelDevice != null) levelDevice.DataAnalyzer.Msg.GetNewData += LevelDevice_GetNewData;
        }

        /// <summary>
        /// 连接或断开水位计
        /// </summary>
        private void btnStartTest_Click(object sender, EventArgs e)
        {
            if (levelDevice == null || !levelDevice.Comm.IsOpen)
            {
                // An empty name means the close-port entry is selected.
                if (levelSetting.PortName == "")
                {
                    MessageBox.Show(Properties.Resources.strNoPortName, Properties.Resources.strTips);
                    return;
                }
                levelDevice = HDeviceManager.OpenQuadatiaWaterLevel(levelSetting);
                levelDevice.DataAnalyzer.Msg.GetNewData += LevelDevice_GetNewData;
            }
            else
            {
                // The handler is removed before closing so that a later open does not add it a
                // second time.
                levelDevice.DataAnalyzer.Msg.GetNewData -= LevelDevice_GetNewData;
                levelDevice.Close();
                txbLevel.Text = "";
            }
            ShowState();
        }

        private void ShowState()
        {
            bool open = levelDevice != null && levelDevice.Comm.IsOpen;
            btnStartTest.Text = open ? Properties.Resources.strBreak : Properties.Resources.strConnect;
            picStatus.Image = open ? Properties.Resources.Normal : Properties.Resources.InValid;
            cbPortName.Enabled = cbBaudRate.Enabled = !open;
        }

        /// <summary>
        /// 显示收到的水位
        /// </summary>
        private void LevelDevice_GetNewData(WaterLevelInfo m)
        {
            // The value is formatted before marshalling, for example 1.236 becomes "1.24".
            string levelText = m.LevelData.ToString("0.00");
            // BeginInvoke needs a window handle and does not block the caller; data arriving
            // before the handle exists is ignored.
            if (IsHandleCreated)
                BeginInvoke(new Action(() => txbLevel.Text = levelText));
        }
    }
}
