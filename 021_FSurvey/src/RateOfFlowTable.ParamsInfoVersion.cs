/*
 * Defines which parameters a flow-rate grid shows and keeps the grid's values in step with the
 * current survey line. CreateDataTable builds the layout as named groups. Each group pairs its
 * captions with comma-separated command names and unit types. Captions for the reference modes get
 * localized names put in from the app settings. Status changes and flow-info changes both end in
 * updateGridView, which hands the table layout and the current flow data to the grid control. Unit
 * changes re-render the grid without fetching new flow data.
 */
using System;
using System.Windows.Forms;

using FSurvey.Properties;

using FCollector;
using FCollector.Functions;
using FCollector.Controls;
using FCollector.DataStruct;
using WeifenLuo.WinFormsUI.Docking;
using DataViewer = FCollector.Controls.BaseGridViewer;

namespace FSurvey
{
	public partial class RateOfFlowTable : DataViewer
	{
		/// <summary>
		/// Skips until both a table and its measurement unit exist, because UpdateUI renders the
		/// grid from the table's unit.
		/// </summary>
		void OnUnitChange(object sender, EventArgs e)
		{
			//更新单位
			if (disDataTable != null && disDataTable.MeasurementUnit != null)
				dataViewer1.UpdateUI(disDataTable);
		}

