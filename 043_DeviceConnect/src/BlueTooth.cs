/*
 * Drives a Bluetooth module on a serial port from a Windows form. It reads the port name and baud
 * rate from btport.txt, loads known devices from btdevice.txt into a list box, and writes text
 * commands such as "bt device", "bt remote" and "bt conn" to the port. Button handlers set the
 * warn_error state and send a command. The DataReceived handler, which runs off the UI thread,
 * gathers replies in sb and moves the state on when it finds an echoed command and its reply
 * markers, reaching the UI through Invoke. Status text is staged in file_name and shown by a
 * short-lived thread that calls ShowStatus, which needs the setTextCallback created in the first
 * timer tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace DeviceConnect
{
    public partial class BlueTooth : System.Windows.Forms.Form
    {
        /// <summary>
        /// Delegate type used to hand a status string to the UI thread through lbl_info.Invoke; its
        /// single instance is built in XbtmrUpdate1_Tick.
        /// </summary>
        private delegate void SetTextCallback(string s);

        /// <summary>
        /// Addresses from the latest scan that are in neither DeviceList nor this list; index 0 is
        /// the address currently being named, and DeviceAdder removes it once it is named.
        /// </summary>
        private List<string> aList;
        /// <summary>
        /// Known devices, kept in the same order as listBox2.Items so that SelectedIndex picks the
        /// device directly; loaded from and saved to btdevice.txt.
        /// </summary>
        private List<BluetoothItem> DeviceList;
        /// <summary>
        /// Raw serial text gathered across DataReceived calls until a whole reply is present; it is
        /// cleared or trimmed after each handled step so old echoes are not matched again.
        /// </summary>
        private StringBuilder sb;

        private BluetoothItem item;
        /// <summary>
        /// Pending status text: callers assign it and then start a ShowStatus thread, which copies
        /// it into lbl_info.
        /// </summary>
        private string file_name;
        /// <summary>
        /// Protocol state read by DataReceived: ok and connected ignore incoming data, inquiry
        /// waits for the scan reply, remote_name for a name reply and wait_connect for a join
        /// reply.
        /// </summary>
        private warn warn_error;
        /// <summary>
        /// Counts "BT REMOTE OK" replies seen while waiting for a join; the ninth one abandons the
        /// connect attempt.
        /// </summary>
        private int check_count;
        private Thread workThread;
        private SetTextCallback setTextCallback;

        public string ComName
        {
            get { return com_name; }
        }
        private string filter;
        /// <summary>
        /// TickCount taken when "bt device" is sent; it starts the 30000 ms scan timeout.
        /// </summary>
        private int last_bt_command;
        /// <summary>
        /// TickCount mark with two uses: the start of the drain loops and the last per-second scan
        /// progress update.
        /// </summary>
        private int last_conn_test;
        /// <summary>
        /// Number of one-second progress steps during a scan, shown by ShowScanProgress.
        /// </summary>
        private int query_count;
        /// <summary>
        /// Number of new addresses when naming began; with aList.Count it gives the position shown
        /// in the naming progress text.
        /// </summary>
        private int found_count;
        private string com_name;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.Label lbl_port;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label lbl_info;
        private System.IO.Ports.SerialPort mSerialPort1;
        private System.Windows.Forms.Timer XtmrQuery;
        private System.Windows.Forms.Timer XbtmrUpdate1;

        // Initialize the form.
        public BlueTooth()
        {
            aList = new List<string>();
            DeviceList = new List<BluetoothItem>();
            sb = new StringBuilder(2048);
            filter = string.Empty;
            warn_error = warn.ok;
            check_count = 0;
            workThread = null;
            file_name = "";
            last_bt_command = 0;
            last_conn_test = 0;
            query_count = 0;
            found_count = 0;
            com_name = "Com1";
            components = null;
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Reads the port settings, sets up the port without opening it, fills listBox2 in
        /// DeviceList order and starts XbtmrUpdate1, whose first tick opens the port.
        /// </summary>
        private void BlueTooth_Load(object sender, EventArgs e)
        {
            lbl_info.Text = "";
            // Default speed, kept when btport.txt exists but has no line with two fields.
            int speed = 19200;
            ReadDeviceList(System.Windows.Forms.Application.StartupPath + @"\btport.txt", ref com_name, ref speed);
            mSerialPort1.PortName = com_name;
            mSerialPort1.BaudRate = speed;
            lbl_port.Text = DeviceConnect.Properties.Resources.JKywUK4imM() + "COM : " + com_name + ", " + speed.ToString();
            LoadDeviceScan(System.Windows.Forms.Application.StartupPath + @"\btdevice.txt", DeviceList);

            for (int i = 0; i < DeviceList.Count; i++)
            {
                listBox2.Items.Add(DeviceList[i].Alias);
            }

            // With no saved devices there is nothing to connect to, so the connect button starts
            // disabled.
            if (DeviceList.Count <= 0)
                button2.Enabled = false;

            XbtmrUpdate1.Start();
        }

        // Start a new device scan.
        private void button1_Click(object sender, EventArgs e)
        {
            listBox2.Items.Clear();
            DeviceList.Clear();
            sb.Remove(0, sb.Length);
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            button1.Enabled = false;
            button2.Enabled = false;
            button4.Enabled = false;

            // Drops any current link, then for one second pumps UI messages and throws away
            // whatever the module sends, so that reply never reaches sb.
            mSerialPort1.Write("bt disconnect" + Environment.NewLine);
            last_conn_test = System.Environment.TickCount;
            do
            {
                System.Windows.Forms.Application.DoEvents();
                if (mSerialPort1.BytesToRead >= 1)
                    mSerialPort1.ReadExisting();
            }
            while (Math.Abs(System.Environment.TickCount - last_conn_test) <= 1000);

            // The state is set to inquiry before the command is written, so DataReceived collects
            // the reply from the start.
            aList.Clear();
            warn_error = warn.inquiry;
            mSerialPort1.Write("bt device" + Environment.NewLine);
            // Both marks start now: last_bt_command for the 30 s timeout and last_conn_test for
            // the per-second progress.
            last_bt_command = System.Environment.TickCount;
            last_conn_test = System.Environment.TickCount;
            query_count = 0;
            file_name = DeviceConnect.Properties.Resources.vVHoW1W3Tm();
            workThread = new Thread(new ThreadStart(ShowStatus));
            workThread.Start();
            button4.Enabled = true;
        }

        /// <summary>
        /// Runs on a worker thread and passes the current file_name to SetText on the UI thread
        /// through lbl_info.Invoke.
        /// </summary>
        private void ShowStatus()
        {
            lbl_info.Invoke(setTextCallback, new object[] { file_name });
        }

        // Connect to the selected device.
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns without acting when there is no selected device.
                if (listBox2.Items.Count == 0 || listBox2.SelectedIndex == -1)
                    return;

                // Same one-second disconnect-and-drain step as a scan, so stale replies are gone
                // before "bt conn" is sent.
                mSerialPort1.Write("bt disconnect" + Environment.NewLine);
                last_conn_test = System.Environment.TickCount;
                do
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (mSerialPort1.BytesToRead >= 1)
                        mSerialPort1.ReadExisting();
                }
                while (Math.Abs(System.Environment.TickCount - last_conn_test) <= 1000);

                // listBox2 and DeviceList share indices, so the selection maps directly to a
                // device.
                item = DeviceList[listBox2.SelectedIndex];
                for (int i = 0; i < DeviceList.Count; i++)
                {
                    DeviceList[i].IsConnectedNow = false;
                }

                // Cuts the last 5 characters from any entry that contains "(" + yeMA7B1vYC() + ")"
                // after its first character, undoing the suffix OnConnected adds.
                int ix = -1;
                string st = "";
                for (int i = 0; i < listBox2.Items.Count; i++)
                {
                    ix = listBox2.Items[i].ToString().IndexOf("(" + DeviceConnect.Properties.Resources.yeMA7B1vYC() + ")");
                    st = listBox2.Items[i].ToString();
                    if (ix >= 1)
                        listBox2.Items[i] = st.Substring(0, st.Length - 5);
                }

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                button1.Enabled = false;
                button2.Enabled = false;
                button4.Enabled = true;
                aList.Clear();
                // The state is switched before "bt conn" is written, so the echoed "bt conn
                // <address>" is recognised by DataReceived.
                warn_error = warn.wait_connect;
                sb.Remove(0, sb.Length);
                check_count = 0;
                file_name = DeviceConnect.Properties.Resources.OE2APqnJ03();
                workThread = new Thread(new ThreadStart(ShowStatus));
                workThread.Start();
                mSerialPort1.Write("bt conn " + item.Address + Environment.NewLine);
                XtmrQuery.Start();
            }
            catch (System.Exception ex)
            {
                // Any exception in this handler is reported by showing its stack trace.
                System.Windows.Forms.MessageBox.Show(ex.StackTrace);
            }
        }

        // Stop the running scan or connection.
        private void button4_Click(object sender, EventArgs e)
        {
            // An empty file_name makes ShowStatus clear lbl_info.
            file_name = "";
            workThread = new Thread(new ThreadStart(ShowStatus));
            workThread.IsBackground = true;
            workThread.Start();
            // Returning to ok makes DataReceived ignore further replies and ends the wait loop in
            // the remote_name branch.
            warn_error = warn.ok;
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            button2.Enabled = listBox2.SelectedIndex != -1;
            button1.Enabled = true;
            button4.Enabled = false;
            FlashScanButton();
        }

        /// <summary>
        /// Blinks button1 green three times on the calling thread; Update forces the green paint
        /// because the sleeps keep the message loop from running.
        /// </summary>
        private void FlashScanButton()
        {
            Color color = button1.BackColor;
            for (int i = 0; i < 3; i++)
            {
                button1.BackColor = Color.LightGreen;
                button1.Update();
                Thread.Sleep(10);
                button1.BackColor = color;
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Resets the state, runs the stop logic, then closes the port and the form; FormClosing
        /// then saves DeviceList.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            warn_error = warn.ok;
            button4_Click(new object(), new EventArgs());
            mSerialPort1.Close();
            Close();
        }

        /// <summary>
        /// If the file is missing, the port is Com1 at 19200. Otherwise each line with at least two
        /// comma fields overwrites both values, so the last such line wins: "COM3,9600" gives COM3
        /// and 9600. int.Parse throws on a speed that is not a number.
        /// </summary>
        static void ReadDeviceList(string file_path, ref string port_name, ref int speed)
        {
            if (!File.Exists(file_path))
            {
                port_name = "Com1";
                speed = 19200;
                return;
            }

            StreamReader reader1 = new StreamReader(file_path, Encoding.Default);
            string line_string1 = reader1.ReadLine();
            while (line_string1 != null)
            {
                string[] split1 = line_string1.Split(',');
                if (split1.Length >= 2)
                {
                    port_name = split1[0];
                    speed = int.Parse(split1[1]);
                }
                line_string1 = reader1.ReadLine();
            }
            reader1.Close();
        }

        /// <summary>
        /// Saves the device list, including which device is connected, before the form goes away.
        /// </summary>
        private void Form2_FormClosing(object sender, FormClosingEventArgs e)
        {
            string filePath = System.Windows.Forms.Application.StartupPath + @"\btdevice.txt";
            WriteDeviceList(filePath, DeviceList);
            mSerialPort1.Close();
        }

        // Save the list of known devices to file
        static void WriteDeviceList(string file_path, List<BluetoothItem> device_list)
        {
            // An empty list leaves any existing file as it is rather than emptying it.
            if (device_list.Count <= 0)
            {
                return;
            }

            StreamWriter writer1 = new StreamWriter(file_path, false, Encoding.Default);
            for (int i = 0; i < device_list.Count; i++)
            {
                // Each line holds address,alias, and the connected device gets a trailing ",1";
                // LoadDeviceScan reads that third field back as the connected flag.
                if (device_list[i].IsConnectedNow)
                    writer1.WriteLine(device_list[i].Address + "," + device_list[i].Alias + ",1");
                else
                    writer1.WriteLine(device_list[i].Address + "," + device_list[i].Alias);

            }
            writer1.Close();
        }

        /// <summary>
        /// Rebuilds device_list from btdevice.txt. A line with exactly three fields (address, alias
        /// and 1) is marked connected, and every line needs at least two fields or split1[1]
        /// throws.
        /// </summary>
        static void LoadDeviceScan(string file_path, List<BluetoothItem> device_list)
        {
            if (!File.Exists(file_path))
                return;

            device_list.Clear();
            StreamReader reader1 = new StreamReader(file_path, Encoding.Default);
            string line_string1 = reader1.ReadLine();
            while (line_string1 != null)
            {
                BluetoothItem item = new BluetoothItem();
                string[] split1 = line_string1.Split(',');
                item.Address = split1[0];
                item.Alias = split1[1];
                if (split1.Length == 3)
                    item.IsConnectedNow = true;
                device_list.Add(item);
                line_string1 = reader1.ReadLine();

            }
            reader1.Close();
        }

        /// <summary>
        /// Enables connect only in the ok or connected state with a valid selection, and not while
        /// the selected entry contains yeMA7B1vYC() after its first character.
        /// </summary>
        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((warn_error == warn.ok || warn_error == warn.connected)
                && listBox2.SelectedIndex >= 0
                && listBox2.SelectedIndex <= listBox2.Items.Count - 1)
            {
                if (warn_error == warn.connected
                    && listBox2.Items[listBox2.SelectedIndex].ToString().IndexOf(DeviceConnect.Properties.Resources.yeMA7B1vYC()) >= 1)
                    button2.Enabled = false;
                else
                    button2.Enabled = true;
            }
            else
                button2.Enabled = false;
        }

        /// <summary>
        /// Runs once: the timer stops itself at once, so the 10 ms interval only delays this setup
        /// until after the form loads.
        /// </summary>
        private void XbtmrUpdate1_Tick(object sender, EventArgs e)
        {
            XbtmrUpdate1.Stop();
            if (mSerialPort1.IsOpen)
                return;

            try
            {
                mSerialPort1.Open();
            }
            catch
            {
                // If the port cannot be opened, all action buttons are disabled and setup stops
                // here.
                System.Windows.Forms.MessageBox.Show(DeviceConnect.Properties.Resources.nOIhpeh2w3());
                button1.Enabled = false;
                button2.Enabled = false;
                button4.Enabled = false;
                return;
            }

            // Polls for about 105 ms for any line the module sends on its own; non-blank text
            // takes the connected branch below.
            int start_time = System.Environment.TickCount;
            string st = "";
            while (true)
            {
                if (mSerialPort1.BytesToRead >= 1)
                    st = st + mSerialPort1.ReadLine();
                if (st.Trim().Length >= 1 || Math.Abs(System.Environment.TickCount - start_time) > 105)
                    break;
            }

            if (st.Trim().Length >= 1)
            {
                // Restores the connected display: selects the first device flagged in btdevice.txt
                // and appends yeMA7B1vYC() to its entry.
                for (int i = 0; i < DeviceList.Count; i++)
                {
                    if (DeviceList[i].IsConnectedNow)
                    {
                        listBox2.SelectedIndex = i;
                        listBox2.Items[i] = listBox2.Items[i] + DeviceConnect.Properties.Resources.yeMA7B1vYC();
                        button2.Enabled = false;
                        break;
                    }
                }
                lbl_info.Text = DeviceConnect.Properties.Resources.NsHwIVNHce();
                warn_error = warn.connected;
            }
            else
            {
                // With nothing received, sends "bt parameter" and throws away replies for 60 ms.
                mSerialPort1.Write("bt parameter" + Environment.NewLine);
                last_conn_test = System.Environment.TickCount;
                do
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (mSerialPort1.BytesToRead >= 1)
                        mSerialPort1.ReadExisting();
                }
                while (Math.Abs(System.Environment.TickCount - last_conn_test) <= 60);
            }

            // Reopens the port with DataReceived attached; removing the handler before adding it
            // keeps a single subscription.
            mSerialPort1.Close();
            mSerialPort1.DataReceived -= new SerialDataReceivedEventHandler(mSerialPort1_DataReceived);
            mSerialPort1.DataReceived += new SerialDataReceivedEventHandler(mSerialPort1_DataReceived);
            mSerialPort1.Open();
            // setTextCallback is created only here, so ShowStatus can display text only after this
            // first tick.
            setTextCallback = new SetTextCallback(SetText);

            // When the connected text was not set, the status depends on whether any devices are
            // known.
            if (lbl_info.Text != DeviceConnect.Properties.Resources.NsHwIVNHce())
            {
                if (DeviceList.Count >= 1)
                    file_name = DeviceConnect.Properties.Resources.g5Oh2tJ4nL();
                else
                    file_name = DeviceConnect.Properties.Resources.gxFhOv2ZZn();
            }

            workThread = new Thread(new ThreadStart(ShowStatus));
            workThread.Start();
            button1.Enabled = true;
        }

        private void SetText(string text)
        {
            lbl_info.Text = text;
        }

        /// <summary>
        /// Runs on a serial-port thread whenever at least 2 bytes arrive (ReceivedBytesThreshold).
        /// It appends all waiting text to sb and, depending on warn_error, looks for the echoed
        /// command and its reply; UI changes go through Invoke.
        /// </summary>
        private void mSerialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // A new adder for each call carries the parsed alias to AddDevice on the UI thread.
            DeviceAdder adder = new DeviceAdder();
            adder.Owner = this;

            // In the ok and connected states the data is left unread in the port buffer.
            if (warn_error == warn.ok)
                return;
            if (warn_error == warn.connected)
                return;

            int start = 0;
            int end = 0;
            sb.Append(mSerialPort1.ReadExisting());
            string st = sb.ToString();
            adder.Alias = string.Empty;

            switch (warn_error)
            {
                case warn.wait_connect:
                    // Nothing is parsed until sb holds the echo of the connect command for the
                    // selected address.
                    start = st.IndexOf("bt conn " + item.Address);
                    if (start == -1)
                        return;

                    end = st.IndexOf("BT DEV JOIN OK", start);

                    // "init fail" ends the attempt: the state returns to ok, the buttons are reset
                    // and a failure status is shown.
                    if (st.IndexOf("init fail") >= 0)
                    {
                        try { Invoke(new EventHandler(OnConnectFailed)); }
                        catch { }
                        warn_error = warn.ok;
                        Invoke(new EventHandler(ShowConnectFailed));
                        workThread = new Thread(new ThreadStart(ShowStatus));
                        workThread.Start();
                        return;
                    }

                    // The unbonded-device message ends the attempt the same way, with its own
                    // status text.
                    if (st.IndexOf("You have not bonded with the Device!") >= 0)
                    {
                        try { Invoke(new EventHandler(OnConnectRejected)); }
                        catch { }
                        warn_error = warn.ok;
                        Invoke(new EventHandler(ShowConnectRejected));
                        workThread = new Thread(new ThreadStart(ShowStatus));
                        workThread.Start();
                        return;
                    }

                    // With no join yet, each "BT REMOTE OK" is counted, sb is trimmed and the
                    // connect command is sent again; the ninth gives up, so there are at most 8
                    // retries.
                    if (end == -1)
                    {
                        end = st.IndexOf("BT REMOTE OK", start);
                        if (end == -1)
                            return;

                        sb.Remove(0, end + 10);
                        check_count++;
                        if (check_count > 8)
                        {
                            System.Windows.Forms.Cursor.Current = Cursors.Default;
                            try { Invoke(new EventHandler(OnConnectGiveUp)); }
                            catch { }
                            warn_error = warn.ok;
                            return;
                        }

                        mSerialPort1.Write("bt conn " + item.Address + Environment.NewLine);
                        return;
                    }

                    // Join seen: the counter is reset and OnConnected marks the selected device.
                    check_count = 0;
                    try { Invoke(new EventHandler(OnConnected)); }
                    catch { }
                    return;

                case warn.inquiry:
                    // About once per second while data arrives, query_count goes up and a progress
                    // status is shown.
                    if (Math.Abs(System.Environment.TickCount - last_conn_test) >= 1000)
                    {
                        last_conn_test = System.Environment.TickCount;
                        query_count++;
                        Invoke(new EventHandler(ShowScanProgress));
                        workThread = new Thread(new ThreadStart(ShowStatus));
                        workThread.Start();
                    }

                    // With no echo yet, a timeout status is shown once 30 s have passed since the
                    // command, but the state stays inquiry.
                    start = st.IndexOf("bt device");
                    if (start == -1)
                    {
                        if (Math.Abs(System.Environment.TickCount - last_bt_command) >= 30000)
                        {
                            Invoke(new EventHandler(ShowScanTimeout));
                            workThread = new Thread(new ThreadStart(ShowStatus));
                            workThread.Start();
                        }
                        return;
                    }

                    // Waits for the end of the echoed line; addresses are taken only from that one
                    // line.
                    end = st.IndexOf("\r\n", start);
                    if (end == -1)
                        return;

                    string line = st.Substring(start, end - start);
                    // Each run of 12 hex digits counts as an address; for example "bt device
                    // 0123456789AB" gives one match.
                    MatchCollection matches = Regex.Matches(line, @"[a-fA-F\d]{12}", RegexOptions.Compiled);
                    if (matches.Count == 0)
                    {
                        warn_error = warn.ok;
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        try { Invoke(new EventHandler(OnScanEmpty)); }
                        catch { }
                        return;
                    }

                    // Only addresses missing from both DeviceList and aList are queued, so repeats
                    // and known devices are skipped.
                    foreach (Match match in matches)
                    {
                        if (!DeviceExists(match.Value) && !aList.Contains(match.Value))
                            aList.Add(match.Value);
                    }
                    sb.Remove(0, sb.Length);

                    if (aList.Count == 0)
                    {
                        warn_error = warn.ok;
                        try { Invoke(new EventHandler(OnNoNewDevice)); }
                        catch { }
                        return;
                    }

                    // Naming starts with the first queued address; each later reply handler sends
                    // the next "bt remote".
                    warn_error = warn.remote_name;
                    found_count = aList.Count;
                    Invoke(new EventHandler(ShowDevicesFound));
                    workThread = new Thread(new ThreadStart(ShowStatus));
                    workThread.Start();
                    try { Invoke(new EventHandler(EnableStopButton)); }
                    catch { }
                    mSerialPort1.Write("bt remote " + aList[0] + Environment.NewLine);
                    return;

                case warn.remote_name:
                    // Waits for the echo for the address at the head of aList.
                    start = st.IndexOf("bt remote " + aList[0]);
                    if (start == -1)
                        return;

                    // Spins for up to 7 s looking for a line end, and leaves early if stopping
                    // sets the state to ok.
                    int wait_start = System.Environment.TickCount;
                    end = st.IndexOf("\r\n", start);
                    while (end < 1 && Math.Abs(System.Environment.TickCount - wait_start) < 7000)
                    {
                        if (warn_error == warn.ok)
                            return;
                        end = st.IndexOf("\r\n", start);
                    }

                    // With no line end but a "BT REMOTE OK", this address is dropped without a
                    // name and the next one is asked; if it was the last, naming ends.
                    if (end == -1)
                    {
                        end = st.IndexOf("BT REMOTE OK", start);
                        if (end < 0)
                            return;

                        sb.Remove(0, end + 10);
                        if (aList.Count > 1)
                        {
                            aList.RemoveAt(0);
                            mSerialPort1.Write("bt remote " + aList[0] + Environment.NewLine);
                            return;
                        }

                        warn_error = warn.ok;
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        try { Invoke(new EventHandler(OnNamingFinished)); }
                        catch { }
                        return;
                    }

                    // The alias is the last non-space run on the reply line, so "bt remote
                    // 0123456789AB MyPhone" gives MyPhone; "Unknown" is used only when the line
                    // ends in whitespace.
                    adder.Alias = st.Substring(start, end - start);
                    Match name_match = Regex.Match(adder.Alias, @"\S+$", RegexOptions.Compiled);
                    if (name_match.Success)
                        adder.Alias = name_match.Value;
                    else
                        adder.Alias = "Unknown";
                    sb.Remove(0, sb.Length);

                    // On the UI thread, AddDevice appends to DeviceList and listBox2 together,
                    // keeping their indices matched, and removes the head of aList.
                    try { Invoke(new EventHandler(adder.AddDevice)); }
                    catch { }

                    // An empty queue after the removal means every new address has been named.
                    if (aList.Count == 0)
                    {
                        try { Invoke(new EventHandler(OnNamingComplete)); }
                        catch { }
                        warn_error = warn.ok;
                        System.Windows.Forms.Cursor.Current = Cursors.Default;
                        return;
                    }

                    Invoke(new EventHandler(ShowNamingProgress));
                    workThread = new Thread(new ThreadStart(ShowStatus));
                    workThread.Start();
                    mSerialPort1.Write("bt remote " + aList[0] + Environment.NewLine);
                    return;

                default:
                    return;
            }
        }

        /// <summary>
        /// Linear search comparing exact, case-sensitive address strings.
        /// </summary>
        private bool DeviceExists(string address)
        {
            foreach (BluetoothItem device in DeviceList)
            {
                if (device.Address == address)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Status text is BlYod6AH01() followed by the seconds counted so far.
        /// </summary>
        private void ShowScanProgress(object sender, EventArgs e)
        {
            file_name = DeviceConnect.Properties.Resources.BlYod6AH01() + query_count.ToString();
        }

        private void ShowScanTimeout(object sender, EventArgs e)
        {
            file_name = DeviceConnect.Properties.Resources.RPEot11DlW();
        }

        /// <summary>
        /// The scan reply held no addresses, so the scan controls are reset.
        /// </summary>
        private void OnScanEmpty(object sender, EventArgs e)
        {
            button2.Enabled = false;
            button1.Enabled = true;
            button4.Enabled = false;
            FlashScanButton();
        }

        /// <summary>
        /// Every address found was already known or repeated, so no naming step follows.
        /// </summary>
        private void OnNoNewDevice(object sender, EventArgs e)
        {
            button2.Enabled = false;
            button1.Enabled = true;
            button4.Enabled = false;
            FlashScanButton();
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        private void ShowDevicesFound(object sender, EventArgs e)
        {
            file_name = DeviceConnect.Properties.Resources.q26AOUrWHu() + found_count.ToString() + DeviceConnect.Properties.Resources.BFfoJIYGbF();
        }

        private void EnableStopButton(object sender, EventArgs e)
        {
            button4.Enabled = true;
        }

        /// <summary>
        /// Runs when the last queued address got only "BT REMOTE OK"; re-enables the controls and
        /// shows the done status.
        /// </summary>
        private void OnNamingFinished(object sender, EventArgs e)
        {
            button2.Enabled = listBox2.SelectedIndex != -1;
            button1.Enabled = true;
            button4.Enabled = false;
            FlashScanButton();
            Invoke(new EventHandler(ShowNamingDone));
            workThread = new Thread(new ThreadStart(ShowStatus));
            workThread.Start();
        }

        private void ShowNamingDone(object sender, EventArgs e)
        {
            file_name = DeviceConnect.Properties.Resources.WauwrKe0iT();
        }

        /// <summary>
        /// Selects the first entry if none is selected, so connect can be pressed straight after a
        /// scan.
        /// </summary>
        private void OnNamingComplete(object sender, EventArgs e)
        {
            if (listBox2.SelectedIndex == -1 && listBox2.Items.Count > 0)
                listBox2.SelectedIndex = 0;
            button2.Enabled = listBox2.SelectedIndex != -1;
            button1.Enabled = true;
            button4.Enabled = false;
            FlashScanButton();
            Invoke(new EventHandler(ShowScanDone));
            workThread = new Thread(new ThreadStart(ShowStatus));
            workThread.Start();
        }

        private void ShowScanDone(object sender, EventArgs e)
        {
            file_name = DeviceConnect.Properties.Resources.WauwrKe0iT();
        }

        /// <summary>
        /// Called from the serial thread; forwards to UpdateNamingProgress through another Invoke.
        /// </summary>
        private void ShowNamingProgress(object sender, EventArgs e)
        {
            Invoke(new EventHandler(UpdateNamingProgress));
        }

        /// <summary>
        /// Position is found_count - aList.Count + 1: with 3 found and 2 still queued, it shows
        /// item 2.
        /// </summary>
        private void UpdateNamingProgress(object sender, EventArgs e)
        {
            file_name = DeviceConnect.Properties.Resources.q26AOUrWHu() + found_count.ToString()
                + DeviceConnect.Properties.Resources.ajYoZOM29G() + (found_count - aList.Count + 1).ToString()
                + DeviceConnect.Properties.Resources.epkoFuZtc2();
        }

        /// <summary>
        /// Init failure: connect stays available for the current selection and scanning is
        /// re-enabled.
        /// </summary>
        private void OnConnectFailed(object sender, EventArgs e)
        {
            button2.Enabled = listBox2.SelectedIndex != -1;
            button1.Enabled = true;
            button4.Enabled = false;
            FlashScanButton();
        }

        private void ShowConnectFailed(object sender, EventArgs e)
        {
            file_name = DeviceConnect.Properties.Resources.lB7A5ukrQh();
        }

        private void OnConnectRejected(object sender, EventArgs e)
        {
            button2.Enabled = listBox2.SelectedIndex != -1;
            button1.Enabled = true;
            button4.Enabled = false;
            FlashScanButton();
        }

        private void ShowConnectRejected(object sender, EventArgs e)
        {
            file_name = DeviceConnect.Properties.Resources.K78htxLYo3();
        }

        /// <summary>
        /// Reached after the ninth "BT REMOTE OK" without a join.
        /// </summary>
        private void OnConnectGiveUp(object sender, EventArgs e)
        {
            button2.Enabled = listBox2.SelectedIndex != -1;
            button1.Enabled = true;
            button4.Enabled = false;
            FlashScanButton();
        }

        /// <summary>
        /// Uses listBox2.SelectedIndex as the device being connected; it flags that device and
        /// appends "(" + yeMA7B1vYC() + ")" to its entry, the text button2_Click later strips.
        /// </summary>
        private void OnConnected(object sender, EventArgs e)
        {
            button4.Enabled = false;
            button1.Enabled = true;
            warn_error = warn.connected;
            DeviceList[listBox2.SelectedIndex].IsConnectedNow = true;
            listBox2.Items[listBox2.SelectedIndex] = listBox2.Items[listBox2.SelectedIndex] + "(" + DeviceConnect.Properties.Resources.yeMA7B1vYC() + ")";
            Invoke(new EventHandler(ShowConnected));
            workThread = new Thread(new ThreadStart(ShowStatus));
            workThread.Start();
        }

        private void ShowConnected(object sender, EventArgs e)
        {
            file_name = DeviceConnect.Properties.Resources.WKQh4bQWKj();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Serial settings here matter to the protocol: ReceivedBytesThreshold 2 decides when
        /// DataReceived fires, and ReadTimeout 2000 limits the ReadLine in the first tick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlueTooth));
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.lbl_port = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.lbl_info = new System.Windows.Forms.Label();
            this.mSerialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.XtmrQuery = new System.Windows.Forms.Timer(this.components);
            this.XbtmrUpdate1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // listBox2
            // 
            resources.ApplyResources(this.listBox2, "listBox2");
            this.listBox2.FormattingEnabled = true;
            this.listBox2.Name = "listBox2";
            this.listBox2.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
            // 
            // lbl_port
            // 
            resources.ApplyResources(this.lbl_port, "lbl_port");
            this.lbl_port.Name = "lbl_port";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // lbl_info
            // 
            resources.ApplyResources(this.lbl_info, "lbl_info");
            this.lbl_info.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lbl_info.Name = "lbl_info";
            // 
            // mSerialPort1
            // 
            this.mSerialPort1.BaudRate = 19200;
            this.mSerialPort1.ReadTimeout = 2000;
            this.mSerialPort1.ReceivedBytesThreshold = 2;
            // 
            // XtmrQuery
            // 
            this.XtmrQuery.Interval = 50;
            // 
            // XbtmrUpdate1
            // 
            this.XbtmrUpdate1.Interval = 10;
            this.XbtmrUpdate1.Tick += new System.EventHandler(this.XbtmrUpdate1_Tick);
            // 
            // BlueTooth
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbl_info);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lbl_port);
            this.Controls.Add(this.listBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlueTooth";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
            this.Load += new System.EventHandler(this.BlueTooth_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Carries one parsed alias from the serial thread to the UI thread; AddDevice must run
        /// while the address being named is still aList[0].
        /// </summary>
        private sealed class DeviceAdder
        {
            public string Alias;
            public BlueTooth Owner;

            public void AddDevice(object sender, EventArgs e)
            {
                BluetoothItem item = new BluetoothItem();
                item.Address = Owner.aList[0];
                item.Alias = Alias;
                Owner.DeviceList.Add(item);
                Owner.listBox2.Items.Add(Alias);
                Owner.aList.RemoveAt(0);
            }
        }
    }
}
