/*
 * Two enums with explicitly assigned integer values, naming the chart image kinds and the chart
 * operations.
 */
using System.Windows.Forms;

using FSurvey.Controls.MDIChart;

namespace FSurvey.Controls.MDIChild
{
    public enum ImageCategory
    {
        Profile = 0,        //剖面图
        SpeedContour = 1,   //流速等值图
        SpeedProfile = 2,   //流速剖面图
        StickShip = 3,      //船速图
        StratifyVel = 4,    //流层平均速度图
    }

    /// <summary>
    /// Values run 0 to 4, the same range as ImageCategory.
    /// </summary>
    public enum Operation
    {
        Xaxis = 0,
        Yaxis = 1,
        Gradation = 2,
        WaterVelVector = 3,
        StratyVel = 4
    }
}
