using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solviRio
{
	public partial class ParameterForm
	{
		public object ChkParameterStaInfo(List<string> paraKeys)
		{
			object obj = null;
			foreach (string text in paraKeys)
			{
				foreach (string text2 in this.ParameterStatus)
				{
					if (text2 == text)
					{
						this.statusShow += string.Format("\"{0}\"错误,请核查上一个错误状态是否被恢复,恢复后请使用ADCP参数查看工具重新获取最新完整状态;\r\n", text);
					}
					else
					{
						this.statusShow += "";
					}
				}
				foreach (object obj2 in Enum.GetValues(typeof(ParameterForm.StatusParam)))
				{
					ParameterForm.StatusParam statusParam = (ParameterForm.StatusParam)obj2;
					obj = this.m_listView.Items[statusParam.ToString()];
					if (text == statusParam.ToString())
					{
						ListViewItem listViewItem = (ListViewItem)obj;
						listViewItem.BackColor = Color.Red;
						listViewItem.SubItems[1].Text = this.statusShow;
						break;
					}
				}
			}
			return obj;
		}

		public void SetButtonState(bool isBack)
		{
			if (base.InvokeRequired)
			{
				MethodInvoker method = delegate()
				{
					this.m_btParameterUpdate.Enabled = isBack;
					this.m_btParameterRevert.Enabled = isBack;
					this.m_saveLocalBtn.Enabled = isBack;
					this.m_loadLocalBtn.Enabled = isBack;
				};
				base.Invoke(method);
			}
			else
			{
				this.m_btParameterUpdate.Enabled = isBack;
				this.m_btParameterRevert.Enabled = isBack;
				this.m_saveLocalBtn.Enabled = isBack;
				this.m_loadLocalBtn.Enabled = isBack;
			}
		}

		private void SetButtonStatus(bool state)
		{
			if (base.InvokeRequired)
			{
				MethodInvoker method = delegate()
				{
					this.m_btParameterUpdate.Enabled = state;
					this.m_btParameterRevert.Enabled = state;
				};
				base.Invoke(method);
			}
			else
			{
				this.m_btParameterUpdate.Enabled = state;
				this.m_btParameterRevert.Enabled = state;
			}
		}

		private void m_saveLocalBtn_Click(object sender, EventArgs e)
		{
			if (base.InvokeRequired)
			{
				MethodInvoker method = delegate()
				{
					this.curParam.SaveLocal(this.curSer);
				};
				this.Invoke(method);
			}
			else
			{
				this.curParam.SaveLocal(this.curSer);
			}
		}

		private void m_loadLocalBtn_Click(object sender, EventArgs e)
		{
			this.curParam.LoadParam();
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ParameterForm));
			this.menuForm = new MenuStrip();
			this.m_menuDataRefresh = new ToolStripMenuItem();
			this.m_btParameterUpdate = new ToolStripMenuItem();
			this.m_btParameterRevert = new ToolStripMenuItem();
			this.m_saveLocalBtn = new ToolStripMenuItem();
			this.m_loadLocalBtn = new ToolStripMenuItem();
			this.m_ListPanel = new Panel();
			this.m_txtInfo = new ListView();
			this.m_keyColumn = new ColumnHeader();
			this.m_valueColumn = new ColumnHeader();
			this.m_listView = new ListView();
			this.statusCollum = new ColumnHeader();
			this.proposalCollum = new ColumnHeader();
			this.menuForm.SuspendLayout();
			this.m_ListPanel.SuspendLayout();
			base.SuspendLayout();
			this.menuForm.Items.AddRange(new ToolStripItem[]
			{
				this.m_btParameterUpdate,
				this.m_btParameterRevert,
				this.m_saveLocalBtn,
				this.m_loadLocalBtn
			});
			componentResourceManager.ApplyResources(this.menuForm, "menuForm");
			this.menuForm.Name = "menuForm";
			this.m_menuDataRefresh.Name = "m_menuDataRefresh";
			componentResourceManager.ApplyResources(this.m_menuDataRefresh, "m_menuDataRefresh");
			this.m_btParameterUpdate.Name = "m_btParameterUpdate";
			componentResourceManager.ApplyResources(this.m_btParameterUpdate, "m_btParameterUpdate");
			this.m_btParameterUpdate.Click += this.m_btParameterUpdate_Click;
			this.m_btParameterRevert.Name = "m_btParameterRevert";
			componentResourceManager.ApplyResources(this.m_btParameterRevert, "m_btParameterRevert");
			this.m_btParameterRevert.Click += this.m_btParameterRevert_Click;
			this.m_saveLocalBtn.Name = "m_saveLocalBtn";
			componentResourceManager.ApplyResources(this.m_saveLocalBtn, "m_saveLocalBtn");
			this.m_saveLocalBtn.Click += this.m_saveLocalBtn_Click;
			this.m_loadLocalBtn.Name = "m_loadLocalBtn";
			componentResourceManager.ApplyResources(this.m_loadLocalBtn, "m_loadLocalBtn");
			this.m_loadLocalBtn.Click += this.m_loadLocalBtn_Click;
			componentResourceManager.ApplyResources(this.m_ListPanel, "m_ListPanel");
			this.m_ListPanel.BorderStyle = BorderStyle.FixedSingle;
			this.m_ListPanel.Controls.Add(this.m_txtInfo);
			this.m_ListPanel.Controls.Add(this.m_listView);
			this.m_ListPanel.Name = "m_ListPanel";
			this.m_txtInfo.AllowColumnReorder = true;
			componentResourceManager.ApplyResources(this.m_txtInfo, "m_txtInfo");
			this.m_txtInfo.Columns.AddRange(new ColumnHeader[]
			{
				this.m_keyColumn,
				this.m_valueColumn
			});
			this.m_txtInfo.FullRowSelect = true;
			this.m_txtInfo.HeaderStyle = ColumnHeaderStyle.None;
			this.m_txtInfo.Name = "m_txtInfo";
			this.m_txtInfo.UseCompatibleStateImageBehavior = false;
			this.m_txtInfo.View = View.Details;
			componentResourceManager.ApplyResources(this.m_keyColumn, "m_keyColumn");
			componentResourceManager.ApplyResources(this.m_valueColumn, "m_valueColumn");
			this.m_listView.AllowColumnReorder = true;
			componentResourceManager.ApplyResources(this.m_listView, "m_listView");
			this.m_listView.Columns.AddRange(new ColumnHeader[]
			{
				this.statusCollum,
				this.proposalCollum
			});
			this.m_listView.FullRowSelect = true;
			this.m_listView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.m_listView.Name = "m_listView";
			this.m_listView.UseCompatibleStateImageBehavior = false;
			this.m_listView.View = View.Details;
			this.m_listView.SizeChanged += this.m_listView_SizeChanged;
			componentResourceManager.ApplyResources(this.statusCollum, "statusCollum");
			componentResourceManager.ApplyResources(this.proposalCollum, "proposalCollum");
			this.AutoScaleMode = AutoScaleMode.None;
			base.CloseButton = false;
			base.Controls.Add(this.m_ListPanel);
			base.Controls.Add(this.menuForm);
			this.HideOnClose = true;
			componentResourceManager.ApplyResources(this, "$this");
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParameterForm";
			this.ShowIcon = false;
			base.DockStateChanged += this.ParameterForm_DockStateChanged;
			base.FormClosing += this.ParameterForm_FormClosing_1;
			base.Load += this.ParameterForm_Load_1;
			this.menuForm.ResumeLayout(false);
			this.menuForm.PerformLayout();
			this.m_ListPanel.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private MenuStrip menuForm;

		private ToolStripMenuItem m_menuDataRefresh;

		private ToolStripMenuItem m_btParameterUpdate;

		private ToolStripMenuItem m_btParameterRevert;

		private ColumnHeader m_keyColumn;

		private ColumnHeader m_valueColumn;

		private ToolStripMenuItem m_saveLocalBtn;

		private ToolStripMenuItem m_loadLocalBtn;

		public ListView m_txtInfo;

		private Panel m_ListPanel;

		private ListView m_listView;

		private ColumnHeader statusCollum;

		private ColumnHeader proposalCollum;
	}
}
