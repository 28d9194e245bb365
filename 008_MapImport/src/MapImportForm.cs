/*
 * Keeps a project's background map files in a MapBak folder beside the project file and lets the
 * user pick which of them are shown. On load the folder is scanned into a checkable list, and each
 * box is ticked from the project's map settings by file name. The import buttons copy a chosen
 * file into the folder and append a row. The delete button removes both the file and its row, and
 * the depth button adds rows for files produced by another dialog. When the form closes, the names
 * of the ticked rows are written back to the project's map settings and saved, so the list at
 * close time is what the project keeps.
 */
using System;
using System.Windows.Forms;
using HCollector;
using System.IO;
using HCollector.DataSturct;
using System.Collections.Generic;
using DXFReader;
using MapImport.Properties;
using HCollector.FunctionClass;

namespace MapImport
{
    public partial class MapImportForm : HCollector.Controls.SkinForm
    {
        /// <summary>
        /// Folder holding the imported copies: the project file's directory plus \MapBak, created
        /// during construction if absent. Every import button copies into it and Load lists it.
        /// </summary>
        private string mapDirectory;
        /// <summary>
        /// Project map settings captured at construction; Load asks it, per file name, whether a
        /// row starts checked.
        /// </summary>
        private MapConfig mapConfig;
        /// <summary>
        /// When true, Load also lists .TIFF, .SHP and .KML files and the three extra import buttons
        /// are shown; only the bool constructor sets it, so the parameterless one leaves it false.
        /// </summary>
        public bool IsShow;
        /// <summary>
        /// Set by the navigation screen that opens the form: whether its chart and its GPS changed since.
        /// </summary>
        public bool changedNavi;
        public bool GpsChanged;
        #region 属性
        /// <summary>
        /// These write-only toggles forward straight to designer controls, so a host can restyle
        /// the form without touching its fields.
        /// </summary>
        public bool ShowClose
        {
            set
            {
                pictureBoxNo.Visible = value;
            }
        }
        public bool ShowLine
        {
            set
            {
                pictureBox1.Visible = value;
            }
        }
        public bool ShowHeaderText
        {
            set
            {
                label1.Visible = value;
            }
        }
        /// <summary>
        /// panel2 holds the list and every button, so docking it changes how the working area fills
        /// the form.
        /// </summary>
        public DockStyle FillForm
        {
            set
            {
                panel2.Dock = value;
            }
        }
        /// <summary>
        /// The form's own header, rule and close icon: shown or hidden together (hidden when a host embeds it).
        /// </summary>
        public void SetSteyle(bool show)
        {
            ShowClose = show;
            ShowLine = show;
            ShowHeaderText = show;
        }
        #endregion
        #region  初始化函数
        /// <summary>
        /// 初始化
        /// </summary>
        public MapImportForm()
        {
            //初始化控件   
            InitializeComponent();

            //读取地图显示信息
            if (String.IsNullOrEmpty(mapDirectory))
                mapDirectory = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\MapBak";
            // Creating the folder here guarantees that Load's DirectoryInfo.GetFiles works on an
            // existing directory.
            if (!Directory.Exists(mapDirectory))
            {
                Directory.CreateDirectory(mapDirectory);
            }

            mapConfig = HiMaxSys.ProjectTask.MapParam;
        }

        /// <summary>
        /// Same set-up as the parameterless constructor, then stores the flag and applies it to the
        /// extra import buttons. The other constructor never runs InitControl, so there those
        /// buttons keep whatever visibility the designer resources give them.
        /// </summary>
        public MapImportForm(bool flag)
        {
            //初始化控件   
            InitializeComponent();

            //读取地图显示信息
            if (String.IsNullOrEmpty(mapDirectory))
                mapDirectory = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + @"\MapBak";
            if (!Directory.Exists(mapDirectory))
            {
                Directory.CreateDirectory(mapDirectory);
            }
            mapConfig = HiMaxSys.ProjectTask.MapParam;
            
            IsShow = flag;

            InitControl(IsShow);
        }

