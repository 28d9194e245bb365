using System.Windows.Forms;

using HCollector.DataSturct;
using Survey;
using SingleSurvey.DataStruct;
using SingleSurveyLib;

namespace SingleSurvey
{
    public partial class SurveyMainForm : BaseForm
    {
        #region 代理

        /// <summary>
        /// Carries a single bool flag for the watchdog. Unlike TrackRecordHandler, the parameter
        /// named sender holds the flag value itself, not the object raising the event, so handlers
        /// should read it as the state.
        /// </summary>
        public delegate void DogEventHandler(bool sender);
        /// <summary>
        /// 方向数据处理委托
        /// </summary>
        /// <param name="sender"></param>
        public delegate void YawEventHandler(YawData sender);

        /// <summary>
        /// 面板控制命令代理
        /// </summary>
        public delegate void SurveyEventHandler(SingleSurveyInfo sender);

         /// <summary>
         /// 轨迹更新的代理
         /// </summary>
         /// <param name="sender"></param>
         /// <param name="e"></param>
        public delegate void TrackRecordHandler(object sender, TrackRecord e);

        /// <summary>
        /// 重置地图库的代理
        /// </summary>
        public delegate void ResetMapImportEventHandler();

        /// <summary>
        /// 输出设计布局XML的代理
        /// </summary>
        public delegate void LayoutShowAsXMLEventHandler();

        /// <summary>
        /// 一般委托
        /// </summary>
        public delegate void MyOwn();

        #endregion
    }

}
