/*
 * Hosts a list of PlotViewer controls and lays them out by the dock style each one stores in its
 * Tag, placing a Splitter next to every edge-docked viewer. List order decides the order in which
 * the controls are re-added, and each add, remove or reorder rebuilds the whole Controls
 * collection through InvalidateViewer. A shared CheckedChanged handler keeps at most one viewer
 * checked and records it as CurrentViewer.
 */
namespace FCollector.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    ///图形展示器视图控件。
    /// </summary>
    public partial class DrawViewerList : UserControl
    {
        /// <summary>
        ///图形展示器视图集合。
        /// </summary>
        private List<PlotViewer> m_ViewerList;
     
        /// <summary>
        ///当前选定的图形展示器视图。
        /// </summary>
        private PlotViewer m_CurrentViewer;

        /// <summary>
        ///当前选定的图形展示器视图。
        /// </summary>
        public PlotViewer CurrentViewer
        {
            get
            {
                return this.m_CurrentViewer;
            }
            set
            {
                this.m_CurrentViewer = value;
            }
        }

        /// <summary>
        ///图形展示器视图集合。
        /// </summary>
        public PlotViewer[] ViewerList
        {
            get
            {
                // Returns a copy, so changing the array does not change the list.
                return this.m_ViewerList.ToArray();
            }
            // The setter only replaces the list: it does not set Tag, subscribe to CheckedChanged
            // or rebuild the layout. InvalidateViewer later casts each Tag to DockStyle, so these
            // viewers need that Tag set beforehand.
            set
            {
                this.m_ViewerList = value.ToList();
            }
        }

        /// <summary>
        ///初始化DrawViewerList, 类型<see cref="DrawViewerList"/>的新实例。
        /// </summary>
        public DrawViewerList()
        {
            this.InitializeComponent();

            this.m_ViewerList = new List<PlotViewer>();
        }

        /// <summary>
        ///处理选中状态变更事件。
        /// </summary>
        /// <param name="sender">发送者的图形展示器视图。</param>
        private void viewer_CheckedChanged(object sender)
        {
            // When a different viewer becomes involved, the old current one is unchecked first, so
            // only one viewer stays checked. The sender becomes current only if it is now checked.
            PlotViewer viewer = (PlotViewer)sender;
         
            if (this.CurrentViewer != null && this.CurrentViewer != viewer)
            {
                this.CurrentViewer.Checked = false;
                this.CurrentViewer = null;
            }

            if (viewer.Checked)
            {
                this.CurrentViewer = viewer;
            }
        }
        
        /// <summary>
        /// 更新展示器
        /// </summary>
        public void InvalidateViewer()
        {
            // Clears and re-adds every control, so the layout always follows m_ViewerList order.
            this.Controls.Clear();

            foreach (PlotViewer viewer in this.m_ViewerList)
            {
                // The cast throws if Tag does not hold a DockStyle, which is why both AddViewer
                // overloads set Tag.
                DockStyle style = (DockStyle)viewer.Tag;
                if (style != DockStyle.Fill && style != DockStyle.None)
                {
                    // Only edge-docked viewers get a splitter. Each splitter is added right before
                    // its viewer and shares its dock side, so the two stay adjacent.
                    Splitter splitter = new Splitter();
                    splitter.Dock = style;
                    this.Controls.Add(splitter);
                }

                this.Controls.Add(viewer);
            }
        }

        /// <summary>
        ///添加新展示器视图。
        /// </summary>
        /// <param name="viewer">添加新展示器视图。</param>
        /// <param name="dock">视图铺满列表的额方式。</param>
        public void AddViewer(PlotViewer viewer, DockStyle dock)
        {
            // A viewer with DockStyle.None is ignored without any error.
            if (dock == DockStyle.None)
            {
                return;
            }

            viewer.Dock = dock;
            viewer.Tag = dock;
            viewer.CheckedChanged += new PlotViewer.CheckedChangedEventHandler(viewer_CheckedChanged);
            this.m_ViewerList.Add(viewer);
            this.InvalidateViewer();

            return;
        }

        /// <summary>
        ///添加新的视图列表。
        /// </summary>
        /// <param name="viewerlist">新的视图列表。</param>
        public void AddViewer(PlotViewer[] viewerlist)
        {
            foreach (PlotViewer viewer in viewerlist)
            {
                // Keeps each viewer's current Dock. Unlike the single-viewer overload, None is
                // accepted here, and such viewers simply get no splitter.
                viewer.Tag = viewer.Dock;
                viewer.CheckedChanged += new PlotViewer.CheckedChangedEventHandler(viewer_CheckedChanged);
            }

            this.m_ViewerList.AddRange(viewerlist);
            this.InvalidateViewer();

            return;
        }

        /// <summary>
        ///从列表视图移除视图。
        /// </summary>
        /// <param name="viewer">删除指定对象的图形展示器视图。</param>
        public void RemoveViewer(PlotViewer viewer)
        {
            this.m_ViewerList.Remove(viewer);

            // After a removal, the first remaining viewer becomes current and is checked. For
            // example, with list [A,B,C] and C current, removing B unchecks C and makes A current.
            if (this.m_ViewerList.Count > 0)
            {
                if (this.CurrentViewer != null && this.CurrentViewer != this.m_ViewerList[0])
                {
                    this.CurrentViewer.Checked = false;
                }

                this.CurrentViewer = this.m_ViewerList[0];
                this.CurrentViewer.Checked = true;
            }
            
            this.InvalidateViewer();

            return;
        }

        /// <summary>
        ///从列表视图中移除所有视图。
        /// </summary>
        public void RemoveAllViewer()
        {
            this.CurrentViewer = null;
            this.m_ViewerList.Clear();
            this.InvalidateViewer();

            return;
        }

        /// <summary>
        ///移动视图的位置。
        /// </summary>
        /// <param name="sourceViewer">被移动的视图。</param>
        /// <param name="targetViewer">目标视图。</param>
        public void ChangeViewerIndex(PlotViewer sourceViewer, PlotViewer targetViewer)
        {
            // Swaps the two positions. For [A,B,C], calling with A and C gives [C,B,A]. If either
            // viewer is missing, IndexOf returns -1 and the indexer throws.
            int sourceIndex = this.m_ViewerList.IndexOf(sourceViewer);
            int targetIndex = this.m_ViewerList.IndexOf(targetViewer);

            this.m_ViewerList[sourceIndex] = targetViewer;
            this.m_ViewerList[targetIndex] = sourceViewer;

            this.InvalidateViewer();

            return;
        }

        /// <summary>
        ///移动视图的位置。
        /// </summary>
        /// <param name="sourceViewer">被移动的视图。</param>
        /// <param name="moveStep">移动位置，可以为负数。</param>
        public void ChangeViewerIndex(PlotViewer sourceViewer, int moveStep)
        {
            int index = this.m_ViewerList.IndexOf(sourceViewer);

            // The target index is clamped to the list bounds. With four viewers and the source at
            // index 1, a step of 5 gives 6, which is clamped to 3. After Remove leaves three
            // items, inserting at 3 puts the viewer last. A step of -2 gives -1, which is clamped
            // to 0.
            index += moveStep;
            if (index > (this.m_ViewerList.Count - 1))
            {
                index = this.m_ViewerList.Count - 1;
            }

            if (index < 0)
            {
                index = 0;
            }

            this.m_ViewerList.Remove(sourceViewer);

            this.m_ViewerList.Insert(index, sourceViewer);
            this.InvalidateViewer();

            return;
        }

        /// <summary>
        ///返回打印图像。
        /// </summary>
        /// <returns>返回的打印图像。</returns>
        public virtual Bitmap GetPrintImage()
        {
            // Returns null here; it is virtual so a derived control can supply the image.
            return null;
        }

        /// <summary>
        ///释放该对象的资源进行清理。
        /// </summary>
        /// <param name="disposing">如果应根据需要释放托管资源，则为true; 否则为false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components stays null unless the designer creates it, hence the check.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
