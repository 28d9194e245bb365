/*
 * Asks the user for a target path on the UI thread, then writes the loaded survey line's records
 * to it in one of two ways. If the path contains ".dat", ClassicDataOutput builds the text and
 * AllASCIISave writes it. If the path contains ".xls", comma-separated UTF-8 text is written
 * instead, with one row per record. Its columns follow the attributes selected in listBoxMode,
 * matched to dataList by name, followed by per-cell groups repeated up to the largest cell count
 * of any record. IsExporting stays true for the whole run, and any exception is passed to
 * SendCurRunnningErrInfo under a title built by reflection.
 */
using FCollector.DataStruct;
using FCollector.Functions;
using HCollector.DataSturct;
using static HCollector.DataSturct.HiMaxSys;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using static FCollector.DataStruct.IFlowSys;
using static iHCollector.Functions.ToolFunction;
using Convert = System.Convert;

namespace FSurvey
{
    public partial class SurveysExportForm : Form
    {
        /// <summary>
        /// Runs a whole export, and is meant to run off the UI thread. The dialog is shown only
        /// when InvokeRequired is true, so a call made on the UI thread leaves savefile empty and
        /// writes nothing. NoInlining keeps the JIT from inlining this method into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ExportRecords()
        {
            // Both flags are set before the dialog opens, so IsExporting is already true while the
            // user is still picking a file.
            this.CancelExport = false;
            IsExporting = true;
            // Stays empty if the dialog is cancelled or never shown. An empty path matches neither
            // branch below, so the method only resets IsExporting.
            string savefile = "";
            if (this.InvokeRequired)
            {
                // Invoke is synchronous. The worker thread waits here until the dialog closes, so
                // savefile is final before the try block reads it.
                this.Invoke(new EventHandler((a, b) =>
                {
                    using (var dialog = new SaveFileDialog())
                    {
                        // Passing this as the owner makes the dialog modal to this form while the
                        // worker thread is blocked.
                        if (dialog.ShowDialog(this) == DialogResult.OK)
                        {
                            savefile = dialog.FileName;
                        }
                    }
                }));
            }

            try
            {
                var fpath = savefile;
                // This is a substring test, not an extension check. "a.dat.bak" also takes this
                // branch, and ".dat" wins when a path contains both ".dat" and ".xls".
                if (fpath.Contains(".dat"))
                {
                    foreach (var comboxItem in myComboxItem)
                    {
                        // Each combobox item's Data is unboxed straight to int. Data that is not a
                        // boxed int throws InvalidCastException, and the catch below ends the
                        // export.
                        myDeleteList.Add((int)comboxItem.Data);
                    }
                    // The whole output is built in memory as one string before anything is written
                    // to disk.
                    string result = ClassicDataOutput(myDeleteList, fSurveyLine);
                    AllASCIISave(result, savefile);
                    if (this.InvokeRequired)
                    {
                        // The delegate is empty, but Invoke still returns only after the UI thread
                        // has run it and the messages queued ahead of it.
                        this.Invoke((EventHandler)((a, b) => { }));
                    }
                }
                else if (fpath.Contains(".xls"))
                {
                    // Header labels are added only while i == 0. Every row walks myo_item and the
                    // cell loop in the same order, so the header order matches each row's value
                    // order.
                    List<string> header = new List<string>();

                    // One list is reused for every row and cleared at the start of each record.
                    List<string> value;

                    // Built in the order of listBoxMode.SelectedItems, and that order fixes the
                    // column order in the file.
                    List<ComboxItem> myo_item = new List<ComboxItem>();
                    foreach (var listBoxMode0 in listBoxMode.SelectedItems)
                    {
                        // A hard cast, so a selected entry that is not a ComboxItem throws and the
                        // catch ends the export.
                        var item = (ComboxItem)listBoxMode0;

                        // SingleOrDefault throws if two entries in dataList share a name.
                        // The catch below then reports the error and no file is produced.
                        // Selections with no match are skipped.
                        var data = dataList.SingleOrDefault(p => p.Name == item.Name);
                        // A selected name with no entry in dataList gets no column at all.
                        if (data != null)
                        {
                            myo_item.Add(data);
                        }
                    }

                    value = new List<string>();
                    // FileMode.Create truncates an existing file, so a repeat export replaces it
                    // instead of appending. A ".xlsx" path also reaches this branch, because it
                    // contains ".xls".
                    using (FileStream fs = new FileStream(savefile, FileMode.Create))
                    {
                        // Sets the length to its current value, which is zero right after
                        // FileMode.Create.
                        fs.SetLength(fs.Length);
                        // The content is plain text with comma separators, whatever the extension.
                        // Numbers are formatted with the current culture, so its decimal separator
                        // is what appears in the text.
                        StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                        //在文件里一次写入一行记录
                        for (int i = 0; i < fSurveyLine.DataCount; i++)
                        {
                            // Each row starts empty, so every row holds exactly the columns added
                            // for this record.
                            value.Clear();
                            // This row treats the current ResultData as a single ResultData. The Vgps1, Vgps2
                            // and Disline1 cases read the same property as an object array and
                            // take element 1 (GGA), or this row's result where that slot is empty,
                            // as in a record read back from its file under another reference.
                            var resultData = fSurveyLine.iFlowRecordList[i].CurSingleData;
                            // Supplies the VariableLeader, Bottom, EchoIntensity and Relevance
                            // fields used below, while resultData supplies the computed fields.
                            var pAdpInfo = fSurveyLine.iFlowRecordList[i].OriADPData;

                            // Converted once per row and shared by the Year through Second
                            // columns.
                            DateTime dateTime = SecondsToDateTime(resultData.CurTime);
                            // Scratch value reused by every numeric case, so each case assigns it
                            // before reading it.
                            float bt;

                            // One switch case runs per selected attribute. Attributes with no
                            // case, such as the per-cell ones handled in the loop further down,
                            // hit default and add neither a header nor a value here.
                            foreach (var item in myo_item)
                            {
                                var Item0 = (RecordAttr)(item.Data);

                                switch (Item0)
                                {
                                    case RecordAttr.Year:
                                        if (i == 0) header.Add("年");
                                        value.Add(dateTime.Year.ToString());
                                        break;
                                    case RecordAttr.Month:
                                        if (i == 0) header.Add("月");
                                        value.Add(dateTime.Month.ToString());
                                        break;
                                    case RecordAttr.Day:
                                        if (i == 0) header.Add("日");
                                        value.Add(dateTime.Day.ToString());
                                        break;
                                    case RecordAttr.Hour:
                                        if (i == 0) header.Add("时");
                                        value.Add(dateTime.Hour.ToString());
                                        break;
                                    case RecordAttr.Minute:
                                        if (i == 0) header.Add("分");
                                        value.Add(dateTime.Minute.ToString());
                                        break;
                                    case RecordAttr.Second:
                                        if (i == 0) header.Add("秒");
                                        value.Add(dateTime.Second.ToString());
                                        break;
                                    case RecordAttr.PingNum:
                                        if (i == 0) header.Add("序号");
                                        value.Add(resultData.PingNum.ToString());
                                        break;
                                    case RecordAttr.Pitch:
                                        if (i == 0) header.Add("横滚");
                                        // "0.#" keeps at most one decimal and drops a trailing
                                        // zero. For example, 3.46 gives "3.5" and 2.0 gives "2".
                                        value.Add(pAdpInfo.VariableLeader.Pitch.ToString("0.#"));
                                        break;
                                    case RecordAttr.Roll:
                                        if (i == 0) header.Add("纵摇");
                                        value.Add(pAdpInfo.VariableLeader.Roll.ToString("0.#"));
                                        break;
                                    case RecordAttr.Course:
                                        if (i == 0) header.Add("北向角");
                                        // Hmean is written here without unit conversion, while the
                                        // Depth case converts the same field as a length.
                                        value.Add(resultData.Hmean.ToString("0.#"));
                                        break;
                                    case RecordAttr.Temperature:
                                        if (i == 0) header.Add("声速");
                                        value.Add(pAdpInfo.VariableLeader.Temperature.ToString("0.#"));
                                        break;
                                    // An invalid value skips unit conversion and is formatted as
                                    // it is. A valid one is converted to the current velocity
                                    // unit. "0.##" then rounds, so 1.236 gives "1.24".
                                    case RecordAttr.Vearth0:
                                        if (i == 0) header.Add("E");
                                        bt = resultData.Vearth[0];
                                        if (FMath.IsValid(bt))
                                        {
                                            bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                        }
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Vearth1:
                                        if (i == 0) header.Add("N");
                                        bt = resultData.Vearth[1];
                                        if (FMath.IsValid(bt))
                                        {
                                            bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                        }
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Vearth2:
                                        if (i == 0) header.Add("Z");
                                        bt = resultData.Vearth[2];
                                        if (FMath.IsValid(bt))
                                        {
                                            bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                        }
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Vearth3:
                                        if (i == 0) header.Add("V");
                                        bt = resultData.Vearth[3];
                                        if (FMath.IsValid(bt))
                                        {
                                            bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                        }
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    // Beam values come from the bottom depths in OriADPData and
                                    // are converted with the length unit, but only when valid.
                                    case RecordAttr.Beam1:
                                        if (i == 0) header.Add("声速1");
                                        bt = pAdpInfo.Bottom.Depth.Beam1;
                                        if (FMath.IsValid(bt))
                                        {
                                            bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        }
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Beam2:
                                        if (i == 0) header.Add("声速2");
                                        bt = pAdpInfo.Bottom.Depth.Beam2;
                                        if (FMath.IsValid(bt))
                                        {
                                            bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        }
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Beam3:
                                        if (i == 0) header.Add("声速3");
                                        bt = pAdpInfo.Bottom.Depth.Beam3;
                                        if (FMath.IsValid(bt))
                                        {
                                            bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        }
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Beam4:
                                        if (i == 0) header.Add("声速4");
                                        bt = pAdpInfo.Bottom.Depth.Beam4;
                                        if (FMath.IsValid(bt))
                                        {
                                            bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        }
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    // Follows the same rule as the beam cases: convert only when
                                    // the value is valid, then round to two decimals.
                                    case RecordAttr.Distrack:
                                        if (i == 0) header.Add("测线距离");
                                        bt = resultData.Distrack;
                                        if (FMath.IsValid(bt))
                                        {
                                            bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        }
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Time:
                                        if (i == 0) header.Add("时间");
                                        // Time is written as stored, with no unit conversion.
                                        value.Add(resultData.Time.ToString("0.##"));
                                        break;
                                    // Unlike the Vearth and beam cases, there is no validity test
                                    // here, so every value, including an invalid one, passes
                                    // through ChangeLengthUnit.
                                    case RecordAttr.BottomPosTrack0:
                                        if (i == 0) header.Add("底跟E");
                                        bt = resultData.BottomPosTrack[0];
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.BottomPosTrack1:
                                        if (i == 0) header.Add("底跟N");
                                        bt = resultData.BottomPosTrack[1];
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Disline0:
                                        if (i == 0) header.Add("偏距");
                                        // Disline is also converted without a validity test.
                                        bt = resultData.Disline;
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Latitude:
                                        if (i == 0) header.Add("纬度");
                                        // IsExceptionGGA returns text that goes straight into the
                                        // row. It is given a format of up to eight decimals.
                                        value.Add(IsExceptionGGA(fSurveyLine.iFlowRecordList[i].GNSSData.Latitude, "0.########"));
                                        break;
                                    case RecordAttr.Longitude:
                                        if (i == 0) header.Add("经度");
                                        value.Add(IsExceptionGGA(fSurveyLine.iFlowRecordList[i].GNSSData.Longitude, "0.########"));
                                        break;
                                    // The east-labelled column reads Vgps[1], and the Vgps2 case
                                    // reads Vgps[0]. The value is written with default ToString
                                    // and no fixed decimals. If CurResultData is not an object
                                    // array, the cast throws and the export ends in the catch.
                                    case RecordAttr.Vgps1:
                                        if (i == 0) header.Add("东向速度");
                                        bt = ((ResultData)(((object[])fSurveyLine.iFlowRecordList[i].CurResultData))[1] ?? resultData).Vgps[1];
                                        bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                        value.Add(bt.ToString());
                                        break;
                                    case RecordAttr.Vgps2:
                                        if (i == 0) header.Add("北向速度");
                                        bt = ((ResultData)(((object[])fSurveyLine.iFlowRecordList[i].CurResultData))[1] ?? resultData).Vgps[0];
                                        bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                        value.Add(bt.ToString());
                                        break;
                                    case RecordAttr.Disline1:
                                        if (i == 0) header.Add("计划线段号");
                                        // The value comes from the same object-array slot as Vgps1
                                        // and Vgps2, but it is rounded to two decimals like the
                                        // other lengths.
                                        bt = ((ResultData)(((object[])fSurveyLine.iFlowRecordList[i].CurResultData))[1] ?? resultData).Disline;
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.QReal:
                                        if (i == 0) header.Add("流量不确定度");
                                        // Flow columns are converted with the flow unit and keep
                                        // up to six decimals, so 0.1234567 gives "0.123457".
                                        bt = resultData.QReal;
                                        bt = (float)iFlowUnit.ChangeFlowUnit(bt, IFowTask.CurUnit.Flowunit);
                                        value.Add(bt.ToString("0.######"));
                                        break;
                                    case RecordAttr.QTop:
                                        if (i == 0) header.Add("表面流量不确定度");
                                        bt = resultData.QTop;
                                        bt = (float)iFlowUnit.ChangeFlowUnit(bt, IFowTask.CurUnit.Flowunit);
                                        value.Add(bt.ToString("0.######"));
                                        break;
                                    case RecordAttr.QBottom:
                                        if (i == 0) header.Add("背景流量不确定度");
                                        bt = resultData.QBottom;
                                        bt = (float)iFlowUnit.ChangeFlowUnit(bt, IFowTask.CurUnit.Flowunit);
                                        value.Add(bt.ToString("0.######"));
                                        break;
                                    case RecordAttr.QStart:
                                        if (i == 0) header.Add("起点流量不确定度");
                                        bt = resultData.QStart;
                                        bt = (float)iFlowUnit.ChangeFlowUnit(bt, IFowTask.CurUnit.Flowunit);
                                        value.Add(bt.ToString("0.######"));
                                        break;
                                    case RecordAttr.Dist0:
                                        if (i == 0) header.Add("距离0");
                                        // BackPara belongs to the survey line, not to the record,
                                        // so every row repeats the same Dist[0]. Dist1 below works
                                        // the same way.
                                        bt = fSurveyLine.BackPara.Dist[0];
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.######"));
                                        break;
                                    case RecordAttr.QEnd:
                                        if (i == 0) header.Add("终点流量不确定度");
                                        bt = resultData.QEnd;
                                        bt = (float)iFlowUnit.ChangeFlowUnit(bt, IFowTask.CurUnit.Flowunit);
                                        value.Add(bt.ToString("0.######"));
                                        break;
                                    case RecordAttr.Dist1:
                                        if (i == 0) header.Add("距离1");
                                        bt = fSurveyLine.BackPara.Dist[1];
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.######"));
                                        break;
                                    case RecordAttr.Dtop:
                                        if (i == 0) header.Add("表面深度");
                                        // Dtop and Dbottom are converted as lengths without a
                                        // validity test.
                                        bt = resultData.Dtop;
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Dbottom:
                                        if (i == 0) header.Add("背景深度");
                                        bt = resultData.Dbottom;
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.CellNumHv:
                                        if (i == 0) header.Add("垂线起点距");
                                        // Written as a plain integer count with no unit
                                        // conversion.
                                        value.Add(resultData.CellNumH.ToString());
                                        break;
                                    case RecordAttr.Reference:
                                        if (i == 0) header.Add("参考方式");
                                        // ReferenceJudge turns the Reference value into the text
                                        // written in this column.
                                        value.Add(ReferenceJudge(resultData.Reference));
                                        break;
                                    case RecordAttr.DtopWaterLayerThickness:
                                        if (i == 0) header.Add("冰厚");
                                        // Reads Dtop, the same field the Dtop column writes, under
                                        // a different header.
                                        bt = resultData.Dtop;
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.EastCoor:
                                        if (i == 0) header.Add("东坐标");
                                        // These locals are scoped to the whole switch block, so
                                        // the NorthCoor case reuses them. That case zeroes them
                                        // before its own call, so it works without EastCoor being
                                        // selected.
                                        double xp = 0;
                                        double yp = 0;
                                        HiMaxSys.CurrentCoord.BLtoxy(Convert.ToDouble(IsExceptionGGA(fSurveyLine.iFlowRecordList[i].GNSSData.Latitude, "0.########")), Convert.ToDouble(IsExceptionGGA(fSurveyLine.iFlowRecordList[i].GNSSData.Longitude, "0.########")), ref xp, ref yp);
                                        value.Add(yp.ToString("0.#"));
                                        break;
                                    case RecordAttr.NorthCoor:
                                        if (i == 0) header.Add("北坐标");
                                        xp = 0;
                                        yp = 0;
                                        // BLtoxy runs again here even if EastCoor was also
                                        // selected. The north column takes xp.
                                        HiMaxSys.CurrentCoord.BLtoxy(Convert.ToDouble(IsExceptionGGA(fSurveyLine.iFlowRecordList[i].GNSSData.Latitude, "0.########")), Convert.ToDouble(IsExceptionGGA(fSurveyLine.iFlowRecordList[i].GNSSData.Longitude, "0.########")), ref xp, ref yp);
                                        value.Add(xp.ToString("0.#"));
                                        break;
                                    case RecordAttr.Waterlevel:
                                        if (i == 0) header.Add("水位");
                                        // The water level comes from GNSSDataNE, not from the
                                        // GNSSData record used for latitude and longitude, and is
                                        // narrowed to float.
                                        bt = (float)fSurveyLine.iFlowRecordList[i].GNSSDataNE.Waterlevel;
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Antennaheight:
                                        if (i == 0) header.Add("天线高");
                                        // Altitude from GNSSDataNE fills the antenna-height column
                                        // after length conversion.
                                        bt = (float)fSurveyLine.iFlowRecordList[i].GNSSDataNE.Altitude;
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.Depth:
                                        if (i == 0) header.Add("测线高");
                                        // Hmean is converted as a length here, unlike the Course
                                        // column, which writes it unconverted.
                                        bt = resultData.Hmean;
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    case RecordAttr.BtmElevation:
                                        if (i == 0) header.Add("底高程");
                                        // Water level minus Hmean, computed before conversion. For
                                        // example, 12.5 minus 3.2 gives 9.3, which is then
                                        // converted and written as "9.3" if the unit conversion
                                        // leaves it unchanged.
                                        bt = (float)(fSurveyLine.iFlowRecordList[i].GNSSDataNE.Waterlevel - resultData.Hmean);
                                        bt = (float)iFlowUnit.ChangeLengthUnit(bt, IFowTask.CurUnit.Lengthunit);
                                        value.Add(bt.ToString("0.##"));
                                        break;
                                    default:
                                        break;
                                }
                            }

                            // The largest CellNumH across all records, so every row gets as many
                            // cell groups as the header has. It is recomputed for every row with
                            // the same result, and a record with fewer cells still gets VcellMax
                            // groups.
                            int VcellMax = fSurveyLine.iFlowRecordList.Select(p => p.CurSingleData.CellNumH).ToList().Max();
                            // Columns interleave by cell, not by type. With Vcell0 and QCell
                            // selected and VcellMax 2, the order is Vcell0, QCell0, Vcell1,
                            // QCell1.
                            for (int j = 0; j < VcellMax; j++)
                            {
                                // SingleOrDefault throws if two selected items carry the same
                                // attribute, and that ends the export through the catch.
                                if (myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.Vcell0) != null)
                                {
                                    if (i == 0) header.Add($"Vcell{j}");
                                    // Vcell holds four values per cell. Cell j = 2 reads element 8
                                    // here, and Vcell1 below reads element 9.
                                    bt = resultData.Vcell[4 * j];
                                    if (FMath.IsValid(bt))
                                    {
                                        bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                    }
                                    // The converted value is multiplied by 100 before formatting,
                                    // so 0.1234 gives "12.34". An invalid value is written as the
                                    // text "NaN".
                                    value.Add(FMath.IsValid(bt)
                                        ? (bt * 100).ToString("0.##")
                                        : "NaN");
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.Vcell1)) != null)
                                {
                                    // Uses the same header label as Vcell0, so selecting both
                                    // gives two columns named Vcell{j}. This value gets no unit
                                    // conversion and no scaling.
                                    if (i == 0) header.Add($"Vcell{j}");
                                    value.Add(FMath.IsValid(resultData.Vcell[4 * j + 1])
                                        ? resultData.Vcell[4 * j + 1].ToString("0.##")
                                        : "NaN");
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.Ecell0)) != null)
                                {
                                    // Ecell uses the same four-per-cell layout. All four Ecell
                                    // choices share the Ecell{j} label, and each is converted and
                                    // multiplied by 100 when valid.
                                    if (i == 0) header.Add($"Ecell{j}");
                                    bt = resultData.Ecell[4 * j];
                                    if (FMath.IsValid(bt))
                                    {
                                        bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                    }
                                    // Six decimals after scaling, so a converted 0.01234567
                                    // becomes "1.234567".
                                    value.Add(FMath.IsValid(bt) ? (bt * 100).ToString("0.######") : "NaN");
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.Ecell1)) != null)
                                {
                                    if (i == 0) header.Add($"Ecell{j}");
                                    bt = resultData.Ecell[4 * j + 1];
                                    if (FMath.IsValid(bt))
                                    {
                                        bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                    }
                                    value.Add(FMath.IsValid(bt) ? (bt * 100).ToString("0.######") : "NaN");
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.Ecell2)) != null)
                                {
                                    if (i == 0) header.Add($"Ecell{j}");
                                    bt = resultData.Ecell[4 * j + 2];
                                    if (FMath.IsValid(bt))
                                    {
                                        bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                    }
                                    value.Add(FMath.IsValid(bt) ? (bt * 100).ToString("0.######") : "NaN");
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.Ecell3)) != null)
                                {
                                    if (i == 0) header.Add($"Ecell{j}");
                                    bt = resultData.Ecell[4 * j + 3];
                                    if (FMath.IsValid(bt))
                                    {
                                        bt = (float)iFlowUnit.ChangeVelocityUnit(bt, IFowTask.CurUnit.Velocityunit);
                                    }
                                    value.Add(FMath.IsValid(bt) ? (bt * 100).ToString("0.######") : "NaN");
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.IntensityEcell0)) != null)
                                {
                                    if (i == 0) header.Add($"IntensityEcell{j}");
                                    // Smoothing5 smooths the whole intensity profile on each call,
                                    // and only element j is used. The four intensity choices read
                                    // Cell1 through Cell4 and share the IntensityEcell{j} label.
                                    value.Add(MathTool.Smoothing5(pAdpInfo.EchoIntensity.Intensity)[j].Cell1.ToString("0.######"));
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.IntensityEcell1)) != null)
                                {
                                    if (i == 0) header.Add($"IntensityEcell{j}");
                                    value.Add(MathTool.Smoothing5(pAdpInfo.EchoIntensity.Intensity)[j].Cell2.ToString("0.######"));
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.IntensityEcell2)) != null)
                                {
                                    if (i == 0) header.Add($"IntensityEcell{j}");
                                    value.Add(MathTool.Smoothing5(pAdpInfo.EchoIntensity.Intensity)[j].Cell3.ToString("0.######"));
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.IntensityEcell3)) != null)
                                {
                                    if (i == 0) header.Add($"IntensityEcell{j}");
                                    value.Add(MathTool.Smoothing5(pAdpInfo.EchoIntensity.Intensity)[j].Cell4.ToString("0.######"));
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.RelevancesCell)) != null)
                                {
                                    if (i == 0) header.Add($"RelevancesCell{j}");
                                    // This writes 0 when Cell4 fails OnFlag and 100 otherwise. It
                                    // reads the unsmoothed correlation.
                                    value.Add((!FMath.IsValid(pAdpInfo.Relevance.Relevances[j].Cell4) ? 0 : 100).ToString());
                                }
                                if ((myo_item.SingleOrDefault(p => (RecordAttr)(p.Data) == RecordAttr.QCell)) != null)
                                {
                                    if (i == 0) header.Add($"QCell{j}");
                                    // QCell is indexed by j. The "NaN" decision below tests the
                                    // raw value, and the converted bt is printed only when that
                                    // raw value is valid.
                                    bt = resultData.QCell[j];
                                    if (FMath.IsValid(bt))
                                    {
                                        bt = (float)iFlowUnit.ChangeFlowUnit(bt, IFowTask.CurUnit.Flowunit);
                                    }
                                    value.Add((!FMath.IsValid(resultData.QCell[j]) ? "NaN" : bt.ToString("0.##")).ToString());
                                }
                            }
                            if (i == 0)
                            {
                                // The header goes out once, just before the first data row. With
                                // DataCount 0 the loop never runs, so the file gets no header and
                                // no rows.
                                sw.WriteLine(string.Join(",", header));
                            }
                            sw.WriteLine(string.Join(",", value));
                        }
                        // Flush and Close push the buffered text into fs before the using block
                        // disposes the stream.
                        sw.Flush();
                        sw.Close();
                    }

                    // Another empty synchronous Invoke. It returns once the UI thread has
                    // processed it.
                    if (this.InvokeRequired)
                    {
                        this.Invoke((EventHandler)((a, b) => { }));
                    }
                }
            }
            catch (Exception ex)
            {
                var t1 = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                var t2 = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                var t3 = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // FullName already includes the namespace, so the namespace appears twice, as in
                // "FSurvey.FSurvey.SurveysExportForm.ExportRecords".
                var errTitle = t1 + '.' + t2 + '.' + t3;
                // With no subscriber, the null-conditional call does nothing and the exception is
                // dropped. Whatever file was created before the failure is left on disk.
                SendCurRunnningErrInfo?.Invoke(errTitle, ex);

                // Runs on the error path the same way the success paths finish, so the worker
                // waits for the UI thread in both cases.
                if (this.InvokeRequired)
                {
                    this.Invoke((EventHandler)((a, b) =>
                    {
                    }));
                }
            }

            // Reached after both the success and the error paths. It also runs when no file was
            // chosen.
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler((a, b) =>
                {
                }));
            }
            // Reset only after the try/catch, so IsExporting becomes false however the export
            // ended.
            IsExporting = false;
        }
    }
}
