/*
 * Lets the user pick a folder of chart cell files, shows each base file with a .000 extension as a
 * top-level tree node with its numbered update files as children, and imports them on a background
 * thread. The folder click handler fills the tree from the catalogue file first and then from the
 * folder listing. The exit button's handler starts DataImportProc, or, on a click while it is
 * busy, asks it to stop. The worker reads the tree through Invoke, loads each base with
 * IS57Reader, applies its children in tree order and passes the result to
 * MapManager.ImportChartData. mFlowState and mIsExit are the state shared by the two threads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Threading;
using S57FileDataBase;
using Collector;
using ChartDataBase;
using S57Reader;
using Mariner;

namespace ChartENC
{
    /// <summary>
    /// Borderless form whose layout, texts and initial tree content come from its resource file.
    /// </summary>
    public class S57Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Receives each finished chart through ImportChartData at the end of DataImportProc.
        /// </summary>
        private MapManager mMapManager;


        #region initial

        /// <summary>
        /// BUSY while the worker runs and FINISH otherwise. OnClosing and btnExit_Click both read
        /// it.
        /// </summary>
        private ProcessStatus mFlowState;
        /// <summary>
        /// Set on the UI thread to request a stop. The worker polls it between files and updates.
        /// </summary>
        private bool mIsExit;

        /// <summary>
        /// Owns treeImageList, so disposing it in Dispose also releases the image list.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOpenS57;
        private System.Windows.Forms.TextBox tbS57DataRoot;
        private System.Windows.Forms.Label lbS57DataRoot;
        /// <summary>
        /// Each top-level node is keyed and labelled by the base file name, and its Tag holds the
        /// full path. Child nodes are that base's update files, in ascending number order.
        /// </summary>
        private System.Windows.Forms.TreeView treView;
        private System.Windows.Forms.Label lbResult;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TextBox tbLog;
        private FolderBrowserDialog mFolderBrowserDialog;
        private ImageList treeImageList;



        /// <summary>
        /// The state starts at FINISH, so the form can close and the first import can start before
        /// any work has run.
        /// </summary>
        public S57Form(MapManager manager)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            mMapManager = manager;

            this.mFlowState = ProcessStatus.FINISH;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on the explicit dispose path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }




        #endregion
       

        /// <summary>
        /// Builds the controls from resources. ImageList keys 0 to 4 are the indexes that the tree
        /// code later sets through ImageIndex, and the two button clicks are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(S57Form));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.treView = new System.Windows.Forms.TreeView();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.lbResult = new System.Windows.Forms.Label();
            this.btnOpenS57 = new System.Windows.Forms.Button();
            this.tbS57DataRoot = new System.Windows.Forms.TextBox();
            this.lbS57DataRoot = new System.Windows.Forms.Label();
            this.mFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbLog);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.treView);
            this.panel1.Controls.Add(this.lbResult);
            this.panel1.Controls.Add(this.btnOpenS57);
            this.panel1.Controls.Add(this.tbS57DataRoot);
            this.panel1.Controls.Add(this.lbS57DataRoot);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tbLog
            // 
            resources.ApplyResources(this.tbLog, "tbLog");
            this.tbLog.Name = "tbLog";
            this.tbLog.ReadOnly = true;
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // treView
            // 
            resources.ApplyResources(this.treView, "treView");
            this.treView.ImageList = this.treeImageList;
            this.treView.Name = "treView";
            this.treView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("treView.Nodes")))});
            // 
            // treeImageList
            // 
            this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
            this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeImageList.Images.SetKeyName(0, "file.png");
            this.treeImageList.Images.SetKeyName(1, "successful.png");
            this.treeImageList.Images.SetKeyName(2, "failed.png");
            this.treeImageList.Images.SetKeyName(3, "updating.png");
            this.treeImageList.Images.SetKeyName(4, "updatefile.png");
            // 
            // lbResult
            // 
            resources.ApplyResources(this.lbResult, "lbResult");
            this.lbResult.Name = "lbResult";
            // 
            // btnOpenS57
            // 
            resources.ApplyResources(this.btnOpenS57, "btnOpenS57");
            this.btnOpenS57.Name = "btnOpenS57";
            this.btnOpenS57.UseVisualStyleBackColor = true;
            this.btnOpenS57.Click += new System.EventHandler(this.btnOpenS57Folder_Click);
            // 
            // tbS57DataRoot
            // 
            resources.ApplyResources(this.tbS57DataRoot, "tbS57DataRoot");
            this.tbS57DataRoot.Name = "tbS57DataRoot";
            this.tbS57DataRoot.ReadOnly = true;
            // 
            // lbS57DataRoot
            // 
            resources.ApplyResources(this.lbS57DataRoot, "lbS57DataRoot");
            this.lbS57DataRoot.Name = "lbS57DataRoot";
            // 
            // mFolderBrowserDialog
            // 
            resources.ApplyResources(this.mFolderBrowserDialog, "mFolderBrowserDialog");
            this.mFolderBrowserDialog.ShowNewFolderButton = false;
            // 
            // S57Form
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "S57Form";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #region event handler

        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is refused with a warning until the worker resets the state to FINISH, so
            // the form stays open while the worker still marshals calls onto it.
            if (mFlowState != ProcessStatus.FINISH)
            {
                e.Cancel = true;
                MessageBox.Show(Properties.Resources.A1qL9x9d5M(), Properties.Resources.yTqe3FuiJ9(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            base.OnClosing(e);
        }
     
        /// <summary>
        /// 浏览S57文件按钮的回调函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenS57Folder_Click(object sender, EventArgs e)
        {
            Regex r;
            string path;

            // A cancelled dialog leaves the current tree and path unchanged.
            if (mFolderBrowserDialog.ShowDialog() != DialogResult.OK)
                return;

            tbS57DataRoot.Text = mFolderBrowserDialog.SelectedPath;
            // EndUpdate below sits outside the try, so the tree is unfrozen even when the
            // directory listing throws.
            treView.BeginUpdate();
            // Nodes from a previously chosen folder are dropped. The passes below rebuild them and
            // rely on node keys to avoid duplicates.
            treView.Nodes.Clear();
            try
            {
                DirectoryInfo directory = new DirectoryInfo(mFolderBrowserDialog.SelectedPath);
                FileInfo[] files = directory.GetFiles();
                for (int i = 0; i < files.Length; i++)
                {
                    // Only the first file named exactly CATALOG.000 is read. Its base entries are
                    // added before the folder's own .000 files, and AddBaseFile skips names that
                    // already exist.
                    if (files[i].Name == "CATALOG.000")
                    {
                        LoadCatalogFile(files[i].FullName);
                        break;
                    }
                }

                // Base nodes must all exist before the update pass, because AddUpdateFile attaches
                // each update to the node keyed by its name plus ".000".
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i].Extension == ".000")
                    {
                        AddBaseFile(files[i].FullName);
                    }
                }

                // A match needs a three-digit extension other than ".000" itself, and the
                // catalogue file is excluded.
                r = new Regex("^\\.[0-9]{3}$");
                for (int i = 0; i < files.Length; i++)
                {
                    path = files[i].FullName;
                    string dirName = files[i].Name.ToUpper();
                    string ext = files[i].Extension;

                    if (r.IsMatch(ext) &&
                        (ext != ".000") &&
                        (dirName != "CATALOG.000"))
                    {
                        AddUpdateFile(path);
                    }
                }
            }
            catch (Exception ex)
            {
                // Nodes added before the exception stay in the tree.
                MessageBox.Show(ex.Message);
            }

            // A non-null Tag on the tree marks that there is something to import. btnExit_Click
            // checks it before starting the worker.
            if (treView.Nodes.Count != 0)
            {
                treView.Tag = new object();
            }
            else
            {
                // The placeholder node has no Tag, and the tree Tag is cleared, so the import
                // button does nothing.
                treView.Nodes.Add("empty", Properties.Resources.Bk1eaOLUyE(), 0);
                treView.Tag = null;
            }
            treView.EndUpdate();
        }

        /// <summary>
        /// A name that is already present returns true without adding a second node, so the
        /// catalogue and folder passes together give one node per file name. A missing file shows
        /// an error and returns false.
        /// </summary>
        private bool AddBaseFile(string fileName)
        {
            string nodeName = System.IO.Path.GetFileName(fileName);
            if (!File.Exists(fileName))
            {
                MessageBox.Show("file" + nodeName + " not found" + Properties.Resources.ky6eT8ZW3T(), Properties.Resources.yTqe3FuiJ9(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (!treView.Nodes.ContainsKey(nodeName))
            {
                treView.Nodes.Add(nodeName, nodeName, 0).Tag = fileName;
            }
            return true;
        }

        /// <param name="rootFolder">catalog文件路径</param>
        private bool LoadCatalogFile(string rootFolder)
        {
            // Despite its name, rootFolder is the catalogue file path. A load failure returns
            // false with no message, and the click handler ignores the result.
            IS57Reader s57DataReader = new IS57Reader();
            if( !s57DataReader.Load(rootFolder) )
            {               
                return false;
            }
            CATD[] catalogInfo = s57DataReader.GetCatalogueInfo();
            // Entry names are joined to the catalogue's own directory. For example, a catalogue in
            // C:\charts with FILE "A.000" gives C:\charts\A.000.
            string folder = System.IO.Path.GetDirectoryName(rootFolder);
            for (int i = 0; i < catalogInfo.Length; i++ )
            {
                CATD curData = catalogInfo[i];
                // Only catalogue entries with IMPL "BIN" name chart files; any other entry is
                // skipped.
                if( curData.IMPL != "BIN")
                {
                    continue;
                }
                string fileName = folder + "\\" + curData.FILE;
                if (Path.GetExtension(fileName) != ".000")
                {
                    continue;
                }
                AddBaseFile(fileName);
            }

            // The pattern matches any text with a character outside letters, digits and
            // underscore. Because Path.GetExtension keeps the leading dot, every non-empty
            // extension matches, while an empty one does not.
            var r = new Regex("(?i)[^0-9a-z_]+"); 
            // Updates are taken in a second pass so that every base node from the catalogue exists
            // first.
            for (int i = 0; i < catalogInfo.Length; i++)
            {
                CATD curData = catalogInfo[i];
                if (curData.IMPL != "BIN")
                {
                    continue;
                }
                string fileName = folder + "\\" + curData.FILE;
                string ext = Path.GetExtension(fileName);
                if (r.IsMatch(ext) && (ext != ".000"))
                {
                    AddUpdateFile(fileName);
                }
            }
            return true;
        }

        /// <summary>
        /// Adds an update file under its base node, keeping the children sorted by the three-digit
        /// extension number. A missing file or a missing base shows a message and returns false,
        /// and an update that is already listed returns true.
        /// </summary>
        private bool AddUpdateFile(string filePath)
        {
            string progNumber;
            int newIndex;

            string ext = Path.GetExtension(filePath);
            string name = Path.GetFileNameWithoutExtension(filePath);

            if (!File.Exists(filePath))
            {
                MessageBox.Show("file" + name + ext + " not found" + Properties.Resources.ky6eT8ZW3T(), Properties.Resources.yTqe3FuiJ9(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The parent is found by key, so "A.002" belongs under the node keyed "A.000".
            string titleName = name + ".000";
            if (!treView.Nodes.ContainsKey(titleName))
            {
                MessageBox.Show(Properties.Resources.L35eY0Xj4s() + "file" + name + " ", Properties.Resources.yTqe3FuiJ9(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            TreeNode treeNode = treView.Nodes[titleName];
            string nodeName = name + ext;
            if (treeNode.Nodes.ContainsKey(nodeName))
            {
                return true;
            }

            // newIndex ends at the last child with a smaller number. With children A.001 and
            // A.003, inserting A.002 gives newIndex 0 after i=0, then breaks at A.003, so the
            // insert goes to position 1.
            newIndex = -1;
            int i;
            for (i = 0; i < treeNode.Nodes.Count; i++)
            {
                progNumber = treeNode.Nodes[i].Text;
                // The child's number comes from the last three characters of its text, so "A.003"
                // gives 3.
                int nodeNumber = Convert.ToInt32(progNumber.Substring(progNumber.Length - 3, 3));
                int fileNumber = Convert.ToInt32(ext.Substring(ext.Length - 3, 3));
                if (nodeNumber >= fileNumber)
                {
                    break;
                }
                newIndex = i;
            }

            // Image 4 marks an update that has not been processed yet. Expanding the node shows
            // the new child.
            treeNode.Nodes.Insert(newIndex + 1, nodeName, nodeName, 4).Tag = filePath;
            treeNode.Expand();
            return true;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // There is nothing to import when the tree holds no files.
            if (treView.Tag == null)
                return;

            if (mFlowState != ProcessStatus.BUSY)
            {
                // The stop flag is reset before each run, so a stop request left over from an
                // earlier run does not end the new one at once.
                mIsExit = false;
                Thread workThread = new Thread(new ThreadStart(this.DataImportProc));
                // Both cultures are copied so that resource strings looked up on the worker match
                // the UI thread's language.
                workThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                workThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                workThread.Start();
            }
            else
            {
                // While busy, this click only requests a stop. The worker finishes its current
                // step before it checks the flag.
                mIsExit = true;
                tbLog.AppendText(Properties.Resources.SeMLpI5D9K() + Environment.NewLine);
                tbLog.ScrollToCaret();
            }
        }
        #endregion


        #region for private function

        /// <summary>
        /// Appends a log line and moves the bar on the UI thread. It is called both from the worker
        /// and from delegates that are already on the UI thread, where Invoke runs the call
        /// directly.
        /// </summary>
        private void ShowProgress(string tip, int value)
        {
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    tbLog.AppendText(tip + Environment.NewLine);
                    tbLog.ScrollToCaret();
                    // Values outside the bar's range, such as the -1 that callers pass, only log
                    // the text and leave the bar where it is.
                    if (value > progressBar1.Maximum || value < progressBar1.Minimum)
                    {
                        return;
                    }
                    progressBar1.Value = value;
                }));
            }
        }

        /// <summary>
        /// Runs on the worker thread. For each top-level node it loads the base, applies its
        /// updates in order, builds the chart and imports it. A failure or exception on one base is
        /// reported, and the loop moves on to the next.
        /// </summary>
        private void DataImportProc()
        {
            mFlowState = ProcessStatus.BUSY;
            if (this.IsHandleCreated)
                this.Invoke(new EventHandler(this.PrepareProgressBar));

            int k;
            // There is no fixed bound. The loop ends when reading node k returns no path.
            for (k = 0; ; k++)
            {
                string baseFilePath = null;
                string baseFileName;

                if (this.IsHandleCreated)
                {
                    // Invoke waits for the delegate to finish, so baseFilePath and the captured k
                    // are settled before the check below. Without a window handle, the path stays
                    // null and the loop ends.
                    this.Invoke(new EventHandler(delegate
                    {
                        if (k < this.treView.Nodes.Count)
                        {
                            baseFilePath = (string)(this.treView.Nodes[k].Tag);
                        }
                    }));
                }

                if (baseFilePath == null || mIsExit)
                {
                    break;
                }

                baseFileName = System.IO.Path.GetFileName(baseFilePath);

                try
                {
                    List<List<MapInfo>> mapLists = new List<List<MapInfo>>();
                    IS57Reader s57Data = new IS57Reader();

                    this.ShowProgress(Properties.Resources.km9L6JYLn5() + " " + baseFileName, 0);

                    // A base that fails to load gets a marker added to its text and image 1, and
                    // no import is attempted for it.
                    if (!s57Data.Load(baseFilePath))
                    {
                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler(delegate
                            {
                                this.ShowProgress(Properties.Resources.rK4evc6whl() + " " + baseFileName, 10);
                                TreeNode node = this.treView.Nodes[k];
                                node.Text = node.Text + " (" + Properties.Resources.rK4evc6whl() + ")";
                                node.ImageIndex = 1;
                            }));
                        }
                        continue;
                    }

                    S57FileInfo baseInfo = new S57FileInfo();
                    s57Data.GetFileInfo(ref baseInfo);

                    List<MapInfo> mapList = new List<MapInfo>();
                    MapInfo mapInfo = MapManager.CovertTo(baseInfo);
                    mapInfo.DataFileName = baseFilePath;
                    mapList.Add(mapInfo);
                    mapLists.Add(mapList);

                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            this.treView.Nodes[k].ImageIndex = 3;
                            this.ShowProgress(Properties.Resources.qGueAAdJCo() + " " + baseFileName, 30);
                        }));
                    }

                    bool success = true;
                    int subIndex = 0;
                    // Updates are applied in child order, which AddUpdateFile keeps ascending by
                    // number. The count and path are read again on each step.
                    while (true)
                    {
                        int subCount = 0;
                        string updateFilePath = null;
                        string updateFileName;

                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler(delegate
                            {
                                subCount = this.treView.Nodes[k].Nodes.Count;
                                if (subIndex < subCount)
                                {
                                    updateFilePath = (string)(this.treView.Nodes[k].Nodes[subIndex].Tag);
                                }
                            }));
                        }

                        if (updateFilePath == null)
                        {
                            break;
                        }

                        updateFileName = System.IO.Path.GetFileName(updateFilePath);
                        // The bar runs from 30 to 80 across the updates. For example, subIndex 1
                        // of 4 gives 30 + 50/4 = 42 with integer division.
                        this.ShowProgress(Properties.Resources.bZfeENQSbW() + " " + updateFileName, 30 + 50 * subIndex / subCount);

                        // A stop request found here marks the whole base as failed and skips its
                        // import.
                        if (mIsExit)
                        {
                            success = false;
                            break;
                        }

                        // The first failing update stops the remaining updates for this base and
                        // leaves it unimported.
                        if (s57Data.Update(updateFilePath) == false)
                        {
                            if (this.IsHandleCreated)
                            {
                                this.Invoke(new EventHandler(delegate
                                {
                                    TreeNode node = this.treView.Nodes[k].Nodes[subIndex];
                                    node.Text = node.Text + " (" + Properties.Resources.PQUeUJKKcI() + ")";
                                    node.ImageIndex = 1;
                                    this.ShowProgress(Properties.Resources.PQUeUJKKcI() + " " + updateFileName, -1);
                                }));
                            }
                            success = false;
                            break;
                        }

                        // The file info is read again after each update so that each list entry
                        // reflects the state after that update.
                        s57Data.GetFileInfo(ref baseInfo);
                        mapInfo = MapManager.CovertTo(baseInfo);
                        mapInfo.DataFileName = updateFilePath;
                        mapList.Add(mapInfo);

                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler(delegate
                            {
                                this.ShowProgress(Properties.Resources.u7Sey4tgqa() + " " + updateFileName, -1);
                                this.treView.Nodes[k].Nodes[subIndex].ImageIndex = 3;
                            }));
                        }

                        subIndex++;
                    }

                    // Image 2 and a text marker flag a base whose updates did not all apply.
                    if (!success)
                    {
                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler(delegate
                            {
                                this.ShowProgress(Properties.Resources.Cv9LkWgYgt() + " " + baseFileName, -1);
                                TreeNode node = this.treView.Nodes[k];
                                node.Text = node.Text + " (" + Properties.Resources.Cv9LkWgYgt() + ")";
                                node.ImageIndex = 2;
                            }));
                        }
                        continue;
                    }

                    // The chart is built only after all updates have been applied, and its info is
                    // re-read so that chartInfo describes the final state under the base file's
                    // path.
                    ChartFileMap chartFileMap = (ChartFileMap)s57Data.GetFileData(EncViewer.ChartViewer.lookupTable);
                    s57Data.GetFileInfo(ref baseInfo);
                    MapInfo chartInfo = MapManager.CovertTo(baseInfo);
                    chartInfo.DataFileName = baseFilePath;
                    chartInfo.IsShow = true;
                    chartInfo.ShowRect = chartFileMap.AreaRectanle;

                    // A stop request arriving after the chart is built still prevents the import.
                    if (mIsExit)
                    {
                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler(delegate
                            {
                                this.ShowProgress(Properties.Resources.Cv9LkWgYgt() + " " + baseFileName, -1);
                                this.treView.Nodes[k].ImageIndex = 2;
                            }));
                        }
                        continue;
                    }

                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            this.ShowProgress(Properties.Resources.SUhLzM9HuB() + " " + baseFileName, 100);
                            this.treView.Nodes[k].ImageIndex = 3;
                        }));
                    }

                    mMapManager.GetHWID();
                    // A false result is turned into an exception, so the catch below reports it
                    // and the loop continues with the next base.
                    if (false == mMapManager.ImportChartData(chartFileMap, chartInfo))
                    {
                        throw new Exception(Properties.Resources.Cv9LkWgYgt());
                    }
                }
                catch (Exception ex)
                {
                    // The message box is shown on the UI thread. Exceptions thrown inside the
                    // Invoke delegates above also land here.
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            MessageBox.Show(ex.Message, Properties.Resources.yTqe3FuiJ9(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                }
            }

            // The UI is restored before the state returns to FINISH, and only after that can the
            // form close.
            if (this.IsHandleCreated)
                this.Invoke(new EventHandler(this.FinishImport));

            mFlowState = ProcessStatus.FINISH;
        }

        
        #endregion

        /// <summary>
        /// Runs on the UI thread through Invoke. Disabling the open button keeps the tree from
        /// being rebuilt while the worker reads it by index.
        /// </summary>
        private void PrepareProgressBar(object sender, EventArgs e)
        {
            this.lbResult.Visible = false;
            this.progressBar1.Visible = true;
            this.progressBar1.Value = 0;
            this.btnExit.Text = Properties.Resources.d4jePeq4r2();
            this.btnOpenS57.Enabled = false;
        }

        /// <summary>
        /// Undoes PrepareProgressBar once the worker loop has ended.
        /// </summary>
        private void FinishImport(object sender, EventArgs e)
        {
            this.lbResult.Visible = true;
            this.progressBar1.Visible = false;
            this.btnExit.Text = Properties.Resources.xcEeGIjHwD();
            this.btnOpenS57.Enabled = true;
        }

    }
}
