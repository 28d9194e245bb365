/*
 * Lets the user switch navigation on or off for a target grid point and set a radius around it,
 * with the results kept in a UserEventArgs object. The target comes from typed north/east values,
 * from the first entry picked in a coordinate library dialog, or from SetPickCoord once the pick
 * button has been pressed. Toggling the check box parses the text boxes into cord, converts it
 * with HiMaxSys.CurrentCoord.xyhtoBLH, stores coord and radius in userEventArgs and raises
 * NavigationStateChange. Closing the form stores coord and radius the same way, but neither
 * changes IsOpen nor raises the event.
 */
using System;
using System.Windows.Forms;
using Collector;
using HCollector.Controls;
using HCollector.DataSturct;
using HCollector.FunctionClass;
using Survey.Properties;

namespace Survey.Controls
{
    public partial class NavigationForm : Form, ICoordPick
    {
        #region Definitions

        /// <summary>
        /// Raised on every check box toggle, including the one InitNavigation causes during OnLoad
        /// when IsOpen is true.
        /// </summary>
        public event EventHandler<UserEventArgs> NavigationStateChange;
        /// <summary>
        /// Shared state read in InitNavigation and written by the check box handler and
        /// OnFormClosing; the constructor replaces null with a new instance.
        /// </summary>
        private UserEventArgs userEventArgs = null;
        private CoordLib cord;

        #endregion

        /// <summary>
        /// IsNaviSetMode is set true here and only read in OnLoad, so callers can clear it after
        /// construction to hide gbx2.
        /// </summary>
        public NavigationForm(UserEventArgs usr)
        {
            InitializeComponent();
            IsNaviSetMode = true;
            userEventArgs = usr == null ? new UserEventArgs() : usr;
        }

        protected override void OnLoad(EventArgs e)
        {
            InitNavigation(userEventArgs);
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            btnLib.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            btnLib.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            groupBox1.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            groupBox1.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            gbx2.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            gbx2.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            btnPick.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            btnPick.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            if (HiMaxSys.SoftwareType == HiMaxType.主题办公地理信息系统)
            {
                label2.Visible = true;
                cmbWorkSelsect.Visible = true;
                // Setting the index fires cmbWorkSelsect_SelectedIndexChanged, which resets the
                // static WorkedSelect to 0 each time this form loads.
                cmbWorkSelsect.SelectedIndex = 0;
            }

            base.OnLoad(e);
        }

        private bool isNaviSetMode = false;
        /// <summary>
        /// Static, so the last selection is shared by every NavigationForm and outlives the form
        /// through cmbWorkedSelect.
        /// </summary>
        private static int WorkedSelect = 0;    //导航测工作集  
        public bool IsNaviSetMode
        {
            get { return isNaviSetMode; }
            set { isNaviSetMode = value; }
        }

        //导航测量工作集     
        public static int cmbWorkedSelect
        {
            get { return WorkedSelect; }
        }

        private void InitNavigation(UserEventArgs usr)
        {
            tbRadius.Text = usr.Radius.ToString();
            tbdNorth.Text = usr.NavigationCoord.Coord.dNorth.ToString();
            tbdEast.Text = usr.NavigationCoord.Coord.dEast.ToString();
            if (usr.IsOpen)
            {
                // Checked is not set in the designer, so changing it to true here runs
                // cbxOpenOrClose_CheckedChanged, which also disables tbRadius and raises
                // NavigationStateChange while loading.
                cbxOpenOrClose.Checked = true;
                tbdNorth.Enabled = false;
                tbdEast.Enabled = false;
                btnLib.Enabled = false;
            }
            else
            {
                cbxOpenOrClose.Checked = false;
                tbdNorth.Enabled = true;
                tbdEast.Enabled = true;
                btnLib.Enabled = true;
            }
            gbx2.Visible = IsNaviSetMode;
        }

