/*
 * Handles in-place editing of a height-correction parameter list, pushes the edited values into
 * datumPar, raises a save callback, and embeds a tide form inside a tab. When the list selection
 * changes, the row being edited (tracked in nOldSelect) is written back from the floating text box
 * into datumPar and the list cell. The box is then moved over the newly selected row's value cell.
 * Which datumPar group receives the value depends on cBHeightFix: index 1 targets HPs, 2 targets
 * THPs and 4 targets FHPs. Numeric text goes through MyDoubleParse, so unparseable input becomes
 * 0.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// Works in two steps. First it commits the previous edit, but only when nOldSelect is a
        /// valid row and the event arrives with no row selected. Then, if a row is selected, it
        /// opens the editor on that row.
        /// </summary>
        private void listHFix_SelectedIndexChanged(object sender, EventArgs e)
        {
            string txt = "";
            int pos = 0;

            try
            {
                // Index 1 is only editable when cBHCaluse is not at index 0. In that case it falls
                // through to the final else, which just hides the editor.
                if (cBHeightFix.SelectedIndex == 1 && cBHCaluse.SelectedIndex != 0)
                {
                    textHInput.Visible = false;
                    if (nOldSelect >= 0 && nOldSelect < listHFix.Items.Count && listHFix.SelectedIndices.Count == 0)
                    {
                        // Only this mode turns a blank box into "0", so the cell shows 0 instead
                        // of staying empty.
                        if (textHInput.Text == "")
                            textHInput.Text = "0";
                        // Column 0 holds the parameter name, and that name selects which field
                        // gets the value.
                        txt = listHFix.Items[nOldSelect].SubItems[0].Text;
                        if (txt != null)
                        {
                            // One-character names map to A through F, and two-character names only
                            // to X0 or Y0. Any other name leaves datumPar untouched, but the cell
                            // is still overwritten below.
                            pos = txt.Length;
                            if (pos == 1)
                            {
                                switch (txt[0])
                                {
                                    case 'A':
                                        datumPar.HPs.A = MyDoubleParse(textHInput.Text);
                                        break;
                                    case 'B':
                                        datumPar.HPs.B = MyDoubleParse(textHInput.Text);
                                        break;
                                    case 'C':
                                        datumPar.HPs.C = MyDoubleParse(textHInput.Text);
                                        break;
                                    case 'D':
                                        datumPar.HPs.D = MyDoubleParse(textHInput.Text);
                                        break;
                                    case 'E':
                                        datumPar.HPs.E = MyDoubleParse(textHInput.Text);
                                        break;
                                    case 'F':
                                        datumPar.HPs.F = MyDoubleParse(textHInput.Text);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else if (pos == 2)
                            {
                                switch (txt[0])
                                {
                                    case 'X':
                                        if (txt == "X0")
                                        {
                                            datumPar.HPs.X0 = MyDoubleParse(textHInput.Text);
                                        }
                                        break;
                                    case 'Y':
                                        if (txt == "Y0")
                                        {
                                            datumPar.HPs.Y0 = MyDoubleParse(textHInput.Text);
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // The cell gets the raw text, not the parsed number. Typing "abc" shows
                        // "abc" in the list while the field holds 0.
                        listHFix.Items[nOldSelect].SubItems[1].Text = textHInput.Text;
                        textHInput.Text = "";
                        textHInput.Visible = false;
                        // Marks the control as having unsaved changes after every commit, even
                        // when no field matched.
                        IsSaved = false;
                    }
                    if (listHFix.SelectedIndices.Count > 0)
                    {
                        textHInput.Visible = true;
                        int index = listHFix.SelectedIndices[0];
                        // The box is 5 pixels narrower than the value column. Item bounds are
                        // relative to the list, so the list's Location is added to place the box
                        // in the parent. Example: list at (10,20), name column 80 wide, row Y 36
                        // gives (97,60).
                        textHInput.Width = listHFix.Columns[1].Width - 5;
                        textHInput.Location = new Point(listHFix.Location.X + listHFix.Columns[0].Width + 7,
                            listHFix.Location.Y + listHFix.Items[index].Bounds.Location.Y + 4);
                        textHInput.Text = listHFix.Items[index].SubItems[1].Text;
                        // nOldSelect drives the next commit; nOldSelect_HFix keeps the same row
                        // index.
                        nOldSelect = index;
                        nOldSelect_HFix = index;
                    }
                }
                else if (cBHeightFix.SelectedIndex == 2)
                {
                    textHInput.Visible = false;
                    if (nOldSelect >= 0 && nOldSelect < listHFix.Items.Count && listHFix.SelectedIndices.Count == 0)
                    {
                        // Five names map to THPs fields. A blank box parses to 0 here, but the
                        // cell stays blank because there is no "0" default.
                        txt = listHFix.Items[nOldSelect].SubItems[0].Text;
                        if (txt == "H0")
                            datumPar.THPs.H0 = MyDoubleParse(textHInput.Text);
                        else if (txt == "Kb")
                            datumPar.THPs.Kb = MyDoubleParse(textHInput.Text);
                        else if (txt == "Kl")
                            datumPar.THPs.Kl = MyDoubleParse(textHInput.Text);
                        else if (txt == "N0")
                            datumPar.THPs.N0 = MyDoubleParse(textHInput.Text);
                        else if (txt == "E0")
                            datumPar.THPs.E0 = MyDoubleParse(textHInput.Text);
                        listHFix.Items[nOldSelect].SubItems[1].Text = textHInput.Text;
                        textHInput.Text = "";
                        textHInput.Visible = false;
                        IsSaved = false;
                    }
                    if (listHFix.SelectedIndices.Count > 0)
                    {
                        textHInput.Visible = true;
                        int index = listHFix.SelectedIndices[0];
                        textHInput.Width = listHFix.Columns[1].Width - 5;
                        textHInput.Location = new Point(listHFix.Location.X + listHFix.Columns[0].Width + 7,
                            listHFix.Location.Y + listHFix.Items[index].Bounds.Location.Y + 4);
                        textHInput.Text = listHFix.Items[index].SubItems[1].Text;
                        nOldSelect = index;
                        nOldSelect_HFix = index;
                    }
                }
                else if (cBHeightFix.SelectedIndex == 4)
                {
                    textHInput.Visible = false;
                    if (nOldSelect >= 0 && nOldSelect < listHFix.Items.Count && listHFix.SelectedIndices.Count == 0)
                    {
                        txt = listHFix.Items[nOldSelect].SubItems[0].Text;
                        // The first two rows are matched by their full descriptive labels, so
                        // changing those item texts breaks the mapping.
                        if (txt == "10年平均值改正值")
                            datumPar.FHPs.H0 = MyDoubleParse(textHInput.Text);
                        else if (txt == "1956年高程系海面长期改正值")
                            datumPar.FHPs.Kb = MyDoubleParse(textHInput.Text);
                        else if (txt == "Kl")
                            datumPar.FHPs.Kl = MyDoubleParse(textHInput.Text);
                        else if (txt == "B0")
                            datumPar.FHPs.szB0 = textHInput.Text;
                        else if (txt == "L0")
                            datumPar.FHPs.szL0 = textHInput.Text;
                        listHFix.Items[nOldSelect].SubItems[1].Text = textHInput.Text;
                        textHInput.Text = "";
                        textHInput.Visible = false;
                        IsSaved = false;
                    }
                    if (listHFix.SelectedIndices.Count > 0)
                    {
                        textHInput.Visible = true;
                        int index = listHFix.SelectedIndices[0];
                        textHInput.Width = listHFix.Columns[1].Width - 5;
                        textHInput.Location = new Point(listHFix.Location.X + listHFix.Columns[0].Width + 7,
                            listHFix.Location.Y + listHFix.Items[index].Bounds.Location.Y + 4);
                        textHInput.Text = listHFix.Items[index].SubItems[1].Text;
                        nOldSelect = index;
                        nOldSelect_HFix = index;
                    }
                }
                else
                {
                    // Other modes only hide the editor. Text still in the box is not written back.
                    textHInput.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown as a message. Assignments made before the throw stay in
                // place.
                MessageBox.Show(ex.Message);
            }


        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Invokes n only when it is non-null, passing this control and empty event args.
            if (n != null)
                n(this, new EventArgs());
        }

        private void tabCtrlPar_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each time this tab is chosen, the old form is closed and a new one is built from the
            // current ChartDatumHeight, so the tab always starts from the latest value.
            if (tabCtrlPar.SelectedTab == tabRTKTide)
            {
                if (currentForm != null)
                {
                    currentForm.Close();
                    currentForm = null;
                }
                // Clears leftover children so only the new form stays hosted.
                tabRTKTide.Controls.Clear();

                ctl.RTKTide form0 = new ctl.RTKTide(ChartDatumHeight);
                // Subscribed before Show, so values the form sends come back through
                // form_SendDatum.
                form0.SendDarum += new ctl.RTKTide.SendDarumEventHandler(form_SendDatum);
                // A Form must have TopLevel set to false before it can be added as a child
                // control. Dock Fill and no border make it fill the tab.
                form0.TopLevel = false;
                form0.Dock = DockStyle.Fill;
                form0.FormBorderStyle = FormBorderStyle.None;

                currentForm = form0;
                tabRTKTide.Controls.Add(currentForm);
                currentForm.Show();
            }
        }

        private void form_SendDatum(double chartDatum)
        {
            // Only updates the height. It does not touch IsSaved, and it is not pushed into an
            // already open form.
            this.ChartDatumHeight = chartDatum;
        }

        private double MyDoubleParse(string txt)
        {
            try
            {
                return Convert.ToDouble(txt);
            }
            catch
            {
                // Format and other conversion errors are swallowed, so the callers store 0 instead
                // of failing.
                return 0;
            }
        }
    }
}