        /// <summary>
        /// Only the GeoTIFF, shape and KML buttons are affected; DXF, depth and delete stay as they
        /// are.
        /// </summary>
        public void InitControl(bool able)
        {
            btGTiff.Visible = able;
            btshp.Visible = able;
            btKML.Visible = able;

        }
        /// <summary>
        /// 初始化文件
        /// </summary>
        private void MapImportForm_Load(object sender, EventArgs e)
        {
                //3.显示文件信息
                FileInfo[] fi = new DirectoryInfo(mapDirectory).GetFiles();
                // BeginUpdate/EndUpdate suspend repainting while the list is rebuilt; clearing
                // first means a repeated Load doesn't duplicate rows.
                listViewFiles.BeginUpdate();
                listViewFiles.Items.Clear();
                foreach (FileInfo fo in fi)
                {
                    // Upper-casing makes the match case-insensitive, so map.Dxf and MAP.DXF both
                    // count as .DXF. Each branch ends in continue, so a file gets at most one row,
                    // and files with any other extension get none.
                    string fEx = fo.Extension.ToUpper();
                    string fileName;
                    #region dxf文件
                    if (fEx == ".DXF")
                    {
                        //显示图层信息
                        fileName = Path.GetFileName(fo.FullName);
                        // The first column is the bare name, which is also the key saved on close
                        // and looked up here; the second holds the full path that delete uses.
                        ListViewItem lvf = new ListViewItem(fileName);
                        lvf.Checked = mapConfig.IsShow(fileName);
                        lvf.SubItems.Add(fo.FullName);
                        listViewFiles.Items.Add(lvf);
                        continue;
                    }
                    #endregion
                    #region  tiff文件
                    // .TIF is always listed but .TIFF only when IsShow is true: with IsShow false,
                    // chart.tiff is skipped while chart.tif appears.
                    if (fEx == ".TIF" || (IsShow && fEx == ".TIFF"))
                    {
                        //显示图层信息
                        fileName = Path.GetFileName(fo.FullName);
                        ListViewItem lvf = new ListViewItem(fileName);
                        lvf.Checked = mapConfig.IsShow(fileName);
                        lvf.SubItems.Add(fo.FullName);
                        listViewFiles.Items.Add(lvf);
                        continue;
                    }
                    #endregion

                    #region .shp文件
                    if (IsShow && fEx == ".SHP")
                    {
                        //显示图层信息
                        fileName = Path.GetFileName(fo.FullName);
                        ListViewItem lvf = new ListViewItem(fileName);
                        lvf.Checked = mapConfig.IsShow(fileName);
                        lvf.SubItems.Add(fo.FullName);
                        listViewFiles.Items.Add(lvf);
                        continue;
                    }
                    #endregion

                    #region  kml文件
                    if (IsShow && fEx == ".KML")
                    {
                        //显示图层信息
                        fileName = Path.GetFileName(fo.FullName);
                        ListViewItem lvf = new ListViewItem(fileName);
                        lvf.Checked = mapConfig.IsShow(fileName);
                        lvf.SubItems.Add(fo.FullName);
                        listViewFiles.Items.Add(lvf);
                    }
                    #endregion

                }
                listViewFiles.EndUpdate();
        }
        #endregion
        #region 按钮事件
        /// <summary>
        /// 导入文件
        /// </summary>
        private void btnDXFPath_Click(object sender, EventArgs e)
        {
            #region dxf文件
            // The picked file is read with DXFDataReader before anything touches mapDirectory, so
            // a file that fails DXFOpen is reported and never copied.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = MapImport.Properties.Resources.StringOpen;
            ofd.Filter = "dxf(*.dxf)|*.dxf";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string fileName = Path.GetFileName(ofd.FileName);
                //拷贝文件
                string destFileName = Path.Combine(mapDirectory, fileName);
                // The limit is 52,428,800 bytes (50 × 1024 × 1024). A larger file gets the size
                // message, after which the method still goes on to open and copy it.
                if ((new FileInfo(ofd.FileName)).Length > 1024 * 1024 * 50)
                {
                    MessageBox.Show(MapImport.Properties.Resources.StrSizeOut,MapImport.Properties.Resources.StringTip);
                }
                DXFReader.DXFDataReader reader = new DXFReader.DXFDataReader(ofd.FileName);
                if (reader.DXFOpen())
                {
                    // The overwrite prompt comes only after the file opened; answering No returns
                    // and leaves the existing copy untouched.
                    if (File.Exists(destFileName))
                    {
                        if (MessageBox.Show(fileName + MapImport.Properties.Resources.StringCoverMap, MapImport.Properties.Resources.StringTip, MessageBoxButtons.YesNo) == DialogResult.No)
                            return;
                    }
                }
                else
                {
                    MessageBox.Show(MapImport.Properties.Resources.StringImportFail + "  " + fileName + "  " + MapImport.Properties.Resources.StringUnknow);
                    return;
                }
                try
                {
                    // Overwrite is passed as true because the user has already agreed. A row is
                    // added only if none has this name yet, so replacing a listed file keeps its
                    // row and tick. New rows start unchecked and are saved as shown only if ticked
                    // before closing.
                    File.Copy(ofd.FileName, destFileName, true);
                    if (!FindFileName(fileName))
                    {
                        ListViewItem newItem = new ListViewItem(fileName);
                        newItem.SubItems.Add(destFileName);
                        listViewFiles.Items.Add(newItem);
                    }
                }
                catch (Exception ex)
                {
                    // If the copy throws, the Add is skipped, so no row appears for a file that
                    // wasn't copied.
                    MessageBox.Show(ex.Message);
                }
            }
            #endregion
        }
        /// <summary>
        /// Linear scan comparing each row's first column by exact, case-sensitive string equality,
        /// so Map.dxf and map.dxf count as different names.
        /// </summary>
        private bool FindFileName(string fileName)
        {
            foreach (ListViewItem item in listViewFiles.Items)
            {
                if (item.SubItems[0].Text == fileName)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 退出
        /// </summary>
        private void pictureBoxNo_Click(object sender, EventArgs e)
        {
            // Without an owner this form closes itself and FormClosed saves the ticks. With an
            // owner, the owner is closed instead, and WinForms closes a form's owned forms along
            // with it.
            if (this.Owner == null)
            {
                this.Close();
            }
            else
            {
                this.Owner.Close();
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one row can be selected; without a selection nothing
            // happens.
            if (listViewFiles.SelectedItems.Count > 0)
            {
                try
                {
                    //删除文件
                    ListViewItem item = listViewFiles.SelectedItems[0];
                    // The file at the row's stored path is deleted first; if File.Delete throws,
                    // the row is kept and the message shown.
                    File.Delete(item.SubItems[1].Text);
                    listViewFiles.Items.Remove(item);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }
        /// <summary>
        /// 关闭窗口后，保存配置文件
        /// </summary>
        private void FrmImport_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only ticked rows are kept, by bare file name, which matches how Load looks names up
            // in the map settings.
            List<string> mapFiles = new List<string>();
            foreach (ListViewItem item in listViewFiles.Items)
            {
                if (item.Checked)
                    mapFiles.Add(item.SubItems[0].Text);
            }

            // FilesName must be replaced before SaveParam writes the parameters to the project
            // path; the list at close replaces any earlier selection rather than merging with it.
            HiMaxSys.ProjectTask.MapParam.FilesName = mapFiles.ToArray();
            HiMaxSys.ProjectTask.SaveParam(HiMaxSys.CurrentProjectPath);
        }
        /// <summary>
        /// 深度格式化
        /// </summary>
        private void btnDepth_Click(object sender, EventArgs e)
        {
            // After an OK result, DepthFormatFrm supplies paths through ImportFilePath. Rows reuse
            // those paths as given, without copying into mapDirectory, and names already listed
            // are skipped.
            DepthFormatFrm dff = new DepthFormatFrm();
            if (dff.ShowDialog() == DialogResult.OK)
            {
                string[] filePaths = dff.ImportFilePath;

                for (int i = 0; i < filePaths.Length; i++)
                {
                    string filePath = filePaths[i];
                    string fileName = Path.GetFileName(filePath);
                    if (!FindFileName(fileName))
                    {
                        ListViewItem newItem = new ListViewItem(fileName);
                        newItem.SubItems.Add(filePath);
                        listViewFiles.Items.Add(newItem);
                    }
                }
            }

        }

        /// <summary>
        /// Same flow as the DXF import but with no content check: any picked .tif is size-checked,
        /// overwrite-confirmed, copied and listed.
        /// </summary>
        private void btGTiff_Click(object sender, EventArgs e)
        {
            #region tif文件
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = MapImport.Properties.Resources.StringOpen;
            ofd.Filter = "GeoTIFF(*.tif)|*.tif";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string fileName = Path.GetFileName(ofd.FileName);
                //拷贝文件
                string destFileName = Path.Combine(mapDirectory, fileName);
                if ((new FileInfo(ofd.FileName)).Length > 1024 * 1024 * 50)
                {
                    MessageBox.Show(MapImport.Properties.Resources.StrSizeOut, MapImport.Properties.Resources.StringTip);
                }
                if (File.Exists(destFileName))
                {
                    if (MessageBox.Show(fileName + MapImport.Properties.Resources.StringCoverMap, MapImport.Properties.Resources.StringTip, MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
                try
                {
                    File.Copy(ofd.FileName, destFileName, true);
                    if (!FindFileName(fileName))
                    {
                        ListViewItem newItem = new ListViewItem(fileName);
                        newItem.SubItems.Add(destFileName);
                        listViewFiles.Items.Add(newItem);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
            #endregion
        }

        /// <summary>
        /// Shape import follows the GeoTIFF flow; only the dialog filter differs.
        /// </summary>
        private void btshp_Click(object sender, EventArgs e)
        {
            #region shp文件
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = MapImport.Properties.Resources.StringOpen;
            ofd.Filter = "shape(*.shp)|*.shp";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string fileName = Path.GetFileName(ofd.FileName);
                //拷贝文件
                string destFileName = Path.Combine(mapDirectory, fileName);
                if ((new FileInfo(ofd.FileName)).Length > 1024 * 1024 * 50)
                {
                    MessageBox.Show(MapImport.Properties.Resources.StrSizeOut, MapImport.Properties.Resources.StringTip);
                }
                if (File.Exists(destFileName))
                {
                    if (MessageBox.Show(fileName + MapImport.Properties.Resources.StringCoverMap, MapImport.Properties.Resources.StringTip, MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
                try
                {
                    File.Copy(ofd.FileName, destFileName, true);
                    if (!FindFileName(fileName))
                    {
                        ListViewItem newItem = new ListViewItem(fileName);
                        newItem.SubItems.Add(destFileName);
                        listViewFiles.Items.Add(newItem);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
            #endregion
        }

        /// <summary>
        /// KML import follows the same flow; the file's content is not opened or checked before the
        /// copy.
        /// </summary>
        private void btKML_Click(object sender, EventArgs e)
        {
            #region kml文件
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = MapImport.Properties.Resources.StringOpen;
            ofd.Filter = "kml(*.kml)|*.kml";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string fileName = Path.GetFileName(ofd.FileName);
                //拷贝文件
                string destFileName = Path.Combine(mapDirectory, fileName);
                if ((new FileInfo(ofd.FileName)).Length > 1024 * 1024 * 50)
                {
                    MessageBox.Show(MapImport.Properties.Resources.StrSizeOut, MapImport.Properties.Resources.StringTip);
                }
                if (File.Exists(destFileName))
                {
                    if (MessageBox.Show(fileName + MapImport.Properties.Resources.StringCoverMap, MapImport.Properties.Resources.StringTip, MessageBoxButtons.YesNo) == DialogResult.No)
                        return;
                }
                try
                {
                    File.Copy(ofd.FileName, destFileName, true);
                    if (!FindFileName(fileName))
                    {
                        ListViewItem newItem = new ListViewItem(fileName);
                        newItem.SubItems.Add(destFileName);
                        listViewFiles.Items.Add(newItem);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
            #endregion
        }
        #endregion
        
    }
}
