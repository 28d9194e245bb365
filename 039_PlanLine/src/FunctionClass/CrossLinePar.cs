/*
 * Holds the settings for cross lines as public fields with no logic of their own: the side widths,
 * the spacing, the start and end values, the matching coordinates, and the line style.
 */
namespace PlanLine.FunctionClass
{
    public  class CrossLinePar
    {
       public bool Enable;//  整体加载
        
       public  double leftWidth ;//左侧宽度
       public double  rightWidth ;//右侧宽度
      public  double Interval ;//间隔
        
       public double start;
       public double end;
       public Collector.PointXY StartCoord;
        public Collector.PointXY EndCoord;
        public Collector.PointXY crossleftWidth;
        public Collector.PointXY crossrightWidth;
        public Collector.PointXY IntervalCoord;
        public Collector.PointXY leftWidthCoord;
        public Collector.PointXY rightWidthCoord;

        public double LineWidth;
        public int LineColor;
        /// <summary>
        /// Sets Enable to true, both side widths to 5, Interval to 8 and LineWidth to 1. The
        /// coordinates, start, end and LineColor keep their default values.
        /// </summary>
        public CrossLinePar()
        {
            Enable = true;
            leftWidth = 5;
            rightWidth = 5;
            Interval = 8;
            LineWidth=1;
        }


    }
}
