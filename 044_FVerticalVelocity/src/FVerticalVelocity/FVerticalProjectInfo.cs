/*
 * Declares the form's shared state: events the host subscribes to, the bound survey line manager,
 * selection state, loading helpers, a native SendMessage import and the recent-project file path.
 */
using System.Windows.Forms;

namespace FVerticalVelocity
{
    public partial class FVerticalProjectInfo : FCollector.Controls.BaseWindow
    {
        #region 公共成员
        //发送加载信息
        private event SendLoadingInfo sendLoadingInfo;
        public event System.Action InitNewProjectAndLoading;
        public event System.Action StopDataAutoPalying;
        public event System.Action OnProjectChange;
        public event System.Action<FCollector.DataStruct.FSurveyLine, bool> ShowOrClosePlayForm;
        private  FSurveyLib.FSurveyLineManager surveyLineManager;
        #endregion
        //全局静态变量
       private FProjectTask.Configuration configure;
        private string measureName;
        private string lineName="";
        /// <summary>
        /// Static, so every instance of the form shares this index.
        /// </summary>
        private  static int selectedlineindex = 0;
        /// <summary>
        /// 单击选择标志
        /// </summary>
        private static int selectedFlag = 0;
        #region 测量数据树
        private System.Windows.Forms.TreeView projectTreeView;
        #endregion
 
        #region 公共类
        private FCollector.Controls.IProgressBar loadingBar;
        public FCollector.Functions.RecentFile recentFile;
        private System.Threading.Thread thread;
        #endregion
        /// <summary>
        /// Takes TVITEM by reference, so tree view item data can be sent to a window handle and
        /// read back after the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)] 
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, int Msg, System.IntPtr wParam, ref TVITEM lParam);

        //close data user play form
        public System.Action SendSurveyManageClose;

        /// <summary>
        /// With startup folder D:\App this gives D:\App\DataSetting\RecentProject.ini.
        /// </summary>
        public string historyFilePath = System.Windows.Forms.Application.StartupPath + "\\DataSetting\\" + "RecentProject.ini";
    }
}
