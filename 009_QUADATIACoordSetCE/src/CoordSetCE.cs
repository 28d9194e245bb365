/*
 * Loads datum parameters from a .dat file into the control's shared state (datumPar, TruckPoint,
 * ChartDatumHeight, DatumName, IsSaved) and then pushes that state into the form's controls.
 * LoadDamFile takes any file path and also scans the file for extra sections. ReadDatum and
 * LoadDatumFile resolve a bare name under GeoPath\datum instead. ShowDatum only reads the shared
 * fields, so a load has to run before it. LoadDatumFile calls ShowDatum itself, while LoadDamFile
 * and ReadDatum leave that call to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    /// <summary>
    /// CoordSetCE 控件接口扩展
    /// </summary>
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// 读取参数（Read Datum File）
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns> true-操作成功，false-失败 </returns>
        public bool LoadDamFile(string filePath)
        {
            // The out argument of ReadDatumPar overwrites this value. The method's result
            // therefore depends only on that call, and failures in the section parsing below never
            // change it. The call sits outside the try, so an exception it raises reaches the
            // caller.
            bool isLoadSucceed = true;
            string tempFilePath = filePath;
            datumPar = QUADATIA.CoordLib.DatumReader.ReadDatumPar(tempFilePath, out isLoadSucceed, GeoPath);
            try
            {
                // The file is opened a second time, separately from ReadDatumPar, and the two
                // marker scans share this one reader. The height marker is searched only from
                // where the offset scan stopped, so it must come after the offset lines in the
                // file.
                using (StreamReader reader = new StreamReader(filePath))
                {
                    try
                    {
                        while (!reader.EndOfStream)
                        {
                            string dataString = reader.ReadLine();
                            if (dataString == "#移动尺寸")
                            {
                                break;
                            }
                        }
                        TruckPoint.dx = Convert.ToDouble(reader.ReadLine());
                        TruckPoint.dy = Convert.ToDouble(reader.ReadLine());
                        TruckPoint.dh = Convert.ToDouble(reader.ReadLine());
                    }
                    catch
                    {
                        // A non-numeric line throws here, and any offsets already assigned are
                        // replaced by a fresh TruckPoint.
                        TruckPoint = new TruckPoint();
                    }
                    try
                    {
                        ChartDatumHeight = 0;
                        // Scanning resumes after the three offset lines. If the offset marker was
                        // never found, the stream is already at its end and the height stays 0.
                        while (!reader.EndOfStream)
                        {
                            string dataString = reader.ReadLine();
                            if (dataString == "#测量水尺零点")
                            {
                                // Only the line directly after the marker is read as the height. A
                                // bad value makes it 0, and so does an absent marker.
                                ChartDatumHeight = Convert.ToDouble(reader.ReadLine());
                                break;
                            }
                        }
                    }
                    catch
                    {
                        this.ChartDatumHeight = 0;
                    }
                }
                // The datum name is the last backslash-separated segment, cut at its first dot.
                // For example, "C:\geo\Port.A.dat" gives "Port". Forward slashes are not treated
                // as separators.
                DatumName = filePath.Split('\\')[filePath.Split('\\').Length - 1].Split('.')[0];
                // A freshly loaded datum is marked as unsaved.
                IsSaved = false;
            }
            catch
            {
                // Reached when the file cannot be opened or the name cannot be derived. All three
                // values are reset, but DatumName and IsSaved are left unchanged, and the result
                // still comes from ReadDatumPar.
                datumPar = new QUADATIADatumPar();
                TruckPoint = new TruckPoint();
                this.ChartDatumHeight = 0;
            }
            return isLoadSucceed;
        }

        /// <summary>
        /// 读取参数（Read Datum）
        /// </summary>
        /// <param name="szDatumName"></param>
        /// <returns> true-操作成功，false-失败 </returns>
        public bool ReadDatum(string szDatumName)
        {
            bool isLoadSucceed = true;
            try
            {
                // For example, GeoPath "C:\Geo" and name "Port" give "C:\Geo\datum\Port.dat".
                string datumFilePath = GeoPath + @"\datum\" + szDatumName + ".dat";
                datumPar = QUADATIA.CoordLib.DatumReader.ReadDatumPar(datumFilePath, out isLoadSucceed, GeoPath);
                DatumName = szDatumName;
                IsSaved = false;
            }
            catch
            {
                datumPar = new QUADATIADatumPar();
                // False is set here only on an exception; otherwise the result is whatever
                // ReadDatumPar reported through its out argument.
                isLoadSucceed = false;
            }
            // Offsets are reset even on success, because this path does not parse the offset
            // section. ChartDatumHeight keeps its previous value.
            this.TruckPoint = new TruckPoint();
            return isLoadSucceed;
        }

        /// <summary>
        /// 显示
        /// </summary>
        /// <returns></returns>
        public bool ShowDatum()
        {
            int etag;//是否添加了源椭球
            int stag;//是否添加了地方椭球
            // The manual input boxes are disabled and cleared before the loaded parameters are
            // shown.
            this.textHInput.Enabled = false;
            this.textPInput.Enabled = false;
            this.textInput.Enabled = false;
            this.cbTrueOrFlase.Enabled = false;
            this.textHInput.Text = "";
            this.textPInput.Text = "";
            this.textInput.Text = "";
            // Offsets are shown with three decimals, so 1.23456 appears as "1.235".
            this.textBoxOffsetX.Text = this.TruckPoint.dx.ToString("F3");
            this.textBoxOffsetY.Text = this.TruckPoint.dy.ToString("F3");
            this.textBoxOffsetH.Text = this.TruckPoint.dh.ToString("F3");

            try
            {
                // From version 17 on, when both ellipsoid names are present, the ellipsoids are
                // matched by name against tempPar.pEllipser. Otherwise the index helpers in
                // CoordProjConvert choose them.
                if (this.datumPar.nVersion >= 17)
                {
                    if ((this.datumPar.SourceEllipsoid != null) && (this.datumPar.LocalEllipsoid != null))
                    {
                        etag = 0;
                        stag = 0;
                        for (int i = 0; i < tempPar.pEllipser.Length; i++)
                        {
                            if (tempPar.pEllipser[i].Name == datumPar.SourceEllipsoid)
                            {
                                etag = 1;
                            }
                        }
                        for (int i = 0; i < tempPar.pEllipser.Length; i++)
                        {
                            if (tempPar.pEllipser[i].Name == datumPar.LocalEllipsoid)
                            {
                                stag = 1;
                            }
                        }
                        if(etag == 0)
                        {
                            // A source ellipsoid missing from the list is appended, built from the
                            // axis and flattening stored in the datum. The array is rebuilt
                            // through a list because arrays cannot grow, and the addition stays in
                            // tempPar for later calls.
                            QUADATIAEllipser ellipser = new QUADATIAEllipser
                            {
                                Name = datumPar.SourceEllipsoid,
                                Major = datumPar.SEAxis,
                                Oblate = datumPar.SEOblate
                            };
                            var list = new List<QUADATIAEllipser> { };
                            for (int i = 0; i < tempPar.pEllipser.Length; i++)
                            {
                                list.Add(tempPar.pEllipser[i]);
                            }
                            list.Add(ellipser);
                            tempPar.pEllipser = list.ToArray();
                            this.cBSEllipse.SelectedIndex = 2;
                        }
                        // The local ellipsoid is appended only when its name differs from the
                        // source's, so a shared unknown name is added just once.
                        if (stag == 0 && datumPar.LocalEllipsoid != datumPar.SourceEllipsoid)
                        {
                            QUADATIAEllipser ellipser = new QUADATIAEllipser
                            {
                                Name = datumPar.LocalEllipsoid,
                                Major = datumPar.LEAxis,
                                Oblate = datumPar.LEOblate
                            };
                            var list = new List<QUADATIAEllipser> { };
                            for (int i = 0; i < tempPar.pEllipser.Length; i++)
                            {
                                list.Add(tempPar.pEllipser[i]);
                            }
                            list.Add(ellipser);
                            tempPar.pEllipser = list.ToArray();
                            this.cBDEllipse.SelectedIndex = 0;
                        }
                        // Both combo boxes are refilled from the same array, so each item index
                        // matches the position in tempPar.pEllipser.
                        this.cBSEllipse.Items.Clear();
                        this.cBDEllipse.Items.Clear();
                        for (int i = 0; i < tempPar.pEllipser.Length; i++)
                        {
                            this.cBSEllipse.Items.Add(tempPar.pEllipser[i].Name);
                            this.cBDEllipse.Items.Add(tempPar.pEllipser[i].Name);
                        }
                        // These loops do not break, so if names repeat, the last match sets the
                        // selection.
                        for (int i = 0; i < this.cBSEllipse.Items.Count; i++)
                        {
                            if (datumPar.SourceEllipsoid == this.cBSEllipse.Items[i].ToString())
                            {
                                this.cBSEllipse.SelectedIndex = i;
                            }
                        }
                        for (int i = 0; i < this.cBDEllipse.Items.Count; i++)
                        {
                            if (datumPar.LocalEllipsoid == this.cBDEllipse.Items[i].ToString())
                            {
                                this.cBDEllipse.SelectedIndex = i;
                            }
                        }
                    }
                    else
                    {
                        this.cBSEllipse.SelectedIndex = CoordProjConvert.GetSourceEllipseIndex(datumPar);
                        this.cBDEllipse.SelectedIndex = CoordProjConvert.GetLocalEllipseIndex(datumPar);
                    }
                }
                else
                {
                    this.cBSEllipse.SelectedIndex = CoordProjConvert.GetSourceEllipseIndex(datumPar);
                    this.cBDEllipse.SelectedIndex = CoordProjConvert.GetLocalEllipseIndex(datumPar);
                }
                // Setting SelectedIndex to its current value does not raise SelectedIndexChanged.
                // The handler is therefore called directly so that the dependent controls still
                // refresh.
                if (this.cBProjection.SelectedIndex == CoordProjConvert.GetProjMethodIndex(datumPar.prjnumber))
                {
                    EventArgs exArgs = new EventArgs();
                    this.cBProjection_SelectedIndexChanged(this, exArgs);
                }
                else
                {
                    this.cBProjection.SelectedIndex = CoordProjConvert.GetProjMethodIndex(datumPar.prjnumber);
                }
                // Each index is set before its list update runs, and the belt is set after the
                // coordinate system.
                this.cBConvert.SelectedIndex = CoordProjConvert.GetCoordSysIndex(datumPar);
                this.cBConvertListUpdate();
                this.cBPane.SelectedIndex = CoordProjConvert.GetProjBeltIndex(datumPar);
                this.cBPaneListUpdate();
                // Belt index 3 uses a grid file. Its name must equal an item exactly (CompareTo ==
                // 0); otherwise the first item is selected. With no items, SelectedIndex = 0
                // throws and lands in the catch below.
                if (this.cBPane.SelectedIndex == 3)
                {
                    bool IsPaneExist = false;
                    foreach (var item in this.cBXYGridFile.Items)
                    {
                        if (item.ToString().CompareTo(datumPar.GetGridFile) == 0)
                        {
                            this.cBXYGridFile.Text = datumPar.GetGridFile;
                            IsPaneExist = true;
                            break;
                        }
                    }
                    if (!IsPaneExist)
                    {
                        this.cBXYGridFile.SelectedIndex = 0;
                    }
                }
                // The handler is called unconditionally for the same reason as the projection
                // handler: an unchanged index raises no event.
                this.cBHeightFix.SelectedIndex = CoordProjConvert.GetHeightFix(datumPar);
                EventArgs tagsArgs = new EventArgs();
                this.cBHeightFix_SelectedIndexChanged(this, tagsArgs);
                this.cBHCaluse.SelectedIndex = CoordProjConvert.GetSEllispeParSet(datumPar);
                this.cBHCaluse.Refresh();
                this.cBHCaluseListUpdate();
                bool existTag = false;
                // Read-only state follows the file attribute of the datum named DatumName. If that
                // file does not exist, the controls' read-only state is left as it was.
                string datumFilePath = GeoPath + @"\datum\" + DatumName + ".dat";
                FileInfo fi = new FileInfo(datumFilePath);
                if (File.Exists(datumFilePath))
                {
                    // Both branches amount to SetAllParsReadOnly(attribute is set), so a writable
                    // file also re-enables editing.
                    if ((fi.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        existTag = true;
                    }
                    else
                    {
                        existTag = false;
                        SetAllParsReadOnly(existTag);
                    }
                    if (existTag)
                    {
                        SetAllParsReadOnly(existTag);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the block above skips every remaining assignment (name box,
                // formula options, grid files, expand method) and returns false after showing the
                // message.
                MessageBox.Show("读取计算参数时，控件赋值错误!发生异常：" + ex.Message);
                return false;
            }
            this.tbDatumNames.Text = DatumName;

            // Each integer flag below maps 0 to one control state and any other value to the
            // other.
            if (datumPar.helmertformula == 0)
            {
                this.rbIsUseSimpleFormula.Checked = true;
            }
            else
            {
                this.rbIsUseFullFormula.Checked = true;
            }
            if (datumPar.e2formula == 0)
            {
                this.rbIsUse1fFormula.Checked = true;
            }
            else
            {
                this.rbIsUseabFormula.Checked = true;
            }
            if (datumPar.processingmode == 0)
            {
                this.cbIsHdpowerProcessingmode.Checked = false;
            }
            else
            {
                this.cbIsHdpowerProcessingmode.Checked = true;
            }
            if (datumPar.IsEncrypted == 0)
            {
                this.cbIsEncrypted.Checked = false;
            }
            else
            {
                this.cbIsEncrypted.Checked = true;
            }
            if (datumPar.IsEnable2ndXYGrid == 0)
            {
                this.cbIsenable2ndXYGrid.Checked = false;
            }
            else
            {
                this.cbIsenable2ndXYGrid.Checked = true;
            }
            if (datumPar.IsEnableBGrid == 0)
            {
                this.cbIsenableBGrid.Checked = false;
            }
            else
            {
                this.cbIsenableBGrid.Checked = true;
            }
            if (datumPar.IsEnableLGrid == 0)
            {
                this.cbIsenableLGrid.Checked = false;
            }
            else
            {
                this.cbIsenableLGrid.Checked = true;
            }

            // Grid file names are applied only when non-empty, with the same exact-match rule and
            // first-item fallback as above. These steps are outside the try, so an exception here,
            // such as an empty item list, reaches the caller.
            if (datumPar.XYGridFile2 != "")
            {
                bool isXYGridExist = false;
                foreach (var item in this.cBXYGridFile2.Items)
                {
                    if (item.ToString().CompareTo(datumPar.XYGridFile2) == 0)
                    {
                        this.cBXYGridFile2.Text = datumPar.XYGridFile2;
                        isXYGridExist = true;
                        break;
                    }
                }
                if (!isXYGridExist)
                {
                    this.cBXYGridFile2.SelectedIndex = 0;
                }
            }
            if (datumPar.BGridFile != "")
            {
                bool isBGridExist = false;
                foreach (var item in this.cbBGridFile.Items)
                {
                    if (item.ToString().CompareTo(datumPar.BGridFile) == 0)
                    {
                        this.cbBGridFile.Text = datumPar.BGridFile;
                        isBGridExist = true;
                        break;
                    }
                }
                if (!isBGridExist)
                {
                    this.cbBGridFile.SelectedIndex = 0;
                }
            }
            if (datumPar.LGridFile != "")
            {
                bool isLGridExist = false;
                foreach (var item in this.cbLGridFile.Items)
                {
                    if (item.ToString().CompareTo(datumPar.LGridFile) == 0)
                    {
                        this.cbLGridFile.Text = datumPar.LGridFile;
                        isLGridExist = true;
                        break;
                    }
                }
                if (!isLGridExist)
                {
                    this.cbLGridFile.SelectedIndex = 0;
                }
            }

            // A value outside these four leaves the expand radio buttons as they were.
            if (datumPar.expandmethod == ExpandMethod.EXP_DIRECT)
            {
                this.rbexpand.Checked = true;
            }
            else if (datumPar.expandmethod == ExpandMethod.EXP_TRANSLATION)
            {
                this.rbtranslation.Checked = true;
            }
            else if (datumPar.expandmethod == ExpandMethod.EXP_REGIONAL)
            {
                this.rbmorph.Checked = true;
            }
            else if (datumPar.expandmethod == ExpandMethod.EXP_UNKNOWN)
            {
                this.rbunknow.Checked = true;
            }
            // True is returned even when some selections fell back to the first item.
            return true;
        }

        /// <summary>
        /// 读取参数文件，并显示
        /// </summary>
        /// <param name="szDatumName"></param>
        /// <returns></returns>
        public bool LoadDatumFile(string szDatumName)
        {
            // An illegal name returns false before any state changes.
            if (!IsDatumNameLegal(szDatumName))
            {
                return false;
            }
            string datumFilePath = GeoPath + @"\datum\" + szDatumName + ".dat";
            try
            {
                // TempParWriterReader is called in read mode (r_w false), given only a reader and
                // a null writer.
                StreamReader reader = new StreamReader(datumFilePath);
                StreamWriter writerTemp = null;
                TempParWriterReader(datumPar, writerTemp, reader, r_w: false);
                reader.Close();
                // As in ReadDatum, offsets are reset and ChartDatumHeight keeps its previous
                // value.
                this.TruckPoint = new TruckPoint();
                DatumName = szDatumName;
                IsSaved = false;

                // The result of ShowDatum is ignored, so true is returned even after ShowDatum has
                // shown its error message. An exception escaping ShowDatum is caught below and
                // gives false.
                ShowDatum();
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
