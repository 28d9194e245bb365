/*
 * A borderless Windows Forms page that shows the software currently selected in the shared
 * UpdateInfoSys instance. On load it either fills the name, version and description labels, or,
 * when no software name is set, shows a resource message and hides every other control. The check
 * and local-update buttons, and the repair and environment-detect items in the More drop-down,
 * each pass one ShowType value to the SendWareInstalledOperaSignal delegate, which the hosting
 * code subscribes to. The release-info link chooses a web address from the current software type
 * and opens it with Process.Start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UpgradeCollector.Controls.Component;
using UpgradeCollector.DataStruct;
using RalreDor.Properties;
using System.Diagnostics;

namespace RalreDor.Controls
{
    /// <summary>
    /// 已安装软件显示页面
    /// </summary>
    public class InstalledWare : Form
    {
        #region 成员变量
        /// <summary>
        /// Set by the hosting code before the user clicks. Each handler invokes it with the
        /// null-conditional operator, so a click with no subscriber does nothing. Values sent:
        /// Checking, LocalUpdate, Repair and EnvirDetect.
        /// </summary>
        public Action<ShowType> SendWareInstalledOperaSignal;   // 执行操作的信号

        /// <summary>
        /// Owns cmsMore, which is created with this container, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private Label lblSorftwareName;
        private Label lblVersionInfo;
        private Label lblDescription;
        private LinkLabel lkblReleaseInfo;
        private Button btnChecking;
        private Button btnLocalUpdate;
        private ContextMenuStrip cmsMore;
        private ToolStripMenuItem tsmiRepair;
        private ToolStripMenuItem tsmiEnvirDetect;
        /// <summary>
        /// Its ContextMenuStrip is cmsMore with AlwaysDropDown set, so the repair and
        /// environment-detect commands are reached only through this button.
        /// </summary>
        private SplitButton sbtnMore;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public InstalledWare()
        {
            // Builds and wires all controls, including the Load handler. Label texts come from the
            // resource file until InstalledWare_Load replaces them.
            InitializeComponent();
        }
        #endregion 构造函数

        #region 控件事件
        /// <summary>
        /// 窗体加载处理
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        private void InstalledWare_Load(object sender, EventArgs e)
        {
            // A non-empty current name means software is selected. The version is built as
            // MajorVersion + "." + SecondVersion, so 3 and 1 give "3.1".
            if ("" != UpdateInfoSys.Instance.CurwareName)
            {
                // 显示当前选中的软件名
                lblSorftwareName.Text = UpdateInfoSys.Instance.CurwareName;

                // 当前版本
                lblVersionInfo.Text = UpdateInfoSys.Instance.CurStatus.MajorVersion + "." + UpdateInfoSys.Instance.CurStatus.SecondVersion;

                // Taken from UpdateInfoSys, like the name and version, so it reflects whatever
                // selection was current when the form loaded.
                lblDescription.Text = UpdateInfoSys.Instance.WareDescription;
            }
            else
            {
                // With no software selected, only the name label stays visible, showing a resource
                // message. Hiding the buttons and link means no operation signal can be raised
                // from this page.
                lblSorftwareName.Text = Resources.strUnCheckedQUADATIAWare;
                lblVersionInfo.Visible = false;
                lblDescription.Visible = false;
                lkblReleaseInfo.Visible = false;
                btnChecking.Visible = false;
                btnLocalUpdate.Visible = false;
                sbtnMore.Visible = false;
            }
        }

        /// <summary>
        /// 版本详情链接
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        private void lkblReleaseInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Stays empty for any software type not listed in the switch below.
            string webUrl = "";

            // 浏览器打开对应的详情链接
            switch (UpdateInfoSys.Instance.CurStatus.WareType)
            {
                // self
                case SorftwareType.HiWare:
                    {
                        webUrl = @"https://www.vendor.example/";
                        break;
                    }
                // desk
                case SorftwareType.IHandy:
                    {
                        webUrl = @"https://www.vendor.example/";
                        break;
                    }
                // zqc
                case SorftwareType.Zip_Cutter:
                    {
                        webUrl = @"https://www.vendor.example/";
                        break;
                    }
                // lrc
                case SorftwareType.Hi73Zip:
                    {
                        webUrl = @"https://www.vendor.example/";
                        break;
                    }
                // sdr
                case SorftwareType.HiShare:
                    {
                        webUrl = @"https://www.vendor.example/";
                        break;
                    }
                // copydata
                case SorftwareType.CopyData:
                    {
                        webUrl = @"https://www.vendor.example/";
                        break;
                    }
                // jdm
                case SorftwareType.JDM:
                    {
                        webUrl = @"https://www.vendor.example/";
                        break;
                    }
                // himaxassist
                case SorftwareType.HiMaxAssist:
                    {
                        webUrl = @"https://www.vendor.example/";
                        break;
                    }
                // HiFormat
                case SorftwareType.HiFormat:
                    {
                        webUrl = @"https://www.vendor.example/";
                        break;
                    }
                default:
                    break;
            }

            // Opens the chosen string through the shell's default handler, which is the browser
            // for a web address.
            Process.Start(webUrl);
        }

        /// <summary>
        /// 升级检查
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        private void btnChecking_Click(object sender, EventArgs e)
        {
            // 发送信号
            SendWareInstalledOperaSignal?.Invoke(ShowType.Checking);
        }

        /// <summary>
        /// 本地升级
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        private void btnLocalUpdate_Click(object sender, EventArgs e)
        {
            // 发送信号
            SendWareInstalledOperaSignal?.Invoke(ShowType.LocalUpdate);
        }

        /// <summary>
        /// 软件修复按钮
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        private void tsmiRepair_Click(object sender, EventArgs e)
        {
            // 发送信号
            SendWareInstalledOperaSignal?.Invoke(ShowType.Repair);
        }

        /// <summary>
        /// 环境检测按钮
        /// </summary>
        /// <param name="sender">事件参数</param>
        /// <param name="e">事件参数</param>
        private void tsmiEnvirDetect_Click(object sender, EventArgs e)
        {
            // 发送信号
            SendWareInstalledOperaSignal?.Invoke(ShowType.EnvirDetect);
        }
        #endregion 控件事件

        #region 窗体设计
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose call (disposing true), not
            // from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposes its own handle and the child controls added to Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InstalledWare));
            this.lblSorftwareName = new Label();
            this.lblVersionInfo = new Label();
            this.lblDescription = new Label();
            this.lkblReleaseInfo = new LinkLabel();
            this.btnChecking = new Button();
            this.btnLocalUpdate = new Button();
            this.cmsMore = new ContextMenuStrip(this.components);
            this.tsmiRepair = new ToolStripMenuItem();
            this.tsmiEnvirDetect = new ToolStripMenuItem();
            this.sbtnMore = new SplitButton();
            this.cmsMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSorftwareName
            // 
            resources.ApplyResources(this.lblSorftwareName, "lblSorftwareName");
            this.lblSorftwareName.ForeColor = SystemColors.ControlText;
            this.lblSorftwareName.Name = "lblSorftwareName";
            // 
            // lblVersionInfo
            // 
            resources.ApplyResources(this.lblVersionInfo, "lblVersionInfo");
            this.lblVersionInfo.Name = "lblVersionInfo";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // lkblReleaseInfo
            // 
            resources.ApplyResources(this.lkblReleaseInfo, "lkblReleaseInfo");
            this.lkblReleaseInfo.ActiveLinkColor = Color.Black;
            this.lkblReleaseInfo.LinkColor = Color.DarkSlateGray;
            this.lkblReleaseInfo.Name = "lkblReleaseInfo";
            this.lkblReleaseInfo.TabStop = true;
            this.lkblReleaseInfo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkblReleaseInfo_LinkClicked);
            // 
            // btnChecking
            // 
            resources.ApplyResources(this.btnChecking, "btnChecking");
            this.btnChecking.BackColor = SystemColors.Window;
            this.btnChecking.Name = "btnChecking";
            this.btnChecking.UseVisualStyleBackColor = false;
            this.btnChecking.Click += new EventHandler(this.btnChecking_Click);
            // 
            // btnLocalUpdate
            // 
            resources.ApplyResources(this.btnLocalUpdate, "btnLocalUpdate");
            this.btnLocalUpdate.BackColor = SystemColors.Window;
            this.btnLocalUpdate.Name = "btnLocalUpdate";
            this.btnLocalUpdate.UseVisualStyleBackColor = false;
            this.btnLocalUpdate.Click += new EventHandler(this.btnLocalUpdate_Click);
            // 
            // cmsMore
            // 
            resources.ApplyResources(this.cmsMore, "cmsMore");
            this.cmsMore.BackColor = SystemColors.Window;
            this.cmsMore.Items.AddRange(new ToolStripItem[] {
            this.tsmiRepair,
            this.tsmiEnvirDetect});
            this.cmsMore.Name = "cmsMore";
            // 
            // tsmiRepair
            // 
            resources.ApplyResources(this.tsmiRepair, "tsmiRepair");
            this.tsmiRepair.Name = "tsmiRepair";
            this.tsmiRepair.Click += new EventHandler(this.tsmiRepair_Click);
            // 
            // tsmiEnvirDetect
            // 
            resources.ApplyResources(this.tsmiEnvirDetect, "tsmiEnvirDetect");
            this.tsmiEnvirDetect.Name = "tsmiEnvirDetect";
            this.tsmiEnvirDetect.Click += new EventHandler(this.tsmiEnvirDetect_Click);
            // 
            // sbtnMore
            // 
            resources.ApplyResources(this.sbtnMore, "sbtnMore");
            this.sbtnMore.AlwaysDropDown = true;
            this.sbtnMore.BackColor = SystemColors.Window;
            this.sbtnMore.ContextMenuStrip = this.cmsMore;
            this.sbtnMore.Name = "sbtnMore";
            this.sbtnMore.UseVisualStyleBackColor = false;
            // 
            // InstalledWare
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.sbtnMore);
            this.Controls.Add(this.btnChecking);
            this.Controls.Add(this.btnLocalUpdate);
            this.Controls.Add(this.lkblReleaseInfo);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblVersionInfo);
            this.Controls.Add(this.lblSorftwareName);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InstalledWare";
            this.Load += new EventHandler(this.InstalledWare_Load);
            this.cmsMore.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 窗体设计
    }
}
