/*
 * Handles the coordinate input box and the UTM datum dialog of the settings control. After each
 * text change, the input box highlights the next digit or 'E' from the caret, so typing replaces
 * one character at a time. The UTM dialog reports a chosen file path through its SendDatum event.
 * UTM_SendDatum then finds that file under GeoPath, loads the datum parameters, an optional tower
 * scale factor and a chart datum height from it, and stores them in the control's shared state. It
 * then redraws the control with ShowDatum.
 */
using System;
using System.Windows.Forms;
using System.IO;

using System.Resources;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        #region 输入框
        private void textInput_TextChanged(object sender, EventArgs e)
        {
            // Scans forward from the caret, skips other characters, and selects only the next
            // digit or 'E', so the next keystroke overwrites it.
            int pos = textInput.SelectionStart;
            while (pos < textInput.Text.Length)
            {
                if ((textInput.Text[pos] >= '0') && (textInput.Text[pos] <= '9'))
                {
                    textInput.SelectionStart = pos;
                    textInput.SelectionLength = 1;
                    break;
                }
                else if (textInput.Text[pos] == 'E')
                {
                    textInput.SelectionStart = pos;
                    textInput.SelectionLength = 1;
                    break;
                }
                pos++;
            }

            // Only a caret that started at or past the end moves back to the first character. If
            // it started earlier and no digit or 'E' follows, the selection stays where it was.
            if (textInput.SelectionStart >= textInput.Text.Length)
            {
                textInput.SelectionStart = 0;
                textInput.SelectionLength = 1;
            }
        }
        #endregion

        private void comboBox1_DropDown(object sender, EventArgs e)
        {
            // InitDatumFile is called with GeoPath each time the list opens, not just once.
            InitDatumFile(GeoPath);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            QUADATIA.CoordSetCE.ctl.UTM fm= new QUADATIA.CoordSetCE.ctl.UTM();
            // The dialog is shown modally and hands the chosen path to UTM_SendDatum. The finally
            // block disposes it even if ShowDialog throws.
            try
            {
                fm.SendDatum += new QUADATIA.CoordSetCE.ctl.UTM.SendDarumEventHandler(UTM_SendDatum);
                fm.ShowDialog();
            }
            finally
            {
                if (fm != null)
                    ((IDisposable)fm).Dispose();
            }
        }

        private void UTM_SendDatum(string dampath)
        {
            // An empty path leaves all datum state unchanged.
            if (dampath != "")
            {
                try
                {
                    bool result = false;
                    // Keeps only the file name and joins it to GeoPath by plain concatenation, so
                    // GeoPath must end with a separator. For example, "\Card\abc.dat" becomes
                    // GeoPath + "abc.dat". A name with no backslash is used whole, since
                    // LastIndexOf gives -1 and adding 1 gives 0.
                    string returnstr = dampath.Substring(dampath.LastIndexOf("\\") + 1);
                    returnstr = GeoPath + returnstr;
                    QUADATIADatumPar datunpar1 = DatumReader.ReadDatumPar(returnstr, out result, GeoPath);
                    // A failed read goes to the outer catch, which only restores the cursor, so
                    // the previous datum, TruckPoint and name are kept.
                    if (!result)
                        throw new Exception();
                    datumPar = datunpar1;
                    TruckPoint = new TruckPoint();
                    try
                    {
                        using (StreamReader SR = new StreamReader(returnstr))
                        {
                            try
                            {
                                // If the header is missing, the loop stops at the end of the
                                // stream. ReadLine then returns null, double.Parse throws, and the
                                // catch falls back to a default TruckPoint.
                                while (!SR.EndOfStream)
                                {
                                    if (SR.ReadLine().StartsWith("[TOWER SCALE FACTOR]"))
                                        break;
                                }
                                TruckPoint.dx = double.Parse(SR.ReadLine());
                                TruckPoint.dy = double.Parse(SR.ReadLine());
                                TruckPoint.dh = double.Parse(SR.ReadLine());
                            }
                            catch
                            {
                                TruckPoint = new TruckPoint();
                            }
                            try
                            {
                                // The search resumes where the tower section ended, so the height
                                // is found only if its header comes after that section. If the
                                // tower section is absent, the stream is already at its end and
                                // the height stays 0.
                                ChartDatumHeight = 0;
                                while (!SR.EndOfStream)
                                {
                                    if (SR.ReadLine().StartsWith("[CHART DATUM HEIGHT]"))
                                    {
                                        ChartDatumHeight = double.Parse(SR.ReadLine());
                                        break;
                                    }
                                }
                            }
                            catch
                            {
                                ChartDatumHeight = 0;
                            }
                        }
                        DatumName = Path.GetFileName(returnstr);
                        IsSaved = false;
                    }
                    catch
                    {
                        // If the file cannot be reopened, the datum just read is replaced by
                        // defaults, and DatumName and IsSaved are left unchanged.
                        datumPar = new QUADATIADatumPar();
                        TruckPoint = new TruckPoint();
                        ChartDatumHeight = 0;
                    }
                    ShowDatum();
                    Cursor.Current = Cursors.Default;
                }
                catch
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        private void btnUTM_Click(object sender, EventArgs e)
        {
        }

    }
}
