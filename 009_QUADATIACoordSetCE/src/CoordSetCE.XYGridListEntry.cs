/*
 * Commits the text typed into the inline editor textPInput to the selected row of listXYGrid and
 * stores it in datumPar. The pane chosen in cBPane picks the parameter set to change, and the
 * row's label in column 0 picks the field. Numeric fields go through MyDoubleParse, while name
 * fields keep the raw text. After a commit the editor is hidden and IsSaved is cleared.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
	public partial class CoordSetCE : UserControl
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ListXYGrid_EnterValue()
		{
			if (!textPInput.Visible)
			{
				return;
			}
			// Empty input returns with the editor still visible, so neither datumPar nor the list
			// changes.
			if (textPInput.Text == "")
			{
				return;
			}
			// Pane 1 writes FPs, pane 2 writes TFPs and pane 4 writes FFPs. Any other pane index
			// leaves the editor open and changes nothing.
			if (cBPane.SelectedIndex == 1)
			{
				textPInput.Visible = false;
				// nOldSelect_XYGrid is the row being edited. An out-of-range index skips the
				// write, but IsSaved is still cleared in this pane.
				if (nOldSelect_XYGrid >= 0 && nOldSelect_XYGrid < listXYGrid.Items.Count)
				{
					ListViewItem item = listXYGrid.Items[nOldSelect_XYGrid];
					string name = item.SubItems[0].Text;
					if (name == FPsLabelDX())
					{
						datumPar.FPs.DX = MyDoubleParse(textPInput.Text);
					}
					else if (name == FPsLabelDY())
					{
						datumPar.FPs.DY = MyDoubleParse(textPInput.Text);
					}
					else if (name == FPsLabelK())
					{
						datumPar.FPs.K = MyDoubleParse(textPInput.Text);
					}
					else if (name == FPsLabelName())
					{
						datumPar.FPs.szT = textPInput.Text;
					}
					// Column 1 gets the raw typed text even when the label matched no field, so
					// the list can show text that no field holds.
					item.SubItems[1].Text = textPInput.Text;
					textPInput.Visible = false;
				}
				IsSaved = false;
			}
			else if (cBPane.SelectedIndex == 2)
			{
				textPInput.Visible = false;
				if (nOldSelect_XYGrid < 0 || nOldSelect_XYGrid >= listXYGrid.Items.Count)
				{
					return;
				}
				ListViewItem item = listXYGrid.Items[nOldSelect_XYGrid];
				string name = item.SubItems[0].Text;
				if (name == ParLabelDX())
				{
					datumPar.TFPs.DX = MyDoubleParse(textPInput.Text);
				}
				else if (name == ParLabelDY())
				{
					datumPar.TFPs.DY = MyDoubleParse(textPInput.Text);
				}
				else if (name == ParLabelK())
				{
					datumPar.TFPs.K = MyDoubleParse(textPInput.Text);
				}
				else if (name == ParLabelName())
				{
					// UpdateZoneName runs with the new name before szT is stored.
					UpdateZoneName(1, textPInput.Text, true);
					datumPar.TFPs.szT = textPInput.Text;
				}
				else if (name == ParLabelX0())
				{
					datumPar.TFPs.X0 = MyDoubleParse(textPInput.Text);
				}
				else if (name == ParLabelY0())
				{
					datumPar.TFPs.Y0 = MyDoubleParse(textPInput.Text);
				}
				// The display update and the cleared IsSaved happen for any label, matched or not.
				item.SubItems[1].Text = textPInput.Text;
				textPInput.Visible = false;
				IsSaved = false;
			}
			else if (cBPane.SelectedIndex == 4)
			{
				textPInput.Visible = false;
				if (nOldSelect_XYGrid < 0 || nOldSelect_XYGrid >= listXYGrid.Items.Count)
				{
					return;
				}
				ListViewItem item = listXYGrid.Items[nOldSelect_XYGrid];
				string name = item.SubItems[0].Text;
				if (name == ParLabelDX())
				{
					datumPar.FFPs.DX = MyDoubleParse(textPInput.Text);
				}
				else if (name == ParLabelDY())
				{
					datumPar.FFPs.DY = MyDoubleParse(textPInput.Text);
				}
				else if (name == ParLabelK())
				{
					datumPar.FFPs.K = MyDoubleParse(textPInput.Text);
				}
				else if (name == ParLabelName())
				{
					UpdateZoneName(1, textPInput.Text, true);
					datumPar.FFPs.szT = textPInput.Text;
				}
				else if (name == ParLabelX0())
				{
					datumPar.FFPs.X0 = MyDoubleParse(textPInput.Text);
				}
				else if (name == ParLabelY0())
				{
					datumPar.FFPs.Y0 = MyDoubleParse(textPInput.Text);
				}
				item.SubItems[1].Text = textPInput.Text;
				textPInput.Visible = false;
				IsSaved = false;
			}
		}
	}
}
