/*
 * Exports survey runlines and stored marks into one DXF drawing at a path the user picks. The
 * constructor keeps the runline names and applies the theme colours. The option checkboxes choose
 * which groups of entities are written, and the CheckedChanged handlers keep the select-all and
 * select-none boxes in step with them. On export, each named .srd file is read and its single and
 * track records become one polyline per file, with a point and a number label for each marked
 * record. These are merged with the mark manager's texts, points, polylines and arcs, passed to
 * DXFWritter, and then the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using HCollector.Controls;
using System.Windows.Forms;
using DXFReader;

using HCollector.DataSturct;
using HCollector.FunctionClass;
using System.IO;
using SingleSurveyLib;
using SurveyLib;


namespace SingleSurvey.Controls
{
    public partial class SurveyDXFExport : Form
    {
        /// <summary>
        /// Path to userdxf.cfg under the users folder of HiMaxSys.UserFormatDirectoy, built in the
        /// constructor.
        /// </summary>
        String userRecordFile;
        /// <summary>
        /// Runline names without folder or extension; btExport_Click turns each one into a path
        /// under the project's Files folder.
        /// </summary>
        string[] files;

        /// <summary>
        /// fileNames is stored as given. An empty array leaves only the mark-manager entities to
        /// export.
        /// </summary>
        public SurveyDXFExport(string[] fileNames)
        {
            // Must run first, because the theme loop below walks groupBox1.Controls, and
            // InitializeComponent fills that collection.
            InitializeComponent();
            userRecordFile = HiMaxSys.UserFormatDirectoy + @"\users\userdxf.cfg";
            files = fileNames;

            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            // Reaches all eight checkboxes in the group box. btExport sits on the form itself, so
            // it is themed separately below.
            foreach(Control cb in groupBox1.Controls)
            {
                cb.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                cb.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            }
            this.btExport.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            this.btExport.BackColor = HiMaxSys.themestyle.Button_backcolor;
        }

        /// <summary>
        /// Builds every entity list, asks for a target file, writes the drawing and closes the
        /// form. If cbSelectNone is checked and no option is ticked, nothing happens and the form stays open.
        /// </summary>
        private void btExport_Click(object sender, EventArgs e)
        {
            // cbSelectAll is not tested here. When neither select box is checked, the export goes
            // ahead even with every option clear.
            if (cbSelectNone.Checked == true && !(cbLineName.Checked || cbMark.Checked || cbSurLine.Checked || cbLineMark.Checked || cbPointMark.Checked || cbFaceMark.Checked))
                return;

            // Final per-type buffers for DXFWritter. Mark-manager entities go in first and
            // run-derived entities are appended after them.
            List<DXFText> textlist = new List<DXFText>();
            List<DXFPolyline> polist = new List<DXFPolyline>();
            List<DXFArc> arclist = new List<DXFArc>();
            List<DXFPoint> plist = new List<DXFPoint>();

            SaveFileDialog sfdExport = new SaveFileDialog();
            sfdExport.Title = "Export DXF";
            sfdExport.Filter = "DXF files (*.dxf)|*.dxf";

            // Run-derived entities are kept apart from the mark-manager ones until they are merged
            // after the file loop.
            List<DXFPolyline> surlinelist = new List<DXFPolyline>();
            List<DXFPoint> markpointlist = new List<DXFPoint>();
            List<DXFText> marktextlist = new List<DXFText>();
            DXFPolyline dxfpoline;
            List<DXFVertex> Vertextlist;

            if (sfdExport.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    // For example, with CurrentProjectPath C:\p\job.prj and the name L01, the file
                    // opened is C:\p\Files\L01.srd.
                    string filename = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "\\Files\\" + files[i] + ".srd";
                    HCollector.FunctionClass.SurveyFile cFile = new HCollector.FunctionClass.SurveyFile();
                    // A file that fails to open is skipped without a message and adds no polyline
                    // or labels.
                    if (cFile.Open(filename, HCollector.FunctionClass.OpenMode.opRead) == true)
                    {
                        // A fresh polyline and vertex list per file, so each runline becomes its
                        // own polyline on the blue LinePoint layer.
                        dxfpoline = new DXFPolyline();
                        dxfpoline.LayerColor = System.Drawing.Color.Blue;
                        dxfpoline.Flag = 0;
                        dxfpoline.LayerName = "LinePoint";
                        dxfpoline.LayerLineWidth = 1f;
                        dxfpoline.SmoothType = 0;
                        Vertextlist = new List<DXFVertex>();

                        Object[] pakets = cFile.ReadRecords();
                        for (int j = 0; j < pakets.Length; j++)
                        {
                            Object pakect = pakets[j];
                            // Exact type comparison, so subclasses and any other record types fall
                            // through both branches and are ignored.
                            Type t1 = pakect.GetType();
                            if (t1 == typeof(SingleRecord))
                            {
                                SingleRecord record = (SingleRecord)pakect;
                                DXFVertex DXFv = new DXFVertex();
                                DXFv.VertexType = 0;
                                // The output pair is passed Y first, then X, the same order used
                                // for the mark coordinates below.
                                HiMaxSys.CurrentCoord.BLtoxy(record.SampleB, record.SampleL, ref DXFv.Y, ref DXFv.X);
                                Vertextlist.Add(DXFv);
                                // Every record adds a vertex. Only records with a nonzero
                                // MarkNumber add a mark point and label, and only while cbMark is
                                // checked.
                                if (record.MarkNumber != 0 && cbMark.Checked == true)
                                {
                                    double Y = 0, X = 0;
                                    // Converts the same sample again, into locals shared by the
                                    // mark point and its label.
                                    HiMaxSys.CurrentCoord.BLtoxy(record.SampleB, record.SampleL, ref Y, ref X);
                                    // A zero in either coordinate only shows a message. The point
                                    // and label are still added.
                                    if (X == 0 || Y == 0)
                                    {
                                        System.Windows.Forms.MessageBox.Show("Coordinate conversion failed.");
                                    }
                                    DXFPoint pp = new DXFPoint();
                                    pp.LayerColor = System.Drawing.Color.Blue;
                                    pp.LayerName = "LinePoint";
                                    pp.Point.Y = Y;
                                    pp.Point.X = X;
                                    markpointlist.Add(pp);

                                    // The label is anchored at the mark, with its number as text
                                    // at height 2.
                                    DXFText tp = new DXFText();
                                    tp.LayerColor = System.Drawing.Color.Blue;
                                    tp.LayerName = "LinePoint";
                                    tp.TextHeight = 2.0;
                                    tp.Position.X = X;
                                    tp.Position.Y = Y;
                                    tp.TextAlignment.X = X;
                                    tp.TextAlignment.Y = Y;
                                    tp.Text = record.MarkNumber.ToString();
                                    marktextlist.Add(tp);
                                }

                            }
                            else if (t1 == typeof(TrackRecord))
                            {
                                // Handled like SingleRecord but without the zero-coordinate
                                // message; the label height is written as the integer 2.
                                TrackRecord trackrecord = (TrackRecord)pakect;
                                DXFVertex DXFv = new DXFVertex();
                                DXFv.VertexType = 0;
                                HiMaxSys.CurrentCoord.BLtoxy(trackrecord.SampleB, trackrecord.SampleL, ref DXFv.Y, ref DXFv.X);
                                Vertextlist.Add(DXFv);
                                if (trackrecord.MarkNumber != 0 && cbMark.Checked == true)
                                {
                                    double Y = 0;
                                    double X = 0;
                                    HiMaxSys.CurrentCoord.BLtoxy(trackrecord.SampleB, trackrecord.SampleL, ref Y, ref X);
                                    DXFPoint pp = new DXFPoint();
                                    pp.LayerColor = System.Drawing.Color.Blue;
                                    pp.LayerName = "LinePoint";
                                    pp.Point.Y = Y;
                                    pp.Point.X = X;
                                    markpointlist.Add(pp);

                                    DXFText tp = new DXFText();
                                    tp.LayerColor = Color.Blue;
                                    tp.LayerName = "LinePoint";
                                    tp.TextHeight = 2;
                                    tp.Position.X = X;
                                    tp.Position.Y = Y;
                                    tp.TextAlignment.X = X;
                                    tp.TextAlignment.Y = Y;
                                    tp.Text = trackrecord.MarkNumber.ToString();
                                    marktextlist.Add(tp);
                                }
                            }
                        }

                        // One polyline is added per opened file while cbSurLine is checked, even
                        // when it has no vertices; the line name below still reads its vertices.
                        dxfpoline.Vertexs = Vertextlist.ToArray();
                        if (cbSurLine.Checked == true)
                            surlinelist.Add(dxfpoline);

                        if (cbLineName.Checked == true)
                        {
                            try
                            {
                                // A file with no vertices shows a message and gets no name labels,
                                // but its empty polyline may already be in surlinelist.
                                if (dxfpoline.Vertexs.Length == 0)
                                {
                                    MessageBox.Show(SingleSurvey.Properties.Resources.StrChoseLineErro);
                                }
                                else
                                {
                                    // The runline name is written twice in red, at the first and
                                    // last vertex. With one vertex, both labels land on the same
                                    // spot.
                                    DXFText dxftext = new DXFText();
                                    dxftext.LayerColor = System.Drawing.Color.Red;
                                    dxftext.LayerName = "LinePoint";
                                    dxftext.TextHeight = 2;
                                    dxftext.Text = cFile.RunlineName;
                                    dxftext.Position.X = dxfpoline.Vertexs[0].X;
                                    dxftext.Position.Y = dxfpoline.Vertexs[0].Y;
                                    marktextlist.Add(dxftext);

                                    DXFText dxftextEnd = new DXFText();
                                    dxftextEnd.LayerColor = System.Drawing.Color.Red;
                                    dxftextEnd.LayerName = "LinePoint";
                                    dxftextEnd.TextHeight = 2;
                                    dxftextEnd.Text = cFile.RunlineName;
                                    int last = dxfpoline.Vertexs.Length - 1;
                                    dxftextEnd.Position.X = dxfpoline.Vertexs[last].X;
                                    dxftextEnd.Position.Y = dxfpoline.Vertexs[last].Y;
                                    marktextlist.Add(dxftextEnd);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            // Loaded after the file loop and independent of it. The arrays are copied into lists
            // so each option can add its own type.
            SurveyLib.MarkManager lMarkManager = new MarkManager();
            lMarkManager.Load();
            var markdata = lMarkManager.GetMarkData();
            List<DXFText> marktexts = new List<DXFText>(markdata.pro_TextList);
            List<DXFPolyline> markpolylines = new List<DXFPolyline>(markdata.pro_PolylineList);
            List<DXFArc> markarcs = new List<DXFArc>(markdata.pro_ArcList);
            List<DXFPoint> markpoints = new List<DXFPoint>(markdata.pro_PointList);

            // Point marks contribute both texts and points, line marks contribute polylines, and
            // face marks contribute arcs.
            if (cbPointMark.Checked == true)
            {
                textlist.AddRange(marktexts);
                plist.AddRange(markpoints);
            }
            if (cbLineMark.Checked == true)
            {
                polist.AddRange(markpolylines);
            }
            if (cbFaceMark.Checked == true)
            {
                arclist.AddRange(markarcs);
            }
            // Run entities are added regardless of the mark options, because cbMark, cbSurLine and
            // cbLineName were already applied while collecting them.
            textlist.AddRange(marktextlist);
            polist.AddRange(surlinelist);
            plist.AddRange(markpointlist);

            // Each list becomes an array property on the writer. A type with nothing selected is
            // written as an empty array.
            DXFWritter dw = new DXFWritter();
            dw.pro_TextList = textlist.ToArray();
            dw.pro_PointList = plist.ToArray();
            dw.pro_PolylineList = polist.ToArray();
            dw.pro_ArcList = arclist.ToArray();


            // The return value of DXFSave2004 picks the success or failure message. The form
            // closes in both cases.
            if (dw.DXFSave2004(sfdExport.FileName) == true)
            {
                DialogResult dr = MessageBox.Show(SingleSurvey.Properties.Resources.StringExportSuccess);
            }
            else
            {
                MessageBox.Show(SingleSurvey.Properties.Resources.StringExportFail);
            }
            this.Close();
        }

        private void SurveyDXFExport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checking each option fires its handler, which acts only on uncheck, so cbSelectAll stays
        /// checked. Clearing cbSelectNone fires a handler that does nothing when unchecked.
        /// </summary>
        private void cbSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSelectAll.Checked == true)
            {
                cbLineName.Checked = true;
                cbMark.Checked = true;
                cbSurLine.Checked = true;
                cbLineMark.Checked = true;
                cbPointMark.Checked = true;
                cbFaceMark.Checked = true;

                cbSelectNone.Checked = false;
            }
        }

        /// <summary>
        /// Clearing each option fires its handler, which clears cbSelectAll. That handler does
        /// nothing when unchecked, so the cascade stops there.
        /// </summary>
        private void cbSelectNone_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSelectNone.Checked == true)
            {
                cbLineName.Checked = false;
                cbSurLine.Checked = false;
                cbMark.Checked = false;
                cbPointMark.Checked = false;
                cbLineMark.Checked = false;
                cbFaceMark.Checked = false;

                cbSelectAll.Checked = false;
            }
        }

        /// <summary>
        /// Unchecking any option clears select-all. Re-ticking every option by hand does not check
        /// it again.
        /// </summary>
        private void cbLineName_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLineName.Checked == false)
                cbSelectAll.Checked = false;
        }

        /// <summary>
        /// Same rule as cbLineName_CheckedChanged, applied to the survey-line option.
        /// </summary>
        private void cbSurLine_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSurLine.Checked == false)
                cbSelectAll.Checked = false;
        }

        /// <summary>
        /// Same rule for the mark-number option read inside the record loop.
        /// </summary>
        private void cbMark_CheckedChanged(object sender, EventArgs e)
        {
            if (cbMark.Checked == false)
                cbSelectAll.Checked = false;
        }

        /// <summary>
        /// Same rule for the point-mark option, which adds mark-manager texts and points.
        /// </summary>
        private void cbPointMark_CheckedChanged(object sender, EventArgs e)
        {
            if (cbPointMark.Checked == false)
                cbSelectAll.Checked = false;
        }

        /// <summary>
        /// Same rule for the line-mark option, which adds mark-manager polylines.
        /// </summary>
        private void cbLineMark_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLineMark.Checked == false)
                cbSelectAll.Checked = false;
        }


        /// <summary>
        /// Same rule for the face-mark option, which adds mark-manager arcs.
        /// </summary>
        private void cbFaceMark_CheckedChanged(object sender, EventArgs e)
        {
            if (cbFaceMark.Checked == false)
                cbSelectAll.Checked = false;
        }
    }
}
