namespace Survey
{
    partial class BaseForm
    {
        /// <summary>
        /// 设计器变量.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 初始化窗体组件.
        /// </summary>
        private void InitializeComponent()
        {            
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseForm));
            this.panelStatus = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelNorth = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelEast = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelB = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelL = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslRecordStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.cmsIconSize = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmstsmiBigIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.cmstsmiMidIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.cmstsmiSmallIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.cmstsmiDisplayText = new System.Windows.Forms.ToolStripMenuItem();
            this.cmstsmiDisplayBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonMaps = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNode = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRuler = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDrawLine = new System.Windows.Forms.ToolStripButton();
            this.panelWorkArea = new System.Windows.Forms.Panel();
            this.chartLayersViewer = new ControlLib.LayerViewer();
            this.toolStripButtonSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPan = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomAll = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.panelStatus.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.cmsIconSize.SuspendLayout();
            this.panelWorkArea.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.statusStrip1);
            resources.ApplyResources(this.panelStatus, "panelStatus");
            this.panelStatus.Name = "panelStatus";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelNorth,
            this.toolStripStatusLabelEast,
            this.toolStripStatusLabelB,
            this.toolStripStatusLabelL,
            this.toolStripStatusLabel5,
            this.toolStripStatusLabelTip,
            this.toolStripStatusLabel1,
            this.tsslRecordStatus});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // toolStripStatusLabelNorth
            // 
            resources.ApplyResources(this.toolStripStatusLabelNorth, "toolStripStatusLabelNorth");
            this.toolStripStatusLabelNorth.AutoToolTip = true;
            this.toolStripStatusLabelNorth.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusLabelNorth.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelNorth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelNorth.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabelNorth.Name = "toolStripStatusLabelNorth";
            // 
            // toolStripStatusLabelEast
            // 
            resources.ApplyResources(this.toolStripStatusLabelEast, "toolStripStatusLabelEast");
            this.toolStripStatusLabelEast.AutoToolTip = true;
            this.toolStripStatusLabelEast.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelEast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelEast.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabelEast.Name = "toolStripStatusLabelEast";
            // 
            // toolStripStatusLabelB
            // 
            resources.ApplyResources(this.toolStripStatusLabelB, "toolStripStatusLabelB");
            this.toolStripStatusLabelB.AutoToolTip = true;
            this.toolStripStatusLabelB.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelB.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabelB.Name = "toolStripStatusLabelB";
            // 
            // toolStripStatusLabelL
            // 
            resources.ApplyResources(this.toolStripStatusLabelL, "toolStripStatusLabelL");
            this.toolStripStatusLabelL.AutoToolTip = true;
            this.toolStripStatusLabelL.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelL.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabelL.Name = "toolStripStatusLabelL";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            resources.ApplyResources(this.toolStripStatusLabel5, "toolStripStatusLabel5");
            // 
            // toolStripStatusLabelTip
            // 
            this.toolStripStatusLabelTip.AutoToolTip = true;
            this.toolStripStatusLabelTip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabelTip.ForeColor = System.Drawing.Color.Black;
            this.toolStripStatusLabelTip.Name = "toolStripStatusLabelTip";
            resources.ApplyResources(this.toolStripStatusLabelTip, "toolStripStatusLabelTip");
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
            this.toolStripStatusLabel1.Spring = true;
            // 
            // tsslRecordStatus
            // 
            this.tsslRecordStatus.BackColor = System.Drawing.Color.Red;
            this.tsslRecordStatus.ForeColor = System.Drawing.Color.Black;
            this.tsslRecordStatus.Name = "tsslRecordStatus";
            resources.ApplyResources(this.tsslRecordStatus, "tsslRecordStatus");
            // 
            // cmsIconSize
            // 
            this.cmsIconSize.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmstsmiBigIcon,
            this.cmstsmiMidIcon,
            this.cmstsmiSmallIcon,
            this.cmstsmiDisplayText,
            this.cmstsmiDisplayBackground});
            this.cmsIconSize.Name = "cmsIconSize";
            this.cmsIconSize.ShowCheckMargin = true;
            this.cmsIconSize.ShowImageMargin = false;
            resources.ApplyResources(this.cmsIconSize, "cmsIconSize");
            // 
            // cmstsmiBigIcon
            // 
            this.cmstsmiBigIcon.CheckOnClick = true;
            this.cmstsmiBigIcon.Name = "cmstsmiBigIcon";
            resources.ApplyResources(this.cmstsmiBigIcon, "cmstsmiBigIcon");
            this.cmstsmiBigIcon.Click += new System.EventHandler(this.cmstsmiBigIcon_Click);
            // 
            // cmstsmiMidIcon
            // 
            this.cmstsmiMidIcon.CheckOnClick = true;
            this.cmstsmiMidIcon.Name = "cmstsmiMidIcon";
            resources.ApplyResources(this.cmstsmiMidIcon, "cmstsmiMidIcon");
            this.cmstsmiMidIcon.Click += new System.EventHandler(this.cmstsmiMidIcon_Click);
            // 
            // cmstsmiSmallIcon
            // 
            this.cmstsmiSmallIcon.CheckOnClick = true;
            this.cmstsmiSmallIcon.Name = "cmstsmiSmallIcon";
            resources.ApplyResources(this.cmstsmiSmallIcon, "cmstsmiSmallIcon");
            this.cmstsmiSmallIcon.Click += new System.EventHandler(this.cmstsmiSmallIcon_Click);
            // 
            // cmstsmiDisplayText
            // 
            this.cmstsmiDisplayText.CheckOnClick = true;
            this.cmstsmiDisplayText.Name = "cmstsmiDisplayText";
            resources.ApplyResources(this.cmstsmiDisplayText, "cmstsmiDisplayText");
            this.cmstsmiDisplayText.Click += new System.EventHandler(this.cmstsmiDisplayText_Click);
            // 
            // cmstsmiDisplayBackground
            // 
            this.cmstsmiDisplayBackground.CheckOnClick = true;
            this.cmstsmiDisplayBackground.Name = "cmstsmiDisplayBackground";
            resources.ApplyResources(this.cmstsmiDisplayBackground, "cmstsmiDisplayBackground");
            this.cmstsmiDisplayBackground.Click += new System.EventHandler(this.cmstsmiDisplayBackground_Click);
            // 
            // toolStripButtonSearch
            // 
            this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSearch.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonSearch.Image = global::Survey.Properties.Resources.Search;
            resources.ApplyResources(this.toolStripButtonSearch, "toolStripButtonSearch");
            this.toolStripButtonSearch.Name = "toolStripButtonSearch";
            this.toolStripButtonSearch.Text = global::Survey.Properties.Resources.SearchText;
            this.toolStripButtonSearch.Click += new System.EventHandler(this.toolStripSearchButton_Click);
            // 
            // toolStripButtonMaps
            // 
            this.toolStripButtonMaps.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonMaps.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonMaps.Image = global::Survey.Properties.Resources.Maps;
            resources.ApplyResources(this.toolStripButtonMaps, "toolStripButtonMaps");
            this.toolStripButtonMaps.Name = "toolStripButtonMaps";
            this.toolStripButtonMaps.Text = global::Survey.Properties.Resources.MapsText;
            this.toolStripButtonMaps.Click += new System.EventHandler(this.toolStripChartMapsButton_Click);
            // 
            // toolStripButtonNode
            // 
            this.toolStripButtonNode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNode.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonNode.Image = global::Survey.Properties.Resources.Node;
            resources.ApplyResources(this.toolStripButtonNode, "toolStripButtonNode");
            this.toolStripButtonNode.Name = "toolStripButtonNode";
            this.toolStripButtonNode.Text = global::Survey.Properties.Resources.NodeText;
            this.toolStripButtonNode.Click += new System.EventHandler(this.toolStripButtonNode_Click);
            // 
            // toolStripButtonRuler
            // 
            this.toolStripButtonRuler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonRuler.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonRuler.Image = global::Survey.Properties.Resources.Ruler;
            resources.ApplyResources(this.toolStripButtonRuler, "toolStripButtonRuler");
            this.toolStripButtonRuler.Name = "toolStripButtonRuler";
            this.toolStripButtonRuler.Text = global::Survey.Properties.Resources.RulerText;
            this.toolStripButtonRuler.Click += new System.EventHandler(this.toolStripButtonRuler_Click);
            // 
            // toolStripButtonDrawLine
            // 
            this.toolStripButtonDrawLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDrawLine.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonDrawLine.Image = global::Survey.Properties.Resources.DrawLine;
            resources.ApplyResources(this.toolStripButtonDrawLine, "toolStripButtonDrawLine");
            this.toolStripButtonDrawLine.Name = "toolStripButtonDrawLine";
            this.toolStripButtonDrawLine.Text = global::Survey.Properties.Resources.DrawLineText;
            this.toolStripButtonDrawLine.ToolTipText = global::Survey.Properties.Resources.DrawLineText;
            this.toolStripButtonDrawLine.Click += new System.EventHandler(this.toolStripButtonDrawLine_Click);
            // 
            // panelWorkArea
            // 
            this.panelWorkArea.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.panelWorkArea, "panelWorkArea");
            this.panelWorkArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWorkArea.Controls.Add(this.chartLayersViewer);
            this.panelWorkArea.Name = "panelWorkArea";
            // 
            // chartLayersViewer
            // 
            this.chartLayersViewer.CurrentOperation = Collector.Operation.Pan;
            resources.ApplyResources(this.chartLayersViewer, "chartLayersViewer");
            this.chartLayersViewer.MyChartLayerList = new Collector.ChartLayer[0];
            this.chartLayersViewer.Name = "chartLayersViewer";
            this.chartLayersViewer.MouseEnter += new System.EventHandler(this.chartLayersViewer_MouseEnter);
            this.chartLayersViewer.MouseLeave += new System.EventHandler(this.chartLayersViewer_MouseLeave);
            // 
            // toolStripButtonSelect
            // 
            resources.ApplyResources(this.toolStripButtonSelect, "toolStripButtonSelect");
            this.toolStripButtonSelect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelect.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonSelect.Image = global::Survey.Properties.Resources.Select;
            this.toolStripButtonSelect.Name = "toolStripButtonSelect";
            this.toolStripButtonSelect.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonZoomIn
            // 
            resources.ApplyResources(this.toolStripButtonZoomIn, "toolStripButtonZoomIn");
            this.toolStripButtonZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomIn.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonZoomIn.Image = global::Survey.Properties.Resources.ZoomIn;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonZoomOut
            // 
            resources.ApplyResources(this.toolStripButtonZoomOut, "toolStripButtonZoomOut");
            this.toolStripButtonZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomOut.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonZoomOut.Image = global::Survey.Properties.Resources.ZoomOut;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonPan
            // 
            resources.ApplyResources(this.toolStripButtonPan, "toolStripButtonPan");
            this.toolStripButtonPan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPan.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonPan.Image = global::Survey.Properties.Resources.Pan;
            this.toolStripButtonPan.Name = "toolStripButtonPan";
            this.toolStripButtonPan.Click += new System.EventHandler(this.toolStripButton_Click);
            // 
            // toolStripButtonZoomAll
            // 
            resources.ApplyResources(this.toolStripButtonZoomAll, "toolStripButtonZoomAll");
            this.toolStripButtonZoomAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonZoomAll.ForeColor = System.Drawing.Color.Black;
            this.toolStripButtonZoomAll.Image = global::Survey.Properties.Resources.ZoomAll;
            this.toolStripButtonZoomAll.Name = "toolStripButtonZoomAll";
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip1.ContextMenuStrip = this.cmsIconSize;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSelect,
            this.toolStripButtonZoomIn,
            this.toolStripButtonZoomOut,
            this.toolStripButtonPan,
            this.toolStripButtonZoomAll});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // BaseForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelWorkArea);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panelStatus);
            this.Name = "BaseForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.LocationChanged += new System.EventHandler(this.BaseForm_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.BaseForm_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BaseForm_KeyUp);
            this.panelStatus.ResumeLayout(false);
            this.panelStatus.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.cmsIconSize.ResumeLayout(false);
            this.panelWorkArea.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
