using System;
using System.Windows.Forms;
using FCollector.DataStruct;
using FDeviceDriver;

namespace FDeviceConnect
{
    /// <summary>
    /// Helpers the beam-correction and disk windows call that no file of the part held.
    /// </summary>
    public partial class BeamCorrectForm1
    {
        /// <summary>Columns of the measurement table (rowMergeView1).</summary>
        private enum FColumn
        {
            Surnum = 0,
            GGASpeed = 1,
            BottomSpeed = 2,
            Heading = 3
        }

        /// <summary>The window over a connected device (the main windows open it so).</summary>
        public BeamCorrectForm1(QuadatiaIFlow device) : this()
        {
            dev = device;
        }

        /// <summary>Default button: puts the factory matrix (ConstPara.BEAMCORREACT) back into the shown tab.</summary>
        private void sbtnDefault_Click(object sender, EventArgs e)
        {
            float[] matrix = new float[16];
            Array.Copy(ConstPara.BEAMCORREACT, matrix, Math.Min(16, ConstPara.BEAMCORREACT.Length));
            if (0 != tabData.SelectedIndex)
                MatrixCorrectLow = matrix;
            else
                MatrixCorrect = matrix;
            ShowMatrixValue1(matrix);
        }

        /// <summary>Matrix read-back handler (BeamCorrectForm1.ReadBackAndCorrectData.cs): the window and the device reply.</summary>
        private sealed partial class ReadBackClosure
        {
            public BeamCorrectForm1 owner;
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
        /// Int16 (the read-back in BeamCorrectForm1.ReadBackAndCorrectData.cs divides it by 10000).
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
        /// <summary>The window over a connected device (the main window opens it so).</summary>
        public DiskManage(QuadatiaIFlow device) : this()
        {
            adcpDevice = device;
        }

        /// <summary>File header handler (DiskManage.FileWriting.cs): the window and the announced file.</summary>
        private sealed partial class FileHeaderClosure
        {
            public DiskManage owner;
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
