namespace FCollector.Controls
{
    public partial class ChartDataBind
    {
    }
}
