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
                // Fields are written in order, so if one box fails to parse, the fields before it
                // keep their new values and the rest keep their old ones, with no error raised.
                sPs.DX = MyDoubleParse(tbdx.Text);
                sPs.DY = MyDoubleParse(tbdy.Text);
                sPs.DZ = MyDoubleParse(tbdz.Text);
                sPs.sWX = MyDoubleParse(tbrx.Text);
                sPs.sWY = MyDoubleParse(tbry.Text);
                sPs.sWZ = MyDoubleParse(tbrz.Text);
                sPs.K = MyDoubleParse(tbk.Text);
            }
            catch { }
        }

        public void Show2UI()
        {
            // Values use the current culture's format, which matches how MyDoubleParse reads them
            // back.
            tbdx.Text = SPs.DX.ToString();
            tbdy.Text = SPs.DY.ToString();
            tbdz.Text = SPs.DZ.ToString();
            tbrx.Text = SPs.sWX.ToString();
            tbry.Text = SPs.sWY.ToString();
            tbrz.Text = SPs.sWZ.ToString();
            tbk.Text = SPs.K.ToString();
        }

        double MyDoubleParse(string txt)
        {
            // Only an exactly empty string reads as zero; whitespace-only text still goes to
            // double.Parse and throws.
            if (txt == "")
                return 0;
            else
                return double.Parse(txt);
        }
    }

}
