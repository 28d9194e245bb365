/*
 * Holds the display settings for survey records: point or rectangle style, colour mode and
 * colours, depth range and threshold, and label, marker and grid toggles. ColorsTemplate picks the
 * colours to use from ColorMode. Clone copies every field into a new instance. The constructor
 * turns labels and markers on and starts with an empty colour table.
 */
using System;
using System.Linq;
using System.Drawing;

namespace SCollector.FunctionClass
{
    public class RecordDisplay : ICloneable
    {
        public RecordDisplayType Type;               //显示方式 0:点 1：矩形框 
        public double RectSize;                   //最大尺寸
        public RecordColorMode ColorMode;            //颜色方式 单色/双色/彩色
        private Color[] colors;      //模板
        //根据颜色方式返回颜色

        public Color[] ColorsTemplate 
        {
            get 
            {
                // Single needs at least one stored colour and Double at least two; with fewer, a
                // new default array is returned and the stored field is left unchanged. Any other
                // mode returns the stored array as it is, which is null until the setter has run.
                if (ColorMode == RecordColorMode.Single)//单色
                {
                    // colors is never assigned in the constructor, so reading this before the
                    // setter runs falls back to the default colours.
                    if (colors != null && colors.Length >= 1)
                        return colors;
                    else
                        return new Color[] { Color.Blue };
                }
                else if (ColorMode == RecordColorMode.Double)//双色
                {
                    if (colors != null && colors.Length >= 2)
                        return colors;
                    else
                        return new Color[] { Color.Red, Color.Blue };
                }
                else 
                {
                    return colors;
                }
            }
            set 
            {
                colors = value;
            }
        }
        public double DepthThreshold;                //渐变时替换值   
        public double MinDepth;                   //最小水深
        public double MaxDepth;                   //最大水深
        public bool ShowCode;                       //显示点号
        public bool ShowMarkPoint;                  //显示离散点
        public double ShowSpace;                  //显示间距
        public ColorTable[] ColorTable;             //颜色表
        public bool ShowBLHGrid;                         //显示网格
        public bool ShowCrossGrid;                         //显示网格

        /// <summary>
        /// The copy is shallow: both objects refer to the same colors and ColorTable arrays, so
        /// changing an element through one shows in the other. The private field is copied
        /// directly, so the ColorsTemplate defaults are not applied.
        /// </summary>
        public object Clone()
        {
            return new RecordDisplay
            {
                ColorMode = this.ColorMode,
                colors = this.colors,
                ColorTable = this.ColorTable,
                DepthThreshold = this.DepthThreshold,
                MaxDepth = this.MaxDepth,
                MinDepth = this.MinDepth,
                ShowMarkPoint = this.ShowMarkPoint,
                RectSize = this.RectSize,
                ShowCode = this.ShowCode,
                ShowSpace = this.ShowSpace,
                Type = this.Type,
                ShowCrossGrid = ShowCrossGrid,
                ShowBLHGrid = ShowBLHGrid
            };
        }
        public RecordDisplay()
        {
            ShowCode = true;
            ShowMarkPoint = true;
            // An empty array rather than null, so ColorTable.Length can be read straight away.
            this.ColorTable = new ColorTable[0];
        }
    }
}
