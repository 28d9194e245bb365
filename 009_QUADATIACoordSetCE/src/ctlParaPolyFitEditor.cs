/*
 * Lets a user edit a ParaPolyFit's two coefficient groups, N and E, through sixteen text boxes,
 * eight per group: source and target origin values, R, and A1 to A5. Show2UI copies the values
 * from the object into the boxes, and SaveFromUI parses the boxes and writes the values back into
 * the same stored object. PolyFit must be assigned before either method is called.
 */
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class ctlParaPolyFitEditor : UserControl
    {
        /// <summary>
        /// Set only through PolyFit. SaveFromUI writes into this field directly, while Show2UI
        /// reads it through the property.
        /// </summary>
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
                // All boxes are parsed before any field is written, so if one box fails to parse,
                // every field keeps its old value. The empty catch also hides a null PolyFit.
                double nOriRso = this.MyDoubleParse(this.tbnorisource.Text);
                double nOriCsni = this.MyDoubleParse(this.tbnoritarget.Text);
                double nr = this.MyDoubleParse(this.tbnr.Text);
                double na1 = this.MyDoubleParse(this.tbna1.Text);
                double na2 = this.MyDoubleParse(this.tbna2.Text);
                double na3 = this.MyDoubleParse(this.tbna3.Text);
                double na4 = this.MyDoubleParse(this.tbna4.Text);
                double na5 = this.MyDoubleParse(this.tbna5.Text);
                double eOriRso = this.MyDoubleParse(this.tbeorisource.Text);
                double eOriCsni = this.MyDoubleParse(this.tbeoritarget.Text);
                double er = this.MyDoubleParse(this.tber.Text);
                double ea1 = this.MyDoubleParse(this.tbea1.Text);
                double ea2 = this.MyDoubleParse(this.tbea2.Text);
                double ea3 = this.MyDoubleParse(this.tbea3.Text);
                double ea4 = this.MyDoubleParse(this.tbea4.Text);
                double ea5 = this.MyDoubleParse(this.tbea5.Text);
                // The n boxes fill N and the e boxes fill E. A source box maps to OriRso, a target
                // box to OriCsni, tbnr and tber to R, and tbnaK and tbeaK to AK, so tbea3 goes to
                // E.A3.
                this.polyFit.N.OriRso = nOriRso;
                this.polyFit.N.OriCsni = nOriCsni;
                this.polyFit.N.R = nr;
                this.polyFit.N.A1 = na1;
                this.polyFit.N.A2 = na2;
                this.polyFit.N.A3 = na3;
                this.polyFit.N.A4 = na4;
                this.polyFit.N.A5 = na5;
                this.polyFit.E.OriRso = eOriRso;
                this.polyFit.E.OriCsni = eOriCsni;
                this.polyFit.E.R = er;
                this.polyFit.E.A1 = ea1;
                this.polyFit.E.A2 = ea2;
                this.polyFit.E.A3 = ea3;
                this.polyFit.E.A4 = ea4;
                this.polyFit.E.A5 = ea5;
            }
            catch 
            {
            }
            
        }

        /// <summary>
        /// Uses the current culture in double.ToString, which matches the double.Parse in
        /// MyDoubleParse, so the displayed values parse back to the same numbers. There is no catch
        /// here, so an unset PolyFit throws from this method, unlike SaveFromUI.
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
            // Only an exactly empty box counts as 0. For example, "" gives 0 and "1.5" gives 1.5,
            // but " " makes double.Parse throw. SaveFromUI's catch swallows that error and leaves
            // every field unchanged.
            if (txt == "")
                return 0;
            return double.Parse(txt);
        }

        
    }
}
