using FCollector.Controls;
using iPCollector.DataStruct;
using iPCollector.Functions;
using System;
using System.Windows.Forms;

namespace brateZaProcessing
{
    /// <summary>
    /// 属性界面: docked beside the project tree, lists the properties of the line the manager
    /// selects (OnPropertiesChange) and saves the processing parameters on request.
    /// </summary>
    public class PropertiesForm : BaseWindow
    {
        public MethodInvoker ChangeMenuView;
        private brateZaManager bratezaManager;
        private ListView lvProperty;

        public PropertiesForm(brateZaManager manager)
        {
            InitializeComponent();
            bratezaManager = manager;
            bratezaManager.OnPropertiesChange += new Action<iPSurveyLine>(brateZaManager_OnPropertiesChange);
        }

        /// <summary>
        /// 保存设置参数: writes the manager's current parameter set to the display config file.
        /// </summary>
        public void SaveSetPara()
        {
            LastConfig.WriteLastPara(bratezaManager.CurParaSet);
        }

        private void brateZaManager_OnPropertiesChange(iPSurveyLine line)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<iPSurveyLine>(brateZaManager_OnPropertiesChange), line);
                return;
            }
            lvProperty.Items.Clear();
            // An empty line (the manager's answer to "no selection") leaves the list empty.
            if (line == null || line.FilePath == null)
                return;
            AddProperty("LineName", line.LineName);
            AddProperty("FileName", line.FileName);
            AddProperty("FilePath", line.FilePath);
            AddProperty("LineType", line.LineType.ToString());
            AddProperty("IsSelect", line.IsSelect.ToString());
            AddProperty("Ensembles", line.ResultDatas == null ? "0" : line.ResultDatas.Count.ToString());
        }

        private void AddProperty(string name, string value)
        {
            lvProperty.Items.Add(new ListViewItem(new string[] { name, value ?? "" }));
        }

        private void PropertiesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only hides the window, so it can be shown again from the view menu.
            Hide();
            e.Cancel = true;
            ChangeMenuView?.Invoke();
        }

        private void InitializeComponent()
        {
            this.lvProperty = new ListView();
            this.SuspendLayout();
            this.lvProperty.Dock = DockStyle.Fill;
            this.lvProperty.View = View.Details;
            this.lvProperty.FullRowSelect = true;
            this.lvProperty.GridLines = true;
            this.lvProperty.Columns.Add("Name", 90);
            this.lvProperty.Columns.Add("Value", 160);
            this.lvProperty.Name = "lvProperty";
            this.ClientSize = new System.Drawing.Size(260, 240);
            this.Controls.Add(this.lvProperty);
            this.Name = "PropertiesForm";
            this.Text = "属性";
            this.ShowIcon = false;
            base.FormClosing += PropertiesForm_FormClosing;
            this.ResumeLayout(false);
        }
    }
}
