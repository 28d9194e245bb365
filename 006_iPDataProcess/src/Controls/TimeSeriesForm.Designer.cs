namespace iPDataProcess.Controls
{
    public partial class TimeSeriesForm : FCollector.Controls.BaseWindow
    {

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        
        /// <summary>
        /// 图表点的设置
        /// </summary>
        /// <param name="chart"></param>
        /// <param name="xValue"></param>
        /// <param name="resultData"></param>
        private void SetSeriesPoints(System.Windows.Forms.DataVisualization.Charting.Chart chart, double xValue,
                                     iPCollector.DataStruct.PostResultData resultData)
        {
            int j = 0;
            if (chart.Name == "chartVel")
            {
                chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Vel0, 3, System.MidpointRounding.AwayFromZero));
                chart.Series[j].ToolTip = "Vel0: #VALY";
                j++;

                if (this.bratezaManager.extractSet.CacuType == 0)
                {
                    chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Vel0_5, 3, System.MidpointRounding.AwayFromZero));
                    chart.Series[j].ToolTip = "Vel0_5: #VALY";
                    j++;
                }
                else
                {
                    chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Vel0_2, 3, System.MidpointRounding.AwayFromZero));
                    chart.Series[j].ToolTip = "Vel0_2: #VALY";
                    j++;
                    if (this.bratezaManager.extractSet.CacuType == 2)
                    {
                        chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Vel0_4, 3, System.MidpointRounding.AwayFromZero));
                        chart.Series[j].ToolTip = "Vel0_4: #VALY";
                        j++;
                    }
                    chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Vel0_6, 3, System.MidpointRounding.AwayFromZero));
                    chart.Series[j].ToolTip = "Vel0_6: #VALY";
                    j++;
                    chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Vel0_8, 3, System.MidpointRounding.AwayFromZero));
                    chart.Series[j].ToolTip = "Vel0_8: #VALY";
                    j++;
                }

                chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Vel, 3, System.MidpointRounding.AwayFromZero));
                chart.Series[j].ToolTip = "Vel: #VALY";
                j++;
                chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.PingAvgVel, 3, System.MidpointRounding.AwayFromZero));
                chart.Series[j].ToolTip = "PingAvgVel: #VALY";
                j++;
                chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.ShipVel, 3, System.MidpointRounding.AwayFromZero));
                chart.Series[j].ToolTip = "ShipVel: #VALY";
            }
            else if (chart.Name == "chartDir")
            {
                chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Dir0, 2, System.MidpointRounding.AwayFromZero));
                chart.Series[j].ToolTip = "Dir0: #VALY";
                j++;

                if (this.bratezaManager.extractSet.CacuType == 0)
                {
                    chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Dir0_5, 2, System.MidpointRounding.AwayFromZero));
                    chart.Series[j].ToolTip = "Dir0_5: #VALY";
                    j++;
                }
                else
                {
                    chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Dir0_2, 2, System.MidpointRounding.AwayFromZero));
                    chart.Series[j].ToolTip = "Dir0_2: #VALY";
                    j++;
                    if (this.bratezaManager.extractSet.CacuType == 2)
                    {
                        chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Dir0_4, 2, System.MidpointRounding.AwayFromZero));
                        chart.Series[j].ToolTip = "Dir0_4: #VALY";
                        j++;
                    }
                    chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Dir0_6, 2, System.MidpointRounding.AwayFromZero));
                    chart.Series[j].ToolTip = "Dir0_6: #VALY";
                    j++;
                    chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Dir0_8, 2, System.MidpointRounding.AwayFromZero));
                    chart.Series[j].ToolTip = "Dir0_8: #VALY";
                    j++;
                }

                chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.Dir, 2, System.MidpointRounding.AwayFromZero));
                chart.Series[j].ToolTip = "Dir: #VALY";
                j++;
                chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.PingAvgDir, 2, System.MidpointRounding.AwayFromZero));
                chart.Series[j].ToolTip = "PingAvgDir: #VALY";
                j++;
                chart.Series[j].Points.AddXY(xValue, System.Math.Round(resultData.ShipDir, 2, System.MidpointRounding.AwayFromZero));
                chart.Series[j].ToolTip = "ShipDir: #VALY";
            }
            else if (chart.Name == "chartDepth")
            {
                chart.Series[0].Points.AddXY(xValue, System.Math.Round(resultData.WaterDepth, 2, System.MidpointRounding.AwayFromZero));
            }
        }

        /// <summary>
        /// 图表显示Serie设置
        /// </summary>
        /// <param name="chart"></param>
        private void ChartTempSerie(System.Windows.Forms.DataVisualization.Charting.Chart chart)
        {
            chart.Series.Add("SeriesTemp");
            chart.Series["SeriesTemp"].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;

            if (this.tsmiGroupId.Checked)
            {
                chart.Series["SeriesTemp"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Int32;
            }
            else
            {
                chart.Series["SeriesTemp"].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
            }

            System.Windows.Forms.DataVisualization.Charting.DataPoint point = new System.Windows.Forms.DataVisualization.Charting.DataPoint();
            chart.Series["SeriesTemp"].Points.Add(point);
            chart.Series["SeriesTemp"].Points[0].IsEmpty = true;
            chart.Series["SeriesTemp"].IsVisibleInLegend = false;

            chart.ChartAreas[0].AxisY.Minimum = -20;
            chart.ChartAreas[0].AxisY.Maximum = 20;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
