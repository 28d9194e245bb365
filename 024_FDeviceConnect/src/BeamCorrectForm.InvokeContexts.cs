/*
 * Two event-handler helpers write device traffic into the form's info box. InfoLogger appends a
 * message and, unless Issend is set, advances the form's shared SendTimes counter, announcing
 * success at 16 and resetting it. MatrixReader logs a received buffer as hex and, for a 32-byte
 * buffer, rebuilds MatrixCorrect from it and redisplays it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using static System.Net.Mime.MediaTypeNames;
using System.Runtime.CompilerServices;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm : Form
    {
        private sealed class InfoLogger
        {
            public bool Issend;
            public BeamCorrectForm form;
            public string infos;

            internal void AppendInfo(object sender, EventArgs e)
            {
                if (Issend)
                {
                    form.tbxInfos.AppendText("" + infos);
                    return;
                }
                form.tbxInfos.AppendText("" + infos);
                if (infos.Contains(""))
                {
                    form.SendTimes = form.SendTimes + 1;
                }
                // Sixteen counted messages complete one send; resetting to zero lets the next send
                // start counting afresh.
                if (form.SendTimes == 16)
                {
                    form.SendTimes = 0;
                    form.tbxInfos.AppendText("");
                    MessageBox.Show(Properties.Resources.strBeamCorrectSendOK);
                }
            }
        }

        private sealed partial class MatrixReader
        {
            public BeamCorrectForm form;
            public byte[] buf;

            internal void ApplyMatrix(object sender, EventArgs e)
            {
                form.tbxInfos.AppendText("" + form.ToHexStrFromByte(buf) + "");
                if (buf.Length == 32)
                {
                    for (int i = 0; i < form.MatrixCorrect.Length; i++)
                    {
                        // Entry i is read at byte offset i*2, so entry 3 reads offset 6; a raw
                        // value of 12345 becomes 1.2345.
                        form.MatrixCorrect[i] = ReadRawValue(buf, i * 2) / 10000f;
                    }
                    form.ShowMatrixValue1();
                }
            }
        }
    }
}
