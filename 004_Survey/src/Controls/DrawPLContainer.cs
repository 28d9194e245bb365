/*
 * Hosts another form inside a tool window and lets the user type a position, either as B/L
 * latitude and longitude or as projected X/Y, to add points to a line. The owner sets ChildForm to
 * embed its form and CurPosition to fill the text boxes, and UpdateCoord renders curPosition in
 * whichever view the combo selects. The add button parses the boxes back into curPosition,
 * converting X/Y to B/L first, and passes it to LinePointAdd. The finish button raises
 * LinePointsAddComplete and closes the window, and closing the embedded form closes this one too.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Collector;

namespace Survey.Controls
{
    /// <summary>
    /// 添加点线的窗体
    /// </summary>
    public partial class DrawPLContainer : Form
    {
        /// <summary>
        /// 包含此窗体
        /// </summary>
        private Form childForm;
        /// <summary>
        /// The point handed to subscribers is curPosition itself, which holds the B/L values in
        /// both combo views.
        /// </summary>
        public delegate void LinePointAddHandler(PointXY point);
        public event LinePointAddHandler LinePointAdd;
        public delegate void LinePointsAddCompleteHandler(object sender, EventArgs e);
        public event LinePointsAddCompleteHandler LinePointsAddComplete;
        /// <summary>
        /// The flag is inverted: true means the next mode click shrinks the window, and false means
        /// it expands it.
        /// </summary>
        private bool IsSimple;
        /// <summary>
        /// 子窗体
        /// </summary>
        public Form ChildForm
        {
            set
            {
                this.childForm = value;
                this.childForm.FormBorderStyle = FormBorderStyle.None;
                // A Form must stop being top-level before it can be added to another control's
                // Controls collection.
                this.childForm.TopLevel = false;
                this.childForm.Location = new System.Drawing.Point(0, 0);
                this.PanelContainer.Controls.Add(this.childForm);
                this.Text = this.childForm.Text;
                // Closing the embedded form also closes this container.
                this.childForm.FormClosed += new FormClosedEventHandler(childForm_FormClosed);
                this.childForm.Show();
            }
        }

        /// <summary>
        /// 子窗口关闭时，关闭自己
        /// </summary>
        private void childForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 当前显示的坐标
        /// </summary>
        public PointXY CurPosition
        {
            set
            {
                curPosition = value;
                // The text boxes are rewritten at once, so anything typed but not yet added is
                // replaced.
                UpdateCoord();
            }
        }
        private PointXY curPosition;

        /// <summary>
        /// 新建一个添加点线窗体
        /// </summary>
        public DrawPLContainer()
        {
            InitializeComponent();
            //窗体美化
            this.toolStripComboBox1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.toolStripComboBox1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            // These assignments come after InitializeComponent, so they override the designer
            // colors. PanelContainer is not recolored and keeps its designer color.
            this.tstbX.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.tstbX.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            this.tstbY.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.tstbY.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            this.toolStripButton1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.toolStripButton1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            this.toolStripButton2.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.toolStripButton2.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            this.tsbMode.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.tsbMode.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            toolStrip1.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            toolStrip1.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;

            this.BackColor = HCollector.DataSturct.HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HCollector.DataSturct.HiMaxSys.themestyle.Text_forecolor;
            // Setting the index raises SelectedIndexChanged, so UpdateCoord runs here with
            // whatever curPosition holds before any position is given.
            toolStripComboBox1.SelectedIndex = 0;

            IsSimple = true;
            // SimpleStyle turns IsSimple back to false, so the window opens at MinimumSize and the
            // first mode click expands it.
            this.SimpleStyle();
        }

        private void tsbMode_Click(object sender, EventArgs e)
        {
            if (IsSimple)
            {
                this.SimpleStyle();
            }
            else
            {
                this.ComplexStyle();
            }
        }

        private void ComplexStyle()
        {
            // This reads childForm, so ChildForm must be set first. For example, a 300×200 child
            // and a toolstrip 400 wide give a 400×200 child and a client area of 400 by 200 plus
            // the toolstrip height.
            childForm.Size = new System.Drawing.Size(Math.Max(childForm.Width,toolStrip1.Width) ,childForm.Height);
            this.ClientSize = new System.Drawing.Size(Math.Max(childForm.Width, toolStrip1.Width), childForm.Height + toolStrip1.Height);
            tsbMode.Text = Survey.Properties.Resources.StrSimple;
            IsSimple = true;
        }

        private void SimpleStyle()
        {
            // Compact mode shrinks the whole window to its minimum size and leaves the embedded
            // form's size unchanged.
            this.Size = MinimumSize;
            tsbMode.Text = Survey.Properties.Resources.StrComplex;
            IsSimple = false;
        }


        /// <summary>
        /// 添加线的点击
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Index 0 reads B/L text in the layout produced by ToFormatCoord for the current
            // display unit.
            if (toolStripComboBox1.SelectedIndex == 0)
            {
                HCollector.DataSturct.CoordUnits unit = HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit;
                if (unit == HCollector.DataSturct.CoordUnits.Degree)
                {
                    // A parse failure leaves curPosition as it was and no point is announced.
                    try
                    {
                        // In Degree form the last two characters of each box are dropped and the
                        // rest is parsed as decimal degrees.
                        double tempNorth = double.Parse(tstbX.Text.Substring(0, tstbX.Text.Length - 2));
                        double tempEast = double.Parse(tstbY.Text.Substring(0, tstbY.Text.Length - 2));
                        curPosition.dEast = tempEast;
                        curPosition.dNorth = tempNorth;
                    }
                    catch { return; }
                }
                else if (unit == HCollector.DataSturct.CoordUnits.DegreeMinute)
                {
                    try
                    {
                        string coordText = tstbX.Text;
                        // The first three characters are whole degrees, the character at index 3
                        // is skipped, and the text from index 4 up to the last character is
                        // minutes. For example, "116 30.0X" gives 116 + 30.0/60 = 116.5. Degrees
                        // must be written with three digits.
                        double tempNorth = int.Parse(coordText.Substring(0, 3)) + double.Parse(coordText.Substring(4, coordText.Length - 5)) / 60.0;
                        coordText = tstbY.Text;
                        double tempEast = int.Parse(coordText.Substring(0, 3)) + double.Parse(coordText.Substring(4, coordText.Length - 5)) / 60.0;
                        curPosition.dNorth = tempNorth;
                        curPosition.dEast = tempEast;
                    }
                    catch { return; }
                }
                else
                {
                    try
                    {
                        string coordText = tstbX.Text;
                        // The layout is three degree digits, a separator, two minute digits, a
                        // separator, then seconds followed by two trailing characters. For
                        // example, "116 30 36.0XY" gives 116 + 30/60 + 36.0/3600 = 116.51.
                        double tempNorth = int.Parse(coordText.Substring(0, 3)) + double.Parse(coordText.Substring(4, 2)) / 60.0 + double.Parse(coordText.Substring(7, coordText.Length - 9)) / 3600.0;
                        coordText = tstbY.Text;
                        double tempEast = int.Parse(coordText.Substring(0, 3)) + double.Parse(coordText.Substring(4, 2)) / 60.0 + double.Parse(coordText.Substring(7, coordText.Length - 9)) / 3600.0;
                        curPosition.dNorth = tempNorth;
                        curPosition.dEast = tempEast;
                    }
                    catch { return; }
                }
            }
            else if (toolStripComboBox1.SelectedIndex == 1)
            {
                try
                {
                    // double.Parse accepts the current culture's group separators, so the "N6"
                    // text written by UpdateCoord parses back without change.
                    double tempNorth = double.Parse(tstbX.Text);
                    double tempEast = double.Parse(tstbY.Text);
                    // The X/Y input is converted straight into curPosition's B/L fields.
                    HCollector.DataSturct.HiMaxSys.CurrentCoord.xytoBL(tempNorth, tempEast, ref curPosition.dNorth, ref curPosition.dEast);
                }
                catch { return; }
            }
            // This runs only when the typed position was read; a parse failure returns above.
            if (LinePointAdd != null)
            {
                LinePointAdd(curPosition);
            }
            // The boxes are cleared after each add. A second click with empty boxes fails to parse
            // and adds nothing.
            tstbX.Text = "";
            tstbY.Text = "";
        }

        /// <summary>
        /// 结束线的点击，关闭窗口
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (LinePointsAddComplete != null)
            {
                // Subscribers are notified before Close, while this window is still open.
                LinePointsAddComplete(this,new EventArgs());
            }
            this.Close();
        }

        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCoord();
        }

        /// <summary>
        /// Index 0 shows curPosition formatted in the configured coordinate unit. Index 1 projects
        /// it to X/Y with BLtoxy and shows six decimals with group separators. Any other index
        /// leaves the labels and boxes unchanged.
        /// </summary>
        private void UpdateCoord()
        {
            double x = 0.0, y = 0.0;
            if (toolStripComboBox1.SelectedIndex == 0)
            {
                this.toolStripLabel1.Text = "B(北纬)：";
                this.toolStripLabel2.Text = "L(东经)：";
                tstbX.Text = HCollector.DataSturct.Units.ToFormatCoord(curPosition.dNorth, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, true);
                tstbY.Text = HCollector.DataSturct.Units.ToFormatCoord(curPosition.dEast, HCollector.DataSturct.HiMaxSys.CurrentDisplayConfig.DisplayUnits.CoordUnit, false);
            }
            else if (toolStripComboBox1.SelectedIndex == 1)
            {
                this.toolStripLabel1.Text = "X(北)：";
                this.toolStripLabel2.Text = "Y(东)：";
                HCollector.DataSturct.HiMaxSys.CurrentCoord.BLtoxy(curPosition.dNorth, curPosition.dEast, ref x, ref y);
                tstbX.Text = x.ToString("N6");
                tstbY.Text = y.ToString("N6");
            }
        }

        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            // The toolstrip takes focus whenever the pointer enters it.
            this.toolStrip1.Focus();
        }

    }
}
