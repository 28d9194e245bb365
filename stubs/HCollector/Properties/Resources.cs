// Stand-in for the outside HCollector.Properties.Resources image that 039's tool strip draws
// behind its buttons (按钮背景图): a blank placeholder image.
using System.Drawing;

namespace HCollector.Properties
{
    public partial class Resources
    {
        private static Bitmap buttonBackground;

        /// <summary>Button background: a blank (transparent) placeholder.</summary>
        public static Bitmap 按钮背景图
        {
            get
            {
                if (buttonBackground == null)
                    buttonBackground = new Bitmap(1, 1);
                return buttonBackground;
            }
        }
    }
}
