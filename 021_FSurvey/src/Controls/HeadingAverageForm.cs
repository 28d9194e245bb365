/*
 * Shows, when the form loads, the average inner and outer compass headings over the flow records
 * of a survey line, each written to two decimals. A box shows "0" when there is no line or no
 * accepted reading for that heading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FSurvey.Controls
{
    public partial class HeadingAverageForm : Form
    {
        public HeadingAverageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Line whose flow records are averaged on load; while null, both boxes show "0".
        /// </summary>
        private FSurveyLine line;

        #region Event
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void HeadingAverageForm_Load(object sender, EventArgs e)
        {
            if (line == null)
            {
                tbxOuterHeading.Text = @"0";
                tbxInnerHeading.Text = @"0";
                return;
            }
            List<float> outer = new List<float>();
            List<float> inner = new List<float>();
            foreach (var t in line.iFlowRecordList)
            {
                // This break ends the whole scan at the first record without ADP data or a
                // variable leader, so readings in later records are ignored.
                if (t.OriADPData == null || t.OriADPData.VariableLeader == null)
                {
                    break;
                }
                // Each heading is kept on its own test, so a record can add to one list but not
                // the other.
                if (FMath.IsValid(t.OriADPData.VariableLeader.HeadingOuter))
                {
                    outer.Add(t.OriADPData.VariableLeader.HeadingOuter);
                }
                if (FMath.IsValid(t.OriADPData.VariableLeader.HeadingInner))
                {
                    inner.Add(t.OriADPData.VariableLeader.HeadingInner);
                }
            }
            if (outer.Count > 0)
            {
                // For example, outer readings 10 and 20 average to 15 and show as "15.00".
                tbxOuterHeading.Text = outer.Average().ToString("F2");
            }
            else
            {
                tbxOuterHeading.Text = @"0" + "";
            }
            if (inner.Count > 0)
            {
                tbxInnerHeading.Text = inner.Average().ToString("F2");
            }
            else
            {
                tbxInnerHeading.Text = 0 + @"";
            }
        }
        #endregion
    }

}
