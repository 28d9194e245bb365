/*
 * Cuts a run of records out of one data file into a new file. Choosing or typing a source path
 * reads the file into a shared survey-line object and resets the two range boxes to the ping
 * numbers it holds. The transfer button later writes from that already-read object, not from a
 * fresh read, keeping only records whose ping number falls in the chosen range. Clearing resets
 * the paths, the range boxes and the tip.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using iPCollector.DataStruct;
using iPCollector.Functions;
using iPDataOutput.Properties;
using System.IO;
using System.Text.RegularExpressions;

namespace iPDataOutput.Controls
{
    public partial class DataCutForm : Form
    {
        /// <summary>
        /// Set only by txtOriPath_TextChanged, and replaced each time the box names an existing
        /// file with the data extension; the transfer reads its records from here.
        /// </summary>
        iPSurveyLine line;
        /// <summary>
        /// One history is shared by both dialogs, so the last folder picked in either becomes the
        /// starting folder of the next.
        /// </summary>
        HistoryDirectory historyDirectory;
        public DataCutForm()
        {
            InitializeComponent();
           
            historyDirectory = new HistoryDirectory();
        }

        /// <summary>
        /// 原始文件浏览事件
        /// </summary>
        private void btOriScan_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.InitialDirectory = historyDirectory.GetHistoryFilePath();
                openFileDialog.Filter = "*.(*" + brateZaFileSys.DataExt + ")|*" + brateZaFileSys.DataExt;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(openFileDialog.FileName));
                    this.txtOriPath.Text = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// 结果文件浏览事件
        /// </summary>
        private void btResultScan_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = Resources.strSaveFile;
            saveFileDialog.Filter = "*.(*" + brateZaFileSys.DataExt + ")|*" + brateZaFileSys.DataExt;
            saveFileDialog.InitialDirectory = historyDirectory.GetHistoryFilePath();
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                historyDirectory.SaveOpenFilePath(Path.GetDirectoryName(saveFileDialog.FileName));
                this.txtResultPath.Text = saveFileDialog.FileName;
            } 
        }

        /// <summary>
        /// 切割文件事件
        /// </summary>
        private void btTrabsfer_Click(object sender, EventArgs e)
        {
            //判断源文件是否存在
            if (!File.Exists(this.txtOriPath.Text))
            {
                MessageBox.Show(Resources.strErrorFile);
                return;
            }
            //判断结果路径是否在合理范围内
            if (!Regex.IsMatch(this.txtResultPath.Text, @":\\") || !Directory.Exists(Path.GetPathRoot(this.txtResultPath.Text)))
            {
                MessageBox.Show(Resources.strIllegalPath);
                return;
            }
            if (Path.GetExtension(this.txtOriPath.Text) != brateZaFileSys.DataExt || Path.GetExtension(this.txtResultPath.Text) != brateZaFileSys.DataExt)
            {
                MessageBox.Show(Resources.strErrorFileType);
                return;
            }
            // Rounding compares whole ping numbers; for example start 8 and end 5 is refused,
            // while start 5 and end 5 is allowed and keeps one ping.
            if (Math.Round(numRangeStart.Value) > Math.Round(numRangeEnd.Value))
            {
                MessageBox.Show(Resources.strErrorRange);
                return;
            }
            // Only missing folders below the root are created; the root itself was checked above.
            if (!Directory.Exists(Path.GetDirectoryName(this.txtResultPath.Text)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(this.txtResultPath.Text));
            }
            // FileMode.Create replaces whatever the target file already holds, so the file ends up
            // with only the selected records.
            using (FileStream bstream = new FileStream(this.txtResultPath.Text, FileMode.Create))
            {
                BinaryWriter bw = new BinaryWriter(bstream);
                // Records are written in the order they were read, each as its OriData unchanged;
                // both range bounds are inclusive, so 3 to 7 keeps pings 3, 4, 5, 6 and 7.
                foreach (var p in line.ResultDatas)
                {
                    if (p.VariableLeader.PingNum >= Math.Round(numRangeStart.Value))
                        if (p.VariableLeader.PingNum <= Math.Round(numRangeEnd.Value))
                            bw.Write(p.OriData);
                }
                bw.Flush();

                bw.Close();
                bstream.Close();
            }
            MessageBox.Show(Resources.strTransferSuccess);
        }

        /// <summary>
        /// This fires on every keystroke as well as after browsing, so partial paths fall out at
        /// the first checks and leave the earlier line and range in place.
        /// </summary>
        private void txtOriPath_TextChanged(object sender, EventArgs e)
        {
            //判断源文件是否存在
            if (!File.Exists(this.txtOriPath.Text))
            {
                return;
            }
            else if (Path.GetExtension(this.txtOriPath.Text) != brateZaFileSys.DataExt)
            {
                return;
            }
            line = new iPSurveyLine();
            line.FilePath = this.txtOriPath.Text;
            line.ReadSurveyLine(line.FilePath);
            if (line.ResultDatas.Count == 0)
            {
                return;
            }
            // These take the first and last record as the lowest and highest numbers, which relies
            // on the records being in ascending order; an empty file returns before this point.
            int minPingNum = (int)line.ResultDatas[0].VariableLeader.PingNum;
            int maxPingNum = (int)line.ResultDatas[line.ResultDatas.Count - 1].VariableLeader.PingNum;
            labTip.Text = Resources.strTipContent1 + line.ResultDatas.Count.ToString() + Resources.strTipContent2 + minPingNum.ToString() + "~" + maxPingNum.ToString();
            // In each chained assignment numRangeEnd is set first and numRangeStart then gets the
            // same value; the controls clamp their current Value into the new bounds.
            this.numRangeStart.Maximum = this.numRangeEnd.Maximum = maxPingNum;
            this.numRangeStart.Minimum = this.numRangeEnd.Minimum = minPingNum;
            // The end box is moved to the last ping so the default range covers the whole file;
            // the start box keeps its clamped value.
            this.numRangeEnd.Value = maxPingNum;
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            this.txtOriPath.Clear();
            this.txtResultPath.Clear();
            // Maximum is set before Minimum so that a Minimum above 100 left from a loaded file is
            // pulled down with it rather than blocking the reset.
            this.numRangeStart.Maximum = this.numRangeEnd.Maximum = 100;
            this.numRangeStart.Minimum = this.numRangeEnd.Minimum = 1;
            this.numRangeStart.Value = this.numRangeEnd.Value = 1;
            this.labTip.Text = "";
        }
    }
}
