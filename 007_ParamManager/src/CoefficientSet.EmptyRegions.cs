using System.Windows.Forms;

namespace ParamManager
{
    /// <summary>
    /// 系数设置
    /// </summary>
    public partial class CoefficientSet : Form
    {
        #region constractor
        
        #endregion

        #region method
        
        #endregion
    }
}
