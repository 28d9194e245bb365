/*
 * Provides a dockable window base that can be rebuilt from an XML WINDOW node and saved back to
 * one. Both CreateInstance overloads read the class name, location and size from the node, create
 * the window by reflection, and scale its position and size from a reference resolution to the
 * given width and height. GetXMLInfo writes the type name and the current pixel location and size
 * into a new node. Show(bool) puts back the loaded location after showing.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

using System.Xml;

using WeifenLuo.WinFormsUI.Docking;


namespace FCollector.Controls
{
    public class BaseWindow : DockContent
    {
        #region CONSTRUCTORs/DESTRUCTORs

      

        // 构造函数
        public BaseWindow()
        {
            InitializeComponent();
        }

        //添加添加释放资源方法
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();

            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// 由字符串初始化实例
        /// </summary>
        public static BaseWindow CreateInstance(XmlNode node, XmlNodeList mainNodeList, int width, int height)
        {
            XmlAttributeCollection attrs = node.Attributes;

            //获取类名
            string value = attrs["Value"].Value;

            //获取位置
            string[] posStr = attrs["Location"].Value.Split(new char[] { ',' });
            double x = Convert.ToDouble(posStr[0]);
            double y = Convert.ToDouble(posStr[1]);

            //获取大小
            //获取分辨率比例，示例 "1024,768" -> (1024,768)
            string[] rateStr = attrs["Size"].Value.Split(new char[] { ',' });
            double w = Convert.ToDouble(rateStr[0]);
            double h = Convert.ToDouble(rateStr[1]);
            // The reference resolution comes from the Size attribute of the first node in
            // mainNodeList, so that list must not be empty.
            string[] rateResulution = mainNodeList[0].Attributes["Size"].Value.Split(new char[] { ',' });
            double W = Convert.ToDouble(rateResulution[0]);
            double H = Convert.ToDouble(rateResulution[1]);

            // The assembly name is the text before the first dot of Value, so
            // "FCollector.Controls.X" loads assembly "FCollector". If the type is not found,
            // CreateInstance returns null and the next line throws; a non-BaseWindow type fails
            // the cast.
            BaseWindow ctrl = (BaseWindow)Assembly.Load(value.Split(new char[] { '.' })[0]).CreateInstance(value);

            //计算窗体位置
            ctrl.Location = new Point((int)(x / W * width), (int)(y / H * height));
            ctrl.Size = new System.Drawing.Size((int)(w / W * width), (int)(h / H * height));

            return ctrl;
        }

        /// <summary>
        /// 带参数的窗口初始化
        /// </summary>
        public static BaseWindow CreateInstance(XmlNode node, XmlNodeList mainNodeList, int width, int height, params object[] parameters)
        {
            XmlAttributeCollection attrs = node.Attributes;

            //获取类名
            string value = attrs["Value"].Value;

            //获取位置
            string[] posStr = attrs["Location"].Value.Split(new char[] { ',' });
            double x = Convert.ToDouble(posStr[0]);
            double y = Convert.ToDouble(posStr[1]);

            //获取大小
            //获取分辨率比例，示例 "1024,768" -> (1024,768)
            string[] rateStr = attrs["Size"].Value.Split(new char[] { ',' });
            double w = Convert.ToDouble(rateStr[0]);
            double h = Convert.ToDouble(rateStr[1]);
            string[] rateResulution = mainNodeList[0].Attributes["Size"].Value.Split(new char[] { ',' });
            double W = Convert.ToDouble(rateResulution[0]);
            double H = Convert.ToDouble(rateResulution[1]);

            // Same as the parameterless overload, except the type name is matched ignoring case
            // and a constructor is chosen to fit the supplied parameters.
            BaseWindow ctrl = (BaseWindow)Assembly.Load(value.Split(new char[] { '.' })[0]).CreateInstance(value, true, BindingFlags.Default, null, parameters, null, null);

            //计算窗体位置
            ctrl.Location = new Point((int)(x / W * width), (int)(y / H * height));
            ctrl.Size = new System.Drawing.Size((int)(w / W * width), (int)(h / H * height));

            return ctrl;
        }

        /// <summary>
        /// 显示窗口
        /// </summary>
        public void Show(bool isFromXML)
        {
            //记住窗体显示前窗体位置
            Point point = this.Location;

            //窗体显示
            this.Show();

            // Showing can move the form, so the location set from XML is reapplied afterwards.
            if (isFromXML)
            {
                this.Location = point;
            }
        }

        #region XML
        /// <summary>
        /// 获取窗体的XML属性
        /// </summary>
        public XmlNode GetXMLInfo(XmlDocument xmlDoc)
        {
            try
            {
                XmlElement node = xmlDoc.CreateElement("WINDOW");

                //获取窗体类型名
                XmlAttribute nameAttr = xmlDoc.CreateAttribute("Value");
                // The full type name is stored so that CreateInstance can later split off the
                // assembly name from it.
                nameAttr.Value = this.GetType().ToString();
                node.Attributes.Append(nameAttr);

                //记录窗体位置
                XmlAttribute posAttr = xmlDoc.CreateAttribute("Location");
                // The location and size are written as raw pixels, with no scaling back to a
                // reference resolution.
                posAttr.Value = this.Location.X.ToString() + "," + this.Location.Y.ToString();
                node.Attributes.Append(posAttr);

                //记录窗体大小
                XmlAttribute sizeAttr = xmlDoc.CreateAttribute("Size");
                sizeAttr.Value = this.Size.Width.ToString() + "," + this.Size.Height.ToString();
                node.Attributes.Append(sizeAttr);

                return node;
            }
            catch (Exception ex)
            {
                // On failure the error goes to the console and null is returned, so callers must
                // check for null.
                Console.WriteLine(ex.Message);
                return null;
            }
        }
        #endregion

        #region Auto generate by windows form designer

        /// <summary>
        /// The container is created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "BaseWindow";
        }

        #endregion


    }
}
