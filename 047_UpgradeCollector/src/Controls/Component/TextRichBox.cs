using System.Windows.Forms;

namespace UpgradeCollector.Controls.Component
{
    /// <summary>
    /// 用于显示说明与公告的富文本框
    /// </summary>
    public class TextRichBox : RichTextBox
    {
        /// <summary>
        /// 设置为只读显示模式:不可编辑、不取得焦点、不响应快捷键
        /// </summary>
        public void SetReadMode()
        {
            ReadOnly = true;
            TabStop = false;
            ShortcutsEnabled = false;
            Cursor = Cursors.Default;
            // Links are shown as plain text and cannot be clicked in read mode.
            DetectUrls = false;
        }
    }
}
