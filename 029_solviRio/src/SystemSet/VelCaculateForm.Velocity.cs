/*
 * Nests a small value type inside the form that pairs a double key with a double value, both set
 * together by its constructor.
 */
using System.Windows.Forms;
using FCollector.Functions;
using System.Windows.Forms.DataVisualization.Charting;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using solviRio.Properties;

namespace solviRio.SystemSet
{
    public partial class VelCaculateForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Being a struct, assigning a Velocity copies both fields, so editing the copy leaves the
        /// original unchanged.
        /// </summary>
        public struct Velocity
        {
            public double key;
            public double value;

            public Velocity(double k, double v)
            {
                key = k;
                value = v;
            }
        }
    }
}
