using FCollector.DataStruct;
using FCollector.Functions;

namespace FSurvey.Controls {
public partial class OriginalData1Form
{
    /// <summary>
    /// 绑定原始数据：把一帧原始数据的四个波束线性PF值送到各自的噪声图
    /// </summary>
    public void SetOriginalData(byte[] buffer)
    {
        OriginalData data = DataCalc.GetBeamPFValue(buffer);
        ShowBeamOriData1?.Invoke(data.Beam1PF);
        ShowBeamOriData2?.Invoke(data.Beam2PF);
        ShowBeamOriData3?.Invoke(data.Beam3PF);
        ShowBeamOriData4?.Invoke(data.Beam4PF);
    }
}
}