        /// <summary>
        /// 导航开关监听
        /// </summary>
        private void cbxOpenOrClose_CheckedChanged(object sender, EventArgs e)
        {
            int radius = 0;
            if (cbxOpenOrClose.Checked)
            {
                cbxOpenOrClose.Checked = true;
                tbdNorth.Enabled = false;
                tbdEast.Enabled = false;
                btnLib.Enabled = false;
                tbRadius.Enabled = false;
                // Unparsable north or east text (empty, or not valid in the current culture) falls
                // back to 0,0 before the BLH conversion.
                try
                {
                    cord.Coord.dNorth = Convert.ToDouble(tbdNorth.Text);
                    cord.Coord.dEast = Convert.ToDouble(tbdEast.Text);
                    HiMaxSys.CurrentCoord.xyhtoBLH(cord.Coord.dNorth, cord.Coord.dEast, cord.h, out cord.B, out cord.L, out cord.H);
                }
                catch
                {
                    cord.Coord.dEast = 0;
                    cord.Coord.dNorth = 0;
                    HiMaxSys.CurrentCoord.xyhtoBLH(cord.Coord.dNorth, cord.Coord.dEast, cord.h, out cord.B, out cord.L, out cord.H);
                }
                radius = 0;
                // A radius like "abc" or "12.5" throws in Convert.ToInt32 and becomes 100.
                try
                {
                    radius = Convert.ToInt32(tbRadius.Text);
                }
                catch
                {
                    radius = 100;
                }
                userEventArgs.NavigationCoord = cord;
                userEventArgs.Radius = radius;
                userEventArgs.IsOpen = true;
                // Turning navigation on ends any pending pick, so SetPickCoord ignores later map
                // picks until the button is pressed again.
                isPick = false;
                btnPick.Enabled = false;
                btnPick.Text = Resources.StringPickCoord;
            }
            else
            {
                cbxOpenOrClose.Enabled = true;
                tbdNorth.Enabled = true;
                tbdEast.Enabled = true;
                btnLib.Enabled = true;
                tbRadius.Enabled = true;
                userEventArgs.IsOpen = false;
                btnPick.Enabled = true;
            }
            // Raised for both states; subscribers read IsOpen from the args to tell on from off.
            if (NavigationStateChange != null)
                NavigationStateChange(this, userEventArgs);
        }

        private void btnLib_Click(object sender, EventArgs e)
        {
            var cf = new CoordLibraryForm(false);
            cf.FormBorderStyle = FormBorderStyle.FixedDialog;
            cf.StartPosition = FormStartPosition.CenterScreen;
            if (cf.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // Only the first selected entry is used; an empty selection leaves cord and the text
            // boxes unchanged.
            var cd = cf.CoordData;
            if (cd.Length == 0) return;
            cord = cd[0];
            tbdNorth.Text = cd[0].Coord.dNorth.ToString();
            tbdEast.Text = cd[0].Coord.dEast.ToString();
        }

        /// <summary>
        /// Public and also read by SetPickCoord; it stays true after a pick until the check box is
        /// turned on.
        /// </summary>
        public bool isPick = false;
        private void btnPick_Click(object sender, EventArgs e)
        {
            isPick = true;
            btnPick.Text = Resources.StringPicking;
        }

        /// <summary>
        /// Uses the same parsing and fallbacks as the check box handler, so userEventArgs keeps the
        /// last edited coord and radius after closing.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            int radius = 0;
            try
            {
                cord.Coord.dNorth = Convert.ToDouble(tbdNorth.Text);
                cord.Coord.dEast = Convert.ToDouble(tbdEast.Text);
                HiMaxSys.CurrentCoord.xyhtoBLH(cord.Coord.dNorth, cord.Coord.dEast, cord.h, out cord.B, out cord.L, out cord.H);
            }
            catch
            {
                cord.Coord.dEast = 0;
                cord.Coord.dNorth = 0;
                HiMaxSys.CurrentCoord.xyhtoBLH(cord.Coord.dNorth, cord.Coord.dEast, cord.h, out cord.B, out cord.L, out cord.H);
            }
            radius = 0;
            try
            {
                radius = Convert.ToInt32(tbRadius.Text);
            }
            catch
            {
                radius = 100;
            }
            userEventArgs.NavigationCoord = cord;
            userEventArgs.Radius = radius;
            base.OnFormClosing(e);
        }

        /// <summary>
        /// For example, a pick at north 1234.5678 shows as "1234.568"; the value only reaches cord
        /// when the check box is turned on or the form closes.
        /// </summary>
        public void SetPickCoord(PointXY pickCoord)
        {
            if (!isPick) return;
            tbdNorth.Text = pickCoord.dNorth.ToString("0.000");
            tbdEast.Text = pickCoord.dEast.ToString("0.000");
        }

        //导航工作集 
        private void cmbWorkSelsect_SelectedIndexChanged(object sender, EventArgs e)
        {
            WorkedSelect = this.cmbWorkSelsect.SelectedIndex;
        } 
    }
}
