using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace SingleSurvey.Controls
{
    /// <summary>
    /// 数据转发设置页: 列出转发的串口及其格式，可增删；每次改动发出 SerialPortChanged，outPutFormatList 为当前设置
    /// </summary>
    public class OutPutSerialPort : Form
    {
        public event EventHandler SerialPortChanged;

        /// <summary>
        /// This is the caller's own list, edited in place. Only a null argument gets a fresh list
        /// that the caller does not hold.
        /// </summary>
        public List<OutPortFormat> outPutFormatList;

        private readonly ListBox listOutputs = new ListBox();
        private readonly ComboBox comboPort = new ComboBox();
        private readonly ComboBox comboBaudRate = new ComboBox();
        private readonly ComboBox comboFormat = new ComboBox();

        public OutPutSerialPort(List<OutPortFormat> formats)
        {
            outPutFormatList = formats ?? new List<OutPortFormat>();
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new System.Drawing.Size(360, 260);

            listOutputs.SetBounds(8, 8, 344, 180);
            comboPort.SetBounds(8, 196, 100, 21);
            // Ports are listed once, at construction; a port added later is missing until the page
            // is rebuilt. The box still accepts typed names.
            comboPort.Items.AddRange(SerialPort.GetPortNames());
            comboBaudRate.SetBounds(114, 196, 80, 21);
            comboBaudRate.Items.AddRange(new object[] { 4800, 9600, 19200, 38400, 57600, 115200 });
            // This matches the boxed int item by value. The rate stays editable text and is parsed
            // when Add is pressed.
            comboBaudRate.SelectedItem = 9600;
            comboFormat.SetBounds(200, 196, 152, 21);
            // DropDownList keeps SelectedItem one of the enum values. SelectedIndex 0 needs the
            // enum to have at least one member.
            comboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (OutPutFormat format in Enum.GetValues(typeof(OutPutFormat)))
                comboFormat.Items.Add(format);
            comboFormat.SelectedIndex = 0;

            Button buttonAdd = new Button();
            buttonAdd.Text = "添加";
            buttonAdd.SetBounds(196, 226, 75, 23);
            buttonAdd.Click += new EventHandler(buttonAdd_Click);
            Button buttonRemove = new Button();
            buttonRemove.Text = "删除";
            buttonRemove.SetBounds(277, 226, 75, 23);
            buttonRemove.Click += new EventHandler(buttonRemove_Click);

            Controls.AddRange(new Control[] { listOutputs, comboPort, comboBaudRate, comboFormat, buttonAdd, buttonRemove });
            FillList();
        }

        private void FillList()
        {
            listOutputs.Items.Clear();
            foreach (OutPortFormat format in outPutFormatList)
                listOutputs.Items.Add(format.PortName + "  " + format.BaudRate + "  " + format.OutFormat);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            int baudRate;
            // An empty port or a non-numeric rate adds nothing and raises no event. The same port
            // may be added more than once; nothing checks.
            if (string.IsNullOrEmpty(comboPort.Text) || !int.TryParse(comboBaudRate.Text, out baudRate))
                return;
            OutPortFormat format = new OutPortFormat();
            format.PortName = comboPort.Text;
            format.BaudRate = baudRate;
            format.OutFormat = (OutPutFormat)comboFormat.SelectedItem;
            outPutFormatList.Add(format);
            FillList();
            OnSerialPortChanged();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // List rows map one to one onto outPutFormatList, because FillList rebuilds them in
            // list order.
            int index = listOutputs.SelectedIndex;
            if (index < 0)
                return;
            // The port is closed before the entry leaves the list.
            outPutFormatList[index].CloseSerialPort();
            outPutFormatList.RemoveAt(index);
            // Rebuilding the list clears its selection.
            FillList();
            OnSerialPortChanged();
        }

        private void OnSerialPortChanged()
        {
            if (SerialPortChanged != null)
                SerialPortChanged(this, EventArgs.Empty);
        }
    }
}
