/*
 * Turns a list of DXF group-code/value pairs into dimension objects and appends them to
 * m_DimensionList. Each pair's code picks the field it fills, and code 50 (angle) closes the
 * current dimension, stores it and starts a fresh one. Scanning stops at the first LWPOLYLINE or
 * ENDSEC value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DXFReader {
    public partial class DXFDataReader {

        /// <summary>
        /// Each item is read as [code, value], so both entries must exist or the indexing throws.
        /// Fields fill in whatever order codes arrive, and only code 50 stores a dimension.
        /// </summary>
        private void SizeReader(List<string[]> lstCode) {
            DXFReader.DataStruct.DXFDimension dimension = new DXFReader.DataStruct.DXFDimension();   // 测距标注

            // 图层名称
            string LayerName = "0";     // 初始化

            // 读取实体内容
            foreach (var item in lstCode) {
                if (item[1] == "LWPOLYLINE")        // 文件已读取到下一个实体，结束该方法
                    return;

                if (item[1] == "ENDSEC")            // 文件已读取到末尾，如果读取到文件末尾了，直接退出该方法，避免报错
                    return;

                // Codes not listed are skipped. Codes 413 and 8 both write the layer name, so
                // whichever comes later wins.
                switch (item[0]) {
                case "413":
                    dimension.LayerName = item[1];
                    break;
                case "8":
                    dimension.LayerName = item[1];
                    break;
                case "62":
                    // The value is only ever set to "default" here, so the colour fallback at code
                    // 50 runs only while no code 62 has been seen.
                    LayerName = "default";
                    // GetColor gets the layer name read so far, so a code 8 placed after 62 does
                    // not reach this call.
                    dimension.LayerColor = GetColor(item[1], dimension.LayerName);
                    break;
                case "10":
                    // The values are read with a '.' decimal point whatever the current culture.
                    dimension.SizePosition.X = Double.Parse(item[1], CultureInfo.InvariantCulture);
                    break;
                case "20":
                    dimension.SizePosition.Y = Double.Parse(item[1], CultureInfo.InvariantCulture);
                    break;
                case "11":
                    dimension.TextCenterPoint.X = Double.Parse(item[1], CultureInfo.InvariantCulture);
                    break;
                case "21":
                    dimension.TextCenterPoint.Y = Double.Parse(item[1], CultureInfo.InvariantCulture);
                    break;
                case "13":
                    dimension.StartPoint.X = Double.Parse(item[1], CultureInfo.InvariantCulture);
                    break;
                case "23":
                    dimension.StartPoint.Y = Double.Parse(item[1], CultureInfo.InvariantCulture);
                    break;
                case "14":
                    dimension.EndPoint.X = Double.Parse(item[1], CultureInfo.InvariantCulture);
                    break;
                case "24":
                    dimension.EndPoint.Y = Double.Parse(item[1], CultureInfo.InvariantCulture);
                    break;
                case "50":
                    dimension.Angle = Double.Parse(item[1], CultureInfo.InvariantCulture);
                    // Example: codes 8, 10, 20, 50 with no 62 leave LayerName at "0", so the
                    // colour is looked up with an empty value.
                    if (LayerName == "0")
                        dimension.LayerColor = GetColor("", dimension.LayerName);
                    m_DimensionList.Add(dimension);
                    // Pairs read after the last code 50 are dropped when the loop ends or returns.
                    dimension = new global::DXFReader.DataStruct.DXFDimension();
                    break;
                }
            }

        }
    }
}
