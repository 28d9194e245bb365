using System.Collections.Generic;
using System.Drawing;

namespace SingleSurvey.DataStruct
{
    /// <summary>
    /// 地图上叠加显示的文字列表（文字及其字体），与图上所画的文字一致
    /// </summary>
    public class ExtendText
    {
        public readonly List<KeyValuePair<string, Font>> Texts = new List<KeyValuePair<string, Font>>();

        public void AddColorText(string text, Font font)
        {
            // The font is stored by reference and never copied or disposed here. Entries keep
            // their order, and duplicates are allowed.
            Texts.Add(new KeyValuePair<string, Font>(text, font));
        }

        public void Clear()
        {
            Texts.Clear();
        }
    }
}
