/*
 * Copies two 16-element float arrays on the form, MatrixCorrect and MatrixCorrectLow, into two
 * banks of text boxes, and resets either array from ConstPara.BEAMCORREACT when the default button
 * is clicked. ShowMatrixValue fills tbxColum00 to tbxColum15 from MatrixCorrect, and
 * ShowMatrixValueMinor fills tbxColum16 to tbxColum31 from MatrixCorrectLow, both with the same
 * format and zero-blanking rule. btnDefault_Click picks the array by the caption of the selected
 * tab on tabMatrixCorrect. It replaces that array and then calls the matching Show method, so the
 * boxes always match the new values.
 */
using FCollector.DataStruct;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ParamManager
{
    public partial class CoefficientSet : Form
    {
    /// <summary>
    /// Shows MatrixCorrect in the first bank of boxes, where index i goes to tbxColum at the same
    /// two-digit number. Only the text boxes change, and the array itself is not touched.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowMatrixValue()
    {
      // With no array loaded, the method returns at once and every box keeps whatever text it
      // already had.
      if (this.MatrixCorrect == null)
      {
        return;
      }
      // The loop runs over the array's own length, so a shorter array leaves the trailing boxes
      // unchanged. Entries past index 15 match no case and are skipped.
      for (int i = 0; i < this.MatrixCorrect.Length; i++)
      {
        // Each case repeats one rule for its own box: a nonzero value is written with five
        // decimals, and exactly zero becomes an empty box.
        switch (i)
        {
          case 0:
            // The test is an exact comparison, so -0.0 also counts as zero and shows blank. NaN is
            // not equal to 0.0 and is formatted as text instead.
            if (this.MatrixCorrect[i] != 0.0)
            {
              // The format pads or rounds to five decimals, so 1.5f shows as "1.50000" and
              // 0.123456f as "0.12346". The decimal separator follows the current culture.
              this.tbxColum00.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              // An empty box stands for zero, so zero entries stay blank rather than showing
              // "0.00000".
              this.tbxColum00.Text = "";
            }
            break;
          case 1:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum01.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum01.Text = "";
            }
            break;
          case 2:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum02.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum02.Text = "";
            }
            break;
          case 3:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum03.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum03.Text = "";
            }
            break;
          case 4:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum04.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum04.Text = "";
            }
            break;
          case 5:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum05.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum05.Text = "";
            }
            break;
          case 6:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum06.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum06.Text = "";
            }
            break;
          case 7:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum07.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum07.Text = "";
            }
            break;
          case 8:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum08.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum08.Text = "";
            }
            break;
          case 9:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum09.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum09.Text = "";
            }
            break;
          case 10:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum10.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum10.Text = "";
            }
            break;
          case 11:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum11.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum11.Text = "";
            }
            break;
          case 12:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum12.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum12.Text = "";
            }
            break;
          case 13:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum13.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum13.Text = "";
            }
            break;
          case 14:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum14.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum14.Text = "";
            }
            break;
          // Index 15 is the last mapped slot, which fixes the displayed matrix at 16 entries (4 by
          // 4 if read row by row).
          case 15:
            if (this.MatrixCorrect[i] != 0.0)
            {
              this.tbxColum15.Text = this.MatrixCorrect[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum15.Text = "";
            }
            break;
        }
      }
    }

    /// <summary>
    /// Same routine as ShowMatrixValue, but for MatrixCorrectLow, with each index shifted by 16
    /// onto the second bank. Index 0 goes to tbxColum16 and index 15 goes to tbxColum31.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ShowMatrixValueMinor()
    {
      // A null MatrixCorrectLow leaves the second bank as it was, just as a null MatrixCorrect
      // does for the first.
      if (this.MatrixCorrectLow == null)
      {
        return;
      }
      // The bounds work as in the first bank: a shorter array leaves later boxes untouched, and
      // indices above 15 are ignored.
      for (int i = 0; i < this.MatrixCorrectLow.Length; i++)
      {
        switch (i)
        {
          case 0:
            // Zero is again shown as an empty box and nonzero values with five decimals, so both
            // banks read the same way.
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum16.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum16.Text = "";
            }
            break;
          case 1:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum17.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum17.Text = "";
            }
            break;
          case 2:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum18.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum18.Text = "";
            }
            break;
          case 3:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum19.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum19.Text = "";
            }
            break;
          case 4:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum20.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum20.Text = "";
            }
            break;
          case 5:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum21.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum21.Text = "";
            }
            break;
          case 6:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum22.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum22.Text = "";
            }
            break;
          case 7:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum23.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum23.Text = "";
            }
            break;
          case 8:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum24.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum24.Text = "";
            }
            break;
          case 9:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum25.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum25.Text = "";
            }
            break;
          case 10:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum26.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum26.Text = "";
            }
            break;
          case 11:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum27.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum27.Text = "";
            }
            break;
          case 12:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum28.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum28.Text = "";
            }
            break;
          case 13:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum29.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum29.Text = "";
            }
            break;
          case 14:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum30.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum30.Text = "";
            }
            break;
          // The last low-matrix entry lands in tbxColum31, the highest box this form fills.
          case 15:
            if (this.MatrixCorrectLow[i] != 0.0)
            {
              this.tbxColum31.Text = this.MatrixCorrectLow[i].ToString("0.00000");
            }
            else
            {
              this.tbxColum31.Text = "";
            }
            break;
        }
      }
    }

    /// <summary>
    /// Resets only the matrix on the visible tab, so the other array and its boxes are left alone.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void btnDefault_Click(object sender, EventArgs e)
    {
      // The choice compares the selected tab's caption with the literal "次微校准". Any other caption,
      // including one that differs only slightly, resets the main matrix instead of the low one.
      if (this.tabMatrixCorrect.SelectedTab.Text != "次微校准")
      {
        // A fresh 16-slot array replaces the old reference, so earlier values do not carry over.
        // Slots that BEAMCORREACT does not reach stay 0.0f and display blank.
        this.MatrixCorrect = new float[16];
        // The copy loop runs over the source's length, so BEAMCORREACT must have at most 16
        // entries to fit the new array. With 9 entries, for example, slots 0 to 8 take the
        // defaults and slots 9 to 15 stay zero.
        for (int i = 0; i < ConstPara.BEAMCORREACT.Length; i++)
        {
          this.MatrixCorrect[i] = ConstPara.BEAMCORREACT[i];
        }
        this.MatrixCorrect = (float[])this.MatrixCorrect.Clone();
        // Refreshes the first bank right away. Every slot now has a value, zero or not, so each of
        // the 16 boxes is rewritten, with zero slots cleared.
        this.ShowMatrixValue();
      }
      else
      {
        // Builds a new 16-slot array for the low matrix from the same defaults the main matrix
        // uses, so both tabs share one set of default values.
        this.MatrixCorrectLow = new float[16];
        for (int j = 0; j < ConstPara.BEAMCORREACT.Length; j++)
        {
          this.MatrixCorrectLow[j] = ConstPara.BEAMCORREACT[j];
        }
        this.MatrixCorrectLow = (float[])this.MatrixCorrectLow.Clone();
        // Redraws only the second bank, which keeps the first bank as it was before the click.
        this.ShowMatrixValueMinor();
      }
    }
    }
}
