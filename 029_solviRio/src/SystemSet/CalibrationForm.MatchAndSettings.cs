/*
 * Pairs the rows of two grids by the text of their first cell, keeps only the rows that found a
 * partner, and writes them back so that row i on the left and row i on the right share a key. Both
 * grids can also be emptied in one step. A set of numeric inputs is held inside each one's own
 * Minimum–Maximum range, and the last input also picks which of two label texts is shown.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace solviRio.SystemSet
{
	public partial class CalibrationForm : Form
	{
		/// <summary>
		/// Each left row scans the right rows and stops at the first equal key. Left rows with no
		/// partner and right rows never reached are dropped. With duplicates, two left rows keyed
		/// "P1" both pair with the first right "P1", so that right row appears twice.
		/// </summary>
		private void btMatch_Click(object sender, EventArgs e)
		{
			try
			{
				if (dgvDataLeft.Columns.Count > 0)
				{
					dgvDataLeft.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
					dgvDataLeft.Sort(dgvDataLeft.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
				}
				if (dgvDataRight.Columns.Count > 0)
				{
					dgvDataRight.Columns[0].SortMode = DataGridViewColumnSortMode.Automatic;
					dgvDataRight.Sort(dgvDataRight.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
				}
				List<DataGridViewRow> rowsLocation = new List<DataGridViewRow>();
				List<DataGridViewRow> rowsTotalStation = new List<DataGridViewRow>();
				foreach (DataGridViewRow row1 in this.dgvDataLeft.Rows)
				{
					// This skips the grid's blank entry row and empty keys, whose Value would be
					// null when ToString is called.
					if (!row1.IsNewRow && row1.Cells[0].Value != null)
					{
						foreach (DataGridViewRow row2 in this.dgvDataRight.Rows)
						{
							if (row2.IsNewRow || row2.Cells[0].Value == null)
								continue;
							// Keys match only when their text is exactly equal, including case, so
							// "1" and "1.0" stay unmatched.
							if (String.Equals(row1.Cells[0].Value.ToString(), row2.Cells[0].Value.ToString()))
							{
								rowsLocation.Add(row1);
								rowsTotalStation.Add(row2);
								break;
							}
						}
					}
				}

				// The grids are emptied only after both lists are filled. The collected rows are
				// then out of the grids and are re-added as clones.
				this.dgvDataLeft.Rows.Clear();
				this.dgvDataRight.Rows.Clear();

				// Both lists use the same culture-aware text comparison, and every pair has equal
				// keys, so the pairs line up by index. The order is textual, so "10" sorts before
				// "2".
				rowsLocation.Sort(delegate(DataGridViewRow x, DataGridViewRow y)
				{
					return x.Cells[0].Value.ToString().CompareTo(y.Cells[0].Value.ToString());
				});

				rowsTotalStation.Sort(delegate(DataGridViewRow x, DataGridViewRow y)
				{
					return x.Cells[0].Value.ToString().CompareTo(y.Cells[0].Value.ToString());
				});

				foreach (DataGridViewRow item in rowsLocation)
				{
					// Clone gives a row with the same cell layout, and the loop then sets each
					// cell value explicitly.
					DataGridViewRow row = (DataGridViewRow)item.Clone();
					for (int i = 0; i < item.Cells.Count; i++)
					{
						row.Cells[i].Value = item.Cells[i].Value;
					}
					this.dgvDataLeft.Rows.Add(row);
				}

				foreach (DataGridViewRow item in rowsTotalStation)
				{
					DataGridViewRow row = (DataGridViewRow)item.Clone();
					for (int i = 0; i < item.Cells.Count; i++)
					{
						row.Cells[i].Value = item.Cells[i].Value;
					}
					this.dgvDataRight.Rows.Add(row);
				}
			}
			catch { }
		}

		private void btClear_Click(object sender, EventArgs e)
		{
			this.dgvDataLeft.Rows.Clear();
			this.dgvDataRight.Rows.Clear();
		}

		/// <summary>
		/// Each handler from here through numSigntest follows one pattern: raise a value below
		/// Minimum to Minimum, then lower one above Maximum to Maximum. A write inside a handler
		/// raises ValueChanged again, and that second pass finds the value already in range.
		/// </summary>
		private void numA_ValueChanged(object sender, EventArgs e)
		{
			if (this.numA.Value < this.numA.Minimum)
				this.numA.Value = this.numA.Minimum;
			if (this.numA.Value > this.numA.Maximum)
				this.numA.Value = this.numA.Maximum;
		}

		private void numB_ValueChanged(object sender, EventArgs e)
		{
			if (this.numB.Value < this.numB.Minimum)
				this.numB.Value = this.numB.Minimum;
			if (this.numB.Value > this.numB.Maximum)
				this.numB.Value = this.numB.Maximum;
		}

		private void numC_ValueChanged(object sender, EventArgs e)
		{
			if (this.numC.Value < this.numC.Minimum)
				this.numC.Value = this.numC.Minimum;
			if (this.numC.Value > this.numC.Maximum)
				this.numC.Value = this.numC.Maximum;
		}

		private void numD_ValueChanged(object sender, EventArgs e)
		{
			if (this.numD.Value < this.numD.Minimum)
				this.numD.Value = this.numD.Minimum;
			if (this.numD.Value > this.numD.Maximum)
				this.numD.Value = this.numD.Maximum;
		}

		private void numE_ValueChanged(object sender, EventArgs e)
		{
			if (this.numE.Value < this.numE.Minimum)
				this.numE.Value = this.numE.Minimum;
			if (this.numE.Value > this.numE.Maximum)
				this.numE.Value = this.numE.Maximum;
		}

		private void numF_ValueChanged(object sender, EventArgs e)
		{
			if (this.numF.Value < this.numF.Minimum)
				this.numF.Value = this.numF.Minimum;
			if (this.numF.Value > this.numF.Maximum)
				this.numF.Value = this.numF.Maximum;
		}

		private void numG_ValueChanged(object sender, EventArgs e)
		{
			if (this.numG.Value < this.numG.Minimum)
				this.numG.Value = this.numG.Minimum;
			if (this.numG.Value > this.numG.Maximum)
				this.numG.Value = this.numG.Maximum;
		}

		private void numH_ValueChanged(object sender, EventArgs e)
		{
			if (this.numH.Value < this.numH.Minimum)
				this.numH.Value = this.numH.Minimum;
			if (this.numH.Value > this.numH.Maximum)
				this.numH.Value = this.numH.Maximum;
		}

		private void numR2_ValueChanged(object sender, EventArgs e)
		{
			if (this.numR2.Value < this.numR2.Minimum)
				this.numR2.Value = this.numR2.Minimum;
			if (this.numR2.Value > this.numR2.Maximum)
				this.numR2.Value = this.numR2.Maximum;
		}

		private void numstd_ValueChanged(object sender, EventArgs e)
		{
			if (this.numstd.Value < this.numstd.Minimum)
				this.numstd.Value = this.numstd.Minimum;
			if (this.numstd.Value > this.numstd.Maximum)
				this.numstd.Value = this.numstd.Maximum;
		}

		private void numRandom_ValueChanged(object sender, EventArgs e)
		{
			if (this.numRandom.Value < this.numRandom.Minimum)
				this.numRandom.Value = this.numRandom.Minimum;
			if (this.numRandom.Value > this.numRandom.Maximum)
				this.numRandom.Value = this.numRandom.Maximum;
		}

		private void numError_ValueChanged(object sender, EventArgs e)
		{
			if (this.numError.Value < this.numError.Minimum)
				this.numError.Value = this.numError.Minimum;
			if (this.numError.Value > this.numError.Maximum)
				this.numError.Value = this.numError.Maximum;
		}

		private void numSigntest_ValueChanged(object sender, EventArgs e)
		{
			if (this.numSigntest.Value < this.numSigntest.Minimum)
				this.numSigntest.Value = this.numSigntest.Minimum;
			if (this.numSigntest.Value > this.numSigntest.Maximum)
				this.numSigntest.Value = this.numSigntest.Maximum;

			// The value is compared as a double. For example, 1.10 selects the low text, while
			// 1.15 and above select the other text.
			if ((double)this.numSigntest.Value < 1.15)
				this.lblSigntest.Text = SurveyClass.GetSigntestLowText();
			else
				this.lblSigntest.Text = SurveyClass.GetSigntestText();
		}
	}
}
