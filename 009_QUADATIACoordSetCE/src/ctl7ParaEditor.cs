/*
 * Edits a seven-value parameter set held in SPs: Show2UI writes each value into its text box, and
 * SaveFromUI parses the boxes back into the same object. SPs must be assigned before either call,
 * since both read through it.
 */
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class ctl7ParaEditor : UserControl
    {
        QUADATIASevenPar sPs;
        public QUADATIA.CoordLib.QUADATIASevenPar SPs
        {
            get { return sPs; }
            set { sPs = value; }
        }

        public ctl7ParaEditor()
        {
            InitializeComponent();
        }

        public void SaveFromUI()
        {
            try
            {
                // All boxes are parsed before any field is written, so if one box fails to parse,
                // every field keeps its old value, with no error raised.
                double dx = MyDoubleParse(tbdx.Text);
                double dy = MyDoubleParse(tbdy.Text);
                double dz = MyDoubleParse(tbdz.Text);
                double rx = MyDoubleParse(tbrx.Text);
                double ry = MyDoubleParse(tbry.Text);
                double rz = MyDoubleParse(tbrz.Text);
                double k = MyDoubleParse(tbk.Text);
                sPs.DX = dx;
                sPs.DY = dy;
                sPs.DZ = dz;
                sPs.sWX = rx;
                sPs.sWY = ry;
                sPs.sWZ = rz;
                sPs.K = k;
            }
            catch { }
        }

        /// <summary>
        /// ToString and double.Parse both use the current culture, so a value shown here parses
        /// back unchanged under the same culture.
        /// </summary>
        public void Show2UI()
        {
            tbdx.Text = SPs.DX.ToString();
            tbdy.Text = SPs.DY.ToString();
            tbdz.Text = SPs.DZ.ToString();
            tbrx.Text = SPs.sWX.ToString();
            tbry.Text = SPs.sWY.ToString();
            tbrz.Text = SPs.sWZ.ToString();
            tbk.Text = SPs.K.ToString();
        }

        /// <summary>
        /// Only an exactly empty string becomes 0; text such as " " or "abc" makes double.Parse
        /// throw, which SaveFromUI's catch absorbs.
        /// </summary>
        double MyDoubleParse(string txt)
        {
            if (txt == "")
                return 0;
            else
                return double.Parse(txt);
        }
    }

}