		DataTable CreateDataTable()
		{
			//创建DataTable
			DataTable dataTable = new DataTable();

			ParamsInfo item = new ParamsInfo();

			//基本信息
			item = new ParamsInfo();
			// Every group below follows the same pattern: Items holds captions, while CmdName and
			// UnitType hold comma-separated entries that line up with those captions by position.
			item.GroupName = Resources.strTimeOfGroup;
			item.Items = new string[] { Resources.strStartTime };
			// The start time reads the same CurTime command that the flow-statistics group also
			// uses for its current time.
			item.CmdName = "CurTime";
			item.UnitType = "CurTime";
			dataTable.AddParamsInfo(item);

			//测船参数
			item = new ParamsInfo();
			item.GroupName = Resources.strSurveyShipParams;
			item.Items = new string[] {
					Resources.strDataFileName,
					Resources.strStartingBank,
					Resources.strTransducerDepth,
					Resources.strLeftDis,
					Resources.strRightDis};
			// File name and starting bank have no command of their own here, so their entries are
			// left empty to keep captions and commands paired by position.
			item.CmdName = ",,TransducerDepth,LeftEdge,RightEdge";
			item.UnitType = ",,TransDepth,EdgeDis,EdgeDis";
			dataTable.AddParamsInfo(item);

			//流量参数
			item = new ParamsInfo();
			item.GroupName = Resources.strFlowParams;
			// The reference-mode names come from AppSettings when the table is built, not when
			// values refresh. Each caption's "%%" is replaced by the name of its configured mode.
			item.Items = new string[] {
					 ConvertUnit(Resources.strFlowReference, AppSettings.AllInfo.IBasicFlowParam.DigitFlowRefMode),
					 ConvertUnit(Resources.strDepthReference, AppSettings.AllInfo.IBasicFlowParam.DigitDepthRefMode),
                    ConvertUnit(Resources.strVelocityReference, AppSettings.AllInfo.IBasicFlowParam.DigitBtRefMode)
				};
			// Order must match the three captions above: flow, depth, then velocity reference.
			item.CmdName = "FlowMode,DepthMode,BTRMode";
			item.UnitType = "FlowRef,DepthRef,VelRef";
			dataTable.AddParamsInfo(item);

			//设备引用
			item = new ParamsInfo();
			item.GroupName = Resources.strDeviceInfo;
			item.Items = new string[] { Resources.strDeviceSerialNum, Resources.strModel, Resources.strDspVersion };
			item.CmdName = "AdpSerial,AduModel,DSPver";
			item.UnitType = "ADPSerial,AduModel,DSPver";
			dataTable.AddParamsInfo(item);

			//对应项目
			item = new ParamsInfo();
			item.GroupName = Resources.strPlotNumber;
			item.Items = new string[] { Resources.strEnsembleCount, Resources.strDuration1 };
			item.CmdName = "CurrentEns,Duration";
			item.UnitType = "CurrentEns,Time";
			dataTable.AddParamsInfo(item);

			//流量统计
			item = new ParamsInfo();
			item.GroupName = Resources.strTotalFlow;
			item.Items = new string[] { Resources.strCurTime, Resources.strTotalQ, Resources.strTotalArea };
			item.CmdName = "CurTime,TotalQ,TotalArea";
			item.UnitType = "CurTime,CurFlow,CurArea";
			dataTable.AddParamsInfo(item);

			//各层流量
			item = new ParamsInfo();
			item.GroupName = Resources.strLayerFlow;
			item.Items = new string[] { Resources.strTopQ, Resources.strQReal, Resources.strBtmQ, Resources.strLeftQ, Resources.strRightQ };
			item.CmdName = "TopFlow,MidFlow,BtmFlow,FarLeftFlow,FarRightFlow,LeftEdgeFlow,RightEdgeFlow";
			item.UnitType = "CurFlow";
			dataTable.AddParamsInfo(item);

			//各种宽度
			item = new ParamsInfo();
			item.GroupName = Resources.strWidths;
			item.Items = new string[] { Resources.strWidth, Resources.strLineDis, Resources.strPathLength };
			item.CmdName = "Width,LineDis,PathLength";
			item.UnitType = "LineDis,LineDis,LineDis";
			dataTable.AddParamsInfo(item);

			//流速流向
			item = new ParamsInfo();
			item.GroupName = Resources.strFlowVelDir;
			item.Items = new string[] { Resources.strTrackDir1, Resources.strActualTrafficRate, Resources.strMaxVelocity,
				 Resources.strMeanWaterVel, Resources.strMeanWaterDir,Resources.strMeanBoatVel,Resources.strMeanBoatDir,
				 Resources.strCurrentWaterVel, Resources.strCurrentWaterDir, Resources.strCurrentBoatVel, Resources.strCurrentBoatDir };
			// Eleven commands map to the eleven captions in order. All direction entries share the
			// TrackDir unit type.
			item.CmdName = "TrackDir,TrackVel,MaxWaterVel,MeanWaterVel,MeanWaterDir,MeanBoatVel,MeanBoatDir,CurrentWaterVel,CurrentWaterDir,CurrentBoatVel,CurrentBoatDir";
			item.UnitType = "TrackDir,TrackVel,WaterVel,WaterVel,TrackDir,BoatVel,TrackDir,WaterVel,TrackDir,BoatVel,TrackDir";
			dataTable.AddParamsInfo(item);

			//水深
			item = new ParamsInfo();
			item.GroupName = Resources.strWaterDepth;
			item.Items = new string[] {Resources.strMaxWaterDepth, Resources.strAverageWaterDepth, Resources.strCurWaterDepth };
			item.CmdName = "MaxithDepth,avgDepth,CurDepth";
			item.UnitType = "Dep,Dep,Dep";
			dataTable.AddParamsInfo(item);

			//ADCP姿态参数
			item = new ParamsInfo();
			item.GroupName = Resources.strPoseParams;
			item.Items = new string[] { Resources.strHeading1, Resources.strPitch, Resources.strRoll, Resources.strTemperature, Resources.strPressureSensorDepth, Resources.strBlank };
			item.CmdName = "Heading,Pitch,Roll,Temp,PSensorDepth,BlankDis";
			item.UnitType = "Heading,Att,Att,Tmp,Dep,Dep";
			dataTable.AddParamsInfo(item);

			//定线参数
			item = new ParamsInfo();
			item.GroupName = Resources.strLcsZone;
			item.Items = new string[] {
					Resources.strCableway,
					Resources.strWaterLayerThicknessK,
					Resources.strWaterLayerCountK,
					Resources.strCellSize,
					Resources.strBinsNum
				};
			item.CmdName = "Location,BinSize,CellCount,Cellsize,CellNum";
			item.UnitType = "Location,LCSBinSize,CellCount,Cellsize,CellNum";
			dataTable.AddParamsInfo(item);

			//模糊测速
			item = new ParamsInfo();
			item.GroupName = Resources.strSmallFlow;
			item.Items = new string[] {
					Resources.strFuzzySpeed,
					Resources.strPingSurface1,
					Resources.strImpulseNumToWater1,
                    Resources.strImpulseNumToEarth1,
					Resources.strPingNumOfFifthBeam1
				};
			item.CmdName = "SmallFlowFuzzySpeed,SmallFlowPitTime,SmallFlowWaterNum,SmallFlowEarthNum,SmallFlowNum5";
			item.UnitType = "SmallFlowFuzzySpeed,SmallFlowPitTime,SmallFlowWaterNum,SmallFlowEarthNum,SmallFlowNum5";
			dataTable.AddParamsInfo(item);

			// The caller owns the returned table. This method only defines its groups and does not
			// fill in any values.
			return dataTable;
		}


