/*
 * Hosts a settings dialog for one chart. A tree on the left lists the setting pages, and clicking
 * a node swaps the matching page form into the right-hand panel. Each page raises its own change
 * event. The handlers here copy the new values into curProperty and pass them on through
 * Updatedata, tagged with an Operation value, together with the unchanged oriProperty and the
 * page's recover flag. CheckFlag records which page is shown, so the single Apply button, and OK
 * which calls it, reach that page. The pages exist only when the three-argument constructor is
 * used.
 */
using System;
using System.Windows.Forms;

namespace FSurvey.Controls.MDIChild
{
    public class PropertyForm : Form
    {
        /// <summary>
        /// Signature of Updatedata. operation names the page that changed, cur and ori are the
        /// current and automatic settings, and check carries the page's recover flag unchanged.
        /// </summary>
        public delegate void UpdadeData(Operation operation, PropertyData cur, PropertyData ori, bool check);

        #region 变量
        /// <summary>
        /// One instance per settings page, created in the three-argument constructor and reused
        /// each time its node is clicked, so a page keeps its state while the user switches to
        /// other pages.
        /// </summary>
        RangeYSet rangeSet;
        RangeXSet rangeXSet;
        GradationForm gradation;
        VelVectorForm waterVelVector;
        RangeCellSet rangeCellSet;
        /// <summary>
        /// Page currently in the panel. It starts at Xaxis and is read by DefaultForm on load and
        /// by btApply_Click.
        /// </summary>
        Operation CheckFlag;
        /// <summary>
        /// Edited in place by the change handlers. oriProperty is never written here and is only
        /// forwarded.
        /// </summary>
        PropertyData curProperty;
        PropertyData oriProperty;
        #endregion
        public PropertyForm()
        {
            InitializeComponent();
            // Node text is sized at 12 pixels (GraphicsUnit.Pixel), not 12 points.
            this.tVOption.Font = new System.Drawing.Font(FSurvey.Properties.Resources.fontName, 12F, System.Drawing.GraphicsUnit.Pixel);
            // Root node plus the two axis pages every chart gets. They sit at child indices 0 and
            // 1, which DefaultForm relies on.
            this.tVOption.Nodes.Add(FSurvey.Properties.Resources.strDrawArea);
            this.tVOption.Nodes[0].Nodes.Add(FSurvey.Properties.Resources.strXProportion);
            this.tVOption.Nodes[0].Nodes.Add(FSurvey.Properties.Resources.strYProportion);
        }

        /// <summary>
        /// Opens on the settings of one chart: cur holds the values shown now, ori the automatic
        /// ones. X and Y ranges are offered for every chart, the colour range for all but the speed
        /// profile, the vector style for the ship-track and layer charts, the layer range for the
        /// layer chart only.
        /// </summary>
        public PropertyForm(PropertyData cur, PropertyData ori, ImageCategory category) : this()
        {
            curProperty = cur;
            oriProperty = ori;
            rangeXSet = new RangeXSet();
            rangeSet = new RangeYSet();
            gradation = new GradationForm();
            waterVelVector = new VelVectorForm();
            rangeCellSet = new RangeCellSet();
            // Each page's change event is routed to the handler below that writes the matching
            // fields of curProperty.
            rangeXSet.RangeXChange += RangeXSet_RangeXChange;
            rangeSet.RangeYChange += RangeSet_RangeYChange;
            gradation.ColorChange += Gradation_ColorChange;
            waterVelVector.AttributeChange += VelVector_AttributeChange;
            rangeCellSet.AttributeChange += StraityVel_AttributeChange;
            // The order of adding matters because DefaultForm selects pages by index: colour at 2,
            // vector at 3, layer range at 4. A layer chart gets all five nodes, a ship-track chart
            // four, the speed profile only the two axes, and any other chart three.
            if (category != ImageCategory.SpeedProfile)
                this.tVOption.Nodes[0].Nodes.Add(FSurvey.Properties.Resources.strGradation);
            if (category == ImageCategory.StickShip || category == ImageCategory.StratifyVel)
                this.tVOption.Nodes[0].Nodes.Add(FSurvey.Properties.Resources.strWVelVector);
            if (category == ImageCategory.StratifyVel)
                this.tVOption.Nodes[0].Nodes.Add(FSurvey.Properties.Resources.strRangeCellSet);
            // Start on the X range page, which DefaultForm shows when the form first loads.
            CheckFlag = Operation.Xaxis;
        }

        #region 自定义事件
        /// <summary>
        /// Raised after a page change, once the new values are already stored in curProperty. The
        /// null check in each handler means nothing is sent when no one subscribes.
        /// </summary>
        public event UpdadeData Updatedata;

        /// <summary>
        /// For example, a range of 0 to 500 from the X page sets MinX to 0 and MaxX to 500, then
        /// reports Operation.Xaxis.
        /// </summary>
        private void RangeXSet_RangeXChange(float start, float end, bool recover)
        {
            curProperty.MinX = start;
            curProperty.MaxX = end;
            if (Updatedata != null)
                Updatedata(Operation.Xaxis, this.curProperty, oriProperty, recover);
        }

