/*
 * Settings form that keeps a language index, a hot-key flag and a file-association flag in private
 * fields. On load it copies these fields into its radio buttons and check boxes. Click handlers
 * then write each control's state back, and callers read the results through the public
 * properties.
 */
using System;
using System.Windows.Forms;

namespace WareSetter.Controls.SETChild
{
    public partial class BaseSet : Form
    {
        private int languageIdx;
        private bool useHotKey;
        private bool fileAssociate;

        /// <summary>
        /// The private setters have empty bodies, so these values change only through the click
        /// handlers.
        /// </summary>
        public int LanguageIdx
        {
            get { return languageIdx; }
            private set { }
        }
        public bool UseHotKey
        {
            get { return useHotKey; }
            private set { }
        }
        public bool FileAssociate
        {
            get { return fileAssociate; }
            private set { }
        }

        public BaseSet()
        {
            InitializeComponent();
        }

        private void BaseSet_Load(object sender, EventArgs e)
        {
            // Any nonzero index, such as 1 or 2, selects English. Only 0 selects Chinese.
            if (LanguageIdx != 0)
                this.rdbENLanguage.Checked = true;
            else
                this.rdbCNLanguage.Checked = true;

            this.cbxHotKey.Checked = UseHotKey;

            if (fileAssociate)
            {
                this.cbxFileAssociate.Checked = true;
            }
            else
            {
                this.cbxFileAssociate.Checked = false;
            }
        }
        private void Language_Setting(object sender, EventArgs e)
        {
            // Any checked radio button other than Chinese, the default one included, stores 1.
            if (this.rdbCNLanguage.Checked == true)
                this.languageIdx = 0;
            else
                this.languageIdx = 1;
        }
        private void HotKey_Setting(object sender, EventArgs e)
        {
            if (this.cbxHotKey.Checked == true)
                this.useHotKey = true;
            else
                this.useHotKey = false;
        }
        private void FileAssociate_Setting(object sender, EventArgs e)
        {
            if (this.cbxFileAssociate.Checked == true)
                this.fileAssociate = true;
            else
                this.fileAssociate = false;
        }
        private void pbxKeyTips_MouseHover(object sender, EventArgs e)
        {
            // Shows the tip anchored to the picture box each time the mouse hovers over it.
            this.ttsInfo.Show(WareSetter.Properties.Resources.strHotKeyTips, pbxKeyTips);
        }

    }
}
