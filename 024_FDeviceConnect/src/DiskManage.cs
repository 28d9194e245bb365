/*
 * Runs a Windows Forms dialog that drives the device held in adcpDevice through its DataAnalyzer
 * and the Comm link. Time synchronisation checks the save folder and open link, subscribes
 * DataAnalyzer_OnGetYModemData, sets the start time and starts a YModem transfer; each received
 * block goes to bwriter, bumps curBagNum and logs a line in tbxProInfo. The storage query
 * subscribes ShowStorageText to SendingStrs, which joins the returned strings and passes them to
 * TextboxShow. Handlers raised off the UI thread re-enter through Invoke, so controls, bwriter and
 * counters are only touched on the UI thread. The file list's first header draws a check box whose
 * state lives in that column's Tag.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Reflection;
using FCollector.DataStruct;
using FDeviceDriver;
using QUADATIA.CommunicationLibrary;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Text;

namespace FDeviceConnect
{
    public partial class DiskManage : Form
    {
        #region Fields
        QuadatiaIFlow adcpDevice;                        //创建对象
        readonly object _lockObj = new object();     //定义锁
        bool _isFormClosing;
        IFlowDevice adcpConfig;
        string directory;
        BinaryWriter bwriter;
        /// <summary>
        /// Filled only by ShowAdcpDeviceInfo, which appends, so repeated calls keep the earlier
        /// entries.
        /// </summary>
        List<string> ADCPDeviceInfo;                       //ADCP设备配置表
        /// <summary>
        /// Count of YModem blocks written so far; used only to number the progress messages.
        /// </summary>
        int curBagNum;
        string FileName;
        /// <summary>
        /// Starts at -1 in the constructor, distinct from any real size of zero or more.
        /// </summary>
        int FileSize;
        int curSize;
        int FileNum;                                //文件个数
        public string filePath;
        public bool isDataSync;                     //时间同步状态

        private System.ComponentModel.IContainer components;
        private Label label1;
        private DateTimePicker dtpDateTimeSet;
        private TextBox tbxOutputPath;
        private Label label3;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar tspbProcessBar;
        private Button btnExportTime;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolTip toolTip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel tsslFileName;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel tsslFileSize;
        private TextBox tbxProInfo;
        private Button btnChoose;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel4;
        private ToolStripStatusLabel tsslProgInfo;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnDiskSearch;
        private ToolStripButton tsbtnDiskClean;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private Button btnExportFile;
        private Button btnSearch;
        private ToolStripButton tsbtnOutputAll;
        private ListView lvFileList;
        private ColumnHeader colCheck;
        private ColumnHeader colFileName;
        private ColumnHeader colSaveTime;
        private ColumnHeader colFileSize;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox tstbxFilePath;
        private ToolStripButton tsbtnChoosePath;
        private Label lblLine;
        private ToolStripButton tsbtnCommandDown;
        #endregion

        #region 构造函数
        public DiskManage()
        {
            ADCPDeviceInfo = new List<string>();
            directory = String.Empty;
            InitializeComponent();
            adcpConfig = IFlowSys.IFowTask.iFlowDevice;
            FileName = String.Empty;
            FileSize = -1;
            filePath = String.Empty;
        }
        #endregion

        #region ADCP设备连接参数确认
        /// <summary>
        /// ADCP设备连接参数确认
        /// </summary>
        /// <param name="AdcpInfo"></param>
        /// <param name="startindex"></param>
        private void ShowAdcpDeviceInfo(string[] AdcpInfo, int startindex)
        {
            // Appends every string in AdcpInfo regardless of startindex.
            ADCPDeviceInfo.AddRange(AdcpInfo);
        }
        #endregion

        #region 文件列表绘制方法
        /// <summary>
        /// 文件列表绘制方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvFileList_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.DrawBackground();
                bool isTrue = false;
                try
                {
                    // An unset Tag converts to false; a Tag that cannot be read as a boolean
                    // throws, is reported, and leaves the header unchecked.
                    isTrue = Convert.ToBoolean(e.Header.Tag);
                }
                catch (Exception ex)
                {
                    IFlowSys.SendCurRunnningErrInfo?.Invoke($"{MethodBase.GetCurrentMethod().DeclaringType.Namespace}{"."}{MethodBase.GetCurrentMethod().DeclaringType.FullName}{"."}{MethodBase.GetCurrentMethod().Name}", ex);
                }
                // Draws the header check box 4 pixels in from the header's top-left corner,
                // checked or not by the Tag state.
                CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.Left + 4, e.Bounds.Top + 4), isTrue ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
            }
            else
            {
                // Columns other than the first use the standard header look.
                e.DrawDefault = true;
            }
        }

        private void lvFileList_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Rows are left to the standard renderer; only the first column header gets custom
            // drawing.
            e.DrawDefault = true;
        }

        private void lvFileList_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lvFileList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                bool allChecked = false;
                try
                {
                    allChecked = Convert.ToBoolean(this.lvFileList.Columns[e.Column].Tag);
                }
                catch (Exception ex)
                {
                    IFlowSys.SendCurRunnningErrInfo?.Invoke($"{MethodBase.GetCurrentMethod().DeclaringType.Namespace}{"."}{MethodBase.GetCurrentMethod().DeclaringType.FullName}{"."}{MethodBase.GetCurrentMethod().Name}", ex);
                }
                // The Tag is the header's own state. For example, an unset Tag reads as false,
                // becomes true, and every row below is checked.
                this.lvFileList.Columns[e.Column].Tag = !allChecked;
                foreach (ListViewItem item in this.lvFileList.Items) item.Checked = !allChecked;
                // Forces a repaint so the header check box shows the new Tag value.
                this.lvFileList.Refresh();
            }
        }
        #endregion

        #region YModem结果数据处理

        /// <summary>
        /// YModem结果数据处理
        /// </summary>
        /// <param name="block"></param>
        /// <param name="kind"></param>
        /// <param name="number"></param>
        private void DataAnalyzer_OnGetYModemData(byte[] block, int kind, int number)
        {
            // Only calls raised on a worker thread are processed; a call already on the UI thread
            // returns without writing the block.
            if (!InvokeRequired) return;
            // Marshal onto the UI thread so that bwriter, curBagNum and the info text box are all
            // used from one thread, one packet at a time.
            Invoke(new EventHandler(delegate
            {
                Thread.Sleep(10);
                string Info;
                try
                {
                    bwriter.Write(block);
                    curBagNum = curBagNum + 1;
                    Info = "信息：升级第" + curBagNum + "个数据包成功";
                }
                catch
                {
                    // Any write failure is replaced by this generic exception, which Invoke
                    // rethrows on the thread that raised the event.
                    throw new Exception("异常信息：升级升级文件数据包异常");
                }

                // One line per block, so the box grows by one line for each packet received.
                this.tbxProInfo.AppendText(Info + Environment.NewLine);
            }));
        }
        #endregion

        #region 进度条数据展示
        /// <summary>
        /// 进度条数据展示
        /// </summary>
        /// <param name="ProgValue"></param>
        private void ShowProgressBarStatus(float ProgValue)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(delegate
                {
                    ShowProgressBarStatus(ProgValue);
                }));
                return;
            }
            // Negative values leave the bar and label unchanged.
            if (ProgValue < 0) return;
            if (ProgValue >= 100)
            {
                ProgValue = 100;
            }
            // The bar truncates while the label rounds: 57.8 shows a bar of 57 and the text "58%";
            // 150 is first clamped to 100.
            tspbProcessBar.Value = (int)ProgValue;
            tsslProgInfo.Text = $"{ProgValue.ToString("0")}%";
        }
        #endregion

        #region ADCP设备时间同步
        private void btnExportTime_Click(object sender, EventArgs e)
        {
            // The directory is set only by choosing a folder in tbxOutputPath_DoubleClick, so
            // typed text does not count.
            if (directory == string.Empty)                                 //保存路径确认
            {
                MessageBox.Show("请先选择数据保存路径！");
                return;
            }
            if (!Directory.Exists(directory))
            {
                MessageBox.Show("数据保存路径不存在！");
                return;
            }

            if (adcpDevice == null) return;
            if (adcpDevice.DataAnalyzer == null) return;
            // The transfer needs an open link; without it the click does nothing.
            if (!adcpDevice.Comm.IsOpen) return;            //设备连接状态确认
            DisConnectTextShow();

            // Subscribed before the transfer starts so the first block reaches the handler.
            adcpDevice.DataAnalyzer.OnGetYModemData += DataAnalyzer_OnGetYModemData;                    //增加事件

            // The picker's value is handed to the analyzer as the start time before the transfer
            // call reads it.
            adcpDevice.DataAnalyzer.YM_StartTime = dtpDateTimeSet.Value;                              //时间设置及同步
            adcpDevice.DataAnalyzer.YMServerDataTranfer(adcpDevice.Comm);
        }
        #endregion

        #region 取消按钮的click事件
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            if (adcpDevice == null) return;
            if (adcpDevice.DataAnalyzer == null) return;
            // Asks the analyzer to stop whatever it is sending on the current link.
            adcpDevice.DataAnalyzer.StopSending(adcpDevice.Comm);           //取消按钮          
        }
        #endregion

        #region 选择保存ADCP测流测深数据的文件夹
        private void tbxOutputPath_DoubleClick(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                tbxOutputPath.Text = folderBrowserDialog1.SelectedPath;
                // Stored apart from the text box so only a path picked in the dialog passes the
                // checks in btnExportTime_Click.
                directory = folderBrowserDialog1.SelectedPath;
            }
        }
        #endregion

        #region 设备“握手“命令
        private void btnRecord_Click(object sender, EventArgs e)
        {
            // Works on a copy of IFlowSys.SendCMD so removals do not change the shared command
            // set.
            var commands = new List<string>();
            var cmd = IFlowSys.SendCMD;
            if (cmd.ToArray().Length != 0)
            {
                commands.AddRange(cmd.ToArray());
                // Walks backwards so removing an entry does not skip the next one; for example,
                // "A", "WATCH X", "B" leaves "A", "B".
                for (var i = commands.Count - 1; i >= 0; i--)
                    if (commands[i].Contains("WATCH"))
                        commands.Remove(commands[i]);

            }
            // Sends the filtered commands, possibly none, as the handshake.
            adcpDevice.DataAnalyzer.HandshakeTF2(adcpDevice.Comm, commands);
            commands.Clear();
        }
        #endregion

        #region 查询设备存储信息
        private void btnStorageQuery_Click(object sender, EventArgs e)
        {
            if (adcpDevice == null) return;
            if (adcpDevice.DataAnalyzer == null) return;
            if (!adcpDevice.Comm.IsOpen) return;
            DisConnectTextShow();
            // Subscribed before the query is sent so the reply strings reach ShowStorageText.
            adcpDevice.DataAnalyzer.SendingStrs += ShowStorageText;
            adcpDevice.DataAnalyzer.DiskStorageQuery(adcpDevice.Comm);
        }

        private void ShowStorageText(string[] storageStrs, int startindex)
        {
            // A null reply is ignored and the text box is left as it is.
            if (storageStrs == null) return;
            TextboxShow(GetUDiskString(storageStrs, startindex));
        }

        private string GetUDiskString(string[] storageStrs, int startindex)
        {
            var count = storageStrs.Length;
            var builder = new StringBuilder();
            // Joins the entries from startindex to the end with no separator; a startindex at or
            // past the length yields an empty string.
            for (var i = startindex; i < count; i++)
            {
                builder.Append(storageStrs[i]);
            }

            return builder.ToString();
        }

        private void TextboxShow(string proInfo)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(delegate
                {
                    TextboxShow(proInfo);
                }));
                return;
            }
            // An empty string clears the box instead of appending, so an empty storage reply wipes
            // earlier messages.
            if (proInfo == string.Empty)
            {
                this.tbxProInfo.Text = string.Empty;
                return;
            }
            // Appended with no line break, so the caller supplies any separators.
            this.tbxProInfo.AppendText(proInfo);
        }
        #endregion
    }
}
