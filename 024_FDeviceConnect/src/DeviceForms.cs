using System;
using System.Drawing;
using System.Windows.Forms;
using FDeviceDriver;
using FDeviceConnect.Properties;

namespace FDeviceConnect
{
    /// <summary>
    /// 姿态标定返回参数
    /// </summary>
    public struct PostureData
    {
        public float HeadCal;
        public float PitchCal;
        public float RollCal;
        public ushort SampleCount;
        public ushort FirstokFlag;
        public ushort CRCWrongFlag;
        public ushort FinishFlag;
    }

    /// <summary>
    /// 设备连接等待窗口
    /// </summary>
    public class ConnectLoading : Form
    {
        public ConnectLoading()
        {
            ProgressBar bar = new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(12, 40), Size = new Size(260, 20) };
            Label label = new Label { Text = Resources.strConnect, Location = new Point(12, 12), AutoSize = true };
            Controls.AddRange(new Control[] { label, bar });
            ClientSize = new Size(284, 72);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box, the user has no close button on the wait window. The marquee
            // bar keeps running while the window is shown.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }

    /// <summary>
    /// 仪器自检：发送自检指令，应答由设备协议解析
    /// </summary>
    public class DeviceSelfInspection : Form
    {
        private QuadatiaIFlow dev;
        private Button btnInspect;
        private Button btnInspectAll;

        public DeviceSelfInspection(QuadatiaIFlow device)
        {
            dev = device;
            btnInspect = new Button { Text = "Self Inspection", Location = new Point(12, 12), Size = new Size(120, 25) };
            btnInspectAll = new Button { Text = "All", Location = new Point(140, 12), Size = new Size(120, 25) };
            btnInspect.Click += new EventHandler(btnInspect_Click);
            btnInspectAll.Click += new EventHandler(btnInspectAll_Click);
            Controls.AddRange(new Control[] { btnInspect, btnInspectAll });
            ClientSize = new Size(272, 50);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// This is the shared guard for both inspection buttons. It shows the tip and returns false
        /// unless an open device with an analyzer is present.
        /// </summary>
        private bool CheckDevice()
        {
            // The null checks run before dev.Comm is read, so a missing device or analyzer shows
            // the tip instead of throwing.
            if (dev == null || dev.DataAnalyzer == null || !dev.Comm.IsOpen)
            {
                MessageBox.Show(Resources.strNoADCPDevice, Resources.strTip);
                return false;
            }
            return true;
        }

        private void btnInspect_Click(object sender, EventArgs e)
        {
            if (CheckDevice())
                dev.DataAnalyzer.SendSelfInspectionCMD(dev.Comm);
        }

        private void btnInspectAll_Click(object sender, EventArgs e)
        {
            if (CheckDevice())
                dev.DataAnalyzer.SendSelfInspectionAll(dev.Comm);
        }
    }

    /// <summary>
    /// 网络数据保存设置：目录、文件大小、文件名、时间戳
    /// </summary>
    public class NetDataSaveSetting : Form
    {
        private TextBox tbxDirectory;
        private NumericUpDown nudFileSize;
        private TextBox tbxFileName;
        private CheckBox chkTimeStamp;

        public NetDataSaveSetting()
        {
            tbxDirectory = new TextBox { Text = NetDataSaveParams.FileSaveDirectory, Location = new Point(12, 12), Size = new Size(230, 21) };
            Button btnBrowse = new Button { Text = "...", Location = new Point(248, 11), Size = new Size(30, 23) };
            // Minimum and Maximum are assigned before Value in this initializer, and the stored
            // size is clamped into 1..2048, because NumericUpDown throws when Value falls outside
            // its range. A stored 0 shows as 1, and 5000 shows as 2048.
            nudFileSize = new NumericUpDown { Minimum = 1, Maximum = 2048, Value = Math.Max(1, Math.Min(2048, NetDataSaveParams.FileSize)), Location = new Point(12, 42), Size = new Size(80, 21) };
            tbxFileName = new TextBox { Text = NetDataSaveParams.FileName1, Location = new Point(100, 42), Size = new Size(178, 21) };
            chkTimeStamp = new CheckBox { Text = "TimeStamp", Checked = NetDataSaveParams.AddTimeStamp, Location = new Point(12, 72), AutoSize = true };
            Button btnOK = new Button { Text = "OK", Location = new Point(122, 100), Size = new Size(75, 23) };
            // Cancel closes through its DialogResult alone, so NetDataSaveParams keeps its
            // previous values.
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(203, 100), Size = new Size(75, 23), DialogResult = DialogResult.Cancel };
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.AddRange(new Control[] { tbxDirectory, btnBrowse, nudFileSize, tbxFileName, chkTimeStamp, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(290, 135);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The browser starts at the directory currently typed in, and the text is replaced
                // only when the user confirms with OK.
                dialog.SelectedPath = tbxDirectory.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                    tbxDirectory.Text = dialog.SelectedPath;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A whitespace-only path counts as empty. The dialog then stays open and no setting is
            // changed.
            if (string.IsNullOrEmpty(tbxDirectory.Text.Trim()))
            {
                MessageBox.Show(Resources.strPathEmpty, Resources.strTip);
                return;
            }
            // Settings are written only after the path check passes, and the trimmed text is what
            // gets stored.
            NetDataSaveParams.FileSaveDirectory = tbxDirectory.Text.Trim();
            NetDataSaveParams.FileSize = (int)nudFileSize.Value;
            NetDataSaveParams.FileName1 = tbxFileName.Text.Trim();
            NetDataSaveParams.AddTimeStamp = chkTimeStamp.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}

namespace FCollector.Controls
{
    /// <summary>
    /// 合并单元格表格：相同值单元格的合并绘制由所在窗体的CellPainting完成
    /// </summary>
    public class RowMergeView : System.Windows.Forms.DataGridView
    {
    }
}
