/*
 * Adds a nested delegate type to the partial form class for methods that take a byte array.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using FSurveyLib;
using FCollector.DataStruct;
using FCollector.Functions;

namespace IFlow
{
    /// <summary>
    /// 定点垂直流速仪
    /// </summary>
    public partial class FixedPointOfVerticalForm : Form
    {
        #region 委托事件

        /// <summary>
        /// A matching method takes one byte array, which may be null, and returns nothing.
        /// </summary>
        public delegate void SendSerialPortDatas(Byte[] data);

        #endregion
    }
}
