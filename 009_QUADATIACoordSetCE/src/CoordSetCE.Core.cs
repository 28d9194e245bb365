using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// The state of the datum editor: the datum being edited, the folders it works in, the save
    /// flags, and the handlers that keep datumPar in step with the simple controls.
    /// </summary>
    public partial class CoordSetCE : UserControl
    {
        private QUADATIADatumPar datumPar = new QUADATIADatumPar();
        private QUADATIATempPar tempPar = new QUADATIATempPar();
        private int nOldSelect = -1;
        private int nOldSelect_Projection = -1;
        private int nOldSelect_XYGrid = -1;
        private int nOldSelect_HFix = -1;
        private string m_szDatumName = "";
        private Form currentForm;
        private ErrorProvider errorProvider1;
        private TruckPoint truckPoint = new TruckPoint();
        private string datumName = "";
        private bool isReadOnlyDatumName;

        // Texts of the true/false picker that open it on its first item ("True").
        private const string szFirstOptionA = "True";
        private const string szFirstOptionB = "true";
        private const string szFirstOptionC = "TRUE";
        private const string szFirstOptionD = "是";
        // What an emptied projection value is stored as.
        private const string szEmptyInputText = "0";

        /// <summary>Raised by the save button; the host saves the datum.</summary>
        private EventHandler n;

        /// <summary>Raised after a datum is picked from the datum menu and shown.</summary>
        private EventHandler p;

        public event EventHandler SaveParamas
        {
            add { n += value; }
            remove { n -= value; }
        }

        public CoordSetCE()
        {
            InitializeComponent();
            errorProvider1 = new ErrorProvider(this);
        }

        /// <summary>Folder of the datum files (.Geo) and of the predefined datums (datum\*.dat).</summary>
        [DefaultValue("")]
        public string GeoPath { get; set; } = "";

        /// <summary>Folder of the grid and height-model files.</summary>
        [DefaultValue("")]
        public string SysPath { get; set; } = "";

        /// <summary>The project folder that receives a copy of each saved datum; empty for none.</summary>
        [DefaultValue("")]
        public string ProjPath { get; set; } = "";

        [DefaultValue("")]
        public string DatumName
        {
            get { return datumName; }
            set
            {
                datumName = value ?? "";
                tbDatumNames.Text = datumName;
            }
        }

        /// <summary>A read-only name cannot be typed over, and saving over its file asks nothing.</summary>
        [DefaultValue(false)]
        public bool IsReadOnlyDatumName
        {
            get { return isReadOnlyDatumName; }
            set
            {
                isReadOnlyDatumName = value;
                tbDatumNames.ReadOnly = value;
            }
        }

        /// <summary>False while the shown datum has edits that are not saved.</summary>
        [Browsable(false)]
        public bool IsSaved { get; set; }

        [Browsable(false)]
        public bool Issavefailed { get; set; }

        [Browsable(false)]
        public bool Issavecanceled { get; set; }

        /// <summary>The antenna offsets shown on the offsets page.</summary>
        [Browsable(false)]
        public TruckPoint TruckPoint
        {
            get { return truckPoint; }
            set { truckPoint = value ?? new TruckPoint(); }
        }

        /// <summary>Height of the measured water-gauge zero, saved after the datum.</summary>
        [Browsable(false)]
        public double ChartDatumHeight { get; set; }

        /// <summary>
        /// Fills every list from GeoPath and SysPath and the current datum. Both folders must
        /// exist.
        /// </summary>
        public void InitControl()
        {
            cBSEllipse.Items.Clear();
            cBDEllipse.Items.Clear();
            foreach (QUADATIAEllipser ellipser in tempPar.pEllipser)
            {
                cBSEllipse.Items.Add(ellipser.Name);
                cBDEllipse.Items.Add(ellipser.Name);
            }
            cBSEllipse.SelectedIndex = CoordProjConvert.GetSourceEllipseIndex(datumPar);
            cBDEllipse.SelectedIndex = CoordProjConvert.GetLocalEllipseIndex(datumPar);
            InitProjection();
            InitConvert();
            InitPane();
            InitHFix();
            InitHFixCalus();
            InitDatumFile(GeoPath);
            tbDatumNames.Text = DatumName;
        }

        /// <summary>
        /// Commits every value still being edited (list editors, parameter editors, check boxes,
        /// offsets, the typed name) into the datum.
        /// </summary>
        public void EnterValue()
        {
            listProjection_EnterValue();
            ListXYGrid_EnterValue();
            ListHFix_EnterValue();
            // An editor that is not on screen is not being typed in: it takes the parts of the
            // datum now held (a datum read since it was last shown brings its own) before the
            // commit below copies them back.
            if (!ctl7ParaEditor1.Visible)
            {
                ctl7ParaEditor1.SPs = datumPar.SPs;
                ctl7ParaEditor1.Show2UI();
            }
            if (!ctlParaPolyRegressionEditor1.Visible)
            {
                ctlParaPolyRegressionEditor1.PolyRegression = datumPar.PolyRegression;
                ctlParaPolyRegressionEditor1.Show2UI();
            }
            listConvert_EnterValue();
            ctlParaPolyFitEditor1.SaveFromUI();
            datumPar.IsEnable2ndXYGrid = cbIsenable2ndXYGrid.Checked ? 1 : 0;
            datumPar.IsEnableBGrid = cbIsenableBGrid.Checked ? 1 : 0;
            datumPar.IsEnableLGrid = cbIsenableLGrid.Checked ? 1 : 0;
            TruckPoint.dx = MyDoubleParse(textBoxOffsetX.Text);
            TruckPoint.dy = MyDoubleParse(textBoxOffsetY.Text);
            TruckPoint.dh = MyDoubleParse(textBoxOffsetH.Text);
            if (tbDatumNames.Text != "")
            {
                datumName = tbDatumNames.Text;
            }
        }

        /// <summary>
        /// True when the datum can be used: both ellipsoids have a positive axis and a flattening
        /// below 1, the scale is positive and the central meridian reads as an angle.
        /// </summary>
        public bool CheckParam()
        {
            if (datumPar.SEAxis <= 0 || datumPar.LEAxis <= 0)
                return false;
            if (datumPar.SEOblate < 0 || datumPar.SEOblate >= 1 || datumPar.LEOblate < 0 || datumPar.LEOblate >= 1)
                return false;
            if (datumPar.PPs.Ko <= 0)
                return false;
            try
            {
                double lo = datumPar.PPs.Lo;
                return !double.IsNaN(lo);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>Lists the predefined datums (path\datum\*.dat) in the datum picker.</summary>
        private void InitDatumFile(string path)
        {
            comboBox1.BeginUpdate();
            comboBox1.Items.Clear();
            string folder = Path.Combine(path ?? "", "datum");
            if (Directory.Exists(folder))
            {
                foreach (FileInfo file in new DirectoryInfo(folder).GetFiles("*.dat"))
                {
                    comboBox1.Items.Add(Path.GetFileNameWithoutExtension(file.Name));
                }
            }
            comboBox1.EndUpdate();
        }

        /// <summary>Reads (r_w false) the datum from reader into par, or writes par to writer.</summary>
        private void TempParWriterReader(QUADATIADatumPar par, StreamWriter writer, StreamReader reader, bool r_w)
        {
            if (r_w)
            {
                par.Save2File(writer, reader, true);
            }
            else if (!DatumReader.Read(reader, par))
            {
                throw new InvalidDataException("No datum in the file.");
            }
        }

        /// <summary>Shows a typed zone name as the heading of the given column of the plane list.</summary>
        private void UpdateZoneName(int column, string name, bool refresh)
        {
            if (column >= 0 && column < listXYGrid.Columns.Count)
            {
                listXYGrid.Columns[column].Text = name;
            }
            if (refresh)
            {
                listXYGrid.Refresh();
            }
        }

        // Row labels of the plane list, as cBPane_SelectedIndexChanged writes them.
        private string FPsLabelDX() { return "△E(m)"; }
        private string FPsLabelDY() { return "△N(m)"; }
        private string FPsLabelK() { return "K"; }
        private string FPsLabelName() { return "∠αAB(d.ms)"; }
        private string ParLabelDX() { return "DX(m)"; }
        private string ParLabelDY() { return "DY(m)"; }
        private string ParLabelK() { return "K'"; }
        private string ParLabelName() { return "∠αBA(d.ms)"; }
        private string ParLabelX0() { return "X0(m)"; }
        private string ParLabelY0() { return "Y0(m)"; }

        // Entries of the height model and height clause lists, after "无".
        private string HeightFixItemText1() { return Resource.IDS_HFix_Pars; }
        private string HeightFixItemText2() { return Resource.IDS_HFIX_TGO; }
        private string HeightFixItemText3() { return Resource.IDS_HFix_Grid; }
        private string HeightFixItemText4() { return Resource.IDS_HFIX_FREE; }
        private string HeightCalcItemText1() { return Resource.IDS_HFIX_CONSTANT; }
        private string HeightCalcItemText2() { return Resource.IDS_HFIX_PANE; }
        private string HeightCalcItemText3() { return Resource.IDS_HFIX_CURVE; }

        /// <summary>Saves the shown datum as a predefined one (GeoPath\datum\name.dat) and relists them.</summary>
        private void btAddPredefined_Click(object sender, EventArgs e)
        {
            EnterValue();
            if (!IsDatumNameLegal(tbDatumNames.Text))
            {
                MessageBox.Show("输入的坐标系统名称为非法字符串,坐标系统名称不允许为\"\",\"|\"和目录名", "提示");
                return;
            }
            try
            {
                Directory.CreateDirectory(Path.Combine(GeoPath, "datum"));
                using (StreamWriter writer = new StreamWriter(GeoPath + @"\datum\" + tbDatumNames.Text + ".dat"))
                {
                    TempParWriterReader(datumPar, writer, null, r_w: true);
                }
                InitDatumFile(GeoPath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("保存坐标系统文件出错:" + ex.Message);
            }
        }

        /// <summary>Loads the predefined datum picked in the datum list.</summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox1.SelectedIndex >= 0)
            {
                LoadDatumFile(comboBox1.SelectedItem.ToString());
            }
        }

        private void cbBGridFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbBGridFile.SelectedIndex == -1)
                return;
            datumPar.BGridFile = cbBGridFile.Text;
            IsSaved = false;
        }

        private void cbLGridFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbLGridFile.SelectedIndex == -1)
                return;
            datumPar.LGridFile = cbLGridFile.Text;
            IsSaved = false;
        }

        private void cbIsEncrypted_CheckStateChanged(object sender, EventArgs e)
        {
            datumPar.IsEncrypted = cbIsEncrypted.Checked ? 1 : 0;
            IsSaved = false;
        }

        private void cbIsHdpowerProcessingmode_CheckedChanged(object sender, EventArgs e)
        {
            datumPar.processingmode = cbIsHdpowerProcessingmode.Checked ? 1 : 0;
            IsSaved = false;
        }

        private void rbIsUse1fFormula_CheckedChanged(object sender, EventArgs e)
        {
            datumPar.e2formula = rbIsUse1fFormula.Checked ? 0 : 1;
            IsSaved = false;
        }

        private void rbIsUseabFormula_CheckedChanged(object sender, EventArgs e)
        {
            datumPar.e2formula = rbIsUseabFormula.Checked ? 1 : 0;
            IsSaved = false;
        }

        private void rbIsUseSimpleFormula_CheckedChanged(object sender, EventArgs e)
        {
            datumPar.helmertformula = rbIsUseSimpleFormula.Checked ? 0 : 1;
            IsSaved = false;
        }

        private void rbIsUseFullFormula_CheckedChanged(object sender, EventArgs e)
        {
            datumPar.helmertformula = rbIsUseFullFormula.Checked ? 1 : 0;
            IsSaved = false;
        }

        private void textBoxOffsetX_TextChanged(object sender, EventArgs e)
        {
            TruckPoint.dx = MyDoubleParse(textBoxOffsetX.Text);
            IsSaved = false;
        }

        private void textBoxOffsetY_TextChanged(object sender, EventArgs e)
        {
            TruckPoint.dy = MyDoubleParse(textBoxOffsetY.Text);
            IsSaved = false;
        }

        private void textBoxOffsetH_TextChanged(object sender, EventArgs e)
        {
            TruckPoint.dh = MyDoubleParse(textBoxOffsetH.Text);
            IsSaved = false;
        }

        private void tabPane2_Click(object sender, EventArgs e)
        {
        }

        /// <summary>Leaving a page commits what was being typed on it.</summary>
        private void tabCtrlPar_Selecting(object sender, TabControlCancelEventArgs e)
        {
            EnterValue();
        }
    }
}
