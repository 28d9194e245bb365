/*
 * Decodes a device read-back reply into beam-correction matrices and shows them on the form. The
 * handler first logs the raw buffer as hex, then a frequency check picks one of two formats: a
 * 64-byte reply fills both the main and the low matrix, and a 32-byte reply fills only the main
 * matrix. A reply of any other length is logged but changes nothing. Each value is a signed 16-bit
 * integer divided by 10000. The file also defines CorrectData, a small value record with a
 * field-by-field Clone.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FDeviceConnect.Properties;
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace FDeviceConnect
{
    public partial class BeamCorrectForm1 : Form
    {
        private sealed partial class ReadBackClosure
        {
            internal void OnDataReceived(object sender, EventArgs e)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(IFlowSys.CurrentLanguage == 0 ? "" : "");
                owner.tbxInfos.AppendText("ReadDataArray:" + owner.ToHexStrFromByte(buf) + "\r\n");
                if (IFlowSys.Frequency == "")
                {
                    if (buf.Length != 64)
                    {
                        return;
                    }
                    for (int i = 0; i < owner.MatrixCorrect.Length; i++)
                    {
                        // Each entry takes two bytes at offset i*2. A raw value of 12500 becomes
                        // 1.25, so entries stay within about ±3.2767.
                        owner.MatrixCorrect[i] = BitConverter.ToInt16(buf, i * 2) / 10000f;
                    }
                    for (int m = 0; m < owner.MatrixCorrectLow.Length; m++)
                    {
                        // The low matrix reads from byte 32 onward, because of the +16 shift. For
                        // example, entry 0 comes from bytes 32 and 33.
                        owner.MatrixCorrectLow[m] = BitConverter.ToInt16(buf, (m + 16) * 2) / 10000f;
                    }
                    owner.ShowMatrixValue2();
                    owner.ShowMatrixValueMinor();
                    owner.messageBox.Show(Resources.strTip, Resources.strBeamCorrectReadOK, 3);
                }
                else if (buf.Length == 32)
                {
                    for (int k = 0; k < owner.MatrixCorrect.Length; k++)
                    {
                        owner.MatrixCorrect[k] = BitConverter.ToInt16(buf, k * 2) / 10000f;
                    }
                    owner.ShowMatrixValue2();
                    // If IsMatrix4 is true for the decoded matrix, a firmware-update tip is shown
                    // in place of the success message.
                    if (BeamTransfer.IsMatrix4(owner.MatrixCorrect))
                    {
                        owner.messageBox.Show(Resources.strTip, Resources.strTipUpdateFirmWare, 3);
                    }
                    else
                    {
                        owner.messageBox.Show(Resources.strTip, Resources.strBeamCorrectReadOK, 3);
                    }
                }
            }
        }
    }
    public struct CorrectData
    {
    	public float SurNum;

    	public float BoatVel_GGA;

    	public float BoatVel_Btm;

    	public float Heading;

    	public float Angle;

    	public bool isValid;

    	/// <summary>
    	/// SurNum starts at 1.1, every other number at zero, and isValid at false. Note that
    	/// default(CorrectData) gives SurNum 0 instead.
    	/// </summary>
    	public CorrectData(bool reset = true)
        {
            SurNum = 1.1f;
            BoatVel_GGA = 0f;
            BoatVel_Btm = 0f;
            Heading = 0f;
            Angle = 0f;
            isValid = false;
        }

    	/// <summary>
    	/// The copy is returned boxed as object, so callers must cast it back to CorrectData.
    	/// </summary>
    	public object Clone()
        {
            CorrectData result = default(CorrectData);
            result.SurNum = SurNum;
            result.BoatVel_GGA = BoatVel_GGA;
            result.BoatVel_Btm = BoatVel_Btm;
            result.Heading = Heading;
            result.Angle = Angle;
            result.isValid = isValid;
            return result;
        }
    }
}
