using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using solteRio.Properties;

namespace solteRio.TestSet
{
    /// <summary>
    /// DiskManage's handlers and display helpers that its other files wire up or call.
    /// </summary>
    public partial class DiskManage : Form
    {
        /// <summary>
        /// Texts the disk form shows: tags and tips come from the hidden-string table (see
        /// ResourceAccess), a default value is shown as given.
        /// </summary>
        private static class Language
        {
            /// <summary>
            /// Wraps text between the hidden-table entries at indexes open and close.
            /// </summary>
            internal static string Tag(int open, string text, int close)
            {
                return ResourceAccess.ResourceLookup.ol99ukmDA(open) + text + ResourceAccess.ResourceLookup.ol99ukmDA(close);
            }

            internal static string DefaultValue(int id, string text)
            {
                return text;
            }

            internal static string DirectoryEmptyTip { get { return Resources.strPathEmpty; } }

            internal static string DirectoryNotExistTip { get { return Resources.strFileSavePathError; } }
        }

        /// <summary>
        /// 程序所在目录
        /// </summary>
        private static class FunctionClass
        {
            internal static string DirectoryFd { get { return Application.StartupPath; } }
        }

        private static Color GetFileListForeColor()
        {
            return SystemColors.WindowText;
        }

        /// <summary>
        /// Detaches OpenDiskDisplay so the analyzer no longer calls into the closed form.
        /// </summary>
        private void DiskManage_FormClosed(object sender, FormClosedEventArgs e)
        {
            DisConnectTextShow();
            if (iHFlow != null && iHFlow.DataAnalyzer != null)
                iHFlow.DataAnalyzer.OnOpenDiskDisplay -= OpenDiskDisplay;
        }

        /// <summary>
        /// 查询设备存储信息
        /// </summary>
        private void btnStorageQuery_Click(object sender, EventArgs e)
        {
            // The checks run in this order so GetComm is reached only with a device and an
            // analyzer; a closed port sends nothing.
            if (iHFlow == null || iHFlow.DataAnalyzer == null || !GetComm(iHFlow).IsOpen) return;
            DisConnectTextShow();
            // Subscribe before the handshake goes out so the reply cannot arrive before a handler
            // exists.
            iHFlow.DataAnalyzer.SendingStrs += ShowStorageText;
            iHFlow.DataAnalyzer.HandshakeMM(GetComm(iHFlow));
        }

        /// <summary>
        /// 格式化设备存储
        /// </summary>
        private void btnFormat_Click(object sender, EventArgs e)
        {
            if (iHFlow == null || iHFlow.DataAnalyzer == null || !GetComm(iHFlow).IsOpen) return;
            // Formatting starts only on OK; Cancel or closing the box sends nothing.
            if (MessageBox.Show(Resources.strSureFormatUSB, Resources.strTips, MessageBoxButtons.OKCancel) != DialogResult.OK) return;
            DisConnectTextShow();
            iHFlow.DataAnalyzer.SendingStrs += ShowFormatText;
            iHFlow.DataAnalyzer.HandshakeME(GetComm(iHFlow));
        }

        private void ShowFormatText(string[] formatStrs, int startindex)
        {
            if (formatStrs == null) return;
            TextboxShow(JoinFrom(formatStrs, startindex));
        }

        private void ShowStorageText(string[] storageStrs, int startindex)
        {
            if (storageStrs == null) return;
            TextboxShow(JoinFrom(storageStrs, startindex));
        }

        private void ShowAdcpDeviceInfo(string[] infoStrs, int startindex)
        {
            if (infoStrs == null) return;
            TextboxShow(JoinFrom(infoStrs, startindex));
        }

        /// <summary>
        /// Joins from startindex on, each entry ending in CRLF: {"a","b","c"} with 1 gives
        /// "b\r\nc\r\n". A startindex at or past the end gives "".
        /// </summary>
        private static string JoinFrom(string[] strs, int startindex)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = startindex; i < strs.Length; i++)
                builder.Append(strs[i]).Append("\r\n");
            return builder.ToString();
        }

        /// <summary>
        /// Shows a list of lines; code 0 is plain, 1 a success and 4 a failure, as the callers pass.
        /// </summary>
        private void FillCommandList(string[] lines, int code)
        {
            TextboxShow(JoinFrom(lines, 0));
        }

        private void TextboxShow(string proInfo)
        {
            // Invoke blocks the calling thread until the text is written on the UI thread.
            InfoWriter writer = new InfoWriter { owner = this, proInfo = proInfo };
            if (InvokeRequired)
                Invoke(new EventHandler(writer.WriteProInfo));
            else
                writer.WriteProInfo(this, EventArgs.Empty);
        }

        internal void ShowProgressBarStatus(float ProgValue)
        {
            // Like TextboxShow, this waits until the UI thread has updated the bar.
            ProgressBarState state = new ProgressBarState { owner = this, ProgValue = ProgValue };
            if (InvokeRequired)
                Invoke(new EventHandler(state.UpdateProgress));
            else
                state.UpdateProgress(this, EventArgs.Empty);
        }

        /// <summary>
        /// 保存接收到的文件数据
        /// </summary>
        private void SaveFileRevData(byte[] data, string savePath)
        {
            // Creates any missing folders; an existing file at savePath is overwritten.
            Directory.CreateDirectory(Path.GetDirectoryName(savePath));
            File.WriteAllBytes(savePath, data);
        }

        private void lvFileList_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.DrawBackground();
                // The header Tag holds the check-all state; anything but true draws unchecked, 4
                // px inside the header.
                bool isTrue = e.Header.Tag is bool && (bool)e.Header.Tag;
                CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.Left + 4, e.Bounds.Top + 4), isTrue ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        private void lvFileList_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lvFileList_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// A click on the first column header checks or unchecks every file.
        /// </summary>
        private void lvFileList_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != 0) return;
            // A null Tag counts as unchecked, so the first click checks every file. Refresh
            // redraws the header box from the new Tag.
            bool allChecked = lvFileList.Columns[0].Tag is bool && (bool)lvFileList.Columns[0].Tag;
            lvFileList.Columns[0].Tag = !allChecked;
            foreach (ListViewItem item in lvFileList.Items) item.Checked = !allChecked;
            lvFileList.Refresh();
        }
    }
}
