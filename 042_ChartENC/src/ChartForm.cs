/*
 * Hosts one embedded child form at a time in m_BaseForm: a ChartListForm on the ENC tab, or a
 * CJ63Form, S63Form or S57Form in m_ReachPanel on the main tab, picked by the radio buttons. Every
 * child is built on the single m_MapManager, which Load initialises after the function check
 * passes. Each switch closes the current child first and goes ahead only if it became disposed.
 * Otherwise the tab change is cancelled or the radio is put back. Visibility and closing are
 * passed on to the child.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Mariner;
using Collector;
using HCollector;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.ComponentModel;

namespace ChartENC
{
    //这个文件是最顶层的窗口
    public partial class ChartForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Shared by every child form this window creates; Init must succeed in Load before any
        /// child exists.
        /// </summary>
        MapManager m_MapManager = new MapManager();

        /// <summary>
        /// Stays null until Load succeeds, and the tab handler refuses every switch while it is
        /// null.
        /// </summary>
        Form m_BaseForm = null;  
        
        /// <summary>
        /// 窗口加载的地方
        /// </summary>
        public ChartForm()
            : base()
        {
             InitializeComponent();
        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            if (m_BaseForm != null)
                m_BaseForm.Visible = this.Visible;

            base.OnVisibleChanged(e);
        }


        protected override void OnClosing(CancelEventArgs e)
        {
            if (m_BaseForm != null)
            {
                // If the child cancels its own close it stays undisposed, so this window's close
                // is cancelled too.
                m_BaseForm.Close();
                if (!m_BaseForm.IsDisposed)
                    e.Cancel = true;
            }

            base.OnClosing(e);
        }


        void ChartForm_Load(object sender, EventArgs e)
        {
            string fun_list = "";
            // On failure fun_list carries the text to show, and the window closes without touching
            // m_MapManager.
            if (TalsaTecSys.CurrentDog.CheckFunction(FunctionItem.LoadS57, ref fun_list) == false)
            {
                MessageBox.Show(fun_list);
                m_CloseBox_Click(this, new EventArgs());
                return;
            }

            int dog_number = TalsaTecSys.CurrentDog.DogNumber;

            List<byte> byte_list = new List<byte>();
            // Only the last five bytes are kept. If GetBytes yields 7 bytes, RemoveRange(0, 2)
            // drops the first two. Five or fewer bytes pass through whole.
            byte_list.AddRange(StringStream.GetBytes(dog_number.ToString()));
            if (byte_list.Count > 5)
                byte_list.RemoveRange(0, byte_list.Count - 5);

            if (m_MapManager.Init(byte_list.ToArray(), Res.s57_chart_path))
            {
                m_BaseForm = new ChartListForm(m_MapManager);
                // A Form must have TopLevel false before it can be added to another control's
                // Controls collection.
                m_BaseForm.TopLevel = false;
                m_EncTabPage.Controls.Add(m_BaseForm);
                m_BaseForm.Show();
            }
            else
            {
                MessageBox.Show(Properties.Resources.lkue4fCIsB());
                m_CloseBox_Click(this, new EventArgs());
            }
        }


        void m_CloseBox_Click(object sender, EventArgs e)
        {
            // When there is an owner, closing it also closes this owned window.
            if (this.Owner == null)
                this.Close();
            else
                this.Owner.Close();
        }


        void pictureBox1_Click(object sender, EventArgs e)
        {
        }


        void TabControl_Selecting(object sender,TabControlCancelEventArgs e)
        {
            if (m_BaseForm == null)
            {
                e.Cancel = true;
                return;
            }

            if (e.TabPage == m_EncTabPage)
            {
                // The list form is already showing, so nothing is rebuilt.
                if (m_BaseForm.GetType() == typeof(ChartListForm))
                    return;

                // Close may be cancelled by the child; an undisposed child means it is still
                // active, so the tab change is refused.
                m_BaseForm.Close();
                if (!m_BaseForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }

                m_BaseForm = new ChartListForm(m_MapManager);
                m_BaseForm.TopLevel = false;
                m_EncTabPage.Controls.Add(m_BaseForm);
                m_BaseForm.Show();
            }
            else if (e.TabPage == m_MainTabPage)
            {
                Type m_Type = m_BaseForm.GetType();
                if (m_Type == typeof(CJ63Form) || m_Type == typeof(S63Form) || m_Type == typeof(S57Form))
                    return;

                m_BaseForm.Close();
                if (!m_BaseForm.IsDisposed)
                {
                    e.Cancel = true;
                    return;
                }

                // The checked radio picks the child type, with S57Form when neither of the other
                // two is checked.
                if (this.m_CJ63Radio.Checked)
                    m_BaseForm = new CJ63Form(m_MapManager);
                else if (this.m_S63Radio.Checked)
                    m_BaseForm = new S63Form(m_MapManager);
                else
                    m_BaseForm = new S57Form(m_MapManager);

                m_BaseForm.TopLevel = false;
                // Main-tab children are sized to the panel, while the list form keeps its own
                // size.
                m_BaseForm.Size = this.m_ReachPanel.Size;
                m_ReachPanel.Controls.Add(m_BaseForm);
                m_BaseForm.Show();
            }
        }


        void m_CJ63Radio_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button losing and the button gaining the check;
            // only the newly checked one acts.
            if (this.m_CJ63Radio.Checked == false)
                return;

            Type m_Type = m_BaseForm.GetType();
            if (m_Type == typeof(CJ63Form))
                return;

            m_BaseForm.Close();
            // The child refused to close, so the radio matching it is checked again. For example,
            // with an S63Form active, S63Radio is re-checked; its handler sees S63Form and returns
            // early.
            if (!m_BaseForm.IsDisposed)
            {
                if (m_Type == typeof(S63Form))
                    this.m_S63Radio.Checked = true;
                else if (m_Type == typeof(S57Form))
                    this.m_S57Radio.Checked = true;
                return;
            }

            m_BaseForm = new CJ63Form(m_MapManager);
            m_BaseForm.TopLevel = false;
            m_BaseForm.Size = this.m_ReachPanel.Size;
            m_ReachPanel.Controls.Add(m_BaseForm);
            m_BaseForm.Show();
        }


        void m_S63Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_S63Radio.Checked == false)
                return;

            // Same flow as the CJ63 handler, for S63Form.
            Type m_Type = m_BaseForm.GetType();
            if (m_Type == typeof(S63Form))
                return;

            m_BaseForm.Close();
            // A refused close restores the radio that matches the surviving child.
            if (!m_BaseForm.IsDisposed)
            {
                if (m_Type == typeof(CJ63Form))
                    this.m_CJ63Radio.Checked = true;
                else if (m_Type == typeof(S57Form))
                    this.m_S57Radio.Checked = true;
                return;
            }

            m_BaseForm = new S63Form(m_MapManager);
            m_BaseForm.TopLevel = false;
            m_BaseForm.Size = this.m_ReachPanel.Size;
            m_ReachPanel.Controls.Add(m_BaseForm);
            m_BaseForm.Show();
        }


        void m_S57Radio_CheckedChanged(object sender, EventArgs e)
        {
            if (this.m_S57Radio.Checked == false)
                return;

            // Same flow as the CJ63 handler, for S57Form.
            Type m_Type = m_BaseForm.GetType();
            if (m_Type == typeof(S57Form))
                return;

            m_BaseForm.Close();
            if (!m_BaseForm.IsDisposed)
            {
                if (m_Type == typeof(S63Form))
                    this.m_S63Radio.Checked = true;
                else if (m_Type == typeof(CJ63Form))
                    this.m_CJ63Radio.Checked = true;
                return;
            }

            // Built only after the previous child disposed, so one child at a time sits in the
            // panel.
            m_BaseForm = new S57Form(m_MapManager);
            m_BaseForm.TopLevel = false;
            m_BaseForm.Size = this.m_ReachPanel.Size;
            m_ReachPanel.Controls.Add(m_BaseForm);
            m_BaseForm.Show();
        }
    }
}