        /// <summary>
        /// top is stored as MinY and bottom as MaxY, so the page's top value becomes the minimum.
        /// </summary>
        private void RangeSet_RangeYChange(float top, float bottom, bool recover)
        {
            curProperty.MinY = top;
            curProperty.MaxY = bottom;
            if (Updatedata != null)
                Updatedata(Operation.Yaxis, this.curProperty, oriProperty, recover);
        }

        /// <summary>
        /// The colour scale limits become MinData and MaxData, reported as Operation.Gradation.
        /// </summary>
        private void Gradation_ColorChange(float min, float max, bool recover)
        {
            curProperty.MinData = min;
            curProperty.MaxData = max;
            if (Updatedata != null)
                Updatedata(Operation.Gradation, this.curProperty, oriProperty, recover);
        }

        /// <summary>
        /// Vector colour and length scale, reported as Operation.WaterVelVector.
        /// </summary>
        private void VelVector_AttributeChange(System.Drawing.Color vectorColor, float vectorScale, bool recover)
        {
            curProperty.VectorColor = vectorColor;
            curProperty.VectorScale = vectorScale;
            if (Updatedata != null)
                Updatedata(Operation.WaterVelVector, this.curProperty, oriProperty, recover);
        }

        /// <summary>
        /// Layer page: the cell count and the first and last layer, reported as
        /// Operation.StratyVel.
        /// </summary>
        private void StraityVel_AttributeChange(int cellNum, int startLy, int endLy, bool recover)
        {
            curProperty.CellNum = cellNum;
            curProperty.StartLy = startLy;
            curProperty.EndLy = endLy;
            if (Updatedata != null)
                Updatedata(Operation.StratyVel, this.curProperty, oriProperty, recover);
        }
        #endregion

        #region 自定义方法
        /// <summary>
        /// 默认显示项
        /// </summary>
        private void DefaultForm()
        {
            // Shows the page named by CheckFlag, expands the root and selects that page's node.
            // The node indices follow the add order in the constructor: 0 X, 1 Y, 2 colour, 3
            // vector, 4 layer range.
            switch (CheckFlag)
            {
                case Operation.Xaxis:
                    ReplaceForm(this.rangeXSet);
                    // The page's own Apply, Cancel and OK buttons are hidden, because this
                    // dialog's buttons drive it instead.
                    this.rangeXSet.btApply.Visible = false;
                    this.rangeXSet.btCancel.Visible = false;
                    this.rangeXSet.btOK.Visible = false;
                    this.rangeXSet.Show();
                    this.tVOption.Nodes[0].Expand();
                    this.tVOption.SelectedNode = this.tVOption.Nodes[0].Nodes[0];
                    break;
                case Operation.Yaxis:
                    ReplaceForm(this.rangeSet);
                    this.rangeSet.btApply.Visible = false;
                    this.rangeSet.btCancel.Visible = false;
                    this.rangeSet.btOK.Visible = false;
                    this.rangeSet.Show();
                    this.tVOption.Nodes[0].Expand();
                    this.tVOption.SelectedNode = this.tVOption.Nodes[0].Nodes[1];
                    break;
                case Operation.Gradation:
                    ReplaceForm(this.gradation);
                    this.gradation.btApply.Visible = false;
                    this.gradation.btCancel.Visible = false;
                    this.gradation.btOK.Visible = false;
                    this.gradation.Show();
                    this.tVOption.Nodes[0].Expand();
                    this.tVOption.SelectedNode = this.tVOption.Nodes[0].Nodes[2];
                    break;
                case Operation.WaterVelVector:
                    ReplaceForm(this.waterVelVector);
                    this.waterVelVector.btApply.Visible = false;
                    this.waterVelVector.btCancel.Visible = false;
                    this.waterVelVector.btOK.Visible = false;
                    this.waterVelVector.Show();
                    this.tVOption.Nodes[0].Expand();
                    this.tVOption.SelectedNode = this.tVOption.Nodes[0].Nodes[3];
                    break;
                case Operation.StratyVel:
                    ReplaceForm(this.rangeCellSet);
                    this.rangeCellSet.btApply.Visible = false;
                    this.rangeCellSet.btCancel.Visible = false;
                    this.rangeCellSet.btOK.Visible = false;
                    this.rangeCellSet.Show();
                    this.tVOption.Nodes[0].Expand();
                    this.tVOption.SelectedNode = this.tVOption.Nodes[0].Nodes[4];
                    break;
            }
        }
        /// <summary>
        /// 替换子窗口
        /// </summary>
        private void ReplaceForm(Form fm)
        {
            // A Form can sit inside another control only with TopLevel off. Adding a top-level
            // form to Controls throws.
            fm.TopLevel = false;
            fm.FormBorderStyle = FormBorderStyle.None;
            fm.Dock = DockStyle.Fill;
            // Clear detaches the previous page without disposing it, so that page can be added
            // again later with its values intact.
            this.panOption.Controls.Clear();
            this.panOption.Controls.Add(fm);
        }
        #endregion