		void SurveyFlowTask_StatusChange(object sender, EventArgs e)
		{
			// This refresh runs whatever the visibility. The handler call after it may refresh a
			// second time, but only if its visible-or-finished condition holds.
			InitParamsInfo();

			if (surveyLine != null)
			{
				SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
			}
		}

		void SurveyLine_OnCurIflowInfoChange(object sender, iFlowInfo iFlow)
		{
			// && binds tighter than ||, so this reads Visible || (iFlow non-null and Finished).
			// Traced: hidden and Finished updates, so the final values still land; hidden and
			// still running is skipped.
			if (this.Visible || iFlow != null && iFlow.SurveyStatus == SurveyStatusType.Finished)
			{
				//更新表格控件数据
				updateGridView(iFlow);
			}
		}

		void InitParamsInfo()
		{
			if (surveyLine != null)
			{
				updateGridView(surveyLine.CurIflowInfo);
			}
		}

		void updateGridView(iFlowInfo iFlow = null)
		{
			if (disDataTable != null)
			{
				// With no flow info or no raw ADP data there is nothing to read values from, so
				// the grid gets the layout and a null source.
				if (iFlow == null || iFlow.OriADPData == null)
				{
					dataViewer1.UpdateParamValues(disDataTable.GetTable(), null);
				}
				else
				{
					// The raw ADP data is passed as the named source argument, along with the flow
					// info itself.
					dataViewer1.UpdateParamValues(disDataTable.GetTable(), iFlow, source: iFlow.OriADPData);
				}
			}
		}

		string ConvertUnit(string orgUnit, int unitId)
		{
			string unitName = GetDeviceName_ADPFlowRateReference(unitId);

			// Traced: if unitId matches no reference case, unitName is empty and "%%" is just
			// removed from the caption. A caption without "%%" comes back unchanged.
			return orgUnit.Replace("%%", unitName);
		}


		/// <summary>
		/// 获取ADP流量参考类型
		/// </summary>
		string GetDeviceName_ADPFlowRateReference(int enumValue)
		{
			// The raw int is cast to the enum without a range check. Any value with no matching
			// case, including one outside the enum, yields an empty string rather than an
			// exception.
			return ((ADPDS_RateOfFlow.FlowRateReference)enumValue) switch
			{
				ADPDS_RateOfFlow.FlowRateReference.BottomTrack => Resources.strBottomTrack,
				ADPDS_RateOfFlow.FlowRateReference.BottomDepth => Resources.strBottomDepth,
				ADPDS_RateOfFlow.FlowRateReference.RiverDepth => Resources.strRiverDepth,
				ADPDS_RateOfFlow.FlowRateReference.MaxDepth => Resources.strMaxDepth,
				ADPDS_RateOfFlow.FlowRateReference.BigVel => Resources.strBigVel,
				ADPDS_RateOfFlow.FlowRateReference.SmallVel => Resources.strSmallVel,
				_ => string.Empty,
			};
		}
       
        /// <summary>
        /// Standard maps to the localized cableway text. The other device types map to literal
        /// model names, and unmatched values return an empty string.
        /// </summary>
        string GetDeviceName_ADPDriverType(int enumValue)//ADPDriverType
        {
            return ((ADPDS_RateOfFlow.DeviceType)enumValue) switch
			{
                ADPDS_RateOfFlow.DeviceType.Standard => Resources.strCableway,
                ADPDS_RateOfFlow.DeviceType.C5 => "C5",
                ADPDS_RateOfFlow.DeviceType.C9 => "C9",
                ADPDS_RateOfFlow.DeviceType.BackScatter => "BackScatter",
                ADPDS_RateOfFlow.DeviceType.M9 => "M9",
                ADPDS_RateOfFlow.DeviceType.EZB => "EZB",
				_ => string.Empty,
			};
        }
    }
}
