/*
 * Produces print images of forms. Each form is drawn to a bitmap at its current size, then
 * rescaled toward a requested size according to PrintSettings.Instance.IsImageAutoSet.
 * DocumentImage does this only for four forms recognised by Name, while GetMessagePrintImage does
 * it for any non-null form. Both rely on formImage for capture and PicSized for scaling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iPAssistTools.Functions
{
    /// <summary>
    /// 印刷用メソッド
    /// </summary>
    public class PrintClass
    {
        /// <summary>
        /// [メソッド: DocumentImage]
        /// ユーザーコントロールからビットマップを生成、
        /// その後引数であるinputSizeでリサイズして返します
        /// </summary>
        /// <param name="frm">入力されたユーザーコントロール</param>
        /// <param name="inputSize">ビットマップサイズ</param>
        /// <return>生成されたビットマップ</return>
        public Bitmap DocumentImage(Form frm, Size inputSize)
        {
            Bitmap image;

            // A null form yields null rather than an exception, so callers must handle a null
            // image.
            if (frm == null)
            {
                return null;
            }

            // Matching is on the form's Name string, so a form with any other name falls through
            // to the default branch and produces no image.
            switch (frm.Name)
            {
                case "DataTableView":
                    image = PicSized(formImage(frm), inputSize);
                    break;
                case "DataCleaner":
                    image = PicSized(formImage(frm), inputSize);
                    break;
                case "DataMerger":
                    image = PicSized(formImage(frm), inputSize);
                    break;
                case "DataSpliter":
                    image = PicSized(formImage(frm), inputSize);
                    break;
                default:
                    image = null;
                    break;
            }

            return image;
        }

        /// <summary>
        /// Captures any docked window (unlike DocumentImage, which takes only the four named forms) scaled to inputSize;
        /// null for no window.
        /// </summary>
        public Bitmap GetMessagePrintImage(Form frm, Size inputSize)
        {
            return frm == null ? null : PicSized(formImage(frm), inputSize);
        }

        /// <summary>
        /// [メソッド: formImage]
        /// 指定したフォームからビットマップを取得します
        /// </summary>
        /// <param name="form">フォーム</param>
        /// <returns>Bitmap型のビットマップ</returns>
        private Bitmap formImage(Form form)
        {
            //新規ビットマップ生成
            Bitmap bmp = new Bitmap(form.Width, form.Height);

            //ビットマップに描画
            form.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));

            //画像を返す
            return bmp;
        }

        /// <summary>
        /// [メソッド: PicSized]
        /// </summary>
        /// <param name="originBmp">元となる画像</param>
        /// <param name="inputSize">引数サイズ</param>
        /// <returns>リサイズされた画像</returns>
        private Bitmap PicSized(Bitmap originBmp, Size inputSize)
        {
            double heightMultiple, widthMultiple;
            int resizedWidth, resizedHeight;

            // A setting of 1 keeps the aspect ratio, 0 stretches to exactly inputSize, and any
            // other value keeps the original size.
            if (PrintSettings.Instance.IsImageAutoSet == 1)
            {
                double multiple;
                //横から縦どちらでちょうどいいサイズにするかを判定し、倍率を計算する
                if ((inputSize.Width / (double)originBmp.Width) > (inputSize.Height / (double)originBmp.Height))
                {
                    // The smaller of the two ratios is chosen so the whole image fits: for an
                    // 800x600 capture and a 400x400 target the ratios are 0.5 and about 0.667, so
                    // 0.5 is used and the result is 400x300.
                    multiple = inputSize.Height / (double)originBmp.Height;
                }
                else
                {
                    multiple = inputSize.Width / (double)originBmp.Width;
                }
                widthMultiple = multiple;
                heightMultiple = multiple;
            }
            else if (PrintSettings.Instance.IsImageAutoSet == 0)
            {
                // Width and height scale independently here, so the output matches inputSize
                // exactly and the picture can be distorted.
                widthMultiple = inputSize.Width / (double)originBmp.Width;
                heightMultiple = inputSize.Height / (double)originBmp.Height;
            }
            else
            {
                // With both factors at 1.0 the copy keeps the capture's own dimensions and ignores
                // inputSize.
                widthMultiple = 1.0;
                heightMultiple = 1.0;
            }

            //各倍数を元のサイズに掛けて、比較結果を格納
            resizedWidth = Convert.ToInt32(originBmp.Width * widthMultiple);
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even value,
            // so 300.5 becomes 300.
            resizedHeight = Convert.ToInt32(originBmp.Height * heightMultiple);

            //新規画像生成
            Bitmap bmp = new Bitmap(resizedWidth, resizedHeight);
            //画像サイズ変更
            using (var graphics = Graphics.FromImage(bmp))
            {
                //サイズ変更オプション
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

                //品質変更
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                // These settings affect only the quality of the resampled copy, not its size, and
                // the later SmoothingMode assignment is the one in effect when DrawImage runs.
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                //アンチエイリアス
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                //描画（画像の出力先: 縦横の長さ）（描画元の読み込み開始位置: 縦横の長さ）（GraphicsUnit）
                graphics.DrawImage(originBmp, new Rectangle(0, 0, resizedWidth, resizedHeight),
                    new Rectangle(0, 0, originBmp.Width, originBmp.Height), GraphicsUnit.Pixel);
            }
            //画像を返す
            return bmp;
        }

    }
}
