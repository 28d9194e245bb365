/*
 * Keeps a latitude or longitude in a TextBox as a fixed-layout string such as 35°30.000'N, and
 * edits it one character at a time in overwrite style. The Value property converts in both
 * directions. OutputFormat turns the stored degrees into text laid out for the current InputMode
 * and IsLatitude, and GetDegrees parses the text back by cutting it at fixed character offsets.
 * FormatMask supplies the layout, and its length bounds every caret move. The key, mouse and
 * text-change handlers keep a one-character selection on a digit or on the trailing direction
 * letter, so typing replaces that character and the caret then steps past separators to the next
 * editable one.
 */
namespace ControlLib
{
    using System;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using WindowsAPI;
    using Collector;
    using System.Security.Permissions;

    /// <summary>
    /// 座標定義和文字列表示製式的文字列方塊
    /// </summary>
    public class CoordTextBox : TextBox
    {
        /// <summary>
        /// CoordTextBoxの初期化
        /// </summary>
        public CoordTextBox()
        {
            // Starts as a latitude in decimal degrees; Text is not set here, so the coordinate
            // layout appears only once Value or InputMode is assigned.
            inputMode = CoordinateUnitFormat.DecimalDegrees; // 座標定義製式 -> 度
            isLatitude = true;
        }

        
        /// <summary>
        /// Current layout, read by FormatMask, GetDegrees and OutputFormat; Text has to be
        /// rewritten whenever it changes, as the InputMode setter does.
        /// </summary>
        CoordinateUnitFormat inputMode;
        /// <summary>
        /// Degrees last set through Value, or parsed by the Value getter or the InputMode setter;
        /// its sign picks N/S or E/W in OutputFormat.
        /// </summary>
        double value;           // 座標数値
        bool isLatitude;        // 緯度かどうか


        /// <summary>
        /// 表示文字列の書式（文字数の基準）
        /// </summary>
        private String FormatMask
        {
            // Only the length of this string is used. Latitude lengths are 11, 11 and 13 and
            // longitude lengths are 12, 12 and 14, and the last index of every mask holds the
            // direction letter.
            get
            {
                if (IsLatitude == true)
                {
                    switch (inputMode)
                    {
                        case CoordinateUnitFormat.DecimalDegrees:
                            return "00.000000°N";
                        case CoordinateUnitFormat.DegreesAndMinutes:
                            return "00°00.000'N";
                        case CoordinateUnitFormat.Degrees:
                            return "00°00'00.00\"N";
                        default:
                            return "00.000000°N";
                    }
                }
                else
                {
                    switch (inputMode)
                    {
                        case CoordinateUnitFormat.DecimalDegrees:
                            return "000.000000°E";
                        case CoordinateUnitFormat.DegreesAndMinutes:
                            return "000°00.000'E";
                        case CoordinateUnitFormat.Degrees:
                            return "000°00'00.00\"E";
                        default:
                            return "000.000000°E";
                    }
                }
            }
        }


        /// <summary>
        /// コントロールがフォーカスを得たときに発生
        /// </summary>
        /// <param name="e">フォーカス取得時に送られたe</param>
         protected override void OnGotFocus(EventArgs e)
        {
            // Puts the caret at the start when focus arrives; the selection length is not changed
            // here.
            this.SelectionStart = 0;
        }


         /// <summary>
         /// OnTextBoxChanged
         /// </summary>
         /// <param name="e">Not usable</param>
         protected override void OnTextChanged(EventArgs e)
         {
             // After a typed character replaces the one-character selection, the caret sits just
             // after it. The scan below walks forward from there past separators to the next digit
             // or direction letter and selects it. Example: typing into index 8 of 12.345678°N
             // leaves the caret at 9 on °, and the scan selects N at 10.
             Int32 i;

             // 現在位置から、数字または方位文字を探して選択
             for (i = this.SelectionStart; i < this.Text.Length; i++)
             {
                 // 数字
                 if ((this.Text[i] >= '0') && (this.Text[i] <= '9'))
                 {
                     // 選択フォーカス
                     this.SelectionStart = i;
                     this.SelectionLength = 1;
                     break;
                 }

                 // 「N」「S」「E」「W」
                 if ((this.Text[i] == 'N') || (this.Text[i] == 'S') || (this.Text[i] == 'E') || (this.Text[i] == 'W'))
                 {
                     // 選択フォーカス
                     this.SelectionStart = i;
                     this.SelectionLength = 1;
                     break;
                 }
             }

             // 選択位置が末尾を越えたら先頭に戻す
             if (this.SelectionStart >= this.FormatMask.Length)
             {
                 // The bound is the mask length, not Text.Length. For example, after the direction
                 // letter at index 10 of an 11-character latitude is typed, the caret is at 11 and
                 // wraps to index 0.
                 this.SelectionStart = 0;
                 this.SelectionLength = 1;
             }

             // Raised after the selection has moved, so TextChanged subscribers see the new caret
             // position.
             base.OnTextChanged(e);
        }



