/*
 * Editing-tool handlers of the main form, built around one PLManager of lines that is shown
 * through a ProMapLayer in layerViewer1 and shared with MapPointManager. Text, DXF and BaseLine
 * imports each clear plManager, refill it and call ReDrawRefreshAll, which rebuilds the viewer
 * layers and zooms to the data. For DXF polyline vertices with a nonzero bulge, CalArc and
 * CalArcPoints4 compute arc points and append them to the last Line in plManager. Saving either
 * writes a DXF export plus serialized lines to a chosen file, or copies the temporary drawing into
 * the project workspace. Undo and redo go through plManager and raise CanvasChanged, and the tool
 * strip handlers swap item styles and move the checked state between menu items and strip items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ControlLib;
using Survey;
using PlanLine.Controls;
using SurveyLib;
using Crom.Controls;
using System.IO;
using DXFReader;
using HCollector.Controls;
using Collector;

namespace PlanLine
{
    public partial class PlanLineMainForm : BaseForm
    {
        public delegate void DrawHandler();

        /// <summary>
        /// Raised with no arguments after Undo_Click or Redo_Click has changed plManager, and only
        /// when a handler is attached.
        /// </summary>
        public event DrawHandler CanvasChanged;

        /// <summary>
        /// The same new PLManager goes into a ProMapLayer in layerViewer1 and into
        /// MapPointManager.PLManager, so edits made through either one are seen by the other and by
        /// the methods below, which read plManager.
        /// </summary>
        private void BindPLManager()
        {
            plManager = new PLManager();
            this.layerViewer1.LayerDatas.Add(new ProMapLayer(plManager));
            MapPointManager.PLManager = plManager;
        }

        public override void Clear()
        {
            this.plManager.Clear();
            this.layerViewer1.ReDrawCanvas();
        }

        /// <summary>
        /// Clicking an item that is already checked does nothing. Otherwise the item is passed both
        /// as the selected label and as the only label to clear, so ToolSelectChangedHandler first
        /// unchecks it and then checks it, or the matching strip item, again.
        /// </summary>
        private void AddToTempToolStripStatusLabel_Click(object sender, EventArgs e)
        {
            if (!this.addToTempToolStripStatusLabel.Checked)
            {
                this.ToolSelectChangedHandler(sender, addToTempToolStripStatusLabel, addToTempToolStripStatusLabel);
            }
        }

        /// <summary>
        /// Shows DeleteAllToolForm modally, anchored at the clicked item's top-right corner mapped
        /// through this form's PointToScreen. form_ToolCloseEvent is subscribed before the dialog
        /// is shown, so it is attached for the dialog's whole lifetime.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            DeleteAllToolForm form = new DeleteAllToolForm();
            form.AnchorPoint = this.PointToScreen(new System.Drawing.Point(item.Bounds.Right, item.Bounds.Top));
            form.ToolCloseEvent += form_ToolCloseEvent;
            form.ShowDialog();
        }

        private void DeleteResult()
        {
            this.plManager.Clear();
            this.layerViewer1.ReDrawCanvas();
        }

        /// <summary>
        /// Only the YES result clears all lines; any other ToolResult leaves plManager unchanged.
        /// The sender is cast with as, so it must be a DeleteAllToolForm.
        /// </summary>
        private void form_ToolCloseEvent(object sender, EventArgs e)
        {
            switch ((sender as DeleteAllToolForm).ToolResult)
            {
                case DeleteAllToolForm.DeleteLineResult.YES:
                    this.DeleteResult();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Reports unsaved work purely by line count: a non-empty plManager gives true and an empty
        /// one gives false, whatever IsSaved says.
        /// </summary>
        private bool NeedSave()
        {
            if (this.plManager.Count == 0)
            {
                return false;
            }

            return true;
        }

        private void Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Returns true as soon as one Line of the BaseLine crosses the current view outline
        /// according to AreaClip.PolylineCross. A BaseLine with no entries gives false, and each
        /// entry is cast to Line by the foreach.
        /// </summary>
        private bool IsInCurrentView(BaseLine line)
        {
            bool flag = false;
            foreach (Line line2 in line.BaseLines)
            {
                if (AreaClip.PolylineCross(this.layerViewer1.CurrentView.Points, line2.LinePoints))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// Cancelling the dialog leaves the drawing untouched; otherwise it is replaced by what
        /// MixedMapManager reads from the file.
        /// </summary>
        private void ImportTxt_Click(object sender, EventArgs e)
        {
            if (this.openMapFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.plManager.Clear();
                this.plManager.AddRange(MixedMapManager.ReadFromFile(this.openMapFileDialog.FileName));
                this.ReDrawRefreshAll(this.plManager);
            }
        }

        /// <summary>
        /// The drawing is replaced only when DXFOpen succeeds. Each DXF line becomes a two-point
        /// Line, and polyline vertices are handled below; if the file cannot be opened, the old
        /// lines stay and nothing is redrawn.
        /// </summary>
        private void ImportDXF_Click(object sender, EventArgs e)
        {
            if (this.openMapFileDialog.ShowDialog() == DialogResult.OK)
            {
                DXFDataReader reader = new DXFDataReader(this.openMapFileDialog.FileName);
                if (reader.DXFOpen())
                {
                    this.plManager.Clear();
                    foreach (DXFLine line in reader.pro_LineList)
                    {
                        this.plManager.Add(new Line { line.StartPoint, line.EndPoint });

                    }
                    // Vertices are walked in order with their bulge taken from Converxity[j]. flag
                    // records that the previous vertex had a nonzero bulge, so that the next
                    // straight vertex is appended to the current Line instead of starting a new
                    // one.
                    foreach (DXFLWPolyline pline in reader.pro_LwpolylineList)
                    {
                        double r20 = 1.0;
                        bool flag = false;
                        for (int j = 0; j < (pline.NodePoint.Length); j++)
                        {
                            PointXY tempP;
                            // Bit 1 of Flag marks a closed polyline in DXF. For its last vertex,
                            // the arc starts at this vertex and turns around the last Line's
                            // StartPoint; when CalArc yields points, the Line ends at that
                            // StartPoint, and the vertex itself is never added.
                            if ((j == (pline.NodePoint.Length - 1)) && ((pline.Flag & 1) == 1))
                            {
                                tempP = new PointXY(pline.NodePoint[j].X, pline.NodePoint[j].Y);
                                r20 = pline.Converxity[j];
                                this.CalArc(tempP, this.plManager[this.plManager.Count - 1].StartPoint, r20);
                            }
                            else if (pline.Converxity[j] == 0.0)
                            {
                                // A straight vertex that follows a bulged one extends the last
                                // Line. Otherwise it starts a new one-point Line, so consecutive
                                // straight vertices each become a separate Line.
                                if (flag)
                                {
                                    tempP = new PointXY(pline.NodePoint[j].X, pline.NodePoint[j].Y);
                                    ((Line)this.plManager[this.plManager.Count - 1]).Add(tempP);
                                    flag = false;
                                    r20 = -1.0;
                                }
                                else
                                {
                                    tempP = new PointXY(pline.NodePoint[j].X, pline.NodePoint[j].Y);
                                    this.plManager.Add(new Line { tempP });
                                    r20 = 1.0;
                                }
                            }
                            else
                            {
                                // tempP only serves as the arc start here. What reaches an
                                // existing Line through CalArc is the arc points and that Line's
                                // StartPoint.
                                tempP = new PointXY(pline.NodePoint[j].X, pline.NodePoint[j].Y);
                                r20 = pline.Converxity[j];
                                flag = true;
                                // With no line in plManager yet, the vertex starts a new Line.
                                // Converxity needs an entry for every node.
                                if (this.plManager.Count == 0)
                                {
                                    this.plManager.Add(new Line { tempP });
                                }
                                else
                                {
                                    this.CalArc(tempP, this.plManager[this.plManager.Count - 1].StartPoint, r20);
                                }
                            }
                            r20 = pline.Converxity[j];
                        }
                    }
                    this.ReDrawRefreshAll(this.plManager);
                }
            }
        }

        /// <summary>
        /// Returns the intermediate points of an arc of angle l about p2 starting from p1, each
        /// wrapped in its own one-point Line. The number of points comes from CalArcPoints4, but
        /// the positions are recomputed here with an added offset.
        /// </summary>
        public Line[] CalArc1(PointXY p1, PointXY p2, double l)
        {
            // Gives the angle of p1 about p2 in [0, 2π): acos yields 0..π, and a p1 below p2 is
            // mirrored. For example, p1 directly below p2 gives π/2, which becomes 3π/2.
            double num = Math.Acos((p1.X - p2.X) / Dis(new PointD(p1.X, p1.Y), new PointD(p2.X, p2.Y)));
            if ((p1.Y - p2.Y) < 0.0)
            {
                num = Math.PI * 2 - num;
            }
            List<Line> list = new List<Line>();
            PointXY yxy = p1;
            PointD startp = new PointD(p1.X, p1.Y);
            PointD centerP = new PointD(p2.X, p2.Y);
            List<PointD> list2 = this.CalArcPoints4(startp, centerP, l);
            if (list2.Count != 0)
            {
                for (int i = 1; i < (list2.Count + 1); i++)
                {
                    // Point i is placed at angle num + i·l + (l/2)·count. For l = π/2,
                    // CalArcPoints4 yields 3 points, so i = 1 lands at num + π/2 + 3π/4.
                    yxy = new PointXY(p2.X + (Dis(startp, centerP) * Math.Cos((num + (i * l)) + ((l / 2.0) * list2.Count))), p2.Y + (Dis(startp, centerP) * Math.Sin((num + (i * l)) + ((l / 2.0) * list2.Count))));
                    list.Add(new Line { yxy });
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Appends to the last Line in plManager the intermediate points of an arc that starts at
        /// p1 and turns around p2, then appends p2. When CalArcPoints4 returns no points, nothing
        /// is appended, not even p2, and the last Line must already exist.
        /// </summary>
        public void CalArc(PointXY p1, PointXY p2, double r)
        {
            // As with a DXF bulge, which is tan(angle/4), the included angle is 4·atan(|r|): r = 1
            // gives π and r = 0.4142 gives about π/2. A negative r gives the same angle, and only
            // the order of the points is reversed below.
            double num = Math.Atan((r < 0.0) ? -r : r) * 4.0;
            PointD oldPoint = new PointD(p1.X, p1.Y);
            PointD centerP = new PointD(p2.X, p2.Y);

            List<PointD> list = this.CalArcPoints4(oldPoint, centerP, num);//第四种计算方法
            if (list.Count != 0)
            {
                if (r < 0.0)
                {
                    list.Reverse();
                }
                for (int i = 0; i < list.Count; i++)
                {
                    ((Line)this.plManager[this.plManager.Count - 1]).Add((PointXY)list[i]);
                }
                ((Line)this.plManager[this.plManager.Count - 1]).Add(p2);
            }
        }

        public double Dis(PointD p1, PointD p2) => 
            Math.Sqrt((((p1.X - p2.X) * (p1.X - p2.X)) + ((p1.Y - p2.Y) * (p1.Y - p2.Y))));

        /// <summary>
        /// Computes the same distance for PointF, but the differences and squares are worked out in
        /// float and only the sum is widened to double before the square root.
        /// </summary>
        public double Dis(PointF p1, PointF p2) => 
            Math.Sqrt((double)(((p1.X - p2.X) * (p1.X - p2.X)) + ((p1.Y - p2.Y) * (p1.Y - p2.Y))));

        /// <summary>
        /// Returns only the points strictly between the start and the arc end, rotating startp
        /// about centerP by increasing angles from its own angle. The list may be empty.
        /// </summary>
        private List<PointD> CalArcPoints4(PointD startp, PointD centerP, double angle)
        {
            List<PointD> list = new List<PointD>();
            PointD centersP = new PointD();
            // With n = ceil(angle/(π/4)), the step is angle·n/(2π) radians: angle π gives n = 4
            // and a step of 2, while angle π/2 gives n = 2 and a step of 0.5. A zero angle makes n
            // = 0 and the step 0.
            double num = angle / (6.2831853071795862 / System.Math.Ceiling((double)(angle / 0.78539816339744828))); //不管多大的角度一定最多切成8份弧段
            double px = Dis(startp, centerP);
            double num3 = Math.Acos((startp.X - centerP.X) / Dis(startp, centerP));
            if ((startp.Y - centerP.Y) < 0.0)
            {
                num3 = 6.2831853071795862 - num3;
            }
            // The loop runs ceil(angle/step) − 1 = ceil(2π/n) − 1 times: 6 points for n = 1, 3 for
            // n = 2, 2 for n = 3, 1 for n = 4 to 6, and none for n of 7 or more. With a zero
            // angle, 0/0 is NaN, the comparison is false and the list stays empty.
            for (int i = 0; i < (System.Math.Ceiling((double)(angle / num)) - 1.0); i++)
            {
                // Every point lies at radius px from centerP, i.e. on the circle through startp,
                // at angle num3 plus (i+1) steps.
                centersP = new PointD(centerP.X + (px * Math.Cos(num3 + (num * (i + 1)))), centerP.Y + (px * Math.Sin(num3 + (num * (i + 1)))));
                list.Add(centersP);
            }
            return list;
        }

        private void OpenButton_Click(object sender, EventArgs e)
        {
            this.OpenMap();
        }

        /// <summary>
        /// When BaseLine.FromFile returns null, the current drawing is kept and the read-failure
        /// message is shown. Otherwise the drawing is replaced, redrawn, and the import-success
        /// message is shown.
        /// </summary>
        private void OpenMap()
        {
            if (this.openMapFileDialog.ShowDialog() == DialogResult.OK)
            {
                BaseLine[] line = BaseLine.FromFile(this.openMapFileDialog.FileName);
                if (line != null)
                {
                    this.plManager.Clear();
                    this.plManager.AddRange(line);
                    this.ReDrawRefreshAll(this.plManager);
                    MessageBox.Show(PlanLine.Properties.Resources.StrImportOK);
                }
                else
                {
                    MessageBox.Show(PlanLine.Properties.Resources.StringReadFail);
                }
            }
        }

        /// <summary>
        /// Reads without a dialog or a redraw. A missing file yields an empty array rather than an
        /// error, and an existing one is read with FromFile's second argument set to false.
        /// </summary>
        public static CommonBaseLine[] OpenMap(string path)
        {
            List<CommonBaseLine> list = new List<CommonBaseLine>();
            if (File.Exists(path))
            {
                list.AddRange(BaseLine.FromFile(path, false));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Clears symbols when present and resets the save dialog's default name. All layers,
        /// including the one from BindPLManager, are then replaced by a single new ProMapLayer over
        /// manager, the view is zoomed to that layer's Areas, and a repaint is queued.
        /// </summary>
        private void ReDrawRefreshAll(PLManager manager)
        {
            if (this.layerViewer1.disSymbols != null)
            {
                this.layerViewer1.disSymbols.Clear();
            }
            this.saveMapFileDialog.FileName = "数据";
            ProMapLayer layer = new ProMapLayer(manager);
            this.layerViewer1.LayerDatas.Clear();
            this.layerViewer1.LayerDatas.Add(layer);
            this.layerViewer1.ZoomView(((ProMapLayerData)this.layerViewer1.LayerDatas[0].ProMapLayerData).Areas);
            this.layerViewer1.Invalidate();
        }

        /// <summary>
        /// Only a confirmed dialog saves. Type 1 takes the file branch of SaveCurrentCanvas, which
        /// reads the file name the dialog has just set.
        /// </summary>
        private void SaveAsButton_Click(object sender, EventArgs e)
        {
            if (this.saveMapFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.SaveCurrentCanvas(1);
            }
        }

        /// <summary>
        /// Writes the DXF export to FileName. If OutPutDXF reports success, File.Create truncates
        /// that same path and the BaseLine serialization of all lines is written into it; if not,
        /// only the export-error message is shown.
        /// </summary>
        private void SaveCanvtoFile(string FileName)
        {
            string directoryName = Path.GetDirectoryName(FileName);
            if (!Directory.Exists(directoryName))
            {
                Directory.CreateDirectory(directoryName);
            }
            if (!this.OutPutDXF(FileName))
            {
                MessageBox.Show(PlanLine.Properties.Resources.StringExportErr);
            }
            else
            {
                FileStream stream = File.Create(FileName);
                byte[] array = BaseLine.ToFileStream(this.plManager.BaseLines);
                stream.Write(array, 0, array.Length);
                stream.Close();
            }
        }

        /// <summary>
        /// A nonzero type saves plManager to the dialog's file name, or to a temporary name when
        /// that is empty. Type 0 copies tempDrawFile into the project workspace and records
        /// history. Only the nonzero path catches exceptions, showing their message and stack
        /// trace.
        /// </summary>
        private void SaveCurrentCanvas(int type)
        {
            MapPoint clickPoint;
            if (type != 0)
            {
                try
                {
                    string fileName = this.saveMapFileDialog.FileName;
                    if (string.IsNullOrEmpty(fileName))
                    {
                        fileName = Path.GetTempFileName() + ".txt";
                    }
                    string directoryName = Path.GetDirectoryName(fileName);
                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }
                    if (!this.OutPutDXF(fileName))
                    {
                        MessageBox.Show(PlanLine.Properties.Resources.StringExportErr);
                    }
                    else
                    {
                        FileStream stream = File.Create(fileName);
                        byte[] bytes = BaseLine.ToFileStream(this.plManager.BaseLines);//全选成数组
                        stream.Write(bytes, 0, bytes.Length);
                        stream.Close();
                        // SaveResult runs and IsSaved is set only after the export and the
                        // serialized write have both succeeded.
                        this.SaveResult();
                        this.plManager.IsSaved = true;
                    }
                    // Also reached after a failed export, so the map state is reset whether or not
                    // the file was written.
                    this.layerViewer1.MapState = MapState.Normal;
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message + "\r\n" + exception.StackTrace);
                }
                return;
            }
            // pros is passed to SaveHistory2 exactly as created here; this method adds nothing to
            // it.
            MapCollection pros = new MapCollection();
            string text = SurveyData.WorkSpace + "\\Project\\" + ControlData.CurrentProjectName;
            string str4 = SurveyData.WorkSpace + @"\数据成果\业务数据\" + ControlData.CurrentProjectName;
            if ((ControlData.CurrentHistoryType == HistoryType.业务数据) && !string.IsNullOrEmpty(ControlData.CurrentProjectName))
            {
                clickPoint = new MapPoint();
                clickPoint.Name = ControlData.CurrentProjectName;
                clickPoint.FileName = ControlData.CurrentProjectName;
                // str4 already ends with the project name, so for project P, FilePath ends in
                // \PP.txt and the directory created below is str4's parent. Of clickPoint, only
                // FilePath is read afterwards.
                clickPoint.FilePath = str4 + ControlData.CurrentProjectName + ".txt";
                clickPoint.Description = ControlData.CurrentProjectName;
                clickPoint.IsAccessory = true;
                string str5 = Path.GetDirectoryName(clickPoint.FilePath);
                if (!Directory.Exists(str5))
                {
                    Directory.CreateDirectory(str5);
                }
                string str6 = Path.ChangeExtension(clickPoint.FilePath, ".1");
                // tempDrawFile is copied to the .txt path first. After a successful copy, a
                // missing tempDrawFile leads to a one-byte file at the .1 path; otherwise
                // tempDrawFile is also copied there. A failed copy only shows a message, and the
                // method carries on.
                if (!FileUtil.Copy(this.tempDrawFile, clickPoint.FilePath))
                {
                    MessageBox.Show(PlanLine.Properties.Resources.StrSaveFail);
                }
                else if (!File.Exists(this.tempDrawFile))
                {
                    using (FileStream stream2 = new FileStream(str6, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                    {
                        byte[] bytes = new byte[] { 0x1 };
                        stream2.Write(bytes, 0, bytes.Length);
                        stream2.Close();
                    }
                }
                else if (!FileUtil.Copy(this.tempDrawFile, str6))
                {
                    MessageBox.Show(PlanLine.Properties.Resources.StrSaveFail);
                }
                // The export result is not checked, and the history file is written whether or not
                // the copies succeeded.
                this.OutPutDXF(text + ".dxf");
                BaseForm.SaveHistory2(pros, text + ".txt");
            }
            else
            {
                // Runs the same sequence as the branch above, for any other history type or for an
                // empty project name.
                clickPoint = new MapPoint();
                clickPoint.Name = ControlData.CurrentProjectName;
                clickPoint.FileName = ControlData.CurrentProjectName;
                clickPoint.FilePath = str4 + ControlData.CurrentProjectName + ".txt";
                clickPoint.Description = ControlData.CurrentProjectName;
                clickPoint.IsAccessory = true;
                string str7 = Path.GetDirectoryName(clickPoint.FilePath);
                if (!Directory.Exists(str7))
                {
                    Directory.CreateDirectory(str7);
                }
                string str8 = Path.ChangeExtension(clickPoint.FilePath, ".1");
                if (!FileUtil.Copy(this.tempDrawFile, clickPoint.FilePath))
                {
                    MessageBox.Show(PlanLine.Properties.Resources.StrSaveFail);
                }
                else if (!File.Exists(this.tempDrawFile))
                {
                    using (FileStream stream3 = new FileStream(str8, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                    {
                        byte[] buffer2 = new byte[] { 0x1 };
                        stream3.Write(buffer2, 0, buffer2.Length);
                        stream3.Close();
                    }
                }
                else if (!FileUtil.Copy(this.tempDrawFile, str8))
                {
                    MessageBox.Show(PlanLine.Properties.Resources.StrSaveFail);
                }
                this.OutPutDXF(text + ".dxf");
                BaseForm.SaveHistory2(pros, text + ".txt");
            }
            // Runs for type 0 after either branch; the nonzero path has already returned, calling
            // SaveResult only on success.
            this.SaveResult();
        }
        
        /// <summary>
        /// Undo and Redo leave redrawing to CanvasChanged subscribers. RefreshToolStrip is a
        /// separate step that syncs the two buttons' Enabled state with CanUndo and CanRedo.
        /// </summary>
        private void Undo_Click(object sender, EventArgs e)
        {
            this.plManager.Undo();
            if (this.CanvasChanged != null)
            {
                this.CanvasChanged();
            }
        }

        private void Redo_Click(object sender, EventArgs e)
        {
            this.plManager.Redo();
            if (this.CanvasChanged != null)
            {
                this.CanvasChanged();
            }
        }

        private void RefreshToolStrip()
        {
            this.undo.Enabled = this.plManager.CanUndo;
            this.redo.Enabled = this.plManager.CanRedo;
        }

        /// <summary>
        /// Turns image-style items into text items at a fixed 64×45 size with a fixed font;
        /// MouseLeave reverses this. Only items already in the opposite style are changed.
        /// </summary>
        private void toolStripStatusLabel_MouseEnter(object sender, EventArgs e)
        {
            this.toolStrip.ImageScalingSize = new Size(20, 20);
            foreach (ToolStripItem item in this.toolStrip.Items)
            {
                if (item.DisplayStyle == ToolStripItemDisplayStyle.Image)
                {
                    item.AutoSize = false;
                    item.Size = new Size(0x40, 0x2d);
                    item.ImageScaling = ToolStripItemImageScaling.None;
                    item.Margin = new System.Windows.Forms.Padding(0);
                    item.Font = new System.Drawing.Font("宋体", 10.5f);
                    item.BackgroundImageLayout = ImageLayout.Stretch;
                    item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                    // Each time an item is switched, all items from index 2 on are resized to its
                    // size; items 0 and 1 keep their size unless they were switched themselves.
                    for (int i = 2; i < this.toolStrip.Items.Count; i++)
                    {
                        this.toolStrip.Items[i].Size = item.Size;
                    }
                }
            }
        }

        /// <summary>
        /// Turns text items back into 40×40 image items with the button background image and sets a
        /// 30×30 image scaling size.
        /// </summary>
        private void toolStripStatusLabel_MouseLeave(object sender, EventArgs e)
        {
            this.toolStrip.ImageScalingSize = new Size(30, 30);
            foreach (ToolStripItem item in this.toolStrip.Items)
            {
                if (item.DisplayStyle == ToolStripItemDisplayStyle.Text)
                {
                    item.AutoSize = false;
                    item.Size = new Size(40, 40);
                    item.ImageScaling = ToolStripItemImageScaling.None;
                    item.Margin = new System.Windows.Forms.Padding(0);
                    item.BackgroundImage = PlanLine.Properties.Resources.buttonbackground;
                    item.BackgroundImageLayout = ImageLayout.Stretch;
                    item.DisplayStyle = ToolStripItemDisplayStyle.Image;
                    for (int i = 2; i < this.toolStrip.Items.Count; i++)
                    {
                        this.toolStrip.Items[i].Size = item.Size;
                    }
                }
            }
        }

        /// <summary>
        /// First unchecks every item in labels, along with any strip item from index 2 on that has
        /// the same Text. Then, if label is given, it checks label, raises EnterToolModeEvent when
        /// subscribed, and moves the check to a strip item with the same Text, painting that item
        /// black.
        /// </summary>
        private void ToolSelectChangedHandler(object sender, ToolStripMenuItem label, params ToolStripMenuItem[] labels)
        {
            ToolStripMenuItem[] labelArray = labels;
            for (int i = 0; i < labelArray.Length; i++)
            {
                ToolStripMenuItem label2 = labelArray[i];
                if (label2.Checked)
                {
                    label2.BackColor = Color.Transparent;
                    label2.Checked = false;
                }
                // Strip items are matched by Text rather than by reference, and items 0 and 1 are
                // never touched. Each matching item must be a ToolStripMenuItem for the cast to
                // succeed.
                for (int j = 2; j < this.toolStrip.Items.Count; j++)
                {
                    if (this.toolStrip.Items[j].Text == label2.Text)
                    {
                        (this.toolStrip.Items[j] as ToolStripMenuItem).Checked = false;
                    }
                }
            }
            if (label != null)
            {
                label.Checked = true;
                if (this.EnterToolModeEvent != null)
                {
                    this.EnterToolModeEvent(sender, new EventArgs());
                }
                for (int k = 2; k < this.toolStrip.Items.Count; k++)
                {
                    if (this.toolStrip.Items[k].Text == label.Text)
                    {
                        // When a strip item with the same Text exists, the check ends up on that
                        // item and label is left unchecked; EnterToolModeEvent has already been
                        // raised either way.
                        label.Checked = false;
                        (this.toolStrip.Items[k] as ToolStripMenuItem).Checked = true;
                        (this.toolStrip.Items[k] as ToolStripMenuItem).BackColor = Color.Black;
                    }
                }
            }
        }

    }
}
