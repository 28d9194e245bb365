/*
 * A dockable panel that shows, in a read-only rich text box, the messages raised by a survey-line
 * object's OnCurInfoChange event. CurrentLineChange moves the subscription to a new line, and the
 * handler appends each message as its own line, switching to the UI thread once a window handle
 * exists. A right-click menu saves the text to a file or clears it. Hiding the panel calls the
 * owner's ChangeMenuView callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace solviRio
{
    public class ShowPD19Data : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        iHCollector.Controls.HSurveyLine surveyLine; //显示当前线号测线信息

        /// <summary>
        /// Called with no arguments when the panel becomes hidden; nothing happens while it is
        /// null.
        /// </summary>
        public MethodInvoker ChangeMenuView = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox rtxShowNMEA;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveAs;
        private System.Windows.Forms.ToolStripMenuItem tsmiClear;

        public ShowPD19Data()
        {
            InitializeComponent();
        }
        public ShowPD19Data(iHCollector.Controls.HSurveyLine line) : this()
        {
            CurrentLineChange(line);
        }
        /// <summary>
        /// 当前测线发生改变后，binding新测线
        /// </summary>
        /// <param name="line">当前测线</param>
        public void CurrentLineChange(iHCollector.Controls.HSurveyLine line)
        {
            // Detach from the previous line first so it stops appending here; a null line only
            // detaches.
            if (null != surveyLine)
            {
                surveyLine.OnCurInfoChange -= SurveyLine_OnCurInfoChange;
            }

            if (null != line)
            {
                surveyLine = line;
                surveyLine.OnCurInfoChange += SurveyLine_OnCurInfoChange;
            }
        }

        private void SurveyLine_OnCurInfoChange(object obj)
        {
            // Each event carries one message, so CRLF is appended to put each on its own line.
            var NMEAData = obj.ToString() + "\r\n"; //通过消息读取都是一条一条的 无法判断是否超过最大行数
            if (!string.IsNullOrEmpty(NMEAData))
            {
                //append to rtxShowNMEA 
                if (this.IsHandleCreated)
                {                   
                    // Invoke blocks the raising thread until the append runs on the UI thread;
                    // before a handle exists Invoke cannot be used, so the text is appended
                    // directly.
                    this.Invoke(new System.EventHandler(delegate
                    {
                        this.rtxShowNMEA.AppendText(NMEAData);
                    }));
                }
                else
                {
                    this.rtxShowNMEA.AppendText(NMEAData);
                }
            }
        }

        /// <summary>
        /// 窗口关闭后，通知主窗口  自定义菜单设置为不可见
        /// </summary>
        private void ShowPD19Data_DockStateChanged(object sender, EventArgs e)
        {
            // HideOnClose is set, so closing hides the panel rather than disposing it, and this
            // branch tells the owner.
            if (this.IsHidden)
            {
                if (null != ChangeMenuView)
                    ChangeMenuView();
            }
        }

        private void tsmiClear_Click(object sender, EventArgs e)
        {
            rtxShowNMEA.Clear();
        }

        private void tsmiSaveAs_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog fileDialog = new SaveFileDialog())
            {
                fileDialog.Title = "保存PD19数据";
                fileDialog.Filter = "TXT文件(*.txt)|*.txt|所见即所得(*.rtf)|*.rtf";        //定义查找文件的扩展名               
                // hh is a 12-hour clock; the default name ends in .txt whichever filter is picked.
                fileDialog.FileName = DateTime.Now.ToString("yyyy年MM月dd日hh时mm分ss秒") + ".txt";   // 指定默认的文件名 
                fileDialog.RestoreDirectory = true;        //设置弹出的保存文件对话框已经定位到上一次出现的目录

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fReadText = this.rtxShowNMEA.Text;
                    // Only the plain Text is written, so choosing .rtf still saves unformatted
                    // text.
                    System.IO.File.WriteAllText(fileDialog.FileName, fReadText);                    
                }
            }
        }

        private void rtxShowNMEA_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // MousePosition is in screen coordinates, which is what this Show overload takes.
                contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so disposing it releases that menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the text box and its menu; sizes, texts and docking come from the resource file
        /// through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowPD19Data));
            this.rtxShowNMEA = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClear = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtxShowNMEA
            // 
            this.rtxShowNMEA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtxShowNMEA.ContextMenuStrip = this.contextMenuStrip1;
            this.rtxShowNMEA.Cursor = System.Windows.Forms.Cursors.IBeam;
            resources.ApplyResources(this.rtxShowNMEA, "rtxShowNMEA");
            this.rtxShowNMEA.Name = "rtxShowNMEA";
            this.rtxShowNMEA.ReadOnly = true;
            this.rtxShowNMEA.MouseClick += new System.Windows.Forms.MouseEventHandler(this.rtxShowNMEA_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSaveAs,
            this.tsmiClear});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            resources.ApplyResources(this.tsmiSaveAs, "tsmiSaveAs");
            this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAs_Click);
            // 
            // tsmiClear
            // 
            this.tsmiClear.Name = "tsmiClear";
            resources.ApplyResources(this.tsmiClear, "tsmiClear");
            this.tsmiClear.Click += new System.EventHandler(this.tsmiClear_Click);
            // 
            // ShowPD19Data
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rtxShowNMEA);
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "ShowPD19Data";
            this.ShowIcon = false;
            this.DockStateChanged += new System.EventHandler(this.ShowPD19Data_DockStateChanged);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
