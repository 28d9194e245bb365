/*
 * Shows a chart's layers in a list and lets the user reorder them, toggle their visibility, set
 * their transparent colour or restore defaults. The list is filled from the given ChartLayer list
 * in reverse index order, and each row keeps its ChartLayer in Tag, so edits change those layer
 * objects directly. Reordering pushes the new order into the shared LayerViewer's LayerId list and
 * raises LayerChanged. Visibility and colour edits, including those made in the property dialog,
 * raise LayerVisibleChanged or LayerTransparencyChanged. Subscribers read the layers or LayerId
 * list themselves, since every event carries empty EventArgs.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Collector;
using HCollector.Controls;
using WindowsAPI;
using HCollector.DataSturct;
using System.Linq;
using ControlLib;
using SingleSurvey.Properties;


namespace SingleSurvey.Controls
{
	public class LayersForm : System.Windows.Forms.Form
    {


        #region 链表

        /// <summary>
        /// The open property dialog, or null. It is set only while a dialog is showing and cleared
        /// in Frm_FormClosing, so btnProperty_Click opens only one dialog at a time.
        /// </summary>
        FrmPropertyLayer frm;

        /// <summary>
        /// The constructor replaces this placeholder with the caller's viewer, whose LayerId list
        /// this form overwrites on reorder and reset.
        /// </summary>
        private LayerViewer layerView = new LayerViewer();
        /// <summary>
        /// Default layers used by buttonReset_Click to rebuild the list; the reference is kept as
        /// given.
        /// </summary>
        List<ChartLayer> layerDefault;
      

        public event EventHandler LayerChanged;
        public event EventHandler LayerVisibleChanged;
        public event EventHandler LayerTransparencyChanged;

        #endregion

        #region 初始化窗体
        /// <summary>
        /// Must call InitializeComponent before SetChartListTheme, because theming walks
        /// this.Controls, which is empty until the designer code adds the controls.
        /// </summary>
        public LayersForm(List<ChartLayer> chartLayerList, List<ChartLayer> chartLayerListDefault, LayerViewer layerViewer)
        {
			
            InitializeComponent();

            //窗体换色
            SetChartListTheme();
            
          
            listViewLayer.Items.Clear();
            layerDefault = chartLayerListDefault;
            layerView = layerViewer;
            // Works on an array snapshot so the loop can index the layers by position.
            ChartLayer[] arrChartLayer = new ChartLayer[0];
            arrChartLayer = chartLayerList.ToArray();
            listViewLayer.BeginUpdate();
            // Walks from the last index down and stops before index 0; layers whose IdLayer is 0
            // are also skipped. The top of the list is therefore the highest-index layer.
            for (int i = arrChartLayer.Count() - 1; i > 0; i--)
            {
                if (arrChartLayer[i].IdLayer != 0)
                {
                    ListViewItem item = new ListViewItem(arrChartLayer[i].LayerName.ToString());
                    item.UseItemStyleForSubItems = false;
                    item.SubItems.Add(arrChartLayer[i].IdLayer.ToString());
                    // Priority column shows 7 minus the source index, e.g. index 6 gives 1 and
                    // index 3 gives 4.
                    item.SubItems.Add((7 - i).ToString());
                    if (arrChartLayer[i].CanShow)
                    {
                        item.SubItems.Add(Resources.可见);
                    }
                    else
                    {
                        item.SubItems.Add(Resources.不可见);
                    }

                    // TransparentColor is stored as a packed GDI value and is unpacked here so it
                    // can be shown as text and as the cell's background.
                    Color transparentColor = FromGDIRGB(arrChartLayer[i].TransparentColor);
                    //增加透明度的那一列
                    item.SubItems.Add("(" + transparentColor.R.ToString() + "," + transparentColor.G.ToString() + "," + transparentColor.B.ToString(), item.ForeColor, Color.FromArgb(255, transparentColor.R, transparentColor.G, transparentColor.B), item.Font);
                    // Tag keeps the same ChartLayer object, so later visibility and colour edits
                    // change the caller's layer directly.
                    item.Tag = arrChartLayer[i];
                    // Image 0 marks a visible layer and image 1 a hidden one, matching the two
                    // icons in imageList1.
                    item.ImageIndex = arrChartLayer[i].CanShow ? 0 : 1;
                    listViewLayer.Items.Add(item);
                }
            }
            listViewLayer.EndUpdate();
            
        }

        /// <summary>
        /// 换色
        /// </summary>
        void SetChartListTheme()
        {
            // Only direct children whose exact type is Button or ListView are themed; subclasses
            // and nested controls keep their colours.
            this.BackColor = HiMaxSys.themestyle.Backgroudcolor;
            this.ForeColor = HiMaxSys.themestyle.Text_forecolor;
            foreach (Control c in this.Controls)
            {
                if (c.GetType() == typeof(Button))
                {
                    c.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    c.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
                if (c.GetType() == typeof(ListView))
                {
                    c.BackColor = HiMaxSys.themestyle.Backgroudcolor;
                    c.ForeColor = HiMaxSys.themestyle.Text_forecolor;
                }
            }
        }
        #endregion

        #region 上移
        private void buttonUp_Click(object sender, System.EventArgs e)
        {
            if (listViewLayer.SelectedItems.Count == 0)
            {
                return;
            }
            listViewLayer.BeginUpdate();
            // Moves only when the first selected row is not already at the top, so index - 1 never
            // becomes negative.
            if (listViewLayer.SelectedItems[0].Index > 0)
            {
                foreach (ListViewItem item in listViewLayer.SelectedItems)
                {
                    int index = item.Index;
                    // ListView has no move operation, so the item is removed and inserted again
                    // one position higher.
                    listViewLayer.Items.RemoveAt(index);
                    listViewLayer.Items.Insert(index - 1, item);
                }
            }
            // Renumbers the priority column from the row order. With 5 rows, count starts at 5, so
            // the rows get 2, 3, 4, 5, 6 from top to bottom.
            int count = listViewLayer.Items.Count;
            foreach (ListViewItem item in listViewLayer.Items)
            {
                if (item.SubItems.Count > 2)
                {
                    item.SubItems[2].Text = (7 - count).ToString();
                }
                count--;
            }
            listViewLayer.EndUpdate();
            if (listViewLayer.Items.Count > 0 && listViewLayer.SelectedItems.Count > 0)
            {
                listViewLayer.Focus();
                listViewLayer.SelectedItems[0].Focused = true;
                listViewLayer.SelectedItems[0].EnsureVisible();
            }
            // Applies the new order at once by reusing the OK handler, so a move needs no separate
            // confirm.
            buttonOk_Click(sender, e);
        }
        #endregion

        #region 下移
        private void buttonDown_Click(object sender, System.EventArgs e)
        {
            if (listViewLayer.SelectedItems.Count == 0)
            {
                return;
            }
            listViewLayer.BeginUpdate();
            // Moves only when the last selected row is above the bottom row.
            if (listViewLayer.SelectedItems[listViewLayer.SelectedItems.Count - 1].Index < listViewLayer.Items.Count - 1)
            {
                // Goes from the last selected row back to the first, so a row moved down never
                // lands on a selected row that has not been moved yet.
                for (int i = listViewLayer.SelectedItems.Count - 1; i >= 0; i--)
                {
                    ListViewItem item = listViewLayer.SelectedItems[i];
                    int indexNum = item.Index;
                    listViewLayer.Items.RemoveAt(indexNum);
                    listViewLayer.Items.Insert(indexNum + 1, item);
                }
            }
            // Same renumbering as in buttonUp_Click.
            int itemsLeft = listViewLayer.Items.Count;
            foreach (ListViewItem item in listViewLayer.Items)
            {
                if (item.SubItems.Count > 2)
                {
                    item.SubItems[2].Text = (7 - itemsLeft).ToString();
                }
                itemsLeft--;
            }
            listViewLayer.EndUpdate();
            if (listViewLayer.Items.Count > 0 && listViewLayer.SelectedItems.Count > 0)
            {
                listViewLayer.Focus();
                listViewLayer.SelectedItems[listViewLayer.SelectedItems.Count - 1].Focused = true;
                listViewLayer.SelectedItems[listViewLayer.SelectedItems.Count - 1].EnsureVisible();
            }
            buttonOk_Click(sender, e);
        }
        #endregion

        #region 锁定
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // LayerId is cleared even when nobody subscribes to LayerChanged; in that case it
            // stays empty.
            layerView.LayerId.Clear();
            if (LayerChanged != null)
            {
                for (int i = 0; i < listViewLayer.Items.Count; i++)
                {
                    if (listViewLayer.Items[i].Index >= 0)
                    {
                        ChartLayer listItem = (ChartLayer)listViewLayer.Items[i].Tag;
                        // Inserting at the front reverses the list order. Rows with IDs 5, 3, 2
                        // from top to bottom give LayerId 2, 3, 5 before the next step.
                        layerView.LayerId.Insert(0, listItem.IdLayer);
                    }
                }
                // Puts layer 0 first, since the list never shows it; the example becomes 0, 2, 3,
                // 5.
                layerView.LayerId.Insert(0, 0);
                LayerChanged(this, new System.EventArgs());
            }
        }
        #endregion

        #region 显示
        private void buttonShow_Click(object sender, EventArgs e)
        {
            // Tracks whether any selected row was toggled, so the event is raised only after a
            // real change.
            bool show = false;
            foreach (ListViewItem listItem in listViewLayer.Items)
            {
                if (listItem.Selected)
                {
                    ChartLayer layer = (ChartLayer)listItem.Tag;
                    if (layer.CanShow)
                    {
                        listItem.ImageIndex = 1;
                        layer.CanShow = false;
                        show = true;
                        // Guards the column index in case a row has fewer sub-items.
                        if (listItem.SubItems.Count > 3)
                        {
                            listItem.SubItems[3].Text = Resources.不可见;
                        }
                    }
                    else
                    {
                        listItem.ImageIndex = 0;
                        layer.CanShow = true;
                        show = true;
                        if (listItem.SubItems.Count > 3)
                        {
                            listItem.SubItems[3].Text = Resources.可见;
                        }
                    }
                }
            }
            if (show && LayerVisibleChanged != null)
            {
                LayerVisibleChanged(this, new System.EventArgs());
            }
            if (listViewLayer.Items.Count > 0 && listViewLayer.SelectedItems.Count > 0)
            {
                listViewLayer.Focus();
                listViewLayer.SelectedItems[0].Focused = true;
                listViewLayer.SelectedItems[0].EnsureVisible();
            }
        }
        #endregion

        #region 重置
        private void buttonReset_Click(object sender, EventArgs e)
        {
            // Rebuilds the rows from layerDefault using the same rules as the constructor. The
            // rows are tagged with the default layer objects, so later edits act on those objects.
            listViewLayer.Items.Clear();
            //每一个图层按对应的系统缺省值进行初始化(显示状态为）
            ChartLayer[] arrChartLayer = new ChartLayer[0];
            arrChartLayer = layerDefault.ToArray();
            int count = Enumerable.Count<ChartLayer>(arrChartLayer) - 1;
            for (int item = count; item > 0; item--)
            {
                if (arrChartLayer[item].IdLayer == 0)
                {
                    continue;
                }
                else
                {
                    ListViewItem listItem = new ListViewItem(arrChartLayer[item].LayerName);
                    listItem.UseItemStyleForSubItems = false;
                    listItem.SubItems.Add(arrChartLayer[item].IdLayer.ToString());
                    listItem.SubItems.Add((7 - item).ToString());
                    if (arrChartLayer[item].CanShow)
                    {
                        listItem.SubItems.Add(Resources.可见);
                    }
                    else
                    {
                        listItem.SubItems.Add(Resources.不可见);
                    }
                    Color transparentColor = FromGDIRGB(arrChartLayer[item].TransparentColor);//颜色值
                    listItem.SubItems.Add("(" + transparentColor.R + "," + transparentColor.G + "," + transparentColor.B, listItem.ForeColor, Color.FromArgb(255, transparentColor.R, transparentColor.G, transparentColor.B), listItem.Font);
                    listItem.Tag = arrChartLayer[item];
                    listItem.ImageIndex = arrChartLayer[item].CanShow ? 0 : 1;
                    listViewLayer.Items.Add(listItem);
                }
            }
            layerView.LayerId.Clear();
            if (LayerChanged != null)
            {
                // After a reset, LayerId holds the positions 0 up to the array length minus 1
                // rather than the layers' IdLayer values. Like the OK handler, it is filled only
                // when LayerChanged has a subscriber.
                for (int by = 0; by <= System.Linq.Enumerable.Count<Collector.ChartLayer>(arrChartLayer) - 1; by++)
                {
                    layerView.LayerId.Add(by);
                }
                LayerChanged(this, new System.EventArgs());
            }

        }
        #endregion

        #region 图层属性设置
        private void btnProperty_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (ListViewItem item in listViewLayer.Items)
                {
                    if (!item.Selected)
                    {
                        continue;
                    }
                    // Skips opening a dialog while frm is still set.
                    if (frm != null)
                    {
                        continue;
                    }
                    ChartLayer aLay = (ChartLayer)item.Tag;
                    // The dialog starts from the selected layer's current properties.
                    frm = new FrmPropertyLayer(aLay.GetLayerProperty());
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowStateChange += Frm_ShowStateChange;
                    frm.TransparentColorChange += Frm_TransparentColorChange;
                    frm.FormClosing += Frm_FormClosing;
                    // Modal: the loop waits here until the dialog closes, and the closing handler
                    // has set frm back to null by then.
                    frm.ShowDialog();
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Unhooks the dialog's callbacks and clears frm so the next property click can open a new
        /// dialog.
        /// </summary>
        private void Frm_FormClosing(object sender, FormClosingEventArgs e)
        {
            frm.ShowStateChange -= Frm_ShowStateChange;
            frm.TransparentColorChange -= Frm_TransparentColorChange;
            frm = null;
        }


        /// <summary>
        /// Applies the colour chosen in the dialog to every selected row's layer as a packed GDI
        /// value. It then updates the text and background of column 4 and raises
        /// LayerTransparencyChanged once.
        /// </summary>
        private void Frm_TransparentColorChange(Color transparentColor)
        {
            listViewLayer.BeginUpdate();
            foreach (ListViewItem item in listViewLayer.Items)
            {
                if (!item.Selected)
                {
                    continue;
                }
                ((ChartLayer)item.Tag).TransparentColor = WindowsAPI.GDI.RGB(transparentColor.R, transparentColor.G, transparentColor.B);
                // Rows without a transparency column still get the new layer colour but no display
                // update.
                if (item.SubItems.Count <= 4)
                {
                    continue;
                }
                item.SubItems[4].Text = "(" + transparentColor.R + "," + transparentColor.G + "," + transparentColor.B;
                item.SubItems[4].BackColor = transparentColor;
            }
            listViewLayer.EndUpdate();
            if (LayerTransparencyChanged != null)
            {
                LayerTransparencyChanged(this, new System.EventArgs());
            }
            if (listViewLayer.Items.Count > 0 && listViewLayer.SelectedItems.Count > 0)
            {
                listViewLayer.Focus();
                listViewLayer.SelectedItems[0].Focused = true;
                listViewLayer.SelectedItems[0].EnsureVisible();
            }
        }

        /// <summary>
        /// Ignores isShown and toggles the selected rows through buttonShow_Click, so the dialog
        /// and the list stay in step only if each change in the dialog is a single toggle.
        /// </summary>
        private void Frm_ShowStateChange(bool isShown)
        {
            buttonShow_Click(this, new System.EventArgs());
        }

        /// <summary>
        /// Unpacks a GDI colour laid out as 0x00BBGGRR into red, green and blue, with alpha 255.
        /// Example: 0x00FF8040 gives R=0x40 (64), G=0x80 (128), B=0xFF (255).
        /// </summary>
        public Color FromGDIRGB(int rgb)
        {
            // 255 keeps the low byte, 65280 (0xFF00) the second byte and 16711680 (0xFF0000) the
            // third byte; each byte is then shifted down to the range 0-255.
            int red = 255 & rgb;
            int green = 65280 & rgb;
            green >>= 8;
            int blue = 16711680 & rgb;
            blue >>= 16;
            return Color.FromArgb(red, green, blue);
        }
        #endregion

        /// <summary>
        /// Releases the designer-created components, such as imageList1, only on an explicit
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 代码生成的内容
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayersForm));
            this.listViewLayer = new System.Windows.Forms.ListView();
            this.cHLayerName = new System.Windows.Forms.ColumnHeader();
            this.cHLayerID = new System.Windows.Forms.ColumnHeader();
            this.cHLayerPriority = new System.Windows.Forms.ColumnHeader();
            this.cHLayerDisplaySwitch = new System.Windows.Forms.ColumnHeader();
            this.cHLayerTransparent = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonShow = new System.Windows.Forms.Button();
            this.buttonReset = new System.Windows.Forms.Button();
            this.btnProperty = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewLayer
            // 
            resources.ApplyResources(this.listViewLayer, "listViewLayer");
            this.listViewLayer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cHLayerName,
            this.cHLayerID,
            this.cHLayerPriority,
            this.cHLayerDisplaySwitch,
            this.cHLayerTransparent});
            this.listViewLayer.FullRowSelect = true;
            this.listViewLayer.GridLines = true;
            this.listViewLayer.HideSelection = false;
            this.listViewLayer.MultiSelect = false;
            this.listViewLayer.Name = "listViewLayer";
            this.listViewLayer.SmallImageList = this.imageList1;
            this.listViewLayer.UseCompatibleStateImageBehavior = false;
            this.listViewLayer.View = System.Windows.Forms.View.Details;
            // 
            // cHLayerName
            // 
            resources.ApplyResources(this.cHLayerName, "cHLayerName");
            // 
            // cHLayerID
            // 
            resources.ApplyResources(this.cHLayerID, "cHLayerID");
            // 
            // cHLayerPriority
            // 
            resources.ApplyResources(this.cHLayerPriority, "cHLayerPriority");
            // 
            // cHLayerDisplaySwitch
            // 
            resources.ApplyResources(this.cHLayerDisplaySwitch, "cHLayerDisplaySwitch");
            // 
            // cHLayerTransparent
            // 
            resources.ApplyResources(this.cHLayerTransparent, "cHLayerTransparent");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "radiobox_selected.png");
            this.imageList1.Images.SetKeyName(1, "radiobox_unselect.png");
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonUp
            // 
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Image = global::SingleSurvey.Properties.Resources.上移__2_;
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Image = global::SingleSurvey.Properties.Resources.下移;
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonShow
            // 
            resources.ApplyResources(this.buttonShow, "buttonShow");
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.UseVisualStyleBackColor = true;
            this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // btnProperty
            // 
            resources.ApplyResources(this.btnProperty, "btnProperty");
            this.btnProperty.Name = "btnProperty";
            this.btnProperty.UseVisualStyleBackColor = true;
            this.btnProperty.Click += new System.EventHandler(this.btnProperty_Click);
            // 
            // LayersForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnProperty);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.buttonShow);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.listViewLayer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayersForm";
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Detail view with MultiSelect off, so the selection loops handle at most one row. Its
        /// columns by index are name, ID, priority, display state and transparency, which the
        /// sub-item indexes 2, 3 and 4 rely on.
        /// </summary>
        private ListView listViewLayer;
        private Button buttonOk;
        private Button buttonUp;
        private Button buttonDown;
        private ColumnHeader cHLayerName;
        private ColumnHeader cHLayerPriority;
        private Button buttonShow;
        /// <summary>
        /// Image 0 is the selected-radio icon, used for visible layers; image 1 is the unselected
        /// one, used for hidden layers.
        /// </summary>
        private ImageList imageList1;
        private Button buttonReset;
        private ColumnHeader cHLayerDisplaySwitch;
        private ColumnHeader cHLayerTransparent;
        private Button btnProperty;
        private ColumnHeader cHLayerID;

    }
}
