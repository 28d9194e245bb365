using System;
using System.Windows.Forms;

namespace FDeviceConnect
{
    /// <summary>
    /// Helpers the beam-correction and disk windows call that no file of the part held.
    /// </summary>
    public partial class BeamCorrectForm
    {
        /// <summary>Writes a text into a cell of the result table.</summary>
        private void SetCellValue(DataGridViewCell cell, string value)
        {
            cell.Value = value;
        }

        /// <summary>
        /// One stored correction value of the device reply: a little-endian Int16 at offset
        /// (the caller scales it by 1/10000).
        /// </summary>
        private static float ReadRawValue(byte[] buf, int offset)
        {
            return BitConverter.ToInt16(buf, offset);
        }
    }

    public partial class BeamCorrectForm1
    {
        /// <summary>Matrix read-back handler (BeamCorrectForm1.10): the window and the device reply.</summary>
        private sealed partial class g
        {
            public BeamCorrectForm1 dm;
            public byte[] buf;
        }

        /// <summary>Caption the work-mode box shows when no device state is known.</summary>
        private static readonly string CustomAdjustTxt = "Custom adjust";

        /// <summary>Sets a text box's text, from any thread.</summary>
        private void SetTextSafe(TextBox box, string text)
        {
            if (box.InvokeRequired)
                box.BeginInvoke(new Action(() => box.Text = text));
            else
                box.Text = text;
        }

        /// <summary>
        /// True when a value cannot be carried: the device stores each value times 10000 as an
        /// Int16 (the read-back in BeamCorrectForm1.10 divides it by 10000).
        /// </summary>
        private static bool IsOverLimit(float[] matrix)
        {
            foreach (float v in matrix)
                if (Math.Abs(v * 10000f) > short.MaxValue) return true;
            return false;
        }

        /// <summary>True when every value is 0 (no matrix entered).</summary>
        private static bool IsZeroMatrix(float[] matrix)
        {
            foreach (float v in matrix)
                if (v != 0f) return false;
            return true;
        }
    }

    public partial class DiskManage
    {
        /// <summary>File header handler (DiskManage.6): the window and the announced file.</summary>
        private sealed partial class ab
        {
            public DiskManage ez;
            public string fileName;
            public int fileSize;
        }
    }

    /// <summary>Texts of the disk window: no translation table is in the repo, so a text is shown as written.</summary>
    internal static class Common
    {
        public static string GetSpecialLangauage(string text)
        {
            return text;
        }
    }
}
