/*
 * Fills two blocks of sixteen WinForms text boxes with signed, two-decimal renderings of float
 * arrays. ShowMatrixValue1 takes its array as an argument and writes elements 0 to 15 into
 * tbxColum00 through tbxColum15. ShowMatrixValue2 reads the MatrixCorrect member and writes
 * elements 0 to 15 into tbxColum24 through tbxColum39. Both apply the same rule to each element:
 * an exact zero clears the box, and any other value is shown with an explicit sign. Neither method
 * resets boxes past the array's length, so a shorter array leaves those boxes holding their
 * earlier text. Both set control properties, so they belong on the thread that created the form.
 */
using System.Windows.Forms;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm1 : Form
    {
        /// <summary>
        /// The attribute tells the JIT not to inline this method, so it keeps its own stack frame.
        /// It does not change what the method displays.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowMatrixValue1(float[] matrixCorrect)
        {
            // The loop walks the whole array, but only indices 0 to 15 have a case and the switch
            // has no default. For a 20-element array, elements 16 to 19 are read by the loop and
            // ignored. A null argument throws NullReferenceException at Length before any box is
            // touched.
            for (int i = 0; i < matrixCorrect.Length; i++)
            {
                // The cases are written in the order 0, then 15 down to 1, but a switch picks by
                // value. The boxes are therefore still filled in ascending index order as i
                // advances, and a new case behaves the same wherever it is placed.
                switch (i)
                {
                    // Index 0 fills tbxColum00, the first box of this block. Box numbers here
                    // equal the array index.
                    case 0:
                        // The exact-zero test runs before formatting, so an unset element shows an
                        // empty box instead of a signed zero. Negative zero (-0f) compares equal
                        // to 0 and is cleared too.
                        if (matrixCorrect[i] != 0)
                        {
                            // The three-section pattern gives positive values a leading plus and
                            // negative values a minus, both rounded to two decimals: 1.234f
                            // becomes "+1.23" and -0.5f becomes "-0.50". A nonzero value that
                            // rounds to zero, such as 0.004f, falls to the third section and
                            // becomes a single space. The decimal separator follows the current
                            // culture, so a comma culture gives "+1,23".
                            this.tbxColum00.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            // This writes an empty string, which differs from the single space the
                            // format yields for tiny values. The two cases therefore leave
                            // different Text in the box.
                            this.tbxColum00.Text = "";
                        }
                        break;
                    // Index 15 fills the last box of the first block, tbxColum15.
                    case 15:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum15.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum15.Text = "";
                        }
                        break;
                    case 14:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum14.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum14.Text = "";
                        }
                        break;
                    case 13:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum13.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum13.Text = "";
                        }
                        break;
                    case 12:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum12.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum12.Text = "";
                        }
                        break;
                    case 11:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum11.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum11.Text = "";
                        }
                        break;
                    case 10:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum10.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum10.Text = "";
                        }
                        break;
                    // Boxes for single-digit indices carry a leading zero in their names, from
                    // tbxColum09 down to tbxColum01, matching tbxColum00 for index 0.
                    case 9:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum09.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum09.Text = "";
                        }
                        break;
                    case 8:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum08.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum08.Text = "";
                        }
                        break;
                    case 7:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum07.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum07.Text = "";
                        }
                        break;
                    case 6:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum06.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum06.Text = "";
                        }
                        break;
                    case 5:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum05.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum05.Text = "";
                        }
                        break;
                    case 4:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum04.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum04.Text = "";
                        }
                        break;
                    case 3:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum03.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum03.Text = "";
                        }
                        break;
                    case 2:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum02.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum02.Text = "";
                        }
                        break;
                    // Index 1 is the last case listed, but at run time it is filled second, right
                    // after index 0.
                    case 1:
                        if (matrixCorrect[i] != 0)
                        {
                            this.tbxColum01.Text = matrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            // The method only assigns and never resets first, so this explicit
                            // clear is what removes an earlier value when an element drops to
                            // zero.
                            this.tbxColum01.Text = "";
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// This is the same no-inlining JIT hint as on the first method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowMatrixValue2()
        {
            // This method reads the MatrixCorrect member instead of a parameter, so it shows
            // whatever that member holds at call time. The member must be non-null when the method
            // is called. The same 0-to-15 limit applies, with no default case.
            for (int i = 0; i < MatrixCorrect.Length; i++)
            {
                switch (i)
                {
                    // Index i goes into box number i + 24. Index 0 goes to tbxColum24 and index 15
                    // to tbxColum39, so this block is offset by 24 from the first method's boxes.
                    case 0:
                        // The same rule applies as in the first block: an exact zero (including
                        // -0f) clears the box, other values get a sign and two decimals, and
                        // values that round to zero show a single space.
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum24.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum24.Text = "";
                        }
                        break;
                    // Worked offset: 15 + 24 = 39, the last box of the second block.
                    case 15:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum39.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum39.Text = "";
                        }
                        break;
                    case 14:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum38.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum38.Text = "";
                        }
                        break;
                    case 13:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum37.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum37.Text = "";
                        }
                        break;
                    case 12:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum36.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum36.Text = "";
                        }
                        break;
                    case 11:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum35.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum35.Text = "";
                        }
                        break;
                    case 10:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum34.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum34.Text = "";
                        }
                        break;
                    // Worked offset: 9 + 24 = 33. Every target in this block has a two-digit
                    // number, so no name here needs a leading zero.
                    case 9:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum33.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum33.Text = "";
                        }
                        break;
                    case 8:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum32.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum32.Text = "";
                        }
                        break;
                    case 7:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum31.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum31.Text = "";
                        }
                        break;
                    case 6:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum30.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum30.Text = "";
                        }
                        break;
                    case 5:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum29.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum29.Text = "";
                        }
                        break;
                    // Worked offset: 4 + 24 = 28. A value of -2.006f at this index shows "-2.01"
                    // after rounding.
                    case 4:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum28.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum28.Text = "";
                        }
                        break;
                    case 3:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum27.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum27.Text = "";
                        }
                        break;
                    case 2:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum26.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            this.tbxColum26.Text = "";
                        }
                        break;
                    // Worked offset: 1 + 24 = 25, the second box of this block. It is filled right
                    // after index 0 even though this case is listed last.
                    case 1:
                        if (MatrixCorrect[i] != 0)
                        {
                            this.tbxColum25.Text = MatrixCorrect[i].ToString("+0.00;-0.00; ");
                        }
                        else
                        {
                            // Because earlier text is never reset elsewhere in this method, this
                            // empty assignment is what replaces a previous value when the element
                            // becomes zero.
                            this.tbxColum25.Text = "";
                        }
                        break;
                }
            }
        }
    }
}
