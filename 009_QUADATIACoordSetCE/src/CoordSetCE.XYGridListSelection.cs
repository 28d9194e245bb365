/*
 * Turns the two-column XY grid list into an in-place editor for datum parameters. Selecting a row
 * lays a text box over its value column. When the selection is cleared, the typed text is written
 * back to the previously selected row and to one parameter set of datumPar, chosen by the pane
 * picked in cBPane. nOldSelect carries the row being edited from one selection event to the next.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// Clicking a different row normally raises this event twice: first with nothing selected,
        /// which commits the pending edit, then with the new row selected, which moves the editor
        /// onto it. Any exception shows an error box and skips the remaining steps.
        /// </summary>
        private void listXYGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index,index1,index2;
            try
            {
                #region 控制XYListView选项中的子选项导航
                // Pane 1 edits the FPs set and has only four recognised labels; a row with any
                // other label still gets its displayed text updated.
                if (cBPane.SelectedIndex == 1)
                {
                    textPInput.Visible = false;
                    // The commit runs only while no row is selected and nOldSelect still points
                    // inside the list, so a stale or negative index is never dereferenced.
                    if (nOldSelect >= 0 && nOldSelect < listXYGrid.Items.Count && listXYGrid.SelectedIndices.Count == 0)
                    {
                        // In this pane an empty entry is stored and shown as "0" rather than
                        // passed to MyDoubleParse blank.
                        if (textPInput.Text == "")
                        {
                            textPInput.Text = "0";
                        }

                        // The row label in column 0 decides which field receives the value, so
                        // labels must match these literals exactly.
                        if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "首级网x平移量")
                        {
                            datumPar.FPs.DX = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "首级网y平移量")
                        {
                            datumPar.FPs.DY = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "坐标系尺度比")
                        {
                            datumPar.FPs.K = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "首级网起算点编号")
                        {
                            // The start point number is kept as raw text, unlike the other fields,
                            // which are parsed as numbers.
                            datumPar.FPs.szT = textPInput.Text;
                        }

                        // Written only after parsing, so if an exception stops the commit, the
                        // cell keeps its old text and IsSaved is unchanged.
                        listXYGrid.Items[nOldSelect].SubItems[1].Text = textPInput.Text;
                        textPInput.Text = "";
                        textPInput.Visible = false;
                        // Marks the control as having unsaved changes after every commit, even if
                        // the value typed matches the old one.
                        IsSaved = false;
                    }

                    // Reached on the second event of a row change, after the commit above has
                    // cleared and hidden the text box.
                    if (listXYGrid.SelectedIndices.Count > 0)
                    {
                        textPInput.Visible = true;
                        index = listXYGrid.SelectedIndices[0];
                        // Sizes and places the editor over column 1 of the chosen row. Item bounds
                        // are relative to the list, so the list's own location is added. For
                        // example, with the list at (10,40), column 0 at 120 wide, column 1 at 150
                        // wide and the row at Y 36, the box is 145 wide and sits at (137,80).
                        textPInput.Width = listXYGrid.Columns[1].Width - 5;
                        //定位文本框信息
                        textPInput.Location = new Point(listXYGrid.Location.X + listXYGrid.Columns[0].Width + 7, listXYGrid.Location.Y + listXYGrid.Items[index].Bounds.Y + 4);
                        textPInput.Text = listXYGrid.Items[index].SubItems[1].Text;
                        // Remembers the row so the next deselection knows where to commit.
                        nOldSelect = index;
                        nOldSelect_XYGrid = index;
                    }
                }

                else if (cBPane.SelectedIndex == 2)
                {
                    // Pane 2 edits TFPs. It has two extra rows, zone name and projection, and,
                    // unlike pane 1, does not replace an empty entry with "0".
                    textPInput.Visible = false;
                    if (nOldSelect >= 0 && nOldSelect < listXYGrid.Items.Count && listXYGrid.SelectedIndices.Count == 0)
                    {
                        if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "首级网x平移量")
                        {
                            datumPar.TFPs.DX = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "首级网y平移量")
                        {
                            datumPar.TFPs.DY = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "坐标系尺度比")
                        {
                            datumPar.TFPs.K = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "带名")
                        {
                            // The zone name is passed to UpdateZoneName before it is stored in
                            // szT.
                            UpdateZoneName(1, textPInput.Text, true);
                            datumPar.TFPs.szT = textPInput.Text;
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "中央子午线经度")
                        {
                            datumPar.TFPs.X0 = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "投影面高程")
                        {
                            datumPar.TFPs.Y0 = MyDoubleParse(textPInput.Text);
                        }

                        listXYGrid.Items[nOldSelect].SubItems[1].Text = textPInput.Text;
                        textPInput.Text = "";
                        textPInput.Visible = false;
                        IsSaved = false;
                    }

                    if (listXYGrid.SelectedIndices.Count > 0)
                    {
                        textPInput.Visible = true;
                        index1 = listXYGrid.SelectedIndices[0];
                        textPInput.Width = listXYGrid.Columns[1].Width - 5;
                        //定位文本框信息
                        textPInput.Location = new Point(listXYGrid.Location.X + listXYGrid.Columns[0].Width + 7, listXYGrid.Location.Y + listXYGrid.Items[index1].Bounds.Y + 4);
                        textPInput.Text = listXYGrid.Items[index1].SubItems[1].Text;
                        nOldSelect = index1;
                        nOldSelect_XYGrid = index1;
                    }
                }

                else if (cBPane.SelectedIndex == 3)
                {
                    // Pane 3 only hides the editor, so the grid is read-only there and no commit
                    // happens.
                    textPInput.Visible = false;
                }

                else if(cBPane.SelectedIndex == 4)
                {
                    // Pane 4 repeats pane 2's row handling but writes to FFPs.
                    textPInput.Visible = false;
                    if (nOldSelect >= 0 && nOldSelect < listXYGrid.Items.Count && listXYGrid.SelectedIndices.Count == 0)
                    {
                        if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "首级网x平移量")
                        {
                            datumPar.FFPs.DX = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "首级网y平移量")
                        {
                            datumPar.FFPs.DY = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "坐标系尺度比")
                        {
                            datumPar.FFPs.K = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "带名")
                        {
                            UpdateZoneName(1, textPInput.Text, true);
                            datumPar.FFPs.szT = textPInput.Text;
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "中央子午线经度")
                        {
                            datumPar.FFPs.X0 = MyDoubleParse(textPInput.Text);
                        }
                        else if (listXYGrid.Items[nOldSelect].SubItems[0].Text == "投影面高程")
                        {
                            datumPar.FFPs.Y0 = MyDoubleParse(textPInput.Text);
                        }

                        listXYGrid.Items[nOldSelect].SubItems[1].Text = textPInput.Text;
                        textPInput.Text = "";
                        textPInput.Visible = false;
                        IsSaved = false;
                    }

                    if (listXYGrid.SelectedIndices.Count > 0)
                    {
                        textPInput.Visible = true;
                        index2 = listXYGrid.SelectedIndices[0];
                        textPInput.Width = listXYGrid.Columns[1].Width - 5;
                        //定位文本框信息
                        textPInput.Location = new Point(listXYGrid.Location.X + listXYGrid.Columns[0].Width + 7, listXYGrid.Location.Y + listXYGrid.Items[index2].Bounds.Y + 4);
                        textPInput.Text = listXYGrid.Items[index2].SubItems[1].Text;
                        nOldSelect = index2;
                        nOldSelect_XYGrid = index2;
                    }
                }

                #endregion
            }
            catch
            {
                // This message covers every failure in the handler, including parse errors and
                // index errors, with no detail about which one.
                MessageBox.Show("参数输入错误");
            }
        }
    }
}
