namespace FVerticalVelocity
{
  using FCollector;
  using FDeviceConnect;
  using FSurvey;
  using FSurveyLib;
  using FVerticalVelocity.Properties;
  using GMap.NET;
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using WareSetter;
  using WeifenLuo.WinFormsUI.Docking;
  using System.Linq;
  using System.Runtime.CompilerServices;

  public partial class FVerticalSummary : DockContent
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string DischargeProcess(string str)
    {
      // Returns the value rounded to three significant figures, padded to at least two fraction
      // digits when the integer part is nonzero, or "" when the input cannot be parsed.
      string result;
      try
      {
        decimal value = Convert.ToDecimal(str);
        // SignificantFigure's result is round-tripped through a string so a decimal comes back;
        // e.g. "123.456" becomes 123.
        value = Convert.ToDecimal(this.SignificantFigure(value, 3).ToString());
        string valueText = value.ToString();
        if (value == 0M)
        {
          result = "0";
        }
        else
        {
          if (valueText.Contains("."))
          {
            // Values below one in magnitude keep the rounded text as is, so "0.01234" stays at its
            // three significant digits without padding.
            if (Math.Abs(value).ToString().Split('.')[0] == "0")
            {
              valueText = value.ToString();
            }
            else
            {
              int pointIndex = valueText.IndexOf(".");
              int length = valueText.Substring(pointIndex).Replace(".", "").Length;
              // Pads the fraction to two digits, so 12.3 shows as "12.30"; longer fractions are
              // left untouched.
              while (length < 2)
              {
                valueText += "0";
                ++length;
              }
            }
          }
          else
          {
            // Only single-digit integers get padded, so 5 becomes "5.00" while 123 stays "123".
            int length = Math.Abs(value).ToString().Length;
            if (length < 2)
            {
              valueText += ".";
              length = 0;
              while (length < 2)
              {
                valueText += "0";
                ++length;
              }
            }
          }
          result = valueText;
        }
      }
      catch
      {
        // Any parse or rounding failure yields an empty cell instead of an exception.
        result = "";
      }
      return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void tsbClearSelect_Click(object sender, EventArgs e)
    {
    }

#if REPEAT_OF_FULLER_COPY // dataGridView1_Scroll: the fuller copy in FVerticalSummary.ContextMenuAndHeaderCell.cs is built
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
    {
    }
#endif

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshTable_Click(object sender, EventArgs e)
    {
      ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
      // Toggles the clicked item and reapplies visibility for every optional column, so one
      // handler serves all column menu items.
      if (toolStripMenuItem.Checked)
        toolStripMenuItem.Checked = false;
      else
        toolStripMenuItem.Checked = true;
      this.DataDisplay();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DataDisplay()
    {
      // Column indexes 2 to 11 must match the grid's column order; columns 0 and 1 are always left
      // visible.
      this.JudgeShowOrHide(this.tsmiStartDis.Checked, 2);
      this.JudgeShowOrHide(this.tsmiWaterDepth.Checked, 3);
      this.JudgeShowOrHide(this.tsmiInterval.Checked, 4);
      this.JudgeShowOrHide(this.tsmiArea.Checked, 5);
      this.JudgeShowOrHide(this.tsmiMeanWaterVel.Checked, 6);
      this.JudgeShowOrHide(this.tsmiMeanWaterDir.Checked, 7);
      this.JudgeShowOrHide(this.tsmiADCPDepth.Checked, 8);
      this.JudgeShowOrHide(this.tsmiTotalQ.Checked, 9);
      this.JudgeShowOrHide(this.tsmiStartTime.Checked, 10);
      this.JudgeShowOrHide(this.tsmiTime.Checked, 11);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void JudgeShowOrHide(bool isChecked, int columnIndex)
    {
      if (isChecked)
        this.dataGridView1.Columns[columnIndex].Visible = true;
      else
        this.dataGridView1.Columns[columnIndex].Visible = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void cbHeader_OnCheckBoxClicked(object sender, DatagridviewCheckboxHeaderEventArgs e)
    {
      // Commits any pending checkbox edit so it is not overwritten by the bulk change.
      this.dataGridView1.EndEdit();
      foreach (DataGridViewRow dataGridViewRow in dataGridView1.Rows)
      {
        int index = dataGridViewRow.Index;
        // The last two grid rows are skipped, so they are never selected or cleared.
        if (index >= 0 && index < this.dataGridView1.RowCount - 2)
        {
          if (e.CheckedState)
          {
            this.checklist[index] = true;
            this.dataGridView1.Rows[index].Cells[0].Value = true;
          }
          else
          {
            this.checklist[index] = false;
            this.dataGridView1.Rows[index].Cells[0].Value = false;
          }
          this.UpdateLineSelectStatus(index, e.CheckedState);
        }
      }
      this.UpdateSelectLinesNum();
      // Rebinding replaces the data source, so the header checkbox cell is reattached afterwards.
      this.dataGridView1.DataSource = this.BindDataTable();
      this.DataGrid_Average(this.dataGridView1);
      this.dataGridView1.Refresh();
      if (this.checklist.Contains(false))
        this.cbHeader.checkState = false;
      else
        this.cbHeader.checkState = true;
      this.dataGridView1.Columns[0].HeaderCell = this.cbHeader;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }
  }
}
