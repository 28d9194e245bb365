using System;
using FCollector.Controls;
using FSurvey.Properties;

namespace FSurvey
{
    public partial class RateOfFlowTable : BaseGridViewer
    {
        FCollector.DataStruct.ADPDS_RateOfFlow flowData;
        DisplayDataTable disDataTable;

        /// <summary>
        /// 在界面线程上显示表格数据
        /// </summary>
        private void DataShowOnUiThread(object sender, EventArgs e)
        {
            if (this.disDataTable == null || this.disDataTable.HeaderData == null) return;

            dataViewer1.SetDataDisplay(this.disDataTable);
        }

        /// <summary>
        /// 在界面线程上按当前单位重建提示信息并刷新表格
        /// </summary>
        private void ChangeUnitLabelInfosOnUiThread(object sender, EventArgs e)
        {
            InitParamsInfo();
            if (this.surveyLine != null)
            {
                SurveyLine_OnCurIflowInfoChange(this.surveyLine, this.surveyLine.CurIflowInfo);
            }
        }

        /// <summary>
        /// 时间列的单位提示
        /// </summary>
        private static string GetTimeTooltip()
        {
            return "秒";
        }

        /// <summary>
        /// 角度单位
        /// </summary>
        private static string GetAngleUnitText()
        {
            return "度";
        }

        /// <summary>
        /// 温度单位
        /// </summary>
        private static string GetTemperatureUnitText()
        {
            return "℃";
        }
    }

    /// <summary>
    /// 按键名取界面文本
    /// </summary>
    internal static class RateOfFlowTableText
    {
        /// <summary>
        /// 取键名对应的资源文本，资源中没有时返回键名本身
        /// </summary>
        public static string BeLang(this string key, string category = null)
        {
            return Resources.ResourceManager.GetString(key) ?? key;
        }
    }
}