        #region 窗体事件
        /// <summary>
        /// Load runs once, the first time the form is shown. Showing the form again after Hide does
        /// not rerun it, so the chosen page stays as the user left it.
        /// </summary>
        private void PropertyForm_Load(object sender, EventArgs e)
        {
            DefaultForm();
        }

        private void tVOption_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            this.tVOption.SelectedNode = e.Node;
            // Pages are matched by node text against the same resource strings used when the nodes
            // were added. The root node matches none and leaves the panel unchanged.
            string searchNode = this.tVOption.SelectedNode.Text;
            if (searchNode == FSurvey.Properties.Resources.strXProportion)
            {
                // CheckFlag must change together with the page so that Apply reaches the page now
                // visible.
                CheckFlag = Operation.Xaxis;
                ReplaceForm(this.rangeXSet);
                this.rangeXSet.btApply.Visible = false;
                this.rangeXSet.btCancel.Visible = false;
                this.rangeXSet.btOK.Visible = false;
                this.rangeXSet.Show();
                return;
            }

            if (searchNode == FSurvey.Properties.Resources.strYProportion)
            {
                CheckFlag = Operation.Yaxis;
                ReplaceForm(this.rangeSet);
                this.rangeSet.btApply.Visible = false;
                this.rangeSet.btCancel.Visible = false;
                this.rangeSet.btOK.Visible = false;
                this.rangeSet.Show();
                return;
            }

            if (searchNode == FSurvey.Properties.Resources.strGradation)
            {
                CheckFlag = Operation.Gradation;
                ReplaceForm(this.gradation);
                this.gradation.btApply.Visible = false;
                this.gradation.btCancel.Visible = false;
                this.gradation.btOK.Visible = false;
                this.gradation.Show();
                return;
            }

            if (searchNode == FSurvey.Properties.Resources.strWVelVector)
            {
                CheckFlag = Operation.WaterVelVector;
                ReplaceForm(this.waterVelVector);
                this.waterVelVector.btApply.Visible = false;
                this.waterVelVector.btCancel.Visible = false;
                this.waterVelVector.btOK.Visible = false;
                this.waterVelVector.Show();
                return;
            }

            if (searchNode == FSurvey.Properties.Resources.strRangeCellSet)
            {
                CheckFlag = Operation.StratyVel;
                ReplaceForm(this.rangeCellSet);
                this.rangeCellSet.btApply.Visible = false;
                this.rangeCellSet.btCancel.Visible = false;
                this.rangeCellSet.btOK.Visible = false;
                this.rangeCellSet.Show();
                return;
            }
        }

        private void btApply_Click(object sender, EventArgs e)
        {
            // Forwards to the shown page's own public Apply handler, passing this button as
            // sender. A CheckFlag value with no case does nothing.
            switch (CheckFlag)
            {
                case Operation.Xaxis:
                    this.rangeXSet.btApply_Click(sender, e);
                    break;
                case Operation.Yaxis:
                    this.rangeSet.btApply_Click(sender, e);
                    break;
                case Operation.Gradation:
                    this.gradation.btApply_Click(sender, e);
                    break;
                case Operation.WaterVelVector:
                    this.waterVelVector.btApply_Click(sender, e);
                    break;
                case Operation.StratyVel:
                    this.rangeCellSet.btApply_Click(sender, e);
                    break;
            }
        }
        private void tVOption_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {

        }

        /// <summary>
        /// Cancel only hides. Values already sent through Apply stay in curProperty and are not
        /// rolled back. Hiding instead of closing lets the form and its pages be shown again.
        /// </summary>
        private void btCancel_Click(object sender, System.EventArgs e)
        {
            this.Hide();
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            // OK applies only the page now shown, then hides the dialog.
            this.btApply_Click(sender, e);
            this.Hide();
        }
        #endregion

        #region View Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TreeView tVOption;
        private System.Windows.Forms.Panel panOption;
        private System.Windows.Forms.Button btApply;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOK;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds components to it, hence the check
            // before disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyForm));
            this.tVOption = new System.Windows.Forms.TreeView();
            this.panOption = new System.Windows.Forms.Panel();
            this.btApply = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.btOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // tVOption
            //
            resources.ApplyResources(this.tVOption, "tVOption");
            this.tVOption.Name = "tVOption";
            this.tVOption.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tVOption_NodeMouseClick);
            this.tVOption.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tVOption_NodeMouseDoubleClick);
            //
            // panOption
            //
            resources.ApplyResources(this.panOption, "panOption");
            this.panOption.Name = "panOption";
            //
            // btApply
            //
            this.btApply.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btApply, "btApply");
            this.btApply.Name = "btApply";
            this.btApply.UseVisualStyleBackColor = false;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            //
            // btCancel
            //
            this.btCancel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            //
            // btOK
            //
            this.btOK.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            //
            // PropertyForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btApply);
            this.Controls.Add(this.panOption);
            this.Controls.Add(this.tVOption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PropertyForm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.PropertyForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
