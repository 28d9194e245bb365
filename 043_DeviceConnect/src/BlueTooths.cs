/*
 * Drives a Bluetooth module attached to a serial port through text commands: "RESET" to check that
 * it answers, "SYSTEM EXECUTE DISC 15" to discover addresses, "SYSTEM NAME <address>" to read each
 * name, and "CALL <address>" to connect. The buttons start worker threads that write commands and
 * then block on autoEvent. Incoming text is collected in rcvStr by the DataReceived handler, which
 * hands it to the parser picked by the current SearchStatus. When a parser finds a complete reply,
 * it clears the buffer and either releases the waiting thread or updates the UI through Invoke.
 * Found devices are stored as "address,name" lines in DeviceList.txt next to the executable, read
 * when the form loads and written when it closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DeviceConnect.Properties;
using DeviceDriver;

namespace DeviceConnect
{
    /// <summary>
    /// The search and connect threads are both kept in AutoSearchThread, so starting a new
    /// operation or pressing Stop aborts whichever one is still running.
    /// </summary>
    public class BlueTooths:Form
    {
        private SerialPort _port;             //串口
        private List<string> btAddr ;         //蓝牙地址

        private List<BluetoothItems> devices  ;    //蓝牙设备集合
        /// <summary>
        /// Chooses which parser _port_DataReceived uses; in the none state, text is still added to
        /// rcvStr but is never parsed or cleared.
        /// </summary>
        private SearchStatus search;               //搜索状态

        /// <summary>
        /// Replies arrive in fragments across several DataReceived events, so text builds up here
        /// until a parser finds a complete reply and removes it all.
        /// </summary>
        private StringBuilder rcvStr;  //临时存储数据的变量
        private Thread AutoSearchThread;   //搜索/连接线程

        /// <summary>
        /// Each Set releases exactly one WaitOne, which pairs one command sent by a worker thread
        /// with one parsed reply.
        /// </summary>
        private AutoResetEvent autoEvent; //等待设备应答
        /// <summary>
        /// CheckDevice sets it to true before each RESET, and OnCheckData sets it to false when the
        /// module reports a failure.
        /// </summary>
        private bool bAuto;    //  指出设备是否应答正常

        private string listFile;  //  保存蓝牙设备列表的文件

        private string curAdress;  //  当前选中的蓝牙地址

        private bool canOperable;   //指出是否可操作

        private string portName;
        private int baudRate;

        private System.ComponentModel.IContainer components;

        public int BaudRate
        {
            get { return baudRate;}
            set { baudRate = value; }
        }

        public string PortName
        {
            get { return portName; }
            set { portName = value; }
        }

        public string CurrentAdress
        {
            get { return curAdress; }
            // Connect (checkButton1) can be used only while an address is selected.
            set
            {
                curAdress = value;
                checkButton1.Enabled = (curAdress != string.Empty);
            }
        }

        public bool IsOperable
        {
            get { return canOperable; }
            // Stop (checkButton3) is enabled exactly when IsOperable is false, that is, while an
            // operation is running.
            set { canOperable = value;
            checkButton3.Enabled = !canOperable;
            }
        }

        public BlueTooths()
        {
            _port = new SerialPort();
            btAddr = new List<string>();
            devices = new List<BluetoothItems>();
            search = SearchStatus.none;
            rcvStr = new StringBuilder(2048);
            AutoSearchThread = null;
            autoEvent = new AutoResetEvent(false);
            bAuto = true;
            listFile = string.Empty;
            curAdress = string.Empty;
            canOperable = true;
            // Defaults used by InitPort inside this constructor; setting PortName or BaudRate
            // later does not reconfigure the port that is already open.
            portName = "COM4";
            baudRate = 19200;
            components = null;

            InitializeComponent();

            listFile = Application.StartupPath + "\\DeviceList.txt";
            InitPort();

            // IsInitOK opens the port here and turns any exception into false; a caller can then
            // see DialogResult.No.
            if (!IsInitOK())
            {
                DialogResult = DialogResult.No;
                MessageBox.Show(Resources.PortOpenFailed);
            }
        }

        /// <summary>
        /// Fills the list from the saved file, so earlier devices can be connected without a new
        /// search; each item's Tag holds the address and its Text holds the name.
        /// </summary>
        private void BlueTooths_Load(object sender, EventArgs e)
        {
            CurrentAdress = string.Empty;
            IsOperable = true;
            LoadDevices(listFile);

            if (devices.Count <= 0)
            {
                return;
            }
            foreach (var item in devices)
            {
                var keyAdr = new ListViewItem();
                keyAdr.Text = item.Name;
                keyAdr.Tag = item.Adress;
                listView1.Items.Add(keyAdr);
            }
        }

        /// <summary>
        /// Aborts any running worker before closing the port, then saves whatever device list the
        /// last search or load produced.
        /// </summary>
        private void BlueToothMateForm_Closing(object sender, FormClosingEventArgs e)
        {
            search = SearchStatus.none;
            try
            {
                if (AutoSearchThread != null)
                {
                    AutoSearchThread.Abort();
                    AutoSearchThread = null;
                }
            }
            catch { }

            _port.Close();
            _port.Dispose();

            SaveDevices(listFile);
        }

        //搜索蓝牙
        private void checkButton2_Click(object sender, EventArgs e)
        {
            IsOperable = false;
            checkButton1.Enabled = false;
            // Only the view is cleared here; SearchThread replaces the btAddr and devices lists
            // itself.
            listView1.Items.Clear();
            try
            {
                if (AutoSearchThread != null)
                {
                    AutoSearchThread.Abort();
                    AutoSearchThread = null;
                }
            }
            catch { }

            AutoSearchThread = new Thread(new ThreadStart(SearchThread));
            AutoSearchThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            AutoSearchThread.IsBackground = true;
            AutoSearchThread.Start();
        }

        //连接蓝牙
        private void checkButton1_Click(object sender, EventArgs e)
        {
            IsOperable = false;
            checkButton1.Enabled = false;
            try
            {
                if (AutoSearchThread != null)
                {
                    AutoSearchThread.Abort();
                    AutoSearchThread = null;
                }
            }
            catch { }

            AutoSearchThread = new Thread(new ThreadStart(ConnectThread));
            AutoSearchThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture;
            AutoSearchThread.IsBackground = true;
            AutoSearchThread.Start();
        }

        //停止
        private void checkButton3_Click(object sender, EventArgs e)
        {
            try
            {
                if (AutoSearchThread != null)
                {
                    AutoSearchThread.Abort();
                    AutoSearchThread = null;
                    IsOperable = true;
                    ltlConnect.Text = Resources.SearchStopped;
                }
            }
            catch { }
            search = SearchStatus.none;
        }

        //退出模块
        private void checkButton4_Click(object sender, EventArgs e)
        {
            search = SearchStatus.none;
            Close();
        }

        /// <summary>
        /// Fires when an item is picked by the user and also when OnNameData selects a new item; an
        /// empty selection leaves the current address unchanged.
        /// </summary>
        private void MyPairHandler(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                CurrentAdress = listView1.SelectedItems[0].Tag.ToString();
            }
        }

        //串口初始化
        private void InitPort()
        {
            _port.PortName = portName;
            _port.BaudRate = baudRate;
            // InitPort runs only once, from the constructor, so this handler is attached a single
            // time.
            _port.DataReceived += new SerialDataReceivedEventHandler(_port_DataReceived);

            label2.Text = _port.PortName + " " + _port.BaudRate.ToString();
        }

        private bool IsInitOK()
        {
            try
            {
                _port.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        //保存蓝牙设备列表
        private void SaveDevices(string path)
        {
            // With no devices the method returns early, so an existing file is kept rather than
            // overwritten with an empty one.
            if (devices.Count <= 0)
            {
                return;
            }

            // Overwrites the file; Encoding.Default matches the encoding LoadDevices reads with.
            StreamWriter writer = new StreamWriter(path, false, Encoding.Default);
            for (int i = 0; i < devices.Count; i++)
            {
                writer.WriteLine(devices[i].Adress + "," + devices[i].Name);
            }
            writer.Close();
        }

        //读取蓝牙设备列表
        private void LoadDevices(string path)
        {
            if (!File.Exists(path))
            {
                return;
            }

            // Each line is split on commas; the first field is taken as the address and the second
            // as the name.
            devices.Clear();
            StreamReader reader = new StreamReader(path, Encoding.Default);
            string line = reader.ReadLine();
            while (line != null)
            {
                BluetoothItems item = new BluetoothItems();
                string[] parts = line.Split(new char[] { ',' });
                item.Adress = parts[0];
                item.Name = parts[1];
                devices.Add(item);
                line = reader.ReadLine();
            }
            reader.Close();
        }

        //检查蓝牙模块是否应答
        private bool CheckDevice()
        {
            // The state is set before the first RESET is written, so that any reply is sent to
            // OnCheckData.
            search = SearchStatus.restart;
            int iTimes = 7;

            // Up to 7 attempts, each waiting 1000 ms, so an unresponsive module takes about 7
            // seconds to report. An attempt counts as a success if no failure marker arrives
            // within its second.
            for (int i = 0; i < iTimes; i++)
            {
                bAuto = true;
                _port.Write("RESET" + Environment.NewLine);
                Thread.Sleep(1000);
                if (bAuto)
                {
                    return true;
                }
            }

            return false;
        }

        //搜索蓝牙线程
        private void SearchThread()
        {
            ShowStatus(Resources.CheckingDevice);
            if (!CheckDevice())
            {
                ShowStatus(Resources.DeviceNoReply);
                return;
            }

            ShowStatus(Resources.Searching);
            // Fresh lists mean the saved file will hold only the results of this search. curAdress
            // is set through the field, so no button is touched from this worker thread.
            btAddr = new List<string>();
            devices = new List<BluetoothItems>();
            curAdress = string.Empty;
            search = SearchStatus.searching;
            _port.Write("SYSTEM EXECUTE DISC 15" + Environment.NewLine);
            // Waits with no timeout until OnSearchData sees the complete reply; pressing Stop or
            // closing the form aborts the wait.
            autoEvent.WaitOne();

            // For example, with three distinct addresses the status shows the finished text, the
            // found-count text, "3" and the unit text.
            ShowStatus(Resources.BlueSearchFinished + Resources.FoundCount + btAddr.Count.ToString() + Resources.CountUnit);
            Thread.Sleep(1000);

            SearchNames();
            ShowStatus(Resources.BlueSearchFinished);
        }

        //依次查询蓝牙名称
        private void SearchNames()
        {
            if (btAddr.Count <= 0)
            {
                return;
            }

            // Queries the addresses one at a time, sending each next command only after the
            // previous reply has released autoEvent.
            string[] addrs = btAddr.ToArray();
            for (int i = 0; i < addrs.GetLength(0); i++)
            {
                int no = i + 1;
                ShowStatus(Resources.QueryingName + no.ToString() + Resources.CountUnit);
                // Must be set before the command is written, because OnNameData tags the new list
                // item with CurrentAdress.
                curAdress = addrs[i];
                _port.Write("SYSTEM NAME " + curAdress + Environment.NewLine);
                autoEvent.WaitOne();
            }
        }

        //连接蓝牙线程
        private void ConnectThread()
        {
            ShowStatus(Resources.Connecting);
            search = SearchStatus.connecting;
            _port.Write("CALL " + CurrentAdress + Environment.NewLine);
        }

        private void ShowStatus(string txt)
        {
            if (!IsHandleCreated)
            {
                return;
            }
            Invoke(new EventHandler(delegate(object sender, EventArgs args) { ltlConnect.Text = txt; }));
        }

        //监视蓝牙模块发送的消息
        private void _port_DataReceived(object sender,SerialDataReceivedEventArgs e)
        {
            // SerialPort raises this event on a thread-pool thread, so the handlers below touch
            // controls only through Invoke or ShowStatus.
            string newText=_port.ReadExisting();
            rcvStr.Append(newText);

            switch (search)
            {
                case SearchStatus.searchingName:
                    OnNameData(rcvStr.ToString());
                    return;

                case SearchStatus.connecting:
                    OnConnectData(rcvStr.ToString());
                    return;

                case SearchStatus.none:
                    return;

                case SearchStatus.restart:
                    OnCheckData(rcvStr.ToString());
                    return;

                case SearchStatus.searching:
                    OnSearchData(rcvStr.ToString());
                    return;

                default:
                    return;
            }
        }

        private void OnSearchData(string received)
        {
            // The echoed command marks where the reply starts; until both it and REPLY_END are in
            // the buffer, the method waits for more data.
            int iStart = received.IndexOf("SYSTEM EXECUTE DISC 15");
            if (iStart == -1)
            {
                return;
            }

            int iEnd = received.IndexOf("REPLY_END", iStart);
            if (iEnd == -1)
            {
                return;
            }

            // For example, with the echo at index 10 and REPLY_END at 90, the 80 characters from
            // 10 to 89 are scanned. Duplicate matches are added only once.
            string lpszBuff = received.Substring(iStart, iEnd - iStart);
            MatchCollection mc = Regex.Matches(lpszBuff, "ADDRESS_PATTERN", RegexOptions.Compiled);
            if (mc.Count != 0)
            {
                foreach (Match rawMatch in mc)
                {
                    if (!btAddr.Contains(rawMatch.Value))
                    {
                        btAddr.Add(rawMatch.Value);
                    }
                }
            }

            // The buffer is cleared before the state changes and the thread is released, so the
            // first name reply is parsed from an empty buffer.
            rcvStr.Remove(0, rcvStr.Length);
            search = SearchStatus.searchingName;
            autoEvent.Set();
        }

        private void OnNameData(string received)
        {
            int iStart = received.IndexOf("NAME_REPLY");
            if (iStart == -1)
            {
                return;
            }

            // On REPLY_FAIL the waiting loop is released and parsing of this reply stops.
            int iEnd = received.IndexOf("REPLY_FAIL", iStart);
            if (iEnd != -1)
            {
                rcvStr.Remove(0, rcvStr.Length);
                autoEvent.Set();
                return;
            }

            iEnd = received.IndexOf("REPLY_END", iStart);
            if (iEnd == -1)
            {
                return;
            }

            // Only the first match is used, and the raw match text becomes the displayed name
            // unless it contains the unknown-name marker.
            string lpszBuff = received.Substring(iStart, iEnd - iStart);
            Match matchName = Regex.Match(lpszBuff, "NAME_PATTERN", RegexOptions.Compiled);
            if (matchName.Success && IsHandleCreated)
            {
                // Invoke is synchronous, so the item and device entry exist before autoEvent.Set
                // allows the next SYSTEM NAME command. Selecting the item raises MyPairHandler,
                // which sets CurrentAdress through the property and enables Connect.
                Invoke(new EventHandler(delegate(object sender, EventArgs args)
                {
                    ListViewItem keyAdr = new ListViewItem();
                    string name = matchName.Value;
                    if (name.Contains("UNKNOWN_NAME"))
                    {
                        name = Resources.UnknownName;
                    }
                    keyAdr.Text = name;
                    keyAdr.Tag = CurrentAdress;
                    listView1.Items.Add(keyAdr);
                    listView1.Items[listView1.Items.Count - 1].Selected = true;

                    BluetoothItems item = new BluetoothItems();
                    item.Adress = CurrentAdress;
                    item.Name = name;
                    devices.Add(item);
                }));
            }

            rcvStr.Remove(0, rcvStr.Length);
            if (IsHandleCreated)
            {
                // Runs after every name reply, not only after the last one, so IsOperable turns
                // true and Stop is disabled while names are still being queried.
                Invoke(new EventHandler(SelectCurrentDevice));
            }
            autoEvent.Set();
        }

        private void OnConnectData(string received)
        {
            // The CALL echo has to be present before any marker is checked. CONNECT_STATE and
            // REPLY_FAIL only update the status, leaving the buttons unchanged; only CONNECTED
            // restores them.
            int iStart = received.IndexOf("CALL ");
            if (iStart == -1)
            {
                return;
            }

            // Each marker is searched after the echoed CALL; the buffer is cleared on the first
            // two but the method continues with the old received string.
            int iPos = received.IndexOf("CONNECT_STATE", iStart);
            if (iPos != -1)
            {
                ShowStatus(Resources.ConnectState);
                rcvStr.Remove(0, rcvStr.Length);
            }

            iPos = received.IndexOf("REPLY_FAIL", iStart);
            if (iPos != -1)
            {
                ShowStatus(Resources.ConnectFailed);
                rcvStr.Remove(0, rcvStr.Length);
            }

            iPos = received.IndexOf("CONNECTED", iStart);
            if (iPos == -1)
            {
                return;
            }

            // The connect thread ended right after writing CALL, so this handler is what completes
            // the connection and re-enables the buttons through ConnectFinished.
            ShowStatus(Resources.ConnectOK);
            rcvStr.Remove(0, rcvStr.Length);
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(ConnectFinished));
            }
        }

        /// <summary>
        /// Only an explicit CHECK_FAIL after the RESET echo marks an attempt as failed; otherwise
        /// bAuto stays true.
        /// </summary>
        private void OnCheckData(string received)
        {
            int iCmd = received.IndexOf("RESET");
            if (iCmd == -1)
            {
                return;
            }

            int iFail = received.IndexOf("CHECK_FAIL", iCmd);
            if (iFail == -1)
            {
                return;
            }

            rcvStr.Remove(0, rcvStr.Length);
            bAuto = false;
        }

        /// <summary>
        /// Reads the address from the item OnNameData just selected, then ends the busy state.
        /// </summary>
        private void SelectCurrentDevice(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
            {
                CurrentAdress = listView1.SelectedItems[0].Tag.ToString();
            }
            IsOperable = true;
        }

        private void ConnectFinished(object sender, EventArgs e)
        {
            checkButton1.Enabled = true;
            IsOperable = true;
        }

        /// <summary>
        /// The serial port is closed and disposed in the closing handler, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and text come from the form's resources; the handlers wired here are the button
        /// clicks, list selection, Load and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlueTooths));
            this.checkButton4 = new System.Windows.Forms.Button();
            this.checkButton3 = new System.Windows.Forms.Button();
            this.checkButton1 = new System.Windows.Forms.Button();
            this.checkButton2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.ltlConnect = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkButton4
            // 
            resources.ApplyResources(this.checkButton4, "checkButton4");
            this.checkButton4.Name = "checkButton4";
            this.checkButton4.UseVisualStyleBackColor = true;
            this.checkButton4.Click += new System.EventHandler(this.checkButton4_Click);
            // 
            // checkButton3
            // 
            resources.ApplyResources(this.checkButton3, "checkButton3");
            this.checkButton3.Name = "checkButton3";
            this.checkButton3.UseVisualStyleBackColor = true;
            this.checkButton3.Click += new System.EventHandler(this.checkButton3_Click);
            // 
            // checkButton1
            // 
            resources.ApplyResources(this.checkButton1, "checkButton1");
            this.checkButton1.Name = "checkButton1";
            this.checkButton1.UseVisualStyleBackColor = true;
            this.checkButton1.Click += new System.EventHandler(this.checkButton1_Click);
            // 
            // checkButton2
            // 
            resources.ApplyResources(this.checkButton2, "checkButton2");
            this.checkButton2.Name = "checkButton2";
            this.checkButton2.UseVisualStyleBackColor = true;
            this.checkButton2.Click += new System.EventHandler(this.checkButton2_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.List;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.MyPairHandler);
            // 
            // ltlConnect
            // 
            resources.ApplyResources(this.ltlConnect, "ltlConnect");
            this.ltlConnect.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.ltlConnect.Name = "ltlConnect";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // BlueTooths
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ltlConnect);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.checkButton4);
            this.Controls.Add(this.checkButton3);
            this.Controls.Add(this.checkButton1);
            this.Controls.Add(this.checkButton2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BlueTooths";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BlueToothMateForm_Closing);
            this.Load += new System.EventHandler(this.BlueTooths_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// checkButton1 connects, checkButton2 searches, checkButton3 stops, and checkButton4
        /// closes the form; ltlConnect shows status text and label2 shows the port name and baud
        /// rate.
        /// </summary>
        private Button checkButton1;
        private Button checkButton2;
        private Button checkButton3;
        private Button checkButton4;
        private Label label1;
        private ListView listView1;
        private Label ltlConnect;
        private Label label2;
    }
}
