/*
 * Shows the GNSS NMEA text of a survey line's current data in a dockable panel that tracks that
 * line. SetSurveyLine or ResetFormToInitState hooks the line's OnCurDataChange event, first
 * unhooking any earlier line, and renders once right away. Each change rebuilds the whole text and
 * writes it on the UI thread. Hiding the panel calls the ChangeMenuView callback.
 */
using FCollector.DataStruct;
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace FSurvey
{
    public partial class ShowNMEAForm : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        public event NMEAStates formState;

        FSurveyLine surveyLine;
        public MethodInvoker ChangeMenuView;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox rtxShowNMEA;

        public ShowNMEAForm()
        {
            InitializeComponent();
            if (IFlowSys.iFlowTypeDsg == iFlowTypeDsg.SLAdvent)
            {
                this.Icon = ResourceLibrary.Properties.Resource.SLHydroFlow;
            }
        }
        public void SetSurveyLine(FSurveyLine line)
        {
            if (line == null) return;
            // Unhooking first keeps an earlier line from still updating this panel, and stops a
            // repeated call on the same line from rendering twice per change.
            if (this.surveyLine != null)
                this.surveyLine.OnCurDataChange -= SurveyLine_OnCurDataChange;
            this.surveyLine = line;
            this.surveyLine.OnCurDataChange += SurveyLine_OnCurDataChange;
            SurveyLine_OnCurDataChange(this.surveyLine);
        }
        private void SurveyLine_OnCurDataChange(object obj)
        {
            var SurveyLine = obj as FSurveyLine;
            if (SurveyLine == null || SurveyLine.CurIflowInfo == null) return;
            int count = 0;
            if(SurveyLine.CurIflowInfo.OriADPData!=null&&SurveyLine.CurIflowInfo.OriADPData.GNSS!=null)
                count = SurveyLine.CurIflowInfo.OriADPData.GNSS.Count();
            string sentences = "";
            // With no GNSS entries the method returns early, so the box keeps its earlier text.
            if (count <= 0) return;
            for (int i = 0; i < count; i++)
            {
                if (SurveyLine.CurIflowInfo.OriADPData.GNSS[i].Message == null) continue;
                string newStr = SurveyLine.CurIflowInfo.OriADPData.GNSS[i].Message;
                // A message made only of runs of five commas, such as ",,,,,", turns into "" and
                // is dropped.
                if (newStr.Replace(",,,,,", "") != "")
                {
                    sentences += newStr + Environment.NewLine;
                }
            }
            sentences = sentences.Replace(",,,,,", "");
            // The change event can arrive off the UI thread, so the text is set through Invoke
            // there.
            if (rtxShowNMEA.InvokeRequired)
            {
                rtxShowNMEA.Invoke(new MethodInvoker(() =>
                {
                    rtxShowNMEA.Text = sentences;
                }));
            }
            else
            {
                rtxShowNMEA.Text = sentences;
            }
        }
        public void ResetFormToInitState(FSurveyLine line)
        {
            if (line != null)
            {
                if (this.surveyLine != null)
                    this.surveyLine.OnCurDataChange -= SurveyLine_OnCurDataChange;
                this.surveyLine = line;
                this.surveyLine.OnCurDataChange += SurveyLine_OnCurDataChange;
                SurveyLine_OnCurDataChange(this.surveyLine);
            }
            // The clear runs after the initial render, so the box stays empty until the line's
            // next data change.
            rtxShowNMEA.Clear();
        }
        private void ShowNMEAForm_DockStateChanged(object sender, EventArgs e)
        {
            // With HideOnClose set, closing the panel only hides it, and that hide raises this
            // handler.
            if (this.IsHidden)
            {
                // Copying to a local means a callback reset between the null check and the call
                // cannot throw.
                var temp = ChangeMenuView;
                if (temp == null) return;
                temp.Invoke();
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowNMEAForm));
            this.rtxShowNMEA = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // rtxShowNMEA
            // 
            resources.ApplyResources(this.rtxShowNMEA, "rtxShowNMEA");
            this.rtxShowNMEA.Name = "rtxShowNMEA";
            // 
            // ShowNMEAForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.rtxShowNMEA);
            this.DoubleBuffered = true;
            this.HideOnClose = true;
            this.Name = "ShowNMEAForm";
            this.DockStateChanged += new System.EventHandler(this.ShowNMEAForm_DockStateChanged);
            this.ResumeLayout(false);

        }


        public delegate void NMEAStates();
    }
}
