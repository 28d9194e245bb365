/*
 * Loads a named coordinate-system datum into the control and writes the current datum parameters
 * to "<GeoPath>\<name>.Geo" files, with a copy in the project folder ProjPath. The save methods
 * share one path: check the name, build the file path, write through datumPar.Save2File with a
 * null reader, then copy the written file over any same-named file in ProjPath. They differ in
 * where the name comes from (the name text box, an argument or the stored DatumName), whether they
 * call EnterValue first, whether they ask before overwriting, and which of DatumName, IsSaved,
 * Issavefailed and Issavecanceled they update. The two ellipsoid list handlers push the chosen
 * ellipsoid into datumPar and set IsSaved to false, which SaveDatumFromUI and
 * SaveDatumWithoutCheck set back to true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using QUADATIA.CoordLib;

namespace QUADATIA.CoordSetCE
{
    public partial class CoordSetCE : UserControl
    {
        /// <summary>
        /// 加载坐标系统名称
        /// </summary>
        public bool LoadDatum(string szDatumName)
        {
            // Any exception from reading or showing the datum is caught and turned into a plain
            // false, with no message to the user.
            try
            {
                // An empty name returns false at once; a non-empty name whose ReadDatum returns
                // false falls through to the final return false, so ShowDatum runs only after a
                // successful read.
                if (szDatumName != string.Empty)
                {
                    bool isRead = ReadDatum(szDatumName);
                    if (isRead)
                    {
                        ShowDatum();
                        return true;
                    }     
                }
                else
                {
                    return false;
                }

            }
            catch 
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// 保存坐标系统
        /// </summary>
        /// <returns>坐标系统是否绘存</returns>
        public bool SaveDatumFromUI()
        {

            // Reset on every call so a failure from an earlier attempt does not linger;
            // Issavecanceled is reset only inside the overwrite prompt branch below.
            Issavefailed = false;
            try
            {
                StreamReader sr = null;
                // EnterValue runs before the name check, so it still runs when the save is then
                // refused.
                EnterValue();

                //判断坐标系名字里面是否存在非法字符串
                if (IsDatumNameLegal(tbDatumNames.Text) == false)
                {
                    MessageBox.Show("输入的坐标系统名称为非法字符串,坐标系统名称不允许为\"\",\"|\"和目录名", "提示");
                    Issavefailed = true;
                    return false;
                }

                string fullDateName = tbDatumNames.Text;
                string szFullName = GeoPath + @"\" + fullDateName + ".Geo";
                // When IsReadOnlyDatumName is true the prompt is skipped and an existing file is
                // overwritten without asking.
                if (File.Exists(szFullName) && !IsReadOnlyDatumName)
                {
                    string szInfo = "坐标系统文件" + tbDatumNames.Text + ".Geo已经存在,是否覆盖?";
                    Issavecanceled = false;
                    // Button2 (Cancel) is the default button, so pressing Enter keeps the existing
                    // file.
                    if(MessageBox.Show(szInfo, "提示", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    {
                        // A cancel returns true but sets both flags, so callers must read
                        // Issavefailed and Issavecanceled to tell it from a real save; nothing is
                        // written and DatumName and IsSaved stay as they were.
                        Issavefailed = true;
                        Issavecanceled = true;
                        return true;
                    }
                }
                StreamWriter sw;
                try
                {
                    sw = new StreamWriter(szFullName);
                    datumPar.Save2File(sw, sr, true);
                    sw.Close();
                }
                catch 
                {
                    // A write failure shows a message and fails the save, so DatumName, the
                    // project copy and IsSaved are left as they were.
                    MessageBox.Show("保存坐标系统文件出错", "提示", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    Issavefailed = true;
                    return false;
                }
                // DatumName takes the new name only after the file was written, so later
                // SaveDatum() calls target this file.
                DatumName = tbDatumNames.Text;
                if (!string.IsNullOrEmpty(ProjPath))
                {
                    // The copy is skipped when the project folder is GeoPath itself, since source
                    // and target would be the same file.
                    if (Directory.Exists(ProjPath) && ProjPath != GeoPath)
                    {
                        try
                        {
                            FileInfo fileInfo = new FileInfo(szFullName);
                            // A copy failure only shows a message; the method still sets IsSaved
                            // and returns true.
                            fileInfo.CopyTo(ProjPath + @"\" + DatumName + ".Geo", true);

                        }
                        catch (Exception e1)
                        {
                            MessageBox.Show("项目坐标系" + "更新出错,原因：" + e1);
                        }

                    }
                }


                IsSaved = true;
                return true;

            }
            catch (Exception e2)
            {
                MessageBox.Show("保存坐标系统" + DatumName + ".Geo时出错" + "原因:" + e2);
                return false;
            }
        }

        /// <summary>
        /// 不经过检查直接保存坐标系统
        /// </summary>
        public bool SaveDatumWithoutCheck()
        {
            // Compared with SaveDatumFromUI, this path skips EnterValue and the overwrite prompt
            // and never touches Issavefailed or Issavecanceled, so whatever datumPar already holds
            // replaces any existing file.
            try
            {
                StreamReader sr = null;
                //判断坐标系名字里面是否存在非法字符串
                if (IsDatumNameLegal(tbDatumNames.Text) == false)
                {
                    MessageBox.Show("输入的坐标系统名称为非法字符串,坐标系统名称不允许为\"\",\"|\"和目录名", "提示");
                    return false;
                }

                string fullDateName = tbDatumNames.Text;
                string szFullName = GeoPath + @"\" + fullDateName + ".Geo";

                StreamWriter sw;
                try
                {
                    sw = new StreamWriter(szFullName);
                    datumPar.Save2File(sw, sr, true);
                    sw.Close();
                }
                catch
                {
                    MessageBox.Show("保存坐标系统文件出错", "提示", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                DatumName = tbDatumNames.Text;
                // There is no Directory.Exists check here; a missing project folder or any other
                // copy error is swallowed by the empty catch.
                if (!string.IsNullOrEmpty(ProjPath))
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(szFullName);
                        fileInfo.CopyTo(ProjPath + @"\" + DatumName + ".Geo", true);
                    }
                    catch
                    {

                    }
                }

                IsSaved = true;
                return true;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Rewrites the file named by the stored DatumName rather than the text box, with no name
        /// check and no EnterValue, and leaves IsSaved unchanged; with an empty DatumName the path
        /// becomes "&lt;GeoPath&gt;\.Geo".
        /// </summary>
        public bool SaveDatum()
        {
            try
            {
                string szFullName = GeoPath + @"\" + DatumName + ".Geo";
                try
                {
                    StreamWriter sw = new StreamWriter(szFullName);
                    StreamReader sr = null;
                    datumPar.Save2File(sw, sr, true);
                    sw.Close();
                }
                catch
                {
                    MessageBox.Show("保存坐标系统文件出错", "提示", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (!string.IsNullOrEmpty(ProjPath))
                {
                    if (Directory.Exists(ProjPath))
                    {
                        try
                        {
                            FileInfo fileInfo = new FileInfo(szFullName);
                            fileInfo.CopyTo(ProjPath + @"\" + DatumName + ".Geo", true);

                        }
                        catch (Exception e1)
                        {
                            MessageBox.Show("项目坐标系" + "更新出错,原因：" + e1);
                        }

                    }
                }
                return true;

            }
            catch (Exception e1)
            {
                MessageBox.Show("保存坐标系统" + DatumName + ".Geo时出错" + "原因:" + e1);
                return false;
            }
        }

        //判断坐标系名字是否合法
        public bool IsDatumNameLegal(string strName)
        {
            // Returns false only for the empty string; any other text, null included, returns
            // true.
            if (strName == string.Empty)
            {
                return false;
            }
            return true;
        }

        //另存坐标系统
        /// <param name="szFullDatumName">要存盘的坐标系统名字</param>
        public bool SaveDatumAs(string szFullDatumName)
        {
            // Every existing file triggers the overwrite prompt, and a cancel returns false here,
            // unlike SaveDatumFromUI; IsSaved is not set on success.
            try
            {
                EnterValue();
                //判断坐标系名字里面是否存在非法字符串
                if (IsDatumNameLegal(szFullDatumName) == false)
                {
                    MessageBox.Show("输入的坐标系统名称为非法字符串,坐标系统名称不允许为\"\",\"|\"和目录名", "提示");
                    return false;
                }

                string szFullName = GeoPath + @"\" + szFullDatumName + ".Geo";
                if (File.Exists(szFullName))
                {
                    string szInfo = "坐标系统文件" + szFullDatumName + ".Geo已经存在,是否覆盖?";
                    if (MessageBox.Show(szInfo, "提示", MessageBoxButtons.OKCancel,
                  MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                        == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
                StreamWriter sw;

                try
                {
                    sw = new StreamWriter(szFullName);
                    StreamReader sr = null;
                    datumPar.Save2File(sw, sr, true);
                    sw.Close();
                }
                catch
                {
                    MessageBox.Show("保存坐标系统文件出错", "提示", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false; ;
                }
                // The new name becomes the current DatumName once the file is written.
                DatumName = szFullDatumName;
                if (!string.IsNullOrEmpty(ProjPath))
                {
                    if (Directory.Exists(ProjPath))
                    {
                        try
                        {
                            FileInfo fileInfo = new FileInfo(szFullName);
                            // Copy errors are ignored and the method still returns true.
                            fileInfo.CopyTo(ProjPath + @"\" + DatumName + ".Geo", true);

                        }
                        catch
                        {
                        }

                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The datum is always written to GeoPath under DatumName first, and filePath only receives
        /// a copy of that file.
        /// </summary>
        public bool SaveDatum(string filePath)
        {
            try
            {
                EnterValue();
                // A failed CheckParam stops the save before any file is opened.
                if (!CheckParam())
                {
                    MessageBox.Show("坐标系统参数检查未通过");
                    return false;
                }

                string szFullName = GeoPath + @"\" + DatumName + ".Geo";
                StreamWriter sw = new StreamWriter(szFullName);
                StreamReader sr = null;
                datumPar.Save2File(sw, sr, true);
                // After the standard datum content, a <Ver> block holds the three TruckPoint
                // offsets, followed by ChartDatumHeight on its own line, each as fixed
                // four-decimal text: dx = 2.34567 is written as "2.3457" and 3 as "3.0000".
                sw.WriteLine("<Ver>");
                sw.WriteLine(TruckPoint.dx.ToString("0.0000"));
                sw.WriteLine(TruckPoint.dy.ToString("0.0000"));
                sw.WriteLine(TruckPoint.dh.ToString("0.0000"));
                sw.WriteLine("</Ver>");
                sw.WriteLine(ChartDatumHeight.ToString("0.0000"));
                
                sw.Close();
                // The final flag overwrites any file already at filePath; any exception in this
                // method shows the same warning and returns false.
                File.Copy(szFullName, filePath,true);
            }
            catch 
            {
                MessageBox.Show("保存坐标系统文件出错", "提示", MessageBoxButtons.OK,
                                                      MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        private void cBSEllipse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen entry of tempPar.pEllipser fills datumPar.EllipsoidPar, its list text
            // becomes SourceEllipsoid, and the boxes show pid and 1/pea, so a pea of 0.004
            // displays as "250".
            datumPar.EllipsoidPar.Set(tempPar.pEllipser[cBSEllipse.SelectedIndex]);
            datumPar.SourceEllipsoid = (string)cBSEllipse.SelectedItem;
            textSA.Text = tempPar.pEllipser[cBSEllipse.SelectedIndex].pid.ToString();
            textSF.Text = (1 / tempPar.pEllipser[cBSEllipse.SelectedIndex].pea).ToString();

            // Any change of ellipsoid marks the datum unsaved until a save method sets IsSaved
            // again.
            IsSaved = false;
        }

        private void cBDEllipse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This writes the same datumPar.EllipsoidPar as the source list handler, so whichever
            // list changed last decides its content; only the name goes to LocalEllipsoid.
            datumPar.EllipsoidPar.Set(tempPar.pEllipser[cBDEllipse.SelectedIndex]);
            datumPar.LocalEllipsoid = (string)cBDEllipse.SelectedItem;
            textDA.Text = tempPar.pEllipser[cBDEllipse.SelectedIndex].pid.ToString();
            textDF.Text = (1 / tempPar.pEllipser[cBDEllipse.SelectedIndex].pea).ToString();

            IsSaved = false;
        }
    }
}
