/*
 * Edits a ParaPolyRegression model as twelve numbers, four each for its N, E and U parts, through
 * the text boxes built by the designer half of the class. The caller assigns PolyRegression, calls
 * Show2UI to copy the model into the boxes, and later calls SaveFromUI to parse the boxes back
 * into the same model object.
 */
using System;
using QUADATIA.CoordLib;
using System.Windows.Forms;

namespace QUADATIA.CoordSetCE
{
    public partial class ctlParaPolyRegressionEditor : UserControl
    {
        /// <summary>
        /// Shared by Show2UI and SaveFromUI and null until the property is set; Show2UI throws
        /// NullReferenceException if it is still null.
        /// </summary>
        ParaPolyRegression polyRegression;

        public ParaPolyRegression PolyRegression
        {
            get { return polyRegression; }
            set { polyRegression = value; }
        }

       
        /// <summary>
        /// Only builds the controls; the boxes keep their designer text until Show2UI runs.
        /// </summary>
        public ctlParaPolyRegressionEditor()
        {
            InitializeComponent();
        }

        public void SaveFromUI()
        {
            // All boxes are parsed before any field is written, so if one box fails to parse,
            // every field keeps its old model value. A null model is also swallowed here, so
            // nothing is written.
            try
            {
                double n00 = MyDoubleParse(tbna00.Text);
                double n01 = MyDoubleParse(tbna01.Text);
                double n10 = MyDoubleParse(tbna10.Text);
                double n11 = MyDoubleParse(tbna11.Text);

                double e00 = MyDoubleParse(tbEa00.Text);
                double e01 = MyDoubleParse(tbEa01.Text);
                double e10 = MyDoubleParse(tbEa10.Text);
                double e11 = MyDoubleParse(tbEa11.Text);

                double u00 = MyDoubleParse(tbua00.Text);
                double u01 = MyDoubleParse(tbua01.Text);
                double u10 = MyDoubleParse(tbua10.Text);
                double u11 = MyDoubleParse(tbua11.Text);

                polyRegression.N.A00 = n00;
                polyRegression.N.A01 = n01;
                polyRegression.N.A10 = n10;
                polyRegression.N.A11 = n11;

                polyRegression.E.A00 = e00;
                polyRegression.E.A01 = e01;
                polyRegression.E.A10 = e10;
                polyRegression.E.A11 = e11;

                polyRegression.U.A00 = u00;
                polyRegression.U.A01 = u01;
                polyRegression.U.A10 = u10;
                polyRegression.U.A11 = u11;
            }
            catch(Exception)
            {
            }
        }

        public void Show2UI()
        {
            // ToString formats with the current culture, as double.Parse in MyDoubleParse reads
            // it, so a shown value parses back on save under the same culture.
            tbna00.Text = PolyRegression.N.A00.ToString();
            tbna01.Text = PolyRegression.N.A01.ToString();
            tbna10.Text = PolyRegression.N.A10.ToString();
            tbna11.Text = PolyRegression.N.A11.ToString();

            tbEa00.Text = PolyRegression.E.A00.ToString();
            tbEa01.Text = PolyRegression.E.A01.ToString();
            tbEa10.Text = PolyRegression.E.A10.ToString();
            tbEa11.Text = PolyRegression.E.A11.ToString();

            tbua00.Text = PolyRegression.U.A00.ToString();
            tbua01.Text = PolyRegression.U.A01.ToString();
            tbua10.Text = PolyRegression.U.A10.ToString();
            tbua11.Text = PolyRegression.U.A11.ToString();
        }

        private double MyDoubleParse(string txt)
        {
            // An empty box counts as 0, so "" saves 0; text such as "abc" makes double.Parse throw
            // FormatException, which SaveFromUI catches.
            if (txt == "") return 0;
            else return double.Parse(txt);
        }

        /// <summary>
        /// InitializeComponent subscribes label2, label5 and label9 ParentChanged to this method,
        /// so it must exist even though its body is empty.
        /// </summary>
        private void label2_ParentChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to the control's own Click in InitializeComponent.
        /// </summary>
        private void ctlParaPolyRegressionEditor_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to label7.Click in InitializeComponent.
        /// </summary>
        private void label7_Click(object sender, EventArgs e)
        {

        }
    }
}
