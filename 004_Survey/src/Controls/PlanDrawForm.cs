/*
 * Base form for editing a plan line: it holds the edited BaseLine and a CreateNewLine flag, and
 * reports changes to listeners through DataChangeEventHander and LinePointsChanged. Point
 * handling, saving and the menu and coordinate-button handlers are empty virtual hooks for derived
 * forms to fill. Deleting raises a data-change event with IsDelete set, and closing always calls
 * Save first.
 */
using System;
using System.Windows.Forms;
using Collector;
using SurveyLib;

namespace Survey.Controls
{
    public partial class PlanDrawForm : Form
    {
        #region 成员变量
        public delegate void LinePointsChangedHandler(object sender, PointXY[] points);
        public event EventHandler<BaseLineArgs> DataChangeEventHander;
        public event LinePointsChangedHandler LinePointsChanged;
        protected bool CoordChenged;
        public BaseLine baseline;
        /// <summary>
        /// Must be set before the form is shown, because OnShown reads it to choose between the
        /// mode combo and the delete button.
        /// </summary>
        public bool CreateNewLine;
        #endregion

        #region 属性
        public bool IsDrawFromLine
        {
            get
            {
                // Index 1 is the second entry added in InitializeComponent; the constructor starts
                // at index 0, so this is false until the user switches.
                return cbxDrawMode.SelectedIndex == 1;
            }
        }
        #endregion

        public PlanDrawForm()
        {
            InitializeComponent();
            cbxDrawMode.SelectedIndex = 0;
        }

        protected override void OnShown(EventArgs e)
        {
            cbxDrawMode.Visible = CreateNewLine;
            btnDelete.Visible = !CreateNewLine;
            base.OnShown(e);
        }

        /// <summary>
        /// Points are replayed only when the baseline field is already set; otherwise nothing is
        /// copied, but the passed line is still deselected.
        /// </summary>
        public virtual void AddBaseLine(BaseLine line)
        {
            if (baseline != null)
            {
                baseline.BasePointClear();
                foreach (var point in line.BaseLines)
                {
                    AddPoint(point);
                }
            }
            line.Selected = false;
        }

        #region 事件
        public void OnLinePointsChanged(object sender, PointXY[] points)
        {
            // Copying to a local keeps a handler removed between the check and the call from
            // causing a null invoke.
            LinePointsChangedHandler handle = LinePointsChanged;
            if (handle != null)
                handle(sender, points);
        }

        public void OnDataChanged(BaseLine baseline, BaseLineArgs arg)
        {
            EventHandler<BaseLineArgs> handle = DataChangeEventHander;
            if (handle != null)
            {
                handle(baseline, arg);
            }

            // One-shot flag: after the first notification the form no longer treats its line as
            // new.
            if (CreateNewLine)
            {
                CreateNewLine = false;
            }
        }

        public virtual void UpdateUI(BaseLine baseline)
        {
            tbxLineName.Text = baseline.lineName;
            lblLineNum.Text = (baseline.lineNum + 1).ToString();
        }

        public virtual void btnDelete_Click(object sender, EventArgs e)
        {
            btnDelete.Enabled = false;
            // The initializer reads CreateNewLine before OnDataChanged clears it, so listeners
            // still see whether the deleted line was new.
            OnDataChanged(this.baseline, new BaseLineArgs()
            {
                IsDelete = true,
                IsNewLine = this.CreateNewLine
            });
        }

        public virtual void AddPoint(PointXY point)
        {

        }

        public virtual void Save()
        {

        }
        public virtual void Save(object sender, EventArgs e)
        {
            Save();
        }

        public virtual void ResetBaseCoord()
        {
        }

        protected virtual void btnCoordLib_Click(object sender, EventArgs e)
        {

        }

        protected virtual void tsmiDelete_Click(object sender, EventArgs e)
        {

        }

        protected virtual void tsmiModiy_Click(object sender, EventArgs e)
        {

        }

        protected virtual void tsmiInsert_Click(object sender, EventArgs e)
        {
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Save runs on every close attempt, before FormClosing subscribers get a chance to
            // cancel.
            this.Save();
            base.OnFormClosing(e);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
