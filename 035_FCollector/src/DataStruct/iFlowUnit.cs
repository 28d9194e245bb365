/*
 * Converts an ADCP survey line's computed results from base units (metres, square metres, metres
 * per second and cubic metres per second) into the units currently chosen in
 * IFlowSys.IFowTask.CurUnit. It also provides inverse functions that turn a converted value back
 * into base units. ChangeLineDataByCurunit is the entry point: it clones the line, and the private
 * ChangeLineDataByCurUnit then sends every record in both record lists through
 * ChangePingDataByCurUnit and converts the forward and back parameter sets and GPS offsets. Every
 * field passes through one of the Change*Unit switches, and the line and ping methods read the
 * target unit from the shared CurUnit object at call time, so changing CurUnit between calls
 * changes the output. Conversion is not idempotent: input must be in base units, or it is scaled a
 * second time.
 */
using FCollector.Functions;

namespace FCollector.DataStruct
{
    /// <summary>
    /// Has only static members and keeps no fields. The Change*Unit and Back*Unit helpers depend
    /// only on their arguments, while the line and ping converters also read
    /// IFlowSys.IFowTask.CurUnit.
    /// </summary>
    public class iFlowUnit
    {
        #region 单台声学多普勒全结构数据转换处理
        /// <summary>
        ///  单台ADCP全结构数据转换处理  原有的解算数据，通过测量系统统一转换
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        static public FSurveyLine ChangeLineDataByCurunit(FSurveyLine line)
        {
            // The result is always a non-null line. The conversion edits the object returned by
            // line.Clone(), not the argument itself.
            FSurveyLine lineOut;
            if (line != null)
            {
                lineOut = line.Clone();
                // The helper only changes fields of the object it receives and never reassigns the
                // reference, so lineOut still refers to the clone afterwards.
                ChangeLineDataByCurUnit(ref lineOut);
            }
            else
            {
                // A null input gives a default-constructed line instead of null, and nothing is
                // converted in this branch.
                lineOut = new FSurveyLine();
            }
            return lineOut;
        }

