/*
 * Builds the form's undo/redo, layout-menu, delete and import/export toolbar items, wires their
 * handlers, and inserts them into the existing toolbar after the zoom-all button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using System.ComponentModel;


using SurveyLib;
using Survey;


namespace PlanLine
{
    public partial class PlanLineMainForm : Survey.BaseForm
    {
     #region InitializeComponent

     /// <summary>
     /// Each insert recomputes the zoom-all index plus an offset, so the items end up in the listed
     /// order right after it.
     /// </summary>
     private void InitializeComponent()
     {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlanLineMainForm));
         this.contextMenuStripMain = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.toolStripButtonUndo = new System.Windows.Forms.ToolStripButton();
         this.toolStripButtonRedo = new System.Windows.Forms.ToolStripButton();
         this.toolStripButtonLayoutMenu = new System.Windows.Forms.ToolStripButton();
         this.toolStripButtonLayout = new System.Windows.Forms.ToolStripButton();
         this.layoutMenu = new System.Windows.Forms.ContextMenuStrip();
         this.toolStripMenuItemChannel = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuItemArea = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuItemParallel = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuItemVerticlal = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuItemSector = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripMenuItemSemi = new System.Windows.Forms.ToolStripMenuItem();
         this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
         this.toolStripButtonPlanLineImport = new System.Windows.Forms.ToolStripButton();
         this.toolStripButtonPlanLineExport = new System.Windows.Forms.ToolStripButton();
         this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
         this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
         this.contextMenuStripMain.SuspendLayout();
         this.toolStrip1.SuspendLayout();
         this.panelWorkArea.SuspendLayout();
         this.SuspendLayout();
         // 
         // contextMenuStripMain
         // 
         this.contextMenuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonUndo,
            this.toolStripButtonRedo});
         this.contextMenuStripMain.Name = "contextMenuStripMain";
         this.contextMenuStripMain.ShowCheckMargin = true;
         this.contextMenuStripMain.ShowImageMargin = false;
         resources.ApplyResources(this.contextMenuStripMain, "contextMenuStripMain");
         // 
         // toolStripButtonUndo
         // 
         resources.ApplyResources(this.toolStripButtonUndo, "toolStripButtonUndo");
         this.toolStripButtonUndo.AutoSize = false;
         this.toolStripButtonUndo.AutoToolTip = false;
         this.toolStripButtonUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonUndo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
         this.toolStripButtonUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolStripButtonUndo.Name = "toolStripButtonUndo";
         this.toolStripButtonUndo.Text = "toolStripButton1";
         this.toolStripButtonUndo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolStripButtonUndo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolStripButtonUndo.Click += new System.EventHandler(this.toolStripButtonUndo_Click);
         // 
         // toolStripButtonRedo
         // 
         resources.ApplyResources(this.toolStripButtonRedo, "toolStripButtonRedo");
         this.toolStripButtonRedo.AutoSize = false;
         this.toolStripButtonRedo.AutoToolTip = false;
         this.toolStripButtonRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonRedo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
         this.toolStripButtonRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolStripButtonRedo.Name = "toolStripButtonRedo";
         this.toolStripButtonRedo.Text = "toolStripButton1";
         this.toolStripButtonRedo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolStripButtonRedo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolStripButtonRedo.Click += new System.EventHandler(this.toolStripButtonRedo_Click);
         // 
         // toolStripButtonLayoutMenu
         // 
         resources.ApplyResources(this.toolStripButtonLayoutMenu, "toolStripButtonLayoutMenu");
         this.toolStripButtonLayoutMenu.AutoSize = false;
         this.toolStripButtonLayoutMenu.AutoToolTip = true;
         this.toolStripButtonLayoutMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
         this.toolStripButtonLayoutMenu.Name = "toolStripButtonLayoutMenu";
         this.toolStripButtonLayoutMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonLayoutMenu.MouseEnter += new System.EventHandler(this.toolStripButtonLayout_MouseEnter);
         this.toolStripButtonLayoutMenu.MouseLeave += new System.EventHandler(this.toolStripButtonLayout_MouseLeave);
         this.toolStripButtonLayoutMenu.Click += new System.EventHandler(this.toolStripButtonLayoutMenu_Click);
         // 
         // toolStripButtonLayout
         // 
         resources.ApplyResources(this.toolStripButtonLayout, "toolStripButtonLayout");
         this.toolStripButtonLayout.AutoSize = false;
         this.toolStripButtonLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonLayout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
         this.toolStripButtonLayout.Text = "toolStripButton1";
         this.toolStripButtonLayout.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolStripButtonLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolStripButtonLayout.Click += new System.EventHandler(this.toolStripSplitButtonLayout_Click);
         this.toolStripButtonLayout.MouseEnter += new System.EventHandler(this.toolStripButtonLayout_MouseEnter);
         this.toolStripButtonLayout.MouseLeave += new System.EventHandler(this.toolStripButtonLayout_MouseLeave);
         // 
         // layoutMenu
         // 
         resources.ApplyResources(this.layoutMenu, "layoutMenu");
         this.layoutMenu.Items.Add(this.toolStripMenuItemChannel);
         this.layoutMenu.Items.Add(this.toolStripMenuItemArea);
         this.layoutMenu.Items.Add(this.toolStripMenuItemParallel);
         this.layoutMenu.Items.Add(this.toolStripMenuItemVerticlal);
         this.layoutMenu.Items.Add(this.toolStripMenuItemSector);
         this.layoutMenu.Items.Add(this.toolStripMenuItemSemi);
         // 
         // toolStripMenuItemChannel
         // 
         resources.ApplyResources(this.toolStripMenuItemChannel, "toolStripMenuItemChannel");
         this.toolStripMenuItemChannel.Text = "Переливы";
         this.toolStripMenuItemChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
         this.toolStripMenuItemChannel.Click += new System.EventHandler(this.toolStripButtonDrawChannelLines_Click);
         // 
         // toolStripMenuItemArea
         // 
         resources.ApplyResources(this.toolStripMenuItemArea, "toolStripMenuItemArea");
         this.toolStripMenuItemArea.Text = "Участковые";
         this.toolStripMenuItemArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
         this.toolStripMenuItemArea.Click += new System.EventHandler(this.toolStripButtonDrawAreaLines_Click);
         // 
         // toolStripMenuItemParallel
         // 
         resources.ApplyResources(this.toolStripMenuItemParallel, "toolStripMenuItemParallel");
         this.toolStripMenuItemParallel.Text = "Параллельные";
         this.toolStripMenuItemParallel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
         this.toolStripMenuItemParallel.Click += new System.EventHandler(this.toolStripButtonDrawParallelLines_Click);
         // 
         // toolStripMenuItemVerticlal
         // 
         resources.ApplyResources(this.toolStripMenuItemVerticlal, "toolStripMenuItemVerticlal");
         this.toolStripMenuItemVerticlal.Text = "Вертикали";
         this.toolStripMenuItemVerticlal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
         this.toolStripMenuItemVerticlal.Click += new System.EventHandler(this.toolStripButtonDrawVerticlalLines_Click);
         // 
         // toolStripMenuItemSector
         // 
         resources.ApplyResources(this.toolStripMenuItemSector, "toolStripMenuItemSector");
         this.toolStripMenuItemSector.Text = "Створ";
         this.toolStripMenuItemSector.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
         this.toolStripMenuItemSector.Click += new System.EventHandler(this.toolStripButtonDrawSectorLines_Click);
         // 
         // toolStripMenuItemSemi
         // 
         resources.ApplyResources(this.toolStripMenuItemSemi, "toolStripMenuItemSemi");
         this.toolStripMenuItemSemi.Text = "Полуобход";
         this.toolStripMenuItemSemi.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
         this.toolStripMenuItemSemi.Click += new System.EventHandler(this.toolStripButtonDrawSemiLines_Click);
         // 
         // toolStripButtonDelete
         // 
         resources.ApplyResources(this.toolStripButtonDelete, "toolStripButtonDelete");
         this.toolStripButtonDelete.AutoSize = false;
         this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
         this.toolStripButtonDelete.Name = "toolStripButtonDelete";
         this.toolStripButtonDelete.Text = "toolStripButton1";
         this.toolStripButtonDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolStripButtonDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
         // 
         // toolStripButtonPlanLineImport
         // 
         resources.ApplyResources(this.toolStripButtonPlanLineImport, "toolStripButtonPlanLineImport");
         this.toolStripButtonPlanLineImport.AutoSize = false;
         this.toolStripButtonPlanLineImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonPlanLineImport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
         this.toolStripButtonPlanLineImport.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolStripButtonPlanLineImport.Name = "toolStripButtonPlanLineImport";
         this.toolStripButtonPlanLineImport.Text = "toolStripButton1";
         this.toolStripButtonPlanLineImport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolStripButtonPlanLineImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolStripButtonPlanLineImport.Click += new System.EventHandler(this.toolStripButtonPlanLineImport_Click);
         // 
         // toolStripButtonPlanLineExport
         // 
         resources.ApplyResources(this.toolStripButtonPlanLineExport, "toolStripButtonPlanLineExport");
         this.toolStripButtonPlanLineExport.AutoSize = false;
         this.toolStripButtonPlanLineExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.toolStripButtonPlanLineExport.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
         this.toolStripButtonPlanLineExport.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.toolStripButtonPlanLineExport.Name = "toolStripButtonPlanLineExport";
         this.toolStripButtonPlanLineExport.Text = "toolStripButton1";
         this.toolStripButtonPlanLineExport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
         this.toolStripButtonPlanLineExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
         this.toolStripButtonPlanLineExport.Click += new System.EventHandler(this.toolStripButtonPlanLineExport_Click);
         // 
         // toolStripSeparator1
         // 
         resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
         // 
         // toolStripSeparator2
         // 
         resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator1");
         // 
         // toolStrip1
         // 
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 1, this.toolStripButtonSearch);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 2, this.toolStripButtonRuler);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 3, this.toolStripSeparator1);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 4, this.toolStripButtonUndo);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 5, this.toolStripButtonRedo);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 6, this.toolStripButtonDrawLine);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 7, this.toolStripButtonLayout);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 8, this.toolStripButtonLayoutMenu);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 9, this.toolStripButtonDelete);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 10, this.toolStripButtonPlanLineImport);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 11, this.toolStripButtonPlanLineExport);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 12, this.toolStripSeparator2);
         this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 13, this.toolStripButtonMaps);
         // 
         // chartLayersViewer
         // 
         resources.ApplyResources(this.chartLayersViewer, "chartLayersViewer");
         this.chartLayersViewer.OperationEnd += new System.EventHandler(this.chartLayersViewer_OperationEnd);
         this.chartLayersViewer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseMove);
         this.chartLayersViewer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseDoubleClick);
         this.chartLayersViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseDown);
         this.chartLayersViewer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.chartLayersViewer_MouseUp);
         this.chartLayersViewer.MouseEnter += new System.EventHandler(this.chartLayersViewer_MouseEnter);
         this.chartLayersViewer.OperationStart += new System.EventHandler(this.chartLayersViewer_OperationStart);
         // 
         // PlanLineMainForm
         // 
         this.ClientSize = new System.Drawing.Size(878, 483);
         this.Name = "PlanLineMainForm";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Load += new System.EventHandler(this.PlanLineMainForm_Load);
         this.VisibleChanged += new System.EventHandler(this.PlanLineMainForm_VisibleChanged);
         this.contextMenuStripMain.ResumeLayout(false);
         this.toolStrip1.ResumeLayout(false);
         this.toolStrip1.PerformLayout();
         this.panelWorkArea.ResumeLayout(false);
         this.ResumeLayout(false);

     }


     #endregion

    }
}
