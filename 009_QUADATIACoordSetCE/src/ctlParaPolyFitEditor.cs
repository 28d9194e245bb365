using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class ctlParaPolyFitEditor : UserControl
    {
        private ParaPolyFit polyFit;

        public ctlParaPolyFitEditor()
        {
            InitializeComponent();
        }

        public ParaPolyFit PolyFit
        {
            get { return polyFit; }
            set { polyFit = value; }
        }

        public void SaveFromUI()
        {
            try
            {
                // Fields are written one by one, so a parse failure part-way leaves the earlier
                // fields updated and the later ones unchanged. The empty catch also hides a null
                // PolyFit.
                this.polyFit.N.OriRso = this.MyDoubleParse(this.tbnorisource.Text);
                this.polyFit.N.OriCsni = this.MyDoubleParse(this.tbnoritarget.Text);
                this.polyFit.N.R = this.MyDoubleParse(this.tbnr.Text);
                this.polyFit.N.A1 = this.MyDoubleParse(this.tbna1.Text);
                this.polyFit.N.A2 = this.MyDoubleParse(this.tbna2.Text);
                this.polyFit.N.A3 = this.MyDoubleParse(this.tbna3.Text);
                this.polyFit.N.A4 = this.MyDoubleParse(this.tbna4.Text);
                this.polyFit.N.A5 = this.MyDoubleParse(this.tbna5.Text);
                this.polyFit.E.OriRso = this.MyDoubleParse(this.tbeorisource.Text);
                this.polyFit.E.OriCsni = this.MyDoubleParse(this.tbeoritarget.Text);
                this.polyFit.E.R = this.MyDoubleParse(this.tber.Text);
                this.polyFit.E.A1 = this.MyDoubleParse(this.tbea1.Text);
                this.polyFit.E.A2 = this.MyDoubleParse(this.tbea2.Text);
                this.polyFit.E.A3 = this.MyDoubleParse(this.tbea3.Text);
                this.polyFit.E.A4 = this.MyDoubleParse(this.tbea4.Text);
                this.polyFit.E.A5 = this.MyDoubleParse(this.tbea5.Text);
            }
            catch 
            {
            }
            
        }

        /// <summary>
        /// PolyFit must be set first, or this throws. Default ToString keeps enough digits that a
        /// save right after this gives back the same doubles.
        /// </summary>
        public void Show2UI()
        {
            this.tbnorisource.Text = this.PolyFit.N.OriRso.ToString();
            this.tbnoritarget.Text = this.PolyFit.N.OriCsni.ToString();
            this.tbnr.Text = this.PolyFit.N.R.ToString();
            this.tbna1.Text = this.PolyFit.N.A1.ToString();
            this.tbna2.Text = this.PolyFit.N.A2.ToString();
            this.tbna3.Text = this.PolyFit.N.A3.ToString();
            this.tbna4.Text = this.PolyFit.N.A4.ToString();
            this.tbna5.Text = this.PolyFit.N.A5.ToString();

            this.tbeorisource.Text = this.PolyFit.E.OriRso.ToString();
            this.tbeoritarget.Text = this.PolyFit.E.OriCsni.ToString();
            this.tber.Text = this.PolyFit.E.R.ToString();
            this.tbea1.Text = this.PolyFit.E.A1.ToString();
            this.tbea2.Text = this.PolyFit.E.A2.ToString();
            this.tbea3.Text = this.PolyFit.E.A3.ToString();
            this.tbea4.Text = this.PolyFit.E.A4.ToString();
            this.tbea5.Text = this.PolyFit.E.A5.ToString();
        }

        private double MyDoubleParse(string txt)
        {
            // An empty box reads as 0. Whitespace-only text is not empty, so double.Parse throws
            // on it and the save stops at that field.
            if (txt == "")
                return 0;
            // This uses the current culture, the same as ToString in Show2UI, so a value shown as
            // "1,5" under a comma-decimal culture reads back as 1.5.
            return double.Parse(txt);
        }

        
    }
}
