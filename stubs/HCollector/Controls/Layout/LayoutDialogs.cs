// Stands in for the outside HCollector library's window-layout dialogs that the survey window opens:
// LayoutSetting lists the saved layouts (*.lyt in the software's Layout folder) and asks for one to
// be made current or for the default to be restored; LayoutSave asks for the name of a new layout.
using System;
using System.IO;
using System.Windows.Forms;
using HCollector.DataSturct;

namespace HCollector.Controls.Layout
{
    public partial class LayoutSetting : Form
    {
        /// <summary>The chosen layout's name.</summary>
        public event Action<string> LayoutSetCurrent;

        public event Action RestoreDefaultLayout;

        private readonly ListBox listLayouts = new ListBox();

        public LayoutSetting()
        {
            Text = "布局设置";
            ClientSize = new System.Drawing.Size(260, 240);
            listLayouts.Dock = DockStyle.Fill;
            string dir = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HiMaxSys.SoftPath), "Layout");
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir, "*.lyt"))
                    listLayouts.Items.Add(Path.GetFileNameWithoutExtension(file));
            }
            Button buttonSet = new Button();
            buttonSet.Text = "设为当前";
            buttonSet.Dock = DockStyle.Bottom;
            buttonSet.Click += delegate
            {
                if (listLayouts.SelectedItem != null && LayoutSetCurrent != null)
                    LayoutSetCurrent((string)listLayouts.SelectedItem);
            };
            Button buttonDefault = new Button();
            buttonDefault.Text = "恢复默认";
            buttonDefault.Dock = DockStyle.Bottom;
            buttonDefault.Click += delegate
            {
                if (RestoreDefaultLayout != null)
                    RestoreDefaultLayout();
            };
            Controls.Add(listLayouts);
            Controls.Add(buttonSet);
            Controls.Add(buttonDefault);
        }
    }

    public partial class LayoutSave : Form
    {
        /// <summary>The new layout's name.</summary>
        public event Action<string> LayoutNew;

        private readonly TextBox textName = new TextBox();

        public LayoutSave()
        {
            Text = "新建布局";
            ClientSize = new System.Drawing.Size(260, 60);
            textName.SetBounds(12, 12, 236, 20);
            Button buttonOK = new Button();
            buttonOK.Text = "确定";
            buttonOK.SetBounds(173, 34, 75, 23);
            buttonOK.Click += delegate
            {
                string name = textName.Text.Trim();
                if (name.Length == 0)
                    return;
                if (LayoutNew != null)
                    LayoutNew(name);
                Close();
            };
            Controls.Add(textName);
            Controls.Add(buttonOK);
        }
    }
}
