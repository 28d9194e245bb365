using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace ChartENC
{
	public partial class CJ63Form : Form
	{
		private IContainer components = null;
		private ListView listViewCharts;
		private CheckBox checkBoxSelectAll;
		private Button buttonQuery;
		private Button buttonUpdate;
		private Panel panelMain;
		private ColumnHeader columnMapCode;
		private ColumnHeader columnMapName;
		private ColumnHeader columnStatus;
		private ColumnHeader columnEdition;
		private ColumnHeader columnUpdate;
		private ColumnHeader columnIssueDate;
		private ColumnHeader columnUpdateDate;
		private ProgressBar progressBar;

		private void InitializeComponent()
		{
			ComponentResourceManager manager = new ComponentResourceManager(typeof(CJ63Form));
			this.listViewCharts = new ListView();
			this.columnMapCode = new ColumnHeader();
			this.columnMapName = new ColumnHeader();
			this.columnStatus = new ColumnHeader();
			this.columnEdition = new ColumnHeader();
			this.columnUpdate = new ColumnHeader();
			this.columnIssueDate = new ColumnHeader();
			this.columnUpdateDate = new ColumnHeader();
			this.checkBoxSelectAll = new CheckBox();
			this.buttonQuery = new Button();
			this.buttonUpdate = new Button();
			this.panelMain = new Panel();
			this.progressBar = new ProgressBar();
			this.panelMain.SuspendLayout();
			base.SuspendLayout();
			manager.ApplyResources(this.listViewCharts, GetLocalizedText(926));
			this.listViewCharts.CheckBoxes = true;
			this.listViewCharts.Columns.AddRange(new ColumnHeader[]
			{
				this.columnMapCode,
				this.columnMapName,
				this.columnStatus,
				this.columnEdition,
				this.columnUpdate,
				this.columnIssueDate,
				this.columnUpdateDate
			});
			this.listViewCharts.FullRowSelect = true;
			this.listViewCharts.GridLines = true;
			this.listViewCharts.Name = GetLocalizedText(926);
			this.listViewCharts.UseCompatibleStateImageBehavior = false;
			this.listViewCharts.View = View.Details;
			manager.ApplyResources(this.columnMapCode, GetLocalizedText(1460));
			manager.ApplyResources(this.columnMapName, GetLocalizedText(1046));
			manager.ApplyResources(this.columnStatus, GetLocalizedText(1496));
			manager.ApplyResources(this.columnEdition, GetLocalizedText(1536));
			manager.ApplyResources(this.columnUpdate, GetLocalizedText(1572));
			manager.ApplyResources(this.columnIssueDate, GetLocalizedText(1608));
			manager.ApplyResources(this.columnUpdateDate, GetLocalizedText(1644));
			manager.ApplyResources(this.checkBoxSelectAll, GetLocalizedText(534));
			this.checkBoxSelectAll.Name = GetLocalizedText(534);
			this.checkBoxSelectAll.UseVisualStyleBackColor = true;
			this.checkBoxSelectAll.CheckedChanged += new EventHandler(this.checkBoxSelectAll_CheckedChanged);
			manager.ApplyResources(this.buttonQuery, GetLocalizedText(1680));
			this.buttonQuery.Name = GetLocalizedText(1680);
			this.buttonQuery.UseVisualStyleBackColor = true;
			this.buttonQuery.Click += new EventHandler(this.buttonQuery_Click);
			manager.ApplyResources(this.buttonUpdate, GetLocalizedText(1706));
			this.buttonUpdate.Name = GetLocalizedText(1706);
			this.buttonUpdate.UseVisualStyleBackColor = true;
			this.buttonUpdate.Click += new EventHandler(this.buttonUpdate_Click);
			manager.ApplyResources(this.panelMain, GetLocalizedText(70));
			this.panelMain.Controls.Add(this.progressBar);
			this.panelMain.Controls.Add(this.listViewCharts);
			this.panelMain.Controls.Add(this.buttonUpdate);
			this.panelMain.Controls.Add(this.buttonQuery);
			this.panelMain.Controls.Add(this.checkBoxSelectAll);
			this.panelMain.Name = GetLocalizedText(70);
			manager.ApplyResources(this.progressBar, GetLocalizedText(1734));
			this.progressBar.Name = GetLocalizedText(1734);
			manager.ApplyResources(this, GetLocalizedText(410));
			this.AutoScaleMode = AutoScaleMode.None;
			base.Controls.Add(this.panelMain);
			this.FormBorderStyle = FormBorderStyle.None;
			base.Name = GetLocalizedText(1762);
			base.ShowInTaskbar = false;
			this.panelMain.ResumeLayout(false);
			this.panelMain.PerformLayout();
			base.ResumeLayout(false);
		}
	}
}
