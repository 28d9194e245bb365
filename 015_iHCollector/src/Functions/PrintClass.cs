/*
 * Renders a form into a bitmap and rescales it for printing, but only for forms whose names pass a
 * filter. DocumentImage checks the form name, then hands the full-size capture from formImage to
 * PicSized, which scales it by the mode in PrintSettings.Instance.IsImageAutoSet. A null form, a
 * null or short name, or a name that fails the filter all yield null, so callers must handle a
 * missing image.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using iHCollector;
using iHCollector.Controls;

namespace iHCollector.Functions
{
    public class PrintClass
    {
        public Bitmap DocumentImage(Form frm, Size inputSize)
        {
            Bitmap _bitmap = null;
            string iName = null;

            if (frm == null)
                return null;

            iName = frm.Name;

            // At least nine characters are needed so that, after the last six are cut, three
            // remain for the three-character prefix test below.
            if (iName == null || iName.Length < 9)
                return _bitmap;

            // Drops the last six characters; a twelve-character name, for example, keeps only its
            // first six for matching.
            iName = iName.Substring(0, iName.Length - 6);

            if (iName == "FFinput" || iName == "FiFaInput" || iName == "MetaInput")
            {
                _bitmap = PicSized(formImage(frm), inputSize);
            }
            else
            {
                // Other names qualify only by one of these three-character prefixes; anything else
                // leaves the result null.
                switch (iName.Substring(0, 3))
                {
                    case "HOp":
                    case "HIp":
                    case "WHp":
                    case "SSp":
                    case "OTp":
                    case "HPp":
                    case "EDp":
                    case "AVp":
                    case "HSp":
                        // Names starting with HOp still get no image when the fourth character is
                        // E, P or L.
                        if (!iName.StartsWith("HOpE", StringComparison.Ordinal) && !iName.StartsWith("HOpP", StringComparison.Ordinal) && !iName.StartsWith("HOpL", StringComparison.Ordinal))
                        {
                            _bitmap = PicSized(formImage(frm), inputSize);
                        }
                        break;
                }
            }

            return _bitmap;
        }

        private Bitmap formImage(Form form)
        {
            Bitmap bmp = new Bitmap(form.Width, form.Height);
            form.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }

        /// <summary>
        /// 改变图片大小
        /// </summary>
        /// <param name="originBmp">图像</param>
        /// <param name="inputSize">尺寸 A4:595*842</param>
        /// <returns></returns>
        private Bitmap PicSized(Bitmap originBmp, Size inputSize)
        {
            double iImageWidthRate;
            double iImageHeightRate;

            int iNewWidth;
            int iNewHeight;

            if (PrintSettings.Instance.IsImageAutoSet == 1)
            {
                //按比例自动调整
                if (inputSize.Width / (double)originBmp.Width > inputSize.Height / (double)originBmp.Height)
                    iImageWidthRate = inputSize.Height / (double)originBmp.Height;
                else
                    iImageWidthRate = inputSize.Width / (double)originBmp.Width;

                iImageHeightRate = iImageWidthRate;
            }
            else if (PrintSettings.Instance.IsImageAutoSet == 0)
            {
                //拉伸调整
                iImageWidthRate = inputSize.Width / (double)originBmp.Width;
                iImageHeightRate = inputSize.Height / (double)originBmp.Height;
            }
            else
            {
                //不变
                iImageWidthRate = 1;
                iImageHeightRate = 1;
            }

            iNewWidth = Convert.ToInt32(originBmp.Width * iImageWidthRate);
            iNewHeight = Convert.ToInt32(originBmp.Height * iImageHeightRate);

            Bitmap newImage = new Bitmap(iNewWidth, iNewHeight);

            Graphics g = Graphics.FromImage(newImage);

            // 设置画布的描绘质量
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.DrawImage(originBmp, new Rectangle(0, 0, iNewWidth, iNewHeight),
                new Rectangle(0, 0, originBmp.Width, originBmp.Height), GraphicsUnit.Pixel);
            g.Dispose();

            return newImage;
        }
    }
}
