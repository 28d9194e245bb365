/*
 * Builds the form's extra toolbar items (line, block, heading-line and layout buttons) and a
 * layout context menu, wires each to its handler, and inserts the buttons in order right after the
 * zoom-all button; ct refreshes the view from the current GGA fix.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Survey;
using FSurveyLib;
using FCollector.DataStruct;
using ShareResource;

namespace FSurvey
{
    public partial class FormNavi : BaseForm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tsbBoatLock = new System.Windows.Forms.ToolStripButton();
            this.tsbSelectLine = new System.Windows.Forms.ToolStripButton();
            this.tsbSelectBlock = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLayoutMenu = new System.Windows.Forms.ToolStripButton();  // 布设菜单
            this.toolStripButtonLayout = new System.Windows.Forms.ToolStripButton(); // 布设
            this.layoutMenu = new System.Windows.Forms.ContextMenuStrip();
            this.toolStripMenuItemChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemArea = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemParallel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVerticlal = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSector = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSemi = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDrawLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDxfManager = new System.Windows.Forms.ToolStripMenuItem();

            this.SuspendLayout();
            // 
            // 布设
            // 
            this.toolStripButtonLayout.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLayout.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonLayout.ToolTipText = "布设";
            this.toolStripButtonLayout.Image = ShareResource.fmImages.bujia;
            this.toolStripButtonLayout.Click += new System.EventHandler(this.toolStripSplitButtonLayout_Click);
            this.toolStripButtonLayout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonLayout.Margin = new Padding(0, 1, 0, 2);
            this.toolStripButtonLayout.TextAlign = ContentAlignment.BottomCenter;
            this.toolStripButtonLayout.MouseEnter += new EventHandler(toolStripButtonLayout_MouseEnter);
            this.toolStripButtonLayout.MouseLeave += new EventHandler(toolStripButtonLayout_MouseLeave);
            this.toolStripButtonLayout.AutoToolTip = false;


            // 
            // 布设菜单
            // 
            this.toolStripButtonLayoutMenu.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.toolStripButtonLayoutMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLayoutMenu.Size = new System.Drawing.Size(16, 22);
            this.toolStripButtonLayoutMenu.ToolTipText = "布设菜单";
            this.toolStripButtonLayoutMenu.Image =  ShareResource.fmImages.bujiaa;
            this.toolStripButtonLayoutMenu.Click += new System.EventHandler(this.toolStripButtonLayoutMenu_Click);
            this.toolStripButtonLayoutMenu.Visible = false;
            
            this.toolStripButtonLayoutMenu.MouseEnter += new EventHandler(toolStripButtonLayout_MouseEnter);
            this.toolStripButtonLayoutMenu.MouseLeave += new EventHandler(toolStripButtonLayout_MouseLeave);
            this.toolStripButtonLayoutMenu.AutoToolTip = false;
           
            // 
            // 航道线
            // 
            this.toolStripMenuItemChannel.Name = "toolStripMenuItemChannel";
            this.toolStripMenuItemChannel.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemChannel.Text = "航道线";
            this.toolStripMenuItemChannel.Font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripMenuItemChannel.Click += new EventHandler(toolStripButtonDrawChannelLines_Click);
            // 
            // 区域线
            // 
            this.toolStripMenuItemArea.Name = "toolStripMenuItemArea";
            this.toolStripMenuItemArea.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemArea.Text = "区域线";
            this.toolStripMenuItemArea.Font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripMenuItemArea.Click += new EventHandler(toolStripButtonDrawAreaLines_Click);
           //
            //  平行分条
            //
            this.toolStripMenuItemParallel.Name = "toolStripMenuItemParallel";
            this.toolStripMenuItemParallel.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemParallel.Text = "平行分条";
            this.toolStripMenuItemParallel.Font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripMenuItemParallel.Click += new EventHandler(this.toolStripButtonDrawParallelLines_Click);
            //
            // 垂直分条
            //
            this.toolStripMenuItemVerticlal.Name = "toolStripMenuItemVerticlal";
            this.toolStripMenuItemVerticlal.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemVerticlal.Text = "垂直分条";
            this.toolStripMenuItemVerticlal.Font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripMenuItemVerticlal.Click += new EventHandler(this.toolStripButtonDrawVerticlalLines_Click);
            //
            //  扇形分块
            //
            this.toolStripMenuItemSector.Name = "toolStripMenuItemSector";
            this.toolStripMenuItemSector.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemSector.Text = "扇形分块";
            this.toolStripMenuItemSector.Font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripMenuItemSector.Click += new EventHandler(this.toolStripButtonDrawSectorLines_Click);
            //
            //  循边分条
            //
            this.toolStripMenuItemSemi.Name = "toolStripMenuItemSemi";
            this.toolStripMenuItemSemi.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemSemi.Text = "循边分条";
            this.toolStripMenuItemSemi.Font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripMenuItemSemi.Click += new EventHandler(this.toolStripButtonDrawSemiLines_Click);

          
            this.toolStripMenuItemDrawLine.Name = "toolStripMenuItemDrawLine";
            this.toolStripMenuItemDrawLine.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItemDrawLine.Text = "绘制模拟线";
            this.toolStripMenuItemDrawLine.Font = new Font("宋体", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.toolStripMenuItemDrawLine.Click += new EventHandler(this.toolStripMenuItemDrawLine_Click);

            this.layoutMenu.Items.Add(this.toolStripMenuItemDrawLine);
            this.layoutMenu.Items.Add(this.toolStripMenuItemChannel);
            this.layoutMenu.Items.Add(this.toolStripMenuItemArea);
            this.layoutMenu.Items.Add(this.toolStripMenuItemParallel);
            this.layoutMenu.Items.Add(this.toolStripMenuItemVerticlal);
            this.layoutMenu.Items.Add(this.toolStripMenuItemSector);
            this.layoutMenu.Items.Add(this.toolStripMenuItemSemi);

            // 
            // 测线      
            // 
            this.tsbSelectLine.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.tsbSelectLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelectLine.Image = ShareResource.fmImages.gei;
            this.tsbSelectLine.Size = new System.Drawing.Size(23, 22);
            this.tsbSelectLine.ToolTipText = "测线";
            this.tsbSelectLine.Click += new System.EventHandler(this.tsbSelectLine_Click);
            this.tsbSelectLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSelectLine.Margin = new Padding(0, 1, 0, 2);
            this.tsbSelectLine.TextAlign = ContentAlignment.BottomCenter;

            // 
            // 测区     
            // 
            this.tsbSelectBlock.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.tsbSelectBlock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSelectBlock.Image = ShareResource.fmImages.cequ;
            this.tsbSelectBlock.Size = new System.Drawing.Size(23, 22);
            this.tsbSelectBlock.ToolTipText = "测区";
            this.tsbSelectBlock.Click += new System.EventHandler(this.tsbSelectBlock_Click);
            this.tsbSelectBlock.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSelectBlock.Margin = new Padding(0, 1, 0, 2);
            this.tsbSelectBlock.TextAlign = ContentAlignment.BottomCenter;


            // 
            // 船头线
            // 
            this.tsbBoatLock.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.tsbBoatLock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBoatLock.Image = ShareResource.fmImages.toubi_off;
            this.tsbBoatLock.Size = new System.Drawing.Size(23, 22);
            this.tsbBoatLock.ToolTipText = "船头线关闭";
            this.tsbBoatLock.Click += new System.EventHandler(this.tsbBoatLock_Click);
            this.tsbBoatLock.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbBoatLock.Margin = new Padding(0, 1, 0, 2);
            this.tsbBoatLock.TextAlign = ContentAlignment.BottomCenter;

            // 
            // 矢量数据
            // 
          
            this.tsmiDxfManager.Size = new System.Drawing.Size(152, 38);
            this.tsmiDxfManager.ToolTipText = "矢量数据";
            this.tsmiDxfManager.Click += new System.EventHandler(this.toolStripButtonDxfManager_Click);
            this.tsmiDxfManager.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.SizeToFit;
            this.tsmiDxfManager.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsmiDxfManager.Image = ShareResource.fmImages.dxfMan;
            this.tsmiDxfManager.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsmiDxfManager.TextAlign = ContentAlignment.BottomCenter;

            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 1, this.tsbSelectLine);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 2, this.tsbSelectBlock);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 3, this.tsbBoatLock);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 4, this.toolStripButtonDrawLine);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 5, this.toolStripButtonLayout);
            this.toolStrip1.Items.Insert(this.toolStrip1.Items.IndexOf(this.toolStripButtonZoomAll) + 6, this.toolStripButtonLayoutMenu);

            // 
            // FormNavi
            // 
            this.Load += new System.EventHandler(this.FormNavi_Load);
            this.ClientSize = new System.Drawing.Size(1096, 714);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.layoutMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.FormClosing += new FormClosingEventHandler(FormNavi_Close);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ct(object sender, EventArgs e)
        {
            // Update1 runs only when both coordinates are non-zero; a zero in either one skips the
            // refresh.
            if (IFlowSys.GPGGA.Latitude != 0 && IFlowSys.GPGGA.Longitude != 0)
            {
                Update1(IFlowSys.GPGGA, heading);
            }
        }
    }
}
