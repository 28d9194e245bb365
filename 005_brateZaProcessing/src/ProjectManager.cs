using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brateZaProcessing
{
    /// <summary>
    /// 新建项目: gathers the data files (.DAT, .adp, .txt) the new project reads; PathList holds
    /// them once the dialog returns OK.
    /// </summary>
    public class ProjectManager : Form
    {
        private readonly List<string> pathList = new List<string>();
        private ListBox lbFiles;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Returns the list itself rather than a copy, so later adds and removes show through to
        /// anyone holding it.
        /// </summary>
        public IEnumerable<string> PathList
        {
            get { return pathList; }
        }

        public ProjectManager()
        {
            InitializeComponent();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Multiselect = true;
                dlg.Filter = "Data (*.DAT;*.adp;*.txt)|*.DAT;*.adp;*.txt|*.*|*.*";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                foreach (string file in dlg.FileNames)
                {
                    // A file is taken once, however often it is chosen.
                    if (!pathList.Contains(file))
                    {
                        pathList.Add(file);
                        lbFiles.Items.Add(file);
                    }
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and then nothing is removed.
            int index = lbFiles.SelectedIndex;
            if (index < 0)
                return;
            // pathList and lbFiles.Items are only ever appended together, so a list box index is
            // also a pathList index. Both must be removed together to stay aligned.
            pathList.RemoveAt(index);
            lbFiles.Items.RemoveAt(index);
        }

        private void InitializeComponent()
        {
            lbFiles = new ListBox { Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(360, 160), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom };
            btnAdd = new Button { Text = "添加", Location = new System.Drawing.Point(380, 12), Size = new System.Drawing.Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnRemove = new Button { Text = "删除", Location = new System.Drawing.Point(380, 41), Size = new System.Drawing.Size(75, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(299, 182), Size = new System.Drawing.Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(380, 182), Size = new System.Drawing.Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            btnAdd.Click += btnAdd_Click;
            btnRemove.Click += btnRemove_Click;
            ClientSize = new System.Drawing.Size(467, 217);
            Controls.AddRange(new Control[] { lbFiles, btnAdd, btnRemove, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "新建项目";
        }
    }
}
