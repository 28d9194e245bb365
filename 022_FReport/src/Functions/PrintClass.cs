/*
 * Captures a form's appearance as a bitmap and rescales it for printing. DocumentImage checks the
 * form's Name against a fixed set of names. For a match, it renders the form through formImage and
 * passes the result to PicSized, which picks scale factors from
 * PrintSettings.Instance.IsImageAutoSet. For a null form or any other name, it returns null.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

namespace FReport.Functions
{
    /// <summary>
    /// 获取窗体的图像，并按打印设置缩放到指定尺寸
    /// </summary>
    public class PrintClass
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap DocumentImage(Form frm, Size inputSize)
        {
            Bitmap curbmp = null;
            if (frm == null)
            {
                return null;
            }
            string FormName = frm.Name;
            if (("SendFormulaForm" == FormName) || ("TestView2Form1" == FormName) || ("testReportForm1" == FormName) || ("testFchatForm1" == FormName) || ("TestView2Form1" == FormName))
            {
                curbmp = PicSized(formImage(frm), inputSize);
            }
            return curbmp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Bitmap formImage(Form form)
        {
            Bitmap bitmap = new Bitmap(form.Width, form.Height);
            // The form is painted into a bitmap sized to its outer Width and Height.
            form.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            return bitmap;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Bitmap PicSized(Bitmap originBmp, Size inputSize)
        {
            double dw, dh;
            if (PrintSettings.Instance.IsImageAutoSet == 1)
            {
                dw = inputSize.Width / (double)originBmp.Width;
                dh = inputSize.Width / (double)originBmp.Width;
                // In mode 1 the smaller of the two ratios is used for both axes, keeping the
                // aspect ratio. For example, a 400x300 capture into 800x900 gives ratios 2 and 3,
                // so both factors stay 2 and the result is 800x600.
                if (inputSize.Width / (double)originBmp.Width > inputSize.Height / (double)originBmp.Height)
                {
                    dw = inputSize.Height / (double)originBmp.Height;
                    dh = inputSize.Height / (double)originBmp.Height;
                }
            }
            else if (PrintSettings.Instance.IsImageAutoSet == 0)
            {
                // Mode 0 stretches each axis on its own to fill inputSize exactly.
                dw = inputSize.Width / (double)originBmp.Width;
                dh = inputSize.Height / (double)originBmp.Height;
            }
            else
            {
                // Any other setting keeps the capture at its original size.
                dw = 1;
                dh = 1;
            }
            // Convert.ToInt32 rounds to the nearest integer rather than truncating.
            int tw = Convert.ToInt32(originBmp.Width * dw);
            int th = Convert.ToInt32(originBmp.Height * dh);
            Bitmap b = new Bitmap(tw, th);
            Graphics g = Graphics.FromImage(b);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            g.DrawImage(originBmp, new Rectangle(0, 0, tw, th), new Rectangle(0, 0, originBmp.Width, originBmp.Height), GraphicsUnit.Pixel);
            g.Dispose();

            return b;
        }
    }
}