         /// <summary>
         /// OnKeyDown
         /// </summary>
         /// <param name="e">On KeyDown</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            Int32 t;
            // The base handler runs first, so KeyDown subscribers see the key before the arrow
            // handling below marks it handled.
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Left:

                    // 一つ前の位置（先頭なら末尾へ）
                    t = this.SelectionStart - 1;
                    if (t < 0)
                    {
                        // Wraps from the first character to the last; e.g. 0 - 1 + 11 = 10, the
                        // direction letter in decimal-degree latitude.
                        t += this.FormatMask.Length;
                    }
                    // Setting SelectionStart keeps the one-character length, so SelectedText below
                    // is the character just reached.
                    this.SelectionStart = t;

                    // 記号ならさらに一つ前
                    if ((this.SelectedText == "°") || (this.SelectedText == "'") ||
                        (this.SelectedText == "\"") || (this.SelectedText == "."))
                    {
                        // One extra step is enough because no mask has two separators next to each
                        // other. For example, Left from N at 10 in 12.345678°N lands on ° at 9 and
                        // moves on to 8.
                        this.SelectionStart = this.SelectionStart - 1;
                    }

                    // Marking the key handled stops the TextBox from moving the caret a second
                    // time on its own.
                    e.Handled = true;
                    break;


                case Keys.Right:

                    // 一つ先の位置（末尾なら先頭へ）
                    t = this.SelectionStart + 1;
                    if (t >= this.FormatMask.Length)
                    {
                        // Wraps from one past the last character back to index 0.
                        t -= this.FormatMask.Length;
                    }
                    this.SelectionStart = t;

                    // 記号ならさらに一つ先
                    if ((this.SelectedText == "°") || (this.SelectedText == "'") ||
                        (this.SelectedText == "\"") || (this.SelectedText == "."))
                    {
                        // For example, Right from index 1 in 12°34'56.78"N reaches ° at 2 and
                        // moves on to 3.
                        this.SelectionStart = this.SelectionStart + 1;
                    }

                    e.Handled = true;

                    break;

                // Up and Down only swap the hemisphere letter, N with S or E with W, and only when
                // the selection starts on the last mask position. On a digit they change nothing
                // but are still marked handled.
                case Keys.Up:
                case Keys.Down:

                    // 末尾の方位文字なら反転
                    if (this.SelectionStart == this.FormatMask.Length - 1)
                    {
                        // N/S
                        if (this.SelectedText == "N")
                        {
                            this.SelectedText = "S";
                        }
                        else if (this.SelectedText == "S")
                        {
                            this.SelectedText = "N";
                        }
                        // E/W
                        else if (this.SelectedText == "E")
                        {
                            this.SelectedText = "W";
                        }
                        else if (this.SelectedText == "W")
                        {
                            this.SelectedText = "E";
                        }
                    }

                    e.Handled = true;

