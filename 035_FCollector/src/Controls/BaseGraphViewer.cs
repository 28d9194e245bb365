namespace FCollector.Controls
{
    /// <summary>
    /// Base of the chart windows: builds the plot viewer they all draw in.
    /// </summary>
    public partial class BaseGraphViewer
    {
        public BaseGraphViewer()
        {
            InitializeComponent();
        }
    }
}
