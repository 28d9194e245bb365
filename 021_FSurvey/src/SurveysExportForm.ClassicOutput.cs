/*
 * Builds one comma-separated text line that exports a survey line's measurements in a fixed,
 * numbered column layout. ClassicDataOutput first collects ten header values from the line's fixed
 * leader and back parameters. Then, for each record with at least one cell, it builds numbered
 * columns: time, attitude, earth velocities, bottom depths, track and GNSS values, discharge
 * parts, and one 14-column block per cell. Columns whose numbers appear in deletelist are dropped
 * before the record is appended. Lengths, speeds, velocities and flows go through iFlowUnit with
 * the units held on IFlowSys.IFowTask.CurUnit, so the text depends on that shared setting at call
 * time.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using static iHCollector.Functions.ToolFunction;

namespace FSurvey
{
    public partial class SurveysExportForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Returns null when line is null; otherwise returns the whole export as one string with no
        /// line break. Most values are read as they are stored on the records, so results must be
        /// computed before the call. NoInlining tells the JIT never to inline this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ClassicDataOutput(List<int> deletelist, FCollector.DataStruct.FSurveyLine line)
        {
            //调用该方法前请确保各种数据已计算完成
            if (line == null)
                return null;
            // exportline and line refer to the same object: the record loop reads through
            // exportline, while the GNSS, CurResultData and BackPara reads go through line.
            FCollector.DataStruct.FSurveyLine exportline = line;

            #region 经典字符串组合
            // tempresult and tempADP are reassigned for every record from the Clone results of
            // that record's CurSingleData and OriADPData.
            FCollector.DataStruct.ResultData tempresult;
            FCollector.DataStruct.ADPInfo tempADP;
            // The builder receives one Append of the joined list, so 1000 is only its starting
            // capacity and does not limit the output length.
            StringBuilder datastring = new StringBuilder(1000);
            // alldata gathers the surviving columns of every record in record order; only their
            // Name text is written at the end.
            List<ParNameAndData> alldata = new List<ParNameAndData>();
            // firstpara starts as the header and later receives every record's column text, so it
            // becomes the full list that is joined with commas.
            List<string> firstpara = new List<string>();
            List<string> strlist = new List<string>();
            // "1999.999" is the same text written for invalid cell values further down, so header
            // and record slots holding it carry no measured value.
            firstpara.Add("1999.999");
            firstpara.Add("1999.999");

            // The layer thickness is unit-converted only when FMath.IsValid accepts it; the result
            // is then scaled by 100, e.g. 0.25 in the current length unit is written as 25.
            float tempvalue = line.CurIflowInfo.OriADPData.FixedLeader.WaterLayerThickness;
            if (FCollector.Functions.FMath.IsValid(tempvalue))
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
            // string.Format with "{0}" applies the default float format of the current culture,
            // unlike the fixed "0.000" patterns used for record columns.
            firstpara.Add(string.Format("{0}", tempvalue * 100));

            // The blind range follows the same rule as the layer thickness: convert if valid, then
            // multiply by 100.
            tempvalue = line.CurIflowInfo.OriADPData.FixedLeader.BlindRange;
            if (FCollector.Functions.FMath.IsValid(tempvalue))
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
            firstpara.Add(string.Format("{0}", tempvalue * 100));

            // Dadcp comes from the line's back parameters rather than the instrument leader, but
            // it is scaled the same way.
            tempvalue = line.BackPara.Dadcp;
            if (FCollector.Functions.FMath.IsValid(tempvalue))
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
            firstpara.Add(string.Format("{0}", Convert.ToSingle(tempvalue) * 100));

            // Layer count and ping count are written unchanged from the fixed leader.
            firstpara.Add(string.Format("{0}", line.CurIflowInfo.OriADPData.FixedLeader.WaterLayerCount));
            firstpara.Add(string.Format("{0}", line.CurIflowInfo.OriADPData.FixedLeader.PingCount));
            firstpara.Add(string.Format("{0}", 1));
            firstpara.Add(string.Format("{0}", 1));
            firstpara.Add("1999.999");
            // DataCount bounds the loop, so iFlowRecordList must hold at least DataCount entries.
            for (int counedit = 0; counedit < exportline.DataCount; counedit++)
            {
                List<ParNameAndData> singledata = new List<ParNameAndData>();//单次值列表
                // Records without any horizontal cell are skipped completely, yet counedit still
                // advances, so column 8 keeps each written record's 1-based position in the list.
                // Example: if record 0 is skipped, record 1 is written with 2.
                if (exportline.iFlowRecordList[counedit].CurSingleData.CellNumH == 0)
                    continue;
                tempresult = (FCollector.DataStruct.ResultData)exportline.iFlowRecordList[counedit].CurSingleData.Clone();
                tempADP = (FCollector.DataStruct.ADPInfo)exportline.iFlowRecordList[counedit].OriADPData.Clone();
                // SecondsToDateTime comes from the static import of ToolFunction and turns CurTime
                // into the date that fills columns 0 to 5.
                DateTime tempdate = SecondsToDateTime(tempresult.CurTime);
                // Only the last two digits of the year are kept: "2024".Substring(2, 2) gives
                // "24".
                singledata.Add(new ParNameAndData(0, string.Format("{0}", tempdate.Year.ToString().Substring(2, 2))));
                singledata.Add(new ParNameAndData(1, string.Format("{0}", tempdate.Month)));
                singledata.Add(new ParNameAndData(2, string.Format("{0}", tempdate.Day)));
                singledata.Add(new ParNameAndData(3, string.Format("{0}", tempdate.Hour)));
                singledata.Add(new ParNameAndData(4, string.Format("{0}", tempdate.Minute)));
                singledata.Add(new ParNameAndData(5, string.Format("{0}", tempdate.Second)));
                // Column 6 is written as 0 for every record, and the deletion block below has no
                // check for it.
                singledata.Add(new ParNameAndData(6, string.Format("{0}", 0)));//时间单位
                singledata.Add(new ParNameAndData(7, string.Format("{0}", tempresult.PingNum)));
                // Column 8 is the record's 1-based position and, like column 6, cannot be removed
                // through deletelist.
                singledata.Add(new ParNameAndData(8, string.Format("{0}", counedit + 1)));
                singledata.Add(new ParNameAndData(9, string.Format("{0}", tempADP.VariableLeader.Pitch.ToString("0.00"))));
                singledata.Add(new ParNameAndData(10, string.Format("{0}", tempADP.VariableLeader.Roll.ToString("0.00"))));
                // When ExternalFlag equals 1, HeadingOuter is exported; any other value exports
                // HeadingInner.
                singledata.Add(new ParNameAndData(11, string.Format("{0}", FCollector.DataStruct.IFlowSys.IFowTask.ParaSet.ExternalFlag != 1 ? tempADP.VariableLeader.HeadingInner.ToString("0.00") : tempADP.VariableLeader.HeadingOuter.ToString("0.00"))));//输出解算修正后航向
                singledata.Add(new ParNameAndData(12, string.Format("{0}", tempADP.VariableLeader.Temperature.ToString("0.00"))));

                singledata.Add(new ParNameAndData(13, "1999.999"));

                // The four earth-velocity columns take Vearth in the order 1, 0, 2, 3, so column
                // 14 holds index 1 and column 15 holds index 0.
                tempvalue = tempresult.Vearth[1];
                if (FCollector.Functions.FMath.IsValid(tempvalue))
                    tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit);
                singledata.Add(new ParNameAndData(14, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempresult.Vearth[0];
                if (FCollector.Functions.FMath.IsValid(tempvalue))
                    tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit);
                singledata.Add(new ParNameAndData(15, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempresult.Vearth[2];
                if (FCollector.Functions.FMath.IsValid(tempvalue))
                    tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit);
                singledata.Add(new ParNameAndData(16, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempresult.Vearth[3];
                if (FCollector.Functions.FMath.IsValid(tempvalue))
                    tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit);
                singledata.Add(new ParNameAndData(17, string.Format("{0}", tempvalue.ToString("0.000"))));

                // Columns 18 to 21, like 13, 26, 32, 38, 48 and 55, are fixed placeholder slots
                // with no deletion check.
                singledata.Add(new ParNameAndData(18, string.Format("{0}", "1999.999")));
                singledata.Add(new ParNameAndData(19, string.Format("{0}", "1999.999")));
                singledata.Add(new ParNameAndData(20, string.Format("{0}", "1999.999")));
                singledata.Add(new ParNameAndData(21, string.Format("{0}", "1999.999")));


                // Each bottom-track beam depth is unit-converted only when valid and written with
                // three decimals.
                tempvalue = tempADP.Bottom.Depth.Beam1;
                if (FCollector.Functions.FMath.IsValid(tempvalue))
                    tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(22, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempADP.Bottom.Depth.Beam2;
                if (FCollector.Functions.FMath.IsValid(tempvalue))
                    tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(23, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempADP.Bottom.Depth.Beam3;
                if (FCollector.Functions.FMath.IsValid(tempvalue))
                    tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(24, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempADP.Bottom.Depth.Beam4;
                if (FCollector.Functions.FMath.IsValid(tempvalue))
                    tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(25, string.Format("{0}", tempvalue.ToString("0.000"))));

                singledata.Add(new ParNameAndData(26, "1999.999"));

                // Distrack, Time, the two BottomPosTrack values and Disline are converted and
                // written without an IsValid test.
                tempvalue = tempresult.Distrack;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(27, string.Format("{0}", (tempvalue).ToString("0.000"))));

                singledata.Add(new ParNameAndData(28, string.Format("{0}", (tempresult.Time).ToString("0.000"))));

                tempvalue = tempresult.BottomPosTrack[0];
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(29, string.Format("{0}", (tempvalue).ToString("0.000"))));

                tempvalue = tempresult.BottomPosTrack[1];
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(30, string.Format("{0}", (tempvalue).ToString("0.000"))));


                tempvalue = tempresult.Disline;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(31, string.Format("{0}", (tempvalue).ToString("0.000"))));

                singledata.Add(new ParNameAndData(32, "1999.999"));

                // IsExceptionGGA is given each coordinate with the "F15.12" pattern, and its
                // result is written as the latitude and longitude columns.
                singledata.Add(new ParNameAndData(33, string.Format("{0}", IsExceptionGGA(line.iFlowRecordList[counedit].GNSSData.Latitude, "F15.12"))));
                singledata.Add(new ParNameAndData(34, string.Format("{0}", IsExceptionGGA(line.iFlowRecordList[counedit].GNSSData.Longitude, "F15.12"))));

                // Reads the second entry of CurResultData (GGA), or this record's result where that
                // entry is empty, as in a record read back from its file under another reference.
                tempvalue = (line.iFlowRecordList[counedit].CurResultData[1] ?? tempresult).Vgps[1];
                // The Vgps values come from the same source chosen by the comment above, in the
                // order index 1, then index 0; Disline at column 37 follows that choice too.
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit);
                singledata.Add(new ParNameAndData(35, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = (line.iFlowRecordList[counedit].CurResultData[1] ?? tempresult).Vgps[0];
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeSpeedUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Speedunit);
                singledata.Add(new ParNameAndData(36, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = (line.iFlowRecordList[counedit].CurResultData[1] ?? tempresult).Disline;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(37, string.Format("{0}", tempvalue.ToString("0.000"))));

                singledata.Add(new ParNameAndData(38, "1999.999"));

                // The four discharge parts go through ChangeFlowUnit without an IsValid test; QEnd
                // is written later at column 44, after the first BackPara distance.
                tempvalue = tempresult.QReal;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeFlowUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Flowunit);
                singledata.Add(new ParNameAndData(39, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempresult.QTop;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeFlowUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Flowunit);
                singledata.Add(new ParNameAndData(40, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempresult.QBottom;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeFlowUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Flowunit);
                singledata.Add(new ParNameAndData(41, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempresult.QStart;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeFlowUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Flowunit);
                singledata.Add(new ParNameAndData(42, string.Format("{0}", tempvalue.ToString("0.000"))));

                // Dist[0] and Dist[1] belong to the line's back parameters, so columns 43 and 45
                // repeat the same values in every record.
                tempvalue = line.BackPara.Dist[0];
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(43, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempresult.QEnd;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeFlowUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Flowunit);
                singledata.Add(new ParNameAndData(44, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = line.BackPara.Dist[1];
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(45, string.Format("{0}", tempvalue.ToString("0.000"))));

                // Dtop and Dbottom are converted here for columns 46 and 47; Dtop is read again
                // for every cell's depth.
                tempvalue = tempresult.Dtop;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(46, string.Format("{0}", tempvalue.ToString("0.000"))));

                tempvalue = tempresult.Dbottom;
                tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                singledata.Add(new ParNameAndData(47, string.Format("{0}", tempvalue.ToString("0.000"))));

                singledata.Add(new ParNameAndData(48, "1999.999"));

                // Column 49 holds CellNumH, which equals the number of 14-column cell blocks that
                // follow in this record before any deletion.
                singledata.Add(new ParNameAndData(49, string.Format("{0}", tempresult.CellNumH)));
                singledata.Add(new ParNameAndData(50, string.Format("{0}", @"1999.999")));
                // ReferenceJudge supplies the text for column 51 from the record's Reference
                // value.
                singledata.Add(new ParNameAndData(51, string.Format("{0}", ReferenceJudge(tempresult.Reference))));
                singledata.Add(new ParNameAndData(52, string.Format("{0}", @"1999.999")));//剖面评估1
                singledata.Add(new ParNameAndData(53, string.Format("{0}", @"1999.999")));//剖面评估2
                singledata.Add(new ParNameAndData(54, string.Format("{0}", @"1999.999")));//多次单位
                singledata.Add(new ParNameAndData(55, "1999.999"));
                // Cell i uses columns 56 + 14 * i through 69 + 14 * i, so cell 0 takes 56 to 69
                // and cell 1 takes 70 to 83. With nothing deleted, a record has 56 + 14 * CellNumH
                // columns; for 3 cells that is 98.
                for (int i = 0; i < tempresult.CellNumH; i++)
                {
                    tempvalue = tempresult.Dtop;
                    tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                    float tempcellHL = tempADP.FixedLeader.WaterLayerThickness;
                    tempcellHL = (float)FCollector.DataStruct.iFlowUnit.ChangeLengthUnit(tempcellHL, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Lengthunit);
                    // The depth label is the middle of cell i: Dtop plus (i + 0.5) layer
                    // thicknesses. Example: Dtop 0.5 and thickness 0.25 give 0.5 + 2.5 * 0.25 =
                    // 1.125 for i = 2.
                    singledata.Add(new ParNameAndData(56 + 14 * i, string.Format("{0}", (tempvalue + (i + 0.5) * tempcellHL).ToString("0.000"))));

                    // Vcell holds four values per cell, of which entries 4 * i and 4 * i + 1 are
                    // read.
                    tempvalue = tempresult.Vcell[4 * i];
                    if (FCollector.Functions.FMath.IsValid(tempvalue))
                        tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeVelocityUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit);
                    // A valid value is converted and multiplied by 100; an invalid one becomes
                    // "1999.999".
                    singledata.Add(new ParNameAndData(57 + 14 * i, string.Format("{0}", FCollector.Functions.FMath.IsValid(tempvalue) ? (tempvalue * 100).ToString("0.000") : @"1999.999")));

                    // Column 58 writes Vcell[4 * i + 1] with no unit conversion and no scaling by
                    // 100.
                    singledata.Add(new ParNameAndData(58 + 14 * i, string.Format("{0}", FCollector.Functions.FMath.IsValid(tempresult.Vcell[4 * i + 1]) ? tempresult.Vcell[4 * i + 1].ToString("0.000") : @"1999.999")));

                    // Ecell also holds four values per cell, written in the order 4 * i + 1, 4 *
                    // i, 4 * i + 2, 4 * i + 3 to columns 59 to 62, each converted and scaled by
                    // 100 when valid.
                    tempvalue = tempresult.Ecell[4 * i + 1];
                    if (FCollector.Functions.FMath.IsValid(tempvalue))
                        tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeVelocityUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit);
                    singledata.Add(new ParNameAndData(59 + 14 * i, string.Format("{0}", FCollector.Functions.FMath.IsValid(tempvalue) ? (tempvalue * 100).ToString("0.000") : @"1999.999")));

                    tempvalue = tempresult.Ecell[4 * i];
                    if (FCollector.Functions.FMath.IsValid(tempvalue))
                        tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeVelocityUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit);
                    singledata.Add(new ParNameAndData(60 + 14 * i, string.Format("{0}", FCollector.Functions.FMath.IsValid(tempvalue) ? (tempvalue * 100).ToString("0.000") : @"1999.999")));

                    tempvalue = tempresult.Ecell[4 * i + 2];
                    if (FCollector.Functions.FMath.IsValid(tempvalue))
                        tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeVelocityUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit);
                    singledata.Add(new ParNameAndData(61 + 14 * i, string.Format("{0}", FCollector.Functions.FMath.IsValid(tempvalue) ? (tempvalue * 100).ToString("0.000") : @"1999.999")));

                    tempvalue = tempresult.Ecell[4 * i + 3];
                    if (FCollector.Functions.FMath.IsValid(tempvalue))
                        tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeVelocityUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Velocityunit);
                    singledata.Add(new ParNameAndData(62 + 14 * i, string.Format("{0}", FCollector.Functions.FMath.IsValid(tempvalue) ? (tempvalue * 100).ToString("0.000") : @"1999.999")));


                    // Intensity and Relevances are indexed by cell, so each needs at least
                    // CellNumH entries for this record.
                    singledata.Add(new ParNameAndData(63 + 14 * i, string.Format("{0}", tempADP.EchoIntensity.Intensity[i].Cell1.ToString("0.000"))));
                    singledata.Add(new ParNameAndData(64 + 14 * i, string.Format("{0}", tempADP.EchoIntensity.Intensity[i].Cell2.ToString("0.000"))));
                    singledata.Add(new ParNameAndData(65 + 14 * i, string.Format("{0}", tempADP.EchoIntensity.Intensity[i].Cell3.ToString("0.000"))));
                    singledata.Add(new ParNameAndData(66 + 14 * i, string.Format("{0}", tempADP.EchoIntensity.Intensity[i].Cell4.ToString("0.000"))));
                    // Column 67 is 100 when the fourth relevance value passes IsValid and 0
                    // otherwise; the other three relevance values are not read.
                    singledata.Add(new ParNameAndData(67 + 14 * i, string.Format("{0}", FCollector.Functions.FMath.IsValid(tempADP.Relevance.Relevances[i].Cell4) ? 100 : 0).ToString()));

                    tempvalue = tempresult.QCell[i];
                    if (FCollector.Functions.FMath.IsValid(tempvalue))
                        tempvalue = (float)FCollector.DataStruct.iFlowUnit.ChangeFlowUnit(tempvalue, FCollector.DataStruct.IFlowSys.IFowTask.CurUnit.Flowunit);
                    // The validity test uses the raw QCell[i], and an invalid cell flow is written
                    // as int.MaxValue, "2147483647", instead of "1999.999".
                    singledata.Add(new ParNameAndData(68 + 14 * i, string.Format("{0}", FCollector.Functions.FMath.IsValid(tempresult.QCell[i]) ? tempvalue.ToString("0.000") : int.MaxValue.ToString())));

                    singledata.Add(new ParNameAndData(69 + 14 * i, "1999.999"));
                }
                // Each check removes the fixed column whose number is in deletelist. Entries are
                // matched on their Data member, which holds the column number given to the
                // constructor here. Columns 6, 8, 13, 18 to 21, 26, 32, 38, 48 and 55 have no
                // check, so they stay in the output. Deletion never touches the header values.
                if (deletelist.Contains(0))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 0; });
                if (deletelist.Contains(1))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 1; });
                if (deletelist.Contains(2))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 2; });
                if (deletelist.Contains(3))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 3; });
                if (deletelist.Contains(4))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 4; });
                if (deletelist.Contains(5))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 5; });
                if (deletelist.Contains(7))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 7; });
                if (deletelist.Contains(9))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 9; });
                if (deletelist.Contains(10))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 10; });
                if (deletelist.Contains(11))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 11; });
                if (deletelist.Contains(12))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 12; });
                if (deletelist.Contains(14))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 14; });
                if (deletelist.Contains(15))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 15; });
                if (deletelist.Contains(16))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 16; });
                if (deletelist.Contains(17))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 17; });
                if (deletelist.Contains(22))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 22; });
                if (deletelist.Contains(23))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 23; });
                if (deletelist.Contains(24))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 24; });
                if (deletelist.Contains(25))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 25; });
                if (deletelist.Contains(27))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 27; });
                if (deletelist.Contains(28))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 28; });
                if (deletelist.Contains(29))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 29; });
                if (deletelist.Contains(30))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 30; });
                if (deletelist.Contains(31))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 31; });
                if (deletelist.Contains(33))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 33; });
                if (deletelist.Contains(34))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 34; });
                if (deletelist.Contains(35))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 35; });
                if (deletelist.Contains(36))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 36; });
                if (deletelist.Contains(37))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 37; });
                if (deletelist.Contains(39))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 39; });
                if (deletelist.Contains(40))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 40; });
                if (deletelist.Contains(41))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 41; });
                if (deletelist.Contains(42))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 42; });
                if (deletelist.Contains(43))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 43; });
                if (deletelist.Contains(44))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 44; });
                if (deletelist.Contains(45))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 45; });
                if (deletelist.Contains(46))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 46; });
                if (deletelist.Contains(47))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 47; });
                if (deletelist.Contains(49))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 49; });
                if (deletelist.Contains(50))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 50; });
                if (deletelist.Contains(51))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 51; });
                if (deletelist.Contains(52))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 52; });
                if (deletelist.Contains(53))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 53; });
                if (deletelist.Contains(54))
                    singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 54; });
                // Deletion codes 56 to 68 name a column within the cell block and are applied to
                // every cell by adding 14 * i. Example: with 59 in deletelist and CellNumH 2,
                // columns 59 and 73 are removed. Column 69 + 14 * i has no check.
                for (int i = 0; i < tempresult.CellNumH; i++)
                {
                    if (deletelist.Contains(56))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 56 + 14 * i; });//深度标签i
                    if (deletelist.Contains(57))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 57 + 14 * i; });//CEll层水平流速i
                    if (deletelist.Contains(58))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 58 + 14 * i; });//CEll层水平流向i
                    if (deletelist.Contains(59))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 59 + 14 * i; });//CEll层东向速i
                    if (deletelist.Contains(60))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 60 + 14 * i; });//CEll层北向速i
                    if (deletelist.Contains(61))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 61 + 14 * i; });//CEll层垂向速i
                    if (deletelist.Contains(62))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 62 + 14 * i; });//CEll层误差速i
                    if (deletelist.Contains(63))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 63 + 14 * i; });//回波强度标签i
                    if (deletelist.Contains(64))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 64 + 14 * i; });
                    if (deletelist.Contains(65))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 65 + 14 * i; });
                    if (deletelist.Contains(66))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 66 + 14 * i; });
                    if (deletelist.Contains(67))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 67 + 14 * i; });
                    if (deletelist.Contains(68))
                        singledata.RemoveAll(delegate (ParNameAndData a) { return a.Data == 68 + 14 * i; });
                }
                // Records are appended back to back, so in the final text one record's last column
                // is followed by the next record's year with only a comma between them.
                alldata.AddRange(singledata);
            }
            firstpara.AddRange(strlist);
            // Only the Name text of each surviving column is written; its column number is not
            // part of the output.
            foreach (ParNameAndData item in alldata)
                firstpara.Add(item.Name);
            // One comma join builds the result, with no trailing separator or line break; numbers
            // are formatted with the current culture.
            datastring.Append(string.Join(",", firstpara));

            return datastring.ToString();
            #endregion
        }
    }
}
