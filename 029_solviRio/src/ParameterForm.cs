/*
 * Builds a parameter viewer form that lists survey-line values as labeled rows in four groups:
 * running, measuring-point, pressure and computed data. The parameterless constructor sets up the
 * designer controls and adds the config menu item to the viewer's context menu. It then creates
 * every row with an empty value and sets the column widths. The overload that takes a survey line
 * runs that same setup first and then hands the line to CurrentLineChange. Each row object is kept
 * in infoList as well as in the viewer, so later code can reach rows by their build order.
 */
using FCollector.DataStruct;
using iHCollector.DataStruct;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace solviRio
{
	public partial class ParameterForm : FCollector.Controls.BaseInfoViewer
	{
		public ParameterForm()
		{
			// Must run first, because the lines below use infoViewer1 and tsmConfig, which the
			// designer setup is expected to create.
			InitializeComponent();
			// The config item joins the viewer's own context menu rather than a separate menu, so
			// it shows up with the viewer's existing entries.
			infoViewer1.ctmsBase.Items.Add(tsmConfig);
			InitializeViewer();
			SetViewColumsWidth();
		}
		/// <summary>
		/// Chaining to this() means every row and the column widths exist before CurrentLineChange
		/// receives the line.
		/// </summary>
		public ParameterForm(iHCollector.Controls.HSurveyLine line) : this()
		{
			CurrentLineChange(line);
		}

		/// <summary>
		/// Holds each row in the order InitializeViewer builds it, 30 in all: 11 running, 5
		/// measuring-point, 6 pressure and 8 computed. For example, the first pressure row, the
		/// current liquid level, sits at index 11 + 5 = 16.
		/// </summary>
		List<InfoDataStruct> infoList = new List<InfoDataStruct>();
		iHCollector.Controls.HSurveyLine surveyLine;
		/// <summary>
		/// Public fields of HFlowInfo, read by reflection once per form instance as a field
		/// initializer, so this runs before any constructor body.
		/// </summary>
		FieldInfo[] field = typeof(HFlowInfo).GetFields();
		List<HBaseStruct> SelectedInfo = new List<HBaseStruct>();

		private IContainer components;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem tsmConfig;
		private ColumnHeader chName;
		private ColumnHeader chValue;

		/// <summary>
		/// Each row is built with an empty value, handed to the viewer under a group name and
		/// sub-group name, then appended to infoList, so both hold the same row object.
		/// </summary>
		void InitializeViewer()
		{
			#region 运行参数
			InfoDataStruct vdev = new InfoDataStruct("跃迁通道梯度（0,0）", "");
			infoViewer1.AddData(vdev, "配套设置", "运行参数");
			infoList.Add(vdev);

			InfoDataStruct vdevg = new InfoDataStruct("跃迁通道梯度（0,1）", "");
			infoViewer1.AddData(vdevg, "配套设置", "运行参数");
			infoList.Add(vdevg);

			InfoDataStruct zks = new InfoDataStruct("总表计通道偏差", "");
			infoViewer1.AddData(zks, "配套设置", "运行参数");
			infoList.Add(zks);

			InfoDataStruct xstd = new InfoDataStruct("SSO2标准", "");
			infoViewer1.AddData(xstd, "配套设置", "运行参数");
			infoList.Add(xstd);

			InfoDataStruct o2std = new InfoDataStruct("O2标准", "");
			infoViewer1.AddData(o2std, "配套设置", "运行参数");
			infoList.Add(o2std);

			// The unit text is read from iHFlowSys.CurUnit at the moment the row is built, so the
			// label carries whichever unit is current then. The same pattern repeats for the
			// velocity, temperature, flow and pressure rows below.
			InfoDataStruct infoSd = new InfoDataStruct("松动旋钮管线压力" + "(" + iHFlowSys.CurUnit.PressureUnit.ToString() + ")", "");
			infoViewer1.AddData(infoSd, "配套设置", "运行参数");
			infoList.Add(infoSd);

			InfoDataStruct tuantiao = new InfoDataStruct("团跳点数", "");
			infoViewer1.AddData(tuantiao, "配套设置", "运行参数");
			infoList.Add(tuantiao);

			InfoDataStruct zhihou = new InfoDataStruct("滞后时间", "");
			infoViewer1.AddData(zhihou, "配套设置", "运行参数");
			infoList.Add(zhihou);

			InfoDataStruct junhuadu = new InfoDataStruct("均匀度", "");
			infoViewer1.AddData(junhuadu, "配套设置", "运行参数");
			infoList.Add(junhuadu);

			InfoDataStruct levelAlarm = new InfoDataStruct("当前报警液位等级", "");
			infoViewer1.AddData(levelAlarm, "配套设置", "运行参数");
			infoList.Add(levelAlarm);

			InfoDataStruct levelRst = new InfoDataStruct("恢复液位等级", "");
			infoViewer1.AddData(levelRst, "配套设置", "运行参数");
			infoList.Add(levelRst);
			#endregion

			#region 测点参数
			InfoDataStruct infoVStack = new InfoDataStruct("烟气流速" + "(" + iHFlowSys.CurUnit.Velocityunit.ToString() + ")", "");
			infoViewer1.AddData(infoVStack, "测点设置", "测点参数");
			infoList.Add(infoVStack);

			InfoDataStruct iTemp = new InfoDataStruct("入口气体温度" + "(" + iHFlowSys.CurUnit.TemperatureUnit.ToString() + ")", "");
			infoViewer1.AddData(iTemp, "测点设置", "测点参数");
			infoList.Add(iTemp);

			InfoDataStruct infoMFlow = new InfoDataStruct("采样抽动控制流量" + "(" + iHFlowSys.CurUnit.Flowunit.ToString() + ")", "");
			infoViewer1.AddData(infoMFlow, "测点设置", "测点参数");
			infoList.Add(infoMFlow);

			InfoDataStruct infoVt = new InfoDataStruct("实测折算流量" + "(" + iHFlowSys.CurUnit.Flowunit.ToString() + ")", "");
			infoViewer1.AddData(infoVt, "测点设置", "测点参数");
			infoList.Add(infoVt);

			InfoDataStruct infoVw = new InfoDataStruct("实测工况流量" + "(" + iHFlowSys.CurUnit.Flowunit.ToString() + ")", "");
			infoViewer1.AddData(infoVw, "测点设置", "测点参数");
			infoList.Add(infoVw);
			#endregion

			#region 压力参数
			// The pressure group opens with liquid-level and time rows that carry no unit suffix,
			// unlike the two absolute-pressure rows that follow.
			InfoDataStruct levelCurr = new InfoDataStruct("当前液位", "");
			infoViewer1.AddData(levelCurr, "压力设置", "压力参数");
			infoList.Add(levelCurr);

			InfoDataStruct infoTime = new InfoDataStruct("时间系数", "");
			infoViewer1.AddData(infoTime, "压力设置", "压力参数");
			infoList.Add(infoTime);

			InfoDataStruct yongShiTime = new InfoDataStruct("已用时间", "");
			infoViewer1.AddData(yongShiTime, "压力设置", "压力参数");
			infoList.Add(yongShiTime);

			InfoDataStruct infoAPrePite = new InfoDataStruct("入口管线气体实际绝对压力" + "(" + iHFlowSys.CurUnit.PressureUnit.ToString() + ")", "");
			infoViewer1.AddData(infoAPrePite, "压力设置", "压力参数");
			infoList.Add(infoAPrePite);

			InfoDataStruct infopw = new InfoDataStruct("当前气体含水率", "");
			infoViewer1.AddData(infopw, "压力设置", "压力参数");
			infoList.Add(infopw);

			InfoDataStruct infoAPreG = new InfoDataStruct("出口管线气体实际绝对压力" + "(" + iHFlowSys.CurUnit.PressureUnit.ToString() + ")", "");
			infoViewer1.AddData(infoAPreG, "压力设置", "压力参数");
			infoList.Add(infoAPreG);
			#endregion

			#region 计算数据
			// Only some computed rows get a unit suffix; AGSI, the converted-concentration rows
			// and the compliance row are plain labels.
			InfoDataStruct infoStaticP = new InfoDataStruct("相对出口静压值以吸入为正" + "(" + iHFlowSys.CurUnit.PressureUnit.ToString() + ")", "");
			infoViewer1.AddData(infoStaticP, "流场计算", "计算数据");
			infoList.Add(infoStaticP);

			InfoDataStruct infoPlast = new InfoDataStruct("AGSI", "");
			infoViewer1.AddData(infoPlast, "流场计算", "计算数据");
			infoList.Add(infoPlast);

			InfoDataStruct infoSpeedP = new InfoDataStruct("相对出口动压值" + "(" + iHFlowSys.CurUnit.PressureUnit.ToString() + ")", "");
			infoViewer1.AddData(infoSpeedP, "流场计算", "计算数据");
			infoList.Add(infoSpeedP);

			InfoDataStruct infoFactor2 = new InfoDataStruct("标况干烟气标准排放流量" + "(" + iHFlowSys.CurUnit.Flowunit.ToString() + ")", "");
			infoViewer1.AddData(infoFactor2, "流场计算", "计算数据");
			infoList.Add(infoFactor2);

			InfoDataStruct infoFactor5 = new InfoDataStruct("折算浓度", "");
			infoViewer1.AddData(infoFactor5, "流场计算", "计算数据");
			infoList.Add(infoFactor5);

			InfoDataStruct lstd = new InfoDataStruct("湿度折算", "");
			infoViewer1.AddData(lstd, "流场计算", "计算数据");
			infoList.Add(lstd);

			InfoDataStruct hstd = new InfoDataStruct("达标判定", "");
			infoViewer1.AddData(hstd, "流场计算", "计算数据");
			infoList.Add(hstd);

			InfoDataStruct hjs = new InfoDataStruct("烟气湿度", "");
			infoViewer1.AddData(hjs, "流场计算", "计算数据");
			infoList.Add(hjs);
			#endregion
		}

		/// <summary>
		/// 刷新界面
		/// </summary>
		public MethodInvoker ChangeMenuView;
	}
}
