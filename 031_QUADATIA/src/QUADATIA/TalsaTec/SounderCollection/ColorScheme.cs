/*
 * Holds the colour settings used for drawing: a mode choice, a 12-entry discrete palette and a
 * 5-stop gradient palette. Setting any of the three properties stores the new value and then
 * raises ColorSchemeChange, so subscribers can react to every assignment. The constructor writes
 * the fields directly and raises nothing.
 */
using System.Drawing;
using System.Windows.Forms;


namespace QUADATIA.TalsaTec.SounderCollection
{
    public partial class ColorScheme
    {
        public enum ColorMode : int
        {
            Colors,

            GradientColor,

            Colors2

        }

        private  ColorMode  m_ColorName;

        public  ColorMode ColorName
        {
            get { return m_ColorName; }
            set 
            {
                m_ColorName = value;
                // The event is raised only after the new value is stored, so handlers read the
                // updated mode. With no subscribers, the null check skips the call.
                if (ColorSchemeChange != null)
                    ColorSchemeChange();
            }
        }


        /// <summary>
        /// 颜色载体
        /// </summary>
        private System.Drawing.Color[] m_ColorSingal;


        /// <summary>
        /// 颜色载体
        /// </summary>
        public System.Drawing.Color[] ColorSingal
        {
            get { return m_ColorSingal; }
            set
            {
                // The array reference is kept as passed, not copied. Changing elements of the
                // array returned by the getter does not raise the event; only assigning a whole
                // array does. A null array is also stored and still raises the event.
                m_ColorSingal = value;
                if (ColorSchemeChange != null)
                    ColorSchemeChange();
            }
        }


        /// <summary>
        /// 渐变色图载体
        /// </summary>
        private System.Drawing.Color[] m_GradientColorSingal;


        /// <summary>
        /// 渐变色图载体
        /// </summary>
        public System.Drawing.Color[] GradientColorSingal
        {
            get { return m_GradientColorSingal; }
            set
            {
                // Like the other setters, this one keeps the passed reference and notifies after
                // storing, including when the value is null.
                m_GradientColorSingal = value;
                if (ColorSchemeChange != null)
                    ColorSchemeChange();
            }
        }


        /// <summary>
        /// 类构造函数
        /// </summary>
        public ColorScheme()
        {
            // The default mode is Colors, backed by the twelve fixed colours below.
            m_ColorName = ColorMode.Colors;
            m_ColorSingal = new Color[12];
            m_ColorSingal[0] = Color.LightGray;
            m_ColorSingal[1] = Color.Gray;
            m_ColorSingal[2] = Color.LightGreen;
            m_ColorSingal[3] = Color.Green;
            m_ColorSingal[4] = Color.Blue;
            m_ColorSingal[5] = Color.Orange;
            m_ColorSingal[6] = Color.Pink;
            m_ColorSingal[7] = Color.Purple;
            m_ColorSingal[8] = Color.Yellow;
            m_ColorSingal[9] = Color.PaleGreen;
            m_ColorSingal[10] = Color.Brown;
            m_ColorSingal[11] = Color.Red;
            // The gradient has five opaque stops running from blue through cyan, green and yellow
            // to red.
            m_GradientColorSingal = new Color[5];
            m_GradientColorSingal[0] = Color.FromArgb(255, 0, 0, 255);
            m_GradientColorSingal[1] = Color.FromArgb(255, 0, 255, 255);
            m_GradientColorSingal[2] = Color.FromArgb(255, 0, 255, 0);
            m_GradientColorSingal[3] = Color.FromArgb(255, 255, 255, 0);
            m_GradientColorSingal[4] = Color.FromArgb(255, 255, 0, 0);
        }


        /// <summary>
        /// 颜色设置改变时激发该事件
        /// </summary>
        public event EventHandleColorScheme ColorSchemeChange;


        /// <summary>
        /// 定义颜色改变委托类型
        /// </summary>
        public delegate void EventHandleColorScheme();
    }
}