                    break;
            }
        }

         /// <summary>
         /// OnMouseDown
         /// </summary>
         /// <param name="e">On mouse down</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // 座標文字列の末尾でクリックされたら、末尾の文字を選択する
            if (this.SelectionStart >= this.FormatMask.Length)
            {
                // A click at or past the end of the layout selects the direction letter instead of
                // leaving a bare caret there.
                this.SelectionStart = this.FormatMask.Length - 1;
                this.SelectionLength = 1;
            }
            else
            {
                // Otherwise one character is selected, and if it is a separator the selection
                // moves one step forward onto the following character.
                this.SelectionLength = 1;

                // 記号なら次に進める
                if ((this.SelectedText == "°") || (this.SelectedText == "'") ||
                    (this.SelectedText == "\"") || (this.SelectedText == "."))
                {
                    this.SelectionStart++;
                    this.SelectionLength = 1;
                }
            }
        }

         /// <summary>
         /// OnMouseUP
         /// </summary>
         /// <param name="mevent">On mouse Up</param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // 複数文字の選択は1文字に
            if (this.SelectionLength > 1)
            {
                // A mouse selection of several characters is cut back to its first character.
                this.SelectionLength = 1;
            }

            // 未選択なら1文字選択
            if (this.SelectedText == "")
            {
                // An empty selection, such as the one a plain click leaves, becomes one character
                // long.
                this.SelectionLength = 1;
            }

            // 記号なら次に進める
            if ((this.SelectedText == "°") || (this.SelectedText == ".") ||
                (this.SelectedText == "'") || (this.SelectedText == "\""))
            {
                // A separator under the selection is skipped forward so that a digit or letter
                // ends up selected.
                this.SelectionStart++;
                this.SelectionLength = 1;
            }
        }


         /// <summary>
         /// OnMouseMove
         /// </summary>
         /// <param name="e">On mouse move</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // ドラッグ処理。左クリックされていたら
            if (e.Button == MouseButtons.Left)
            {
                // 複数文字の選択は1文字に
                if (this.SelectionLength > 1)
                {
                    // While dragging with the left button the selection is held to one character.
                    // If it lands on a separator, the caret jumps to index 0 rather than stepping
                    // forward.
                    this.SelectionLength = 1;
                }

                // 記号なら先頭へ
                if ((this.SelectedText == "°") || (this.SelectedText == ".") ||
                    (this.SelectedText == "'") || (this.SelectedText == "\""))
                {
                    this.SelectionStart = 0;
                }
            }
        }


        /// <summary>
        /// OnKeyPress，KeyPressイベントは識別されているキーが押されているときのみ発生
        /// Windows仮想キーで表すことのできないデッドキーや
        /// 合成キーストロークによって生成された文字は，押しているキーの種類にかかわらず，テキスト入力コントロールで使用されます
        /// </summary>
        /// <param name="e">キー入力情報</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            Int32 t;
            // Base runs first; everything below decides whether the TextBox inserts the key by
            // setting Handled or rewriting the character.
            base.OnKeyPress(e);

            // 末尾（方位文字）の位置
            if (this.SelectionStart == this.FormatMask.Length - 1)
            {
                // N <=> S
                if (IsLatitude == true)
                {
                    // N/S以外は入力不可
                    if ((e.KeyChar != 'N') && (e.KeyChar != 'S') && (e.KeyChar != (Char)System.Windows.Forms.Keys.Back) &&
                        (e.KeyChar != 'n') && (e.KeyChar != 's'))
                    {
                        // Handled blocks insertion, so at the direction position only N, S, n, s
                        // and Backspace get through. Uppercase N and S stay unhandled and replace
                        // the selected letter through normal typing.
                        e.Handled = true;
                    }

                    if (e.KeyChar == 'n')
                    {
                        // Lowercase is written as uppercase straight into the selection, then
                        // handled so the raw key is not inserted as well.
                        this.SelectedText = "N";
                        e.Handled = true;
                    }

                    if (e.KeyChar == 's')
                    {
                        this.SelectedText = "S";
                        e.Handled = true;
                    }

                    // 「Back」BackSpaceキーの押下
                    if (e.KeyChar == (Char)System.Windows.Forms.Keys.Back)
                    {
                        e.Handled = true;
                        // Backspace restores N here and moves the selection one step left,
                        // wrapping if needed, then once more past a separator. t is taken before
                        // SelectedText is written, because that write raises TextChanged, which
                        // moves the selection. Example: in 12.345678°N, Backspace on N gives t = 9
                        // (°) and the selection ends at 8.
                        t = this.SelectionStart - 1;
                        this.SelectedText = "N";
                        if (t < 0)
                        {
                            t += this.FormatMask.Length;
                        }
                        this.SelectionStart = t;

                        // 記号ならさらに一つ前
                        if ((this.SelectedText == "°") || (this.SelectedText == ".") ||
                            (this.SelectedText == "'") || (this.SelectedText == "\""))
                        {
                            this.SelectionStart = this.SelectionStart - 1;
                        }
                    }
                }
                // E <=> W
                else
                {
                    // E/W以外は入力不可
                    if ((e.KeyChar != 'E') && (e.KeyChar != 'W') && (e.KeyChar != (Char)System.Windows.Forms.Keys.Back) &&
                        (e.KeyChar != 'e') && (e.KeyChar != 'w'))
                    {
                        // Same filter for longitude, letting through E, W, e, w and Backspace.
                        e.Handled = true;
                    }

                    if (e.KeyChar == 'e')
                    {
                        // Here lowercase is converted by rewriting KeyChar. Because the key stays
                        // unhandled, the TextBox then types the uppercase letter over the
                        // selection.
                        e.KeyChar = 'E';
                    }

                    if (e.KeyChar == 'w')
                    {
                        e.KeyChar = 'W';
                    }

                    // 「Back」BackSpaceキーの押下
                    if (e.KeyChar == (Char)System.Windows.Forms.Keys.Back)
                    {
                        // Backspace here restores E, with the same left step, wrap and separator
                        // skip as for latitude.
                        e.Handled = true;
                        t = this.SelectionStart - 1;
                        this.SelectedText = "E";
                        if (t < 0)
                        {
                            t += this.FormatMask.Length;
                        }
                        this.SelectionStart = t;

                        // 記号ならさらに一つ前
                        if ((this.SelectedText == "°") || (this.SelectedText == ".") ||
                            (this.SelectedText == "'") || (this.SelectedText == "\""))
                        {
                            this.SelectionStart = this.SelectionStart - 1;
                        }
                    }
                }
            }
            else
            {
                // 0-9とBackSpace以外は入力不可
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != (Char)System.Windows.Forms.Keys.Back))
                {
                    // Everywhere except the direction letter, only digits and Backspace pass. A
                    // digit replaces the selected digit, and OnTextChanged then advances the
                    // selection.
                    e.Handled = true;
                }

                // 「Back」BackSpaceキーの押下
                if (e.KeyChar == (Char)System.Windows.Forms.Keys.Back)
                {
                    e.Handled = true;
                    t = this.SelectionStart - 1;
                    // Backspace writes 0 over the selected character and steps left. From index 0
                    // it wraps to the direction letter, e.g. -1 + 11 = 10 in decimal-degree
                    // latitude; from index 3 of 12.345678°N it reaches the . at 2 and skips to 1.
                    this.SelectedText = "0";
                    if (t < 0)
                    {
                        t += this.FormatMask.Length;
                    }
                    this.SelectionStart = t;

                    // 記号ならさらに一つ前
                    if ((this.SelectedText == "°") || (this.SelectedText == ".") ||
                        (this.SelectedText == "'") || (this.SelectedText == "\""))
                    {
                        this.SelectionStart = this.SelectionStart - 1;
                    }
                }
            }
        }




        /// <summary>
        /// 座標プロパティ
        /// 表示文字列を座標数値に変換して提供し、設定時は座標定義製式の表示文字列に変換する
        /// 変換できないときは０を返す
        /// </summary>
        /// <value>座標データ</value>
        public double Value
        {
            get
            {
                // Each read reparses Text, so the result follows what the user typed; the parsed
                // number is also cached in the field, and unparsable text yields 0.
                value = GetDegrees();
                return value;
            }
            set
            {
                // Setting Text below raises TextChanged, so the selection scan in OnTextChanged
                // runs on the newly formatted string.
                this.value = value;
                this.Text = OutputFormat();
            }
        }


        /// <summary>
        /// 表示文字列を数値に分解し、度に換算して返す
        /// 南緯・西経は負の値、変換できないときは０
        /// </summary>
        /// <returns>座標数値</returns>
        private double GetDegrees()
        {
            // Every layout is cut at fixed offsets matching FormatMask, so the text has to follow
            // the current InputMode and IsLatitude. Any exception from Substring or Parse is
            // caught and turned into 0.
            if (IsLatitude == true)
            {
                switch (inputMode)
                {
                    // 度表示
                    case CoordinateUnitFormat.DecimalDegrees:
                        try
                        {
                            // The first 9 characters are the number part of 00.000000; e.g.
                            // 35.500000°N gives 35.5.
                            double result = double.Parse(this.Text.Substring(0, 9));

                            // 南緯
                            if (this.Text.Substring(this.Text.Length - 1, 1) == "S")
                            {
                                // Only the last character decides the sign: S negates, and N or
                                // anything else stays positive.
                                result = -result;
                            }

                            return result;
                        }
                        catch
                        {
                            return 0;
                        }

                    // 度分表示
                    case CoordinateUnitFormat.DegreesAndMinutes:
                        try
                        {
                            // 度
                            Int32 degree = int.Parse(this.Text.Substring(0, 2));
                            // 分
                            double minute = double.Parse(this.Text.Substring(3, 6));

                            // Degrees sit at indexes 0–1 and minutes at 3–8, after the ° at 2;
                            // e.g. 35°30.000'N gives 35 + 30/60 = 35.5.
                            double result = degree + minute / 60;

                            // 南緯
                            if (this.Text.Substring(this.Text.Length - 1, 1) == "S")
                            {
                                result = -result;
                            }

                            return result;
                        }
                        catch
                        {
                            return 0;
                        }

                    // 度分秒表示
                    default:
                        try
                        {
                            // 度分秒
                            Int32 degree = int.Parse(this.Text.Substring(0, 2));
                            double minute = double.Parse(this.Text.Substring(3, 2));
                            double second = double.Parse(this.Text.Substring(6, 5));

                            // Degrees sit at 0–1, whole minutes at 3–4 and seconds at 6–10; e.g.
                            // 35°30'45.00"N gives 35 + 30/60 + 45/3600 = 35.5125.
                            double result = degree + minute / 60 + second / 3600;

                            // 南緯
                            if (this.Text.Substring(this.Text.Length - 1, 1) == "S")
                            {
                                result = -result;
                            }

                            return result;
                        }
                        catch
                        {
                            return 0;
                        }
                }
            }
            else
            {
                switch (inputMode)
                {
                    // 度表示
                    case CoordinateUnitFormat.DecimalDegrees:
                        try
                        {
                            // Longitude has a three-digit degree field, so every offset is one
                            // larger than for latitude; e.g. 139.750000°E gives 139.75.
                            double result = double.Parse(this.Text.Substring(0, 10));

                            // 西経
                            if (this.Text.Substring(this.Text.Length - 1, 1) == "W")
                            {
                                // W negates the result, mirroring S for latitude.
                                result = -result;
                            }

                            return result;
                        }
                        catch
                        {
                            return 0;
                        }

                    // 度分表示
                    case CoordinateUnitFormat.DegreesAndMinutes:
                        try
                        {
                            // 度
                            Int32 degree = int.Parse(this.Text.Substring(0, 3));
                            // 分
                            double minute = double.Parse(this.Text.Substring(4, 6));

                            // For example, 139°45.000'E gives 139 + 45/60 = 139.75.
                            double result = degree + minute / 60;

                            // 西経
                            if (this.Text.Substring(this.Text.Length - 1, 1) == "W")
                            {
                                result = -result;
                            }

                            return result;
                        }
                        catch
                        {
                            return 0;
                        }

                    // 度分秒表示
                    default:
                        try
                        {
                            // 度分秒
                            Int32 degree = int.Parse(this.Text.Substring(0, 3));
                            double minute = double.Parse(this.Text.Substring(4, 2));
                            double second = double.Parse(this.Text.Substring(7, 5));

                            // For example, 139°45'30.00"W gives -(139 + 45/60 + 30/3600) ≈
                            // -139.758333.
                            double result = degree + minute / 60 + second / 3600;

                            // 西経
                            if (this.Text.Substring(this.Text.Length - 1, 1) == "W")
                            {
                                result = -result;
                            }

                            return result;
                        }
                        catch
                        {
                            return 0;
                        }
                }
            }
        }

        /// <summary>
        /// 座標数値を表示文字列に変換するメソッド
        /// 絶対値を座標定義製式に合わせて度・分・秒に分解し、記号と方位文字（N/S, E/W）を付ける
        /// </summary>
        /// <returns>String変換した座標数値</returns>
        private String OutputFormat()
        {
            // The sign is dropped here and shown only by the direction letter chosen from value's
            // sign, where 0 counts as N or E.
            double outputValue = System.Math.Abs(value);

            if (IsLatitude == true)
            {
                switch (inputMode)
                {
                    // 度表示
                    case CoordinateUnitFormat.DecimalDegrees:
                        // For example, -35.5 becomes 35.500000°S.
                        return outputValue.ToString("00.000000") + "°" + ((value >= 0) ? "N" : "S");

                    // 度分表示
                    case CoordinateUnitFormat.DegreesAndMinutes:
                        Int32 degrees = (Int32)outputValue;                 // 度部
                        // The cast truncates to whole degrees, and the remaining fraction is
                        // scaled into minutes; e.g. 35.5 gives 35 and 30.0, written 35°30.000'N.
                        double minutesD = (outputValue - degrees) * 60;     // 分部

                        return degrees.ToString("00") + "°" + minutesD.ToString("00.000") + "'" + ((value >= 0) ? "N" : "S");

                    // 度分秒表示
                    default:
                        Int32 degreesForDegree = (Int32)outputValue;                                                  // 度部
                        Int32 minutesForDegree = (Int32)((outputValue - degreesForDegree) * 60);                      // 分部
                        // Seconds are what remains after whole minutes. For example, 35.5125 gives
                        // 35, then 30.75 minutes truncated to 30, then 0.75 × 60 = 45, written
                        // 35°30'45.00"N.
                        double secondsForDegree = ((outputValue - degreesForDegree) * 60 - minutesForDegree) * 60;    // 秒部

                        return degreesForDegree.ToString("00") + "°" + minutesForDegree.ToString("00") + "'"
                            + secondsForDegree.ToString("00.00") + "\"" + ((value >= 0) ? "N" : "S");
                }
            }
            else
            {
                switch (inputMode)
                {
                    // 度表示
                    case CoordinateUnitFormat.DecimalDegrees:
                        return outputValue.ToString("000.000000") + "°" + ((value >= 0) ? "E" : "W");

                    // 度分表示
                    case CoordinateUnitFormat.DegreesAndMinutes:
                        Int32 degrees = (Int32)outputValue;                 // 度部
                        double minutesD = (outputValue - degrees) * 60;     // 分部

                        // Same split with a three-digit degree field; e.g. 139.75 gives
                        // 139°45.000'E.
                        return degrees.ToString("000") + "°" + minutesD.ToString("00.000") + "'" + ((value >= 0) ? "E" : "W");

                    // 度分秒表示
                    default:
                        Int32 degreesForDegree = (Int32)outputValue;                                                  // 度部
                        Int32 minutesForDegree = (Int32)((outputValue - degreesForDegree) * 60);                      // 分部
                        // For example, 139.758333 gives 139°, 45 whole minutes and about 30
                        // seconds, written 139°45'30.00"E.
                        double secondsForDegree = ((outputValue - degreesForDegree) * 60 - minutesForDegree) * 60;    // 秒部

                        return degreesForDegree.ToString("000") + "°" + minutesForDegree.ToString("00") + "'"
                            + secondsForDegree.ToString("00.00") + "\"" + ((value >= 0) ? "E" : "W");
                }
            }
        }




        /// <summary>
        /// 緯度かどうか（falseなら経度）
        /// </summary>
        public bool IsLatitude
        {
            get
            {
                return isLatitude;
            }
            set
            {
                // Only the field changes and Text is left as it was, while FormatMask and
                // GetDegrees switch to the other layout at once. Setting Value afterwards rewrites
                // the text in the new layout.
                isLatitude = value;
            }
        }

        /// <summary>
        /// InputMode
        /// </summary>
        public CoordinateUnitFormat InputMode
        {
            get
            {
                return inputMode; // 座標定義製式
            }
            set
            {
                // 現在の表示から座標数値を取得
                this.value = GetDegrees();

                // GetDegrees above has already parsed the text with the old mode's offsets;
                // assigning the mode first would cut the old text at the new offsets and could
                // fall through to 0. Example: 35.500000°N switched to DegreesAndMinutes reads as
                // 35.5 and is rewritten as 35°30.000'N.
                inputMode = value;       // 座標定義製式
                // Runs after the mode is stored so OutputFormat writes the new layout, which
                // raises TextChanged and reruns the selection scan.
                this.Text = OutputFormat();
            }
        }
    }
}