        /// <summary>
        /// 原有的解算数据，通过测量系统统一转换
        /// </summary>
        /// <param name="fSurveyLine"></param>
        static private void ChangeLineDataByCurUnit(ref FSurveyLine fSurveyLine)
        {
            // val_Conv widens each float field to double so the Change*Unit helpers can work in
            // double. Each result is cast back to float when it is stored, so any precision beyond
            // float is dropped.
            double val_Conv = 0;
            int i = 0;
            iFlowInfo PingData;
            #region 将两种码床原始流量单位转换到当前单位（保存文件与软件内部使用一个单位）
            // Both the original records and the current records are converted, so both lists end
            // up in the same unit that the saved file and the rest of the software use. An empty
            // list simply skips its loop.
            for (i = 0; i < fSurveyLine.OriFlowRecordList.Count; i++)
            {
                // An indexer element cannot be passed by ref, so each record goes through the
                // local PingData: it is cloned, converted in place by ChangePingDataByCurUnit, and
                // then written back by index.
                PingData = fSurveyLine.OriFlowRecordList[i].Clone() as iFlowInfo;
                ChangePingDataByCurUnit(ref PingData);
                // The second Clone means the list slot receives an object separate from PingData.
                // Replacing the entry by index is what makes the conversion visible in the list.
                fSurveyLine.OriFlowRecordList[i] = PingData.Clone() as iFlowInfo;
            }
            // Repeats the same clone, convert and write-back sequence on the current record list.
            for (i = 0; i < fSurveyLine.iFlowRecordList.Count; i++)
            {
                PingData = fSurveyLine.iFlowRecordList[i].Clone() as iFlowInfo;
                ChangePingDataByCurUnit(ref PingData);
                fSurveyLine.iFlowRecordList[i] = PingData.Clone() as iFlowInfo;
            }
            #endregion
            #region 正流参数（距离单位）
            // Both entries of Dist, indices 0 and 1, use the length unit. Dist must hold at least
            // two elements, or indexing past its end throws.
            val_Conv = fSurveyLine.CurParaSet.Dist[0];
            fSurveyLine.CurParaSet.Dist[0] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            val_Conv = fSurveyLine.CurParaSet.Dist[1];
            fSurveyLine.CurParaSet.Dist[1] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            #endregion
            #region 正流参数（速度单位）
            // Dadcp is converted with the length unit, while Waterup and Watererror use the speed
            // unit. For example, with Lengthunit = Centimeter and Speedunit = CentimeterPerSecond,
            // a Dadcp of 0.5 becomes 50 and a Waterup of 0.2 becomes 20.
            val_Conv = fSurveyLine.CurParaSet.Dadcp;
            fSurveyLine.CurParaSet.Dadcp = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            val_Conv = fSurveyLine.CurParaSet.Waterup;
            fSurveyLine.CurParaSet.Waterup = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit);
            val_Conv = fSurveyLine.CurParaSet.Watererror;
            fSurveyLine.CurParaSet.Watererror = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit);
            #endregion
            #region 正流参数（GPS位置单位）
            // GPS offsets are distances on two axes, so both use the length unit. With Lengthunit
            // = m they pass through unchanged.
            val_Conv = fSurveyLine.CurGPSOffset.x_offset;
            fSurveyLine.CurGPSOffset.x_offset = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            val_Conv = fSurveyLine.CurGPSOffset.y_offset;
            fSurveyLine.CurGPSOffset.y_offset = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            #endregion
            #region 返回参数（距离单位）
            // BackPara receives the same conversions as CurParaSet, field for field, so both
            // parameter sets end up in one unit system. A field added to one block needs the same
            // line in the other, or the two sets would disagree in units.
            val_Conv = fSurveyLine.BackPara.Dist[0];
            fSurveyLine.BackPara.Dist[0] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            val_Conv = fSurveyLine.BackPara.Dist[1];
            fSurveyLine.BackPara.Dist[1] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            #endregion
            #region 返回参数（速度单位）
            val_Conv = fSurveyLine.BackPara.Dadcp;
            fSurveyLine.BackPara.Dadcp = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            val_Conv = fSurveyLine.BackPara.Waterup;
            fSurveyLine.BackPara.Waterup = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit);
            val_Conv = fSurveyLine.BackPara.Watererror;
            fSurveyLine.BackPara.Watererror = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit);
            #endregion
            #region 返回参数（GPS位置单位）
            // Back GPS offsets are converted the same way as CurGPSOffset.
            val_Conv = fSurveyLine.BackGPSOffset.x_offset;
            fSurveyLine.BackGPSOffset.x_offset = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            val_Conv = fSurveyLine.BackGPSOffset.y_offset;
            fSurveyLine.BackGPSOffset.y_offset = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);
            #endregion
        }

        /// <summary>
        /// 对Ping流数据单位进行转换
        /// </summary>
        static  private void ChangePingDataByCurUnit(ref iFlowInfo pinData)
        {
            // Edits the record it is given in place. The caller passes a clone and stores it
            // afterwards, so the list entry changes only at that write-back.
            double val_Conv = 0;
            int i = 0, j = 0, k = 0;
            // Each CurResultData entry is converted on its own, and an empty array leaves the
            // record unchanged. The fixed indices below go up to 3 for QCell, Vearth, Vgps, Vcell,
            // Vflow, Vvtg and ReVflow, so those arrays need at least four elements. SideSpeed,
            // SideArea, SideDepth and the track arrays need at least two.
            for (i = 0; i < pinData.CurResultData.Length; i++)
            {
                #region 流量数据转换
                // Depth, width and mean depth are lengths, but SArea uses the area unit, which
                // squares the length factor. For example, with Centimeter and SquareCentimeter, a
                // 2 m depth becomes 200 while a 2 m² area becomes 20000.
                val_Conv = pinData.CurResultData[i].HDepth;
                pinData.CurResultData[i].HDepth = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit);    //水深高;
                val_Conv = pinData.CurResultData[i].Wide;
                pinData.CurResultData[i].Wide = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //断面宽
                val_Conv = pinData.CurResultData[i].SArea;               //断面面积             
                pinData.CurResultData[i].SArea = (float)ChangeAreaUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Areaunit);       //断面面积
                val_Conv = pinData.CurResultData[i].Hmean;
                pinData.CurResultData[i].Hmean = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //水面平均深度
                // VelMean and CurVel use the velocity unit, not the speed unit. The two are chosen
                // separately in CurUnit, and the velocity switch has no centimetre case, so these
                // can stay in m/s while the boat speeds below are in cm/s.
                val_Conv = pinData.CurResultData[i].VelMean;
                pinData.CurResultData[i].VelMean = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].CurVel;
                pinData.CurResultData[i].CurVel = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                // Every discharge term uses the flow unit: total, real, the four cells, and the
                // start, top, bottom, center and end parts. These values only change when Flowunit
                // is ft3ps; any other flow unit leaves them as they are.
                val_Conv = pinData.CurResultData[i].QTotal;
                pinData.CurResultData[i].QTotal = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);    //断面总流量
                val_Conv = pinData.CurResultData[i].QReal;
                pinData.CurResultData[i].QReal = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                val_Conv = pinData.CurResultData[i].QCell[0];
                pinData.CurResultData[i].QCell[0] = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                val_Conv = pinData.CurResultData[i].QCell[1];
                pinData.CurResultData[i].QCell[1] = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                val_Conv = pinData.CurResultData[i].QCell[2];
                pinData.CurResultData[i].QCell[2] = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                val_Conv = pinData.CurResultData[i].QCell[3];
                pinData.CurResultData[i].QCell[3] = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                val_Conv = pinData.CurResultData[i].QStart;
                pinData.CurResultData[i].QStart = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                val_Conv = pinData.CurResultData[i].QTop;
                pinData.CurResultData[i].QTop = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                val_Conv = pinData.CurResultData[i].QBottom;
                pinData.CurResultData[i].QBottom = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                val_Conv = pinData.CurResultData[i].QCenter;
                pinData.CurResultData[i].QCenter = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                val_Conv = pinData.CurResultData[i].QEnd;
                pinData.CurResultData[i].QEnd = (float)ChangeFlowUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Flowunit);
                #endregion
                #region 流速数据转换
                // Acell is walked over its full length, so its size may differ from one entry to
                // the next. A zero-length array converts nothing.
                for (j = 0; j < pinData.CurResultData[i].Acell.Length; j++)
                {
                    val_Conv = pinData.CurResultData[i].Acell[j];
                    pinData.CurResultData[i].Acell[j] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit);
                }
                // The accumulated track distance is a length.
                val_Conv = pinData.CurResultData[i].Distrack;
                pinData.CurResultData[i].Distrack = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //定位累计距离
                // Boat speed and the earth-referenced components use the speed unit. Vearth[3] is
                // marked as the modulus, and scaling every component by the same linear factor
                // keeps that modulus consistent with the scaled X, Y and Z values.
                val_Conv = pinData.CurResultData[i].Vboat;
                pinData.CurResultData[i].Vboat = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //船体速度
                val_Conv = pinData.CurResultData[i].Vearth[0];
                pinData.CurResultData[i].Vearth[0] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //X轴大地速度
                val_Conv = pinData.CurResultData[i].Vearth[1];
                pinData.CurResultData[i].Vearth[1] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //Y轴大地速度              
                val_Conv = pinData.CurResultData[i].Vearth[2];
                pinData.CurResultData[i].Vearth[2] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //Z轴大地速度
                val_Conv = pinData.CurResultData[i].Vearth[3];
                pinData.CurResultData[i].Vearth[3] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //大地速度模值
                // The four GPS-corrected boat speed entries all use the speed unit, the same as
                // Vboat.
                val_Conv = pinData.CurResultData[i].Vgps[0];
                pinData.CurResultData[i].Vgps[0] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //GPS修正船体速度
                val_Conv = pinData.CurResultData[i].Vgps[1];
                pinData.CurResultData[i].Vgps[1] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //GPS修正船体速度
                val_Conv = pinData.CurResultData[i].Vgps[2];
                pinData.CurResultData[i].Vgps[2] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //GPS修正船体速度

                val_Conv = pinData.CurResultData[i].Vgps[3];
                pinData.CurResultData[i].Vgps[3] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //GPS修正船体速度

                // Ecell, like Acell, is converted over its whole length with the speed unit.
                for (k = 0; k < pinData.CurResultData[i].Ecell.Length; k++)
                {
                    val_Conv = pinData.CurResultData[i].Ecell[k];
                    pinData.CurResultData[i].Ecell[k] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit);
                }


                // These Vcell entries use the velocity unit, so they follow Velocityunit rather
                // than Speedunit.
                val_Conv = pinData.CurResultData[i].Vcell[0];
                pinData.CurResultData[i].Vcell[0] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].Vcell[2];
                pinData.CurResultData[i].Vcell[2] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].Vcell[3];
                pinData.CurResultData[i].Vcell[3] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);

                // All four Vflow components use the velocity unit.
                val_Conv = pinData.CurResultData[i].Vflow[0];
                pinData.CurResultData[i].Vflow[0] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].Vflow[1];
                pinData.CurResultData[i].Vflow[1] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].Vflow[2];
                pinData.CurResultData[i].Vflow[2] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].Vflow[3];
                pinData.CurResultData[i].Vflow[3] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);

                // The four VTG-corrected boat speed entries use the speed unit, matching Vgps.
                val_Conv = pinData.CurResultData[i].Vvtg[0];
                pinData.CurResultData[i].Vvtg[0] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //VTG修正船体速度
                val_Conv = pinData.CurResultData[i].Vvtg[1];
                pinData.CurResultData[i].Vvtg[1] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //VTG修正船体速度
                val_Conv = pinData.CurResultData[i].Vvtg[2];
                pinData.CurResultData[i].Vvtg[2] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //VTG修正船体速度


                val_Conv = pinData.CurResultData[i].Vvtg[3];
                pinData.CurResultData[i].Vvtg[3] = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //VTG修正船体速度

                // VboatMean uses the speed unit, while SideSpeed and ReVflow use the velocity
                // unit.
                val_Conv = pinData.CurResultData[i].VboatMean;
                pinData.CurResultData[i].VboatMean = (float)ChangeSpeedUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Speedunit); //船体速度
                val_Conv = pinData.CurResultData[i].SideSpeed[0];
                pinData.CurResultData[i].SideSpeed[0] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].SideSpeed[1];
                pinData.CurResultData[i].SideSpeed[1] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].ReVflow[0];
                pinData.CurResultData[i].ReVflow[0] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].ReVflow[1];
                pinData.CurResultData[i].ReVflow[1] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].ReVflow[2];
                pinData.CurResultData[i].ReVflow[2] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);
                val_Conv = pinData.CurResultData[i].ReVflow[3];
                pinData.CurResultData[i].ReVflow[3] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit);

                #endregion
                #region 断面数据转换
                // Left and right section areas use the area unit. The edge depths and HVert below
                // are lengths.
                val_Conv = pinData.CurResultData[i].SideArea[0];
                pinData.CurResultData[i].SideArea[0] = (float)ChangeAreaUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Areaunit);    //左断面构成面积
                val_Conv = pinData.CurResultData[i].SideArea[1];
                pinData.CurResultData[i].SideArea[1] = (float)ChangeAreaUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Areaunit);    //右断面构成面积
                val_Conv = pinData.CurResultData[i].SideDepth[0];
                pinData.CurResultData[i].SideDepth[0] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //断面左侧末端水深
                val_Conv = pinData.CurResultData[i].SideDepth[1];
                pinData.CurResultData[i].SideDepth[1] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //断面右侧末端水深
                val_Conv = pinData.CurResultData[i].HVert;
                pinData.CurResultData[i].HVert = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //垂直声道水深
                #endregion
                #region 断面定位数据转换
                // The track coordinates from each positioning source (GGA, VTG, none and bottom
                // track) are X/Y distances and use the length unit. They are stored back as float,
                // so large coordinate values keep only float precision after conversion.
                val_Conv = pinData.CurResultData[i].GGAPosTrack[0];
                pinData.CurResultData[i].GGAPosTrack[0] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //GGA航迹X
                val_Conv = pinData.CurResultData[i].GGAPosTrack[1];
                pinData.CurResultData[i].GGAPosTrack[1] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //GGA航迹Y
                val_Conv = pinData.CurResultData[i].VTGPosTrack[0];
                pinData.CurResultData[i].VTGPosTrack[0] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //VTG航迹X
                val_Conv = pinData.CurResultData[i].VTGPosTrack[1];
                pinData.CurResultData[i].VTGPosTrack[1] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //VTG航迹Y
                val_Conv = pinData.CurResultData[i].NonePosTrack[0];
                pinData.CurResultData[i].NonePosTrack[0] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //无航迹X
                val_Conv = pinData.CurResultData[i].NonePosTrack[1];
                pinData.CurResultData[i].NonePosTrack[1] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //无航迹Y
                val_Conv = pinData.CurResultData[i].BottomPosTrack[0];
                pinData.CurResultData[i].BottomPosTrack[0] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //底跟踪航迹X
                val_Conv = pinData.CurResultData[i].BottomPosTrack[1];
                pinData.CurResultData[i].BottomPosTrack[1] = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //底跟踪航迹Y
                #endregion
                #region 近底监测
                // Only the first Mcell entry is converted, using the velocity unit.
                val_Conv = pinData.CurResultData[i].Mcell[0];
                pinData.CurResultData[i].Mcell[0] = (float)ChangeVelocityUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Velocityunit); //近底监测流速模值
                #endregion
                #region 断面垂线数据转换
                // Hbeam is a depth, so it uses the length unit.
                val_Conv = pinData.CurResultData[i].Hbeam;
                pinData.CurResultData[i].Hbeam = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //垂线测深      
                // BeamFlag goes through the same double round trip but no conversion. A float
                // widened to double and cast back is exact, so its value stays the same.
                val_Conv = pinData.CurResultData[i].BeamFlag;
                pinData.CurResultData[i].BeamFlag = (float)val_Conv;
                // Disline, Dtop and Dbottom are all lengths.
                val_Conv = pinData.CurResultData[i].Disline;
                pinData.CurResultData[i].Disline = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //定位时航向偏移
                val_Conv = pinData.CurResultData[i].Dtop;
                pinData.CurResultData[i].Dtop = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //垂线多线堆垛法测深上
                val_Conv = pinData.CurResultData[i].Dbottom;
                pinData.CurResultData[i].Dbottom = (float)ChangeLengthUnit(val_Conv, IFlowSys.IFowTask.CurUnit.Lengthunit); //垂线多线堆垛法测深下
                #endregion            
        }
    }
        #endregion
        #region 相关单位转换关系
        /// <summary>
        /// 长度单位转换
        /// </summary>
        /// <param name="data">原单位值</param>
        /// <param name="typeout">目标单位</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double ChangeLengthUnit(double data, FCollector.Functions.LengthUnit typeout)
        {
            // Treats data as metres. m and any unlisted unit return data unchanged, Centimeter
            // multiplies by 100, and ft, km, mile and nmile delegate to UnitSystem. For example,
            // 3.2 with Centimeter gives 320.
            double ret_val = 0;

            switch (typeout)
            {
                case FCollector.Functions.LengthUnit.m:
                    ret_val = data;
                    break;
                case FCollector.Functions.LengthUnit.ft:
                    ret_val = UnitSystem.LengthMeterToFt(data);
                    break;
                case FCollector.Functions.LengthUnit.km:
                    ret_val = UnitSystem.LengthMeterToKilometer(data);
                    break;
                case FCollector.Functions.LengthUnit.mile:
                    ret_val = UnitSystem.LengthMeterToMile(data);
                    break;
                case FCollector.Functions.LengthUnit.nmile:
                    ret_val = UnitSystem.LengthMeterToNauticalmile(data);
                    break;
                case FCollector.Functions.LengthUnit.Centimeter:
                    ret_val = data * 100;
                    break;
                default:
                    ret_val = data;
                    break;
            }
            return ret_val;
        }

        /// <summary>
        /// NoInlining tells the JIT to keep this as a real call with its own stack frame, instead
        /// of copying its body into callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double BackLengthUnit(double data, FCollector.Functions.LengthUnit typeout)
        {
            // Inverse of ChangeLengthUnit for the same typeout, returning metres. Centimeter
            // divides by 100, so 320 goes back to 3.2. m and any unlisted unit pass data through.
            double ret_val = 0;
            switch (typeout)
            {
                case FCollector.Functions.LengthUnit.m:
                    ret_val = data;
                    break;
                case FCollector.Functions.LengthUnit.ft:
                    ret_val = UnitSystem.LengthFtToMeter(data);
                    break;
                case FCollector.Functions.LengthUnit.km:
                    ret_val = UnitSystem.LengthKilometerToMeter(data);
                    break;
                case FCollector.Functions.LengthUnit.mile:
                    ret_val = UnitSystem.LengthMileToMeter(data);
                    break;
                case FCollector.Functions.LengthUnit.nmile:
                    ret_val = UnitSystem.LengthNauticalmileToMeter(data);
                    break;
                case FCollector.Functions.LengthUnit.Centimeter:
                    ret_val = data / 100;
                    break;
                default:
                    ret_val = data;
                    break;
            }
            return ret_val;
        }

        /// <summary>
        /// 速度单位转换
        /// </summary>
        /// <param name="data">原单位值</param>
        /// <param name="typeout">目标单位</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double ChangeSpeedUnit(double data, FCollector.Functions.SpeedUnit typeout)
        {
            // Treats data as metres per second. CurUnit.Speedunit picks the branch in the ping and
            // line converters. CentimeterPerSecond multiplies by 100, so 1.25 becomes 125. ftps,
            // kmph, mileph and nmileph use UnitSystem's m/s converters, and mps or any unlisted
            // value returns data unchanged.
            double ret_val = 0;
            switch (typeout)
            {
                case FCollector.Functions.SpeedUnit.ftps:
                    ret_val = UnitSystem.SpeedMpsToFtps(data);
                    break;
                case FCollector.Functions.SpeedUnit.mps:
                    ret_val = data;
                    break;
                case FCollector.Functions.SpeedUnit.kmph:
                    ret_val = UnitSystem.SpeedMpsToKmph(data);
                    break;
                case FCollector.Functions.SpeedUnit.mileph:
                    ret_val = UnitSystem.SpeedMpsToMiph(data);
                    break;
                case FCollector.Functions.SpeedUnit.nmileph:
                    ret_val = UnitSystem.SpeedMpsToNmps(data);
                    break;
                case FCollector.Functions.SpeedUnit.CentimeterPerSecond:
                    ret_val = data * 100;
                    break;
                default:
                    ret_val = data;
                    break;

            }
            return ret_val;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double BackSpeedUnit(double data, FCollector.Functions.SpeedUnit typeout)
        {
            // Inverse of ChangeSpeedUnit for the same typeout, returning metres per second.
            // CentimeterPerSecond divides by 100, so 125 returns to 1.25. The other named units go
            // through UnitSystem's converters back to m/s.
            double ret_val = 0;
            switch (typeout)
            {
                case FCollector.Functions.SpeedUnit.ftps:
                    ret_val = UnitSystem.SpeedFtpsToMps(data);
                    break;
                case FCollector.Functions.SpeedUnit.mps:
                    ret_val = data;
                    break;
                case FCollector.Functions.SpeedUnit.kmph:
                    ret_val = UnitSystem.SpeedKmphToMps(data);
                    break;
                case FCollector.Functions.SpeedUnit.mileph:
                    ret_val = UnitSystem.SpeedMiphToMps(data);
                    break;
                case FCollector.Functions.SpeedUnit.nmileph:
                    ret_val = UnitSystem.SpeedNmpsToMps(data);
                    break;
                case FCollector.Functions.SpeedUnit.CentimeterPerSecond:
                    ret_val = data / 100;
                    break;
                default:
                    ret_val = data;
                    break;

            }
            return ret_val;
        }

        /// <summary>
        /// 流速单位转换
        /// </summary>
        /// <param name="data"></param>
        /// <param name="typeout"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double ChangeVelocityUnit(double data, FCollector.Functions.VelocityUnit typeout)
        {
            // Uses the same UnitSystem speed converters as ChangeSpeedUnit but is keyed on
            // VelocityUnit. There is no centimetre branch, so any value other than ftps, kmph,
            // mileph and nmileph returns data unchanged.
            double ret_val = 0;

            switch (typeout)
            {
                case FCollector.Functions.VelocityUnit.ftps:
                    ret_val = UnitSystem.SpeedMpsToFtps(data);
                    break;
                case FCollector.Functions.VelocityUnit.mps:
                    ret_val = data;
                    break;
                case FCollector.Functions.VelocityUnit.kmph:
                    ret_val = UnitSystem.SpeedMpsToKmph(data);
                    break;
                case FCollector.Functions.VelocityUnit.mileph:
                    ret_val = UnitSystem.SpeedMpsToMiph(data);
                    break;
                case FCollector.Functions.VelocityUnit.nmileph:
                    ret_val = UnitSystem.SpeedMpsToNmps(data);
                    break;
                default:
                    ret_val = data;
                    break;
            }
            return ret_val;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double BackVelocityUnit(double data, FCollector.Functions.VelocityUnit typeout)
        {
            // Inverse of ChangeVelocityUnit for the same typeout, returning metres per second. The
            // same four units convert, and mps or any other value passes through.
            double ret_val = 0;

            switch (typeout)
            {
                case FCollector.Functions.VelocityUnit.ftps:
                    ret_val = UnitSystem.SpeedFtpsToMps(data);
                    break;
                case FCollector.Functions.VelocityUnit.mps:
                    ret_val = data;
                    break;
                case FCollector.Functions.VelocityUnit.kmph:
                    ret_val = UnitSystem.SpeedKmphToMps(data);
                    break;
                case FCollector.Functions.VelocityUnit.mileph:
                    ret_val = UnitSystem.SpeedMiphToMps(data);
                    break;
                case FCollector.Functions.VelocityUnit.nmileph:
                    ret_val = UnitSystem.SpeedNmpsToMps(data);
                    break;
                default:
                    ret_val = data;
                    break;
            }
            return ret_val;
        }

        /// <summary>
        /// 面积单位转换
        /// </summary>
        /// <param name="data"></param>
        /// <param name="typeout"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double ChangeAreaUnit(double data, FCollector.Functions.AreaUnit typeout)
        {
            // Treats data as square metres. SquareCentimeter multiplies by 10000 because a metre
            // is 100 cm along each side, so 0.75 becomes 7500. m2 and any unlisted unit return
            // data as given.
            double ret_val = 0;

            switch (typeout)
            {
                case FCollector.Functions.AreaUnit.ft2:
                    ret_val = UnitSystem.AreaSquareMeterToFt(data);
                    break;
                case FCollector.Functions.AreaUnit.m2:
                    ret_val = data;
                    break;
                case FCollector.Functions.AreaUnit.km2:
                    ret_val = UnitSystem.AreaSquareMeterToKilometer(data);
                    break;
                case FCollector.Functions.AreaUnit.mile2:
                    ret_val = UnitSystem.AreaSquareMeterToMile(data);
                    break;
                case FCollector.Functions.AreaUnit.nmile2:
                    ret_val = UnitSystem.AreaSquareMeterToNauticalmile(data);
                    break;
                case FCollector.Functions.AreaUnit.SquareCentimeter:
                    ret_val = data * 10000;
                    break;
                default:
                    ret_val = data;
                    break;
            }
            return ret_val;
        }

        /// <summary>
        /// This BackVelocityUnit overload is chosen by its AreaUnit argument type, and it turns an
        /// area in typeout units back into square metres.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double BackVelocityUnit(double data, FCollector.Functions.AreaUnit typeout)
        {
            // ft2, km2, mile2 and nmile2 delegate to UnitSystem's square-unit converters. m2 and
            // any other value return data as given.
            double ret_val = 0;
            switch (typeout)
            {
                case FCollector.Functions.AreaUnit.ft2:
                    ret_val = UnitSystem.AreaSquareFtToMeter(data);
                    break;
                case FCollector.Functions.AreaUnit.m2:
                    ret_val = data;
                    break;
                case FCollector.Functions.AreaUnit.km2:
                    ret_val = UnitSystem.AreaSquareKilometerToMeter(data);
                    break;
                case FCollector.Functions.AreaUnit.mile2:
                    ret_val = UnitSystem.AreaSquareMileToMeter(data);
                    break;
                case FCollector.Functions.AreaUnit.nmile2:
                    ret_val = UnitSystem.AreaSquareNauticalmileToMeter(data);
                    break;
                default:
                    ret_val = data;
                    break;
            }
            return ret_val;
        }
        /// <summary>
        /// 流量单位转换
        /// </summary>
        /// <param name="data"></param>
        /// <param name="typeout"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double ChangeFlowUnit(double data, FCollector.Functions.FlowUnit typeout)
        {
            // Only ft3ps triggers a conversion from cubic metres per second; every other FlowUnit
            // value returns data unchanged. A new flow unit therefore needs its own branch here
            // and in BackFlowUnit to have any effect.
            double ret_val = 0;

            if (typeout == FCollector.Functions.FlowUnit.ft3ps)
            {
                ret_val = UnitSystem.FlowM3psToFt3ps(data);
            }
            else
            {
                ret_val = data;
            }
            return ret_val;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        static public double BackFlowUnit(double data, FCollector.Functions.FlowUnit typeout)
        {
            // Inverse of ChangeFlowUnit: ft3ps goes back through FlowFt3psToM3ps, and any other
            // value passes through as given.
            double ret_val = 0;

            if (typeout == FCollector.Functions.FlowUnit.ft3ps)
            {
                ret_val = UnitSystem.FlowFt3psToM3ps(data);
            }
            else
            {
                ret_val = data;
            }
            return ret_val;
        }
        #endregion
    }
}
