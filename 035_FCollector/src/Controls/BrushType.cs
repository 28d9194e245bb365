/*
 * Lists five brush kinds; with no explicit values, Solid is 0 and PathGradient is 4.
 */
using FCollector.Controls;
using FCollector.DataStruct;
using FCollector.Functions;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace FCollector.Controls
{
    public enum BrushType
    {
        Solid,
        Hatch,
        Texture,
        LinerGradient,
        PathGradient
    }
}
