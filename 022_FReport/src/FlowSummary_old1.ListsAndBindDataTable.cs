/*
 * Builds the survey summary grid for the docked flow report form. BindDataTable creates a fresh
 * DataTable with localized headers and unit suffixes, then walks surveyLines. For each line that
 * has a result, it adds one formatted row, and for lines that are selected it also appends the
 * converted values to the per-quantity lists. The flow-ratio column depends on QTotalMean, which
 * is computed before the loop. The table ends with three labeled summary rows whose cells are left
 * empty here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Spire.Xls;

using WeifenLuo.WinFormsUI.Docking;
using FCollector;
using FReport.extddl;
using FCollector.DataStruct;

namespace FReport
{
    public partial class FlowSummary_old1 : DockContent
    {
        /// <summary>
        /// The lists from flow through linelength are parallel. Each gets one entry per selected
        /// line that has a result, in survey order, so equal positions refer to the same line.
        /// </summary>
        private List<double> flow;//流量（m3/s）
        /// <summary>
        /// Holds the relative deviation from QTotalMean as a fraction, not the percentage shown in
        /// the grid.
        /// </summary>
        private List<double> flowrate;//流量比
        private List<double> area;//过水面积（米平方）
        private List<double> areaa;//FQ过水面积（米平方）
        private List<double> speed;//垂线平均流速（米每秒）
        private List<double> speeddir;//流向（度）
        private List<double> maxspeed;//测线最大流速
        private List<double> boatspeed;//测线船速
        private List<double> heading;//断面摆布角（度）
        private List<double> areawide;//平均水深（米）
        private List<double> ratioArea;//面积比
        private List<double> depth;//测线平均水深（米）
        private List<double> maxdepth;//最大水深（米）
        private List<double> riverwide;//河宽（米）
        private List<double> tracklength;//轨迹线长度
        private List<double> linelength;//偏线长
        /// <summary>
        /// The order of this list defines the index used for checklist.
        /// </summary>
        private List<FSurveyLine> surveyLines;

        private DataTable dataTable;
        /// <summary>
        /// Indexed by position in surveyLines, not by grid row. Lines skipped for lacking a result
        /// still use up an index.
        /// </summary>
        private List<bool> checklist;
        private double QTotalMean;

        /// <summary>
        /// When Init is true, every line is treated as selected and checklist is not read.
        /// </summary>
        private DataTable BindDataTable(bool Init)
        {
            string xs, stra, ss;
            int index;
            dataTable = new DataTable();
            dataTable.Columns.Add(GetString("断面序号"));
            dataTable.Columns.Add(GetString("文件名"));
            dataTable.Columns.Add(GetString("起点方向"));
            dataTable.Columns.Add(GetString("计数根数"));
            dataTable.Columns.Add(GetString("起始时刻"));
            // Each column header is the localized name followed by the current display unit. The
            // rows below are converted into the same unit.
            dataTable.Columns.Add(GetString("流量") + "(" + IFlowSys.IFowTask.CurUnit.QRate.ToString() + ")");
            dataTable.Columns.Add(GetString("面积") + "(" + IFlowSys.IFowTask.CurUnit.Area.ToString() + ")");
            dataTable.Columns.Add(GetString("FQ过水面积") + "(" + IFlowSys.IFowTask.CurUnit.VelRate.ToString() + ")");
            dataTable.Columns.Add(GetString("平均流速") + "(" + IFlowSys.IFowTask.CurUnit.VelRate.ToString() + ")");
            dataTable.Columns.Add(GetString("流向"));
            dataTable.Columns.Add(GetString("最大流速") + "(" + IFlowSys.IFowTask.CurUnit.VelRate.ToString() + ")");
            dataTable.Columns.Add(GetString("船速") + "(" + IFlowSys.IFowTask.CurUnit.VboatRate.ToString() + ")");
            dataTable.Columns.Add(GetString("摆布角"));
            dataTable.Columns.Add(GetString("平均水深") + "(" + IFlowSys.IFowTask.CurUnit.Deep.ToString() + ")");
            dataTable.Columns.Add(GetString("面积比"));
            dataTable.Columns.Add(GetString("流量比"));
            dataTable.Columns.Add(GetString("起始距离") + "(" + IFlowSys.IFowTask.CurUnit.Deep.ToString() + ")");
            dataTable.Columns.Add(GetString("最大水深") + "(" + IFlowSys.IFowTask.CurUnit.Deep.ToString() + ")");
            dataTable.Columns.Add(GetString("河宽") + "(" + IFlowSys.IFowTask.CurUnit.Deep.ToString() + ")");
            dataTable.Columns.Add(GetString("轨迹线长度") + "(" + IFlowSys.IFowTask.CurUnit.Deep.ToString() + ")");
            dataTable.Columns.Add(GetString("偏距") + "(" + IFlowSys.IFowTask.CurUnit.Deep.ToString() + ")");
            dataTable.Columns.Add(GetString("参考系"));
            dataTable.Columns.Add(GetString("备注"));
            xs = "左";
            // Computed before ListClear and the loop, so every line's ratio is measured against
            // one fixed mean.
            QTotalMean = GetAverage(GetQTotalList(), false);
            index = 0;
            ListClear();
            foreach (FSurveyLine fSurveyLine in surveyLines)
            {
                // Lines without a result get no grid row. Index is still advanced so that
                // checklist lookups stay aligned with surveyLines.
                if (fSurveyLine.summaryResult.result == null)
                {
                    index++;
                    continue;
                }
                // A Leftstart of exactly 1 means a left start. Any other value is shown as right.
                if (fSurveyLine.BackPara.Leftstart == 1)
                    xs = "左";
                else
                    xs = "右";
                stra = fSurveyLine.CurParaSet.Badline.ToString();
                // Mean depth is area divided by width, in raw units, and is converted further
                // down. A Wide of zero yields infinity or NaN from float division instead of
                // throwing.
                float _areawide = fSurveyLine.summaryResult.result.SArea / fSurveyLine.summaryResult.result.Wide;

                double _flowrate = 0;
                // A mean at or below 0.001 in magnitude leaves the ratio at 0, which avoids
                // dividing by a near-zero mean.
                if (QTotalMean != 0 && Math.Abs(QTotalMean) > 0.001)
                {
                    // For example, a QTotal of 110 against a mean of 100 gives (110 − 100) / 100 =
                    // 0.10.
                    _flowrate = (fSurveyLine.summaryResult.result.QTotal - QTotalMean) / QTotalMean;
                }
                ss = "";
                double percent = _flowrate * 100;
                // That 0.10 becomes 10 percent, which reaches the threshold and uses the percent
                // format. A value of 9.5 percent would use the depth format instead.
                if (Math.Abs(_flowrate * 100) >= 10)
                {
                    ss = percent.ToString(col_num_format_percent);
                }
                else
                {
                    ss = percent.ToString(col_num_format_Deep);
                }

                // An unselected line keeps its grid row but shows an empty flow-ratio cell and
                // adds nothing to the lists.
                bool selected = Init || checklist[index];
                if (!selected)
                {
                    ss = "";
                }

                // Each value is converted from the stored result into the current display unit.
                // Direction, track direction and area ratio are used as stored.
                float _flow = (float)FlowConvert(fSurveyLine.summaryResult.result.QTotal, IFlowSys.IFowTask.CurUnit.QRate);
                float _area = (float)AreaConvert(fSurveyLine.summaryResult.result.SArea, IFlowSys.IFowTask.CurUnit.Area);
                // This FQ value is converted from QPerS with the velocity conversion, matching the
                // velocity unit in its column header.
                float _areaa = (float)VelocityConvert(fSurveyLine.summaryResult.result.QPerS, IFlowSys.IFowTask.CurUnit.VelRate);
                float _speed = (float)VelocityConvert(fSurveyLine.summaryResult.result.VelMean, IFlowSys.IFowTask.CurUnit.VelRate);
                float _maxspeed = (float)VelocityConvert(fSurveyLine.summaryResult.VelWaterMax, IFlowSys.IFowTask.CurUnit.VelRate);
                float _boatspeed = (float)BoatSpeedConvert(fSurveyLine.summaryResult.result.VboatMean, IFlowSys.IFowTask.CurUnit.VboatRate);
                _areawide = (float)DepthConvert(_areawide, IFlowSys.IFowTask.CurUnit.Deep);
                double _depth = DepthConvert(fSurveyLine.summaryResult.WaterDepthMean, IFlowSys.IFowTask.CurUnit.Deep);
                float _maxdepth = (float)DepthConvert(fSurveyLine.summaryResult.WaterDepthMax, IFlowSys.IFowTask.CurUnit.Deep);
                float _riverwide = (float)DepthConvert(fSurveyLine.summaryResult.result.Wide, IFlowSys.IFowTask.CurUnit.Deep);
                float _tracklength = (float)DepthConvert(fSurveyLine.summaryResult.result.Distrack, IFlowSys.IFowTask.CurUnit.Deep);
                float _disline = (float)DepthConvert(fSurveyLine.summaryResult.result.Disline, IFlowSys.IFowTask.CurUnit.Deep);

                // The values follow the column order defined above. The first cell, the section
                // number, is left empty.
                dataTable.Rows.Add("",
                                   fSurveyLine.FileName,
                                   xs,
                                   fSurveyLine.DataCount.ToString(),
                                   SecondsToDateTime(fSurveyLine.summaryResult.result.StartTime).ToString("yyyy年M月d日 H:mm"),
                                   CorrectStringDatas(_flow.ToString(col_num_format_flow)),
                                   CorrectStringDatas(_area.ToString(col_num_format_Deep)),
                                   CorrectStringDatas(_areaa.ToString(col_num_format_flow)),
                                   CorrectStringDatas(_speed.ToString(col_num_format_flow)),
                                   CorrectStringDatas(fSurveyLine.summaryResult.result.DirMean.ToString(col_num_format_Deep)),
                                   CorrectStringDatas(_maxspeed.ToString(col_num_format_flow)),
                                   CorrectStringDatas(_boatspeed.ToString(col_num_format_flow)),
                                   CorrectStringDatas(fSurveyLine.summaryResult.result.Drtrack.ToString(col_num_format_Deep)),
                                   CorrectStringDatas(_areawide.ToString(col_num_format_Deep)),
                                   CorrectStringDatas(fSurveyLine.summaryResult.result.RatioArea.ToString(col_num_format_Deep)),
                                   CorrectStringDatas(ss),
                                   CorrectStringDatas(_depth.ToString(col_num_format_Deep)),
                                   CorrectStringDatas(_maxdepth.ToString(col_num_format_Deep)),
                                   CorrectStringDatas(_riverwide.ToString(col_num_format_Deep)),
                                   CorrectStringDatas(_tracklength.ToString(col_num_format_Deep)),
                                   CorrectStringDatas(_disline.ToString(col_num_format_Deep)),
                                   GetBenchmarkString((int)fSurveyLine.summaryResult.result.Reference),
                                   stra);

                // Only selected lines feed the statistics lists, so their counts can be smaller
                // than the number of grid rows.
                if (selected)
                {
                    flow.Add(_flow);
                    area.Add(_area);
                    areaa.Add(_areaa);
                    speed.Add(_speed);
                    speeddir.Add(fSurveyLine.summaryResult.result.DirMean);
                    maxspeed.Add(_maxspeed);
                    boatspeed.Add(_boatspeed);
                    heading.Add(fSurveyLine.summaryResult.result.Drtrack);
                    areawide.Add(_areawide);
                    ratioArea.Add(fSurveyLine.summaryResult.result.RatioArea);
                    // Stores the fraction rather than the percentage string.
                    flowrate.Add(_flowrate);
                    depth.Add(_depth);
                    maxdepth.Add(_maxdepth);
                    riverwide.Add(_riverwide);
                    tracklength.Add(_tracklength);
                    linelength.Add(_disline);
                }
                // Advanced for every line with a result, keeping index equal to the position in
                // surveyLines.
                index++;
            }

            // These three rows carry only their labels: total or average, standard deviation and
            // coefficient of variation. Nothing in this method fills their numeric cells.
            dataTable.Rows.Add("", GetString("合计或平均"), "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            dataTable.Rows.Add("", GetString("标准差"), "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            dataTable.Rows.Add("", GetString("变异系数"), "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
            return dataTable;
        }
        /// <summary>
        /// 秒数转为时间日期格式
        /// </summary>
        private DateTime SecondsToDateTime(double second)
        {
            // The value is treated as seconds since the Unix epoch. This base DateTime has Kind
            // Unspecified.
            DateTime dateTime_start = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // ToLocalTime treats an Unspecified value as UTC. For example, an input of 0 becomes
            // 1970-01-01 00:00 UTC and is shown as 08:00 on a UTC+8 machine.
            return dateTime_start.AddSeconds(second).ToLocalTime();
        }
    }
}
