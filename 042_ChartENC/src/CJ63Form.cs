/*
 * Checks a remote chart catalogue against the locally installed charts and downloads and installs
 * the newer ones. Clicking Query runs CQuery on a worker thread. It fills the list with charts
 * that are newer on the server or absent locally, and each row keeps its MapUpdateInfo in Tag.
 * Clicking Update runs DoUpdate on another worker thread, which processes the checked rows one by
 * one: fetch an address, download a zip, unpack it, install it, and colour the row. The busy flags
 * block closing the form, and a second click on a running button sets the matching cancel flag,
 * which the loops check between charts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Net;
using Mariner;
using Collector;
using Collector.WebReference;
using compression;
using ChartENC.Properties;

namespace ChartENC
{
    public partial class CJ63Form : Form
    {
        /// <summary>
        /// Set and cleared by the worker threads and read on the UI thread by the button handlers
        /// and OnClosing.
        /// </summary>
        private bool isQuerying = false;
        /// <summary>
        /// Read by CQuery before each catalogue entry, so cancelling stops the scan and keeps the
        /// rows found so far.
        /// </summary>
        private bool cancelQuery = false;
        private bool isUpdating = false;
        /// <summary>
        /// Checked only between charts, so a download or install already running still finishes.
        /// </summary>
        private bool cancelUpdate = false;
        /// <summary>
        /// Supplies the local chart list, the user permit sent with update requests and the target
        /// that SetupS63Data installs into.
        /// </summary>
        private MapManager _manager;

        public CJ63Form(MapManager manager)
        {
            this.InitializeComponent();
            this._manager = manager;
        }

        /// <summary>
        /// Looks up a catalogue string by numeric id; below it supplies path fragments and the
        /// separator placed between message parts.
        /// </summary>
        private static string GetLocalizedText(int id)
        {
            return ResourceStrings.StringCatalog.e3WeKkWt0u(id);
        }

        /// <summary>
        /// Runs on a worker thread, so every control change goes through Invoke; UI work is skipped
        /// when the form has no window handle.
        /// </summary>
        private void CQuery()
        {
            this.isQuerying = true;
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    this.progressBar.Visible = true;
                    this.progressBar.Value = 10;
                    this.buttonUpdate.Enabled = false;
                    this.buttonQuery.Text = Resources.tx6LwvJjfj();
                    this.checkBoxSelectAll.Visible = false;
                }));
            }
            // Declared outside the try so that charts collected before an exception are still
            // shown by FillList at the end.
            List<MapUpdateInfo> updateCharts = new List<MapUpdateInfo>();
            try
            {
                WebServiceClient webServiceClient = new WebServiceClient();
                MapFrame[] maps = webServiceClient.GetMapCatalog(default(RiverRangeEnum));
                List<string> _mapcodes = new List<string>();
                foreach (MapFrame item in maps)
                {
                    _mapcodes.Add(item.mapcode);
                }
                // The returned array is read by the same index as maps below, so entry i is taken
                // as the version string of catalogue entry i.
                string[] _versions = webServiceClient.GetCellVersionInfo2(_mapcodes.ToArray());
                MapInfo[] _locals = this._manager.MapsInformation;
                for (int i = 0; i < maps.Length; i++)
                {
                    MapFrame item = maps[i];
                    // Stopping early still falls through to the final Invoke, which shows whatever
                    // was collected.
                    if (!this.IsHandleCreated || this.cancelQuery)
                    {
                        break;
                    }
                    this.Invoke(new EventHandler(delegate
                    {
                        // Maps the loop index onto the bar above the starting value of 10; with
                        // Maximum 100 and 5 charts, i = 2 gives 10 + 2*90/5 = 46.
                        this.progressBar.Value = 10 + i * (this.progressBar.Maximum - 10) / maps.Length;
                    }));
                    // A null result means the version string gave no usable info, and the chart is
                    // left out of the list.
                    MapUpdateInfo _temp = MapManager.GetUpdateInfo(_versions[i]);
                    if (_temp != null)
                    {
                        _temp.MapName = item.mapname;
                        bool _found = false;
                        for (int j = 0; j < _locals.Length; j++)
                        {
                            MapInfo _infor = _locals[j];
                            // Local charts are matched by data file name without extension against
                            // the server map code.
                            if (Path.GetFileNameWithoutExtension(_infor.DataFileName) == _temp.MapCode)
                            {
                                int _edit = 0;
                                int _update = 0;
                                try
                                {
                                    // If a parse throws, the differences keep their values so far
                                    // (0 if the first fails), and the chart then counts as current
                                    // unless the edition difference was already negative.
                                    _edit = int.Parse(_infor.EditionNumber) - int.Parse(_temp.EditNumber);
                                    _update = int.Parse(_infor.UpdateNumber) - int.Parse(_temp.UpdateNumber);
                                }
                                catch
                                {
                                }
                                // A lower local edition always needs an update; with equal
                                // editions only a lower update number does. For example, local 2/3
                                // against server 2/5 gives _edit 0 and _update -2, so the chart is
                                // listed.
                                if (_edit < 0 || (_edit == 0 && _update < 0))
                                {
                                    _temp.HasUpdate = true;
                                    updateCharts.Add(_temp);
                                }
                                _found = true;
                                break;
                            }
                        }
                        // Charts with no local match are always offered as updates.
                        if (!_found)
                        {
                            _temp.HasUpdate = true;
                            updateCharts.Add(_temp);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (this.IsHandleCreated)
                {
                    this.Invoke(new EventHandler(delegate
                    {
                        MessageBox.Show(ex.Message, Resources.yTqe3FuiJ9(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }));
                }
            }
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    this.progressBar.Visible = false;
                    this.buttonUpdate.Enabled = true;
                    this.buttonQuery.Text = Resources.mXkLsIiWym();
                    this.checkBoxSelectAll.Visible = true;
                    this.FillList(updateCharts.ToArray());
                }));
            }
            this.isQuerying = false;
        }

        /// <summary>
        /// Must run on the UI thread; it is called only from inside Invoke in CQuery.
        /// </summary>
        private void FillList(MapUpdateInfo[] _maps)
        {
            this.listViewCharts.BeginUpdate();
            this.listViewCharts.Items.Clear();
            for (int i = 0; i < _maps.Length; i++)
            {
                MapUpdateInfo _map = _maps[i];
                // The item's own text is SubItems[0], so the six added entries give seven cells,
                // one per column.
                ListViewItem _item = new ListViewItem("");
                _item.SubItems.AddRange(new string[]
                {
                    "",
                    "",
                    "",
                    "",
                    "",
                    ""
                });
                _item.SubItems[0].Text = _map.MapCode;
                _item.SubItems[1].Text = _map.MapName;
                // Column 2 holds the status text, which DoUpdate later overwrites with a success
                // text or the error message.
                _item.SubItems[2].Text = Resources.nsiL1REpW4();
                _item.SubItems[3].Text = _map.EditNumber;
                _item.SubItems[4].Text = _map.UpdateNumber;
                _item.SubItems[5].Text = _map.IssueDate;
                _item.SubItems[6].Text = _map.UpdateDate;
                // DoUpdate finds rows again by comparing Tag with the same MapUpdateInfo
                // reference, so the object must not be replaced.
                _item.Tag = _map;
                this.listViewCharts.Items.Add(_item);
            }
            this.listViewCharts.EndUpdate();
        }

        /// <summary>
        /// Gathers the selection on the UI thread, then processes each chart on this worker thread.
        /// A failure in one chart marks its row and moves on to the next.
        /// </summary>
        private void DoUpdate()
        {
            this.isUpdating = true;
            MapUpdateInfo[] maps = new MapUpdateInfo[0];
            if (this.IsHandleCreated)
            {
                // The checked rows are read inside Invoke because the list belongs to the UI
                // thread. Without a handle, maps stays empty and nothing is updated.
                this.Invoke(new EventHandler(delegate
                {
                    this.progressBar.Visible = true;
                    this.progressBar.Value = 10;
                    this.buttonQuery.Enabled = false;
                    this.buttonUpdate.Text = Resources.Rt7L20PIrq();
                    this.checkBoxSelectAll.Visible = false;
                    this.listViewCharts.Enabled = false;
                    List<MapUpdateInfo> _selected = new List<MapUpdateInfo>();
                    for (int n = 0; n < this.listViewCharts.Items.Count; n++)
                    {
                        if (this.listViewCharts.Items[n].Checked)
                        {
                            MapUpdateInfo _info = (MapUpdateInfo)this.listViewCharts.Items[n].Tag;
                            // Rows already installed in this session have HasUpdate cleared, so
                            // checking them again does not reinstall them.
                            if (_info.HasUpdate)
                            {
                                _selected.Add(_info);
                            }
                        }
                    }
                    maps = _selected.ToArray();
                }));
            }
            try
            {
                WebServiceClient webServiceClient = new WebServiceClient();
                for (int i = 0; i < maps.Length; i++)
                {
                    if (this.cancelUpdate)
                    {
                        break;
                    }
                    MapUpdateInfo varInfo = maps[i];
                    if (this.IsHandleCreated)
                    {
                        this.Invoke(new EventHandler(delegate
                        {
                            this.progressBar.Value = 10 + (this.progressBar.Maximum - 10) * i / maps.Length;
                        }));
                    }
                    try
                    {
                        string text = "";
                        try
                        {
                            // The returned text is used as the download address. Any error is
                            // rethrown with a prefix, then caught per chart below.
                            text = webServiceClient.GetCellUpdate(varInfo.MapCode, float.Parse(varInfo.Version), int.Parse(varInfo.EditNumber), 0, int.Parse(varInfo.UpdateNumber), this._manager.GetUserpermit(default(ChartDataType)), "");
                        }
                        catch (System.Exception ex)
                        {
                            throw new System.Exception(Resources.bmuLqI41u2() + GetLocalizedText(1400) + ex.Message);
                        }
                        WebClient webClient = new WebClient();
                        // Working folder under the application folder, with a subfolder for
                        // extraction.
                        string property = Application.StartupPath + GetLocalizedText(1406);
                        string directory = property + GetLocalizedText(1428);
                        if (!Directory.Exists(property))
                        {
                            Directory.CreateDirectory(property);
                        }
                        // The extraction folder is emptied for each chart, so files from the
                        // previous chart are not installed again.
                        if (Directory.Exists(directory))
                        {
                            Directory.Delete(directory, true);
                        }
                        Directory.CreateDirectory(directory);
                        string zipPath = property + GetLocalizedText(1442) + varInfo.MapCode + GetLocalizedText(1448);
                        // The trailing separator keeps a sibling folder whose name starts with the
                        // same text from passing the prefix test.
                        string baseFolder = Path.GetFullPath(property).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        // Because the zip name is built from the server-supplied map code, a path
                        // that resolves outside the working folder is refused.
                        if (!Path.GetFullPath(zipPath).StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new System.Exception(Resources.A3KLFG4wuu() + GetLocalizedText(1400) + varInfo.MapCode);
                        }
                        if (File.Exists(zipPath))
                        {
                            File.Delete(zipPath);
                        }
                        try
                        {
                            webClient.DownloadFile(text, zipPath);
                        }
                        catch
                        {
                            // A download exception is ignored only if a file exists at zipPath
                            // afterwards; otherwise it is reported along with the address.
                            if (!File.Exists(zipPath))
                            {
                                throw new System.Exception(Resources.A3KLFG4wuu() + GetLocalizedText(1400) + text);
                            }
                        }
                        ZipClass.UnZipFile(zipPath, directory);
                        // Start returns false on a failed install, which is turned into an
                        // exception so that it takes the same red-row path as other failures.
                        if (new SetupS63Data(this._manager).Start(directory, varInfo.MapName, false))
                        {
                            // Cleared so that the row is skipped if Update is run again.
                            varInfo.HasUpdate = false;
                            if (this.IsHandleCreated)
                            {
                                this.Invoke(new EventHandler(delegate
                                {
                                    for (int k = 0; k < this.listViewCharts.Items.Count; k++)
                                    {
                                        if (this.listViewCharts.Items[k].Tag == varInfo)
                                        {
                                            this.listViewCharts.Items[k].SubItems[2].Text = Resources.u7Sey4tgqa();
                                            this.listViewCharts.Items[k].BackColor = System.Drawing.Color.Green;
                                            break;
                                        }
                                    }
                                }));
                            }
                        }
                        else
                        {
                            throw new System.Exception(Resources.PQUeUJKKcI() + GetLocalizedText(1400) + Resources.nx7LCFcDFe());
                        }
                    }
                    catch (System.Exception ex2)
                    {
                        // Mark keeps the message on the info object, and it is shown in the row's
                        // status cell.
                        varInfo.Mark = ex2.Message;
                        if (this.IsHandleCreated)
                        {
                            this.Invoke(new EventHandler(delegate
                            {
                                for (int k = 0; k < this.listViewCharts.Items.Count; k++)
                                {
                                    if (this.listViewCharts.Items[k].Tag == varInfo)
                                    {
                                        this.listViewCharts.Items[k].SubItems[2].Text = varInfo.Mark;
                                        this.listViewCharts.Items[k].BackColor = System.Drawing.Color.Red;
                                        break;
                                    }
                                }
                            }));
                        }
                    }
                }
            }
            catch (System.Exception ex3)
            {
                MessageBox.Show(ex3.Message, Resources.yTqe3FuiJ9(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    this.progressBar.Visible = false;
                    this.checkBoxSelectAll.Visible = true;
                    this.listViewCharts.Enabled = true;
                    this.buttonQuery.Enabled = true;
                    this.buttonUpdate.Text = Resources.IeeewqN7BL();
                }));
            }
            this.isUpdating = false;
        }

        /// <summary>
        /// Complete is ignored and Unsuccess shows a message box on the UI thread; other statuses
        /// do nothing.
        /// </summary>
        private void ShowProcessStatus(ProcessStatus status, string info)
        {
            string tip = info;
            if (status == ProcessStatus.Complete)
            {
                return;
            }
            if (status == ProcessStatus.Unsuccess && this.IsHandleCreated)
            {
                this.Invoke(new EventHandler(delegate
                {
                    MessageBox.Show(tip, Resources.yTqe3FuiJ9(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }));
            }
        }

        /// <summary>
        /// Closing is refused while either worker is running, because the workers would keep
        /// calling Invoke on this form.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (this.isQuerying || this.isUpdating)
            {
                e.Cancel = true;
                MessageBox.Show(Resources.kPqLB4gRIr(), Resources.yTqe3FuiJ9(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Applies the box's state to every row, including rows with no pending update, which
        /// DoUpdate then filters out.
        /// </summary>
        private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            bool _check = this.checkBoxSelectAll.Checked;
            foreach (ListViewItem item in this.listViewCharts.Items)
            {
                item.Checked = _check;
            }
        }

        /// <summary>
        /// A click while a query is running only asks it to stop; otherwise the flag is reset and a
        /// new worker starts.
        /// </summary>
        private void buttonQuery_Click(object sender, EventArgs e)
        {
            if (this.isQuerying)
            {
                this.cancelQuery = true;
                return;
            }
            this.cancelQuery = false;
            Thread thread = new Thread(new ThreadStart(this.CQuery));
            // Copying the cultures makes resource texts loaded on the worker thread use the same
            // language as the UI.
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.Start();
        }

        /// <summary>
        /// Same start-or-cancel toggle as the Query button, driving DoUpdate.
        /// </summary>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            if (this.isUpdating)
            {
                this.cancelUpdate = true;
                return;
            }
            this.cancelUpdate = false;
            Thread thread = new Thread(new ThreadStart(this.DoUpdate));
            thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
            thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            thread.Start();
        }

        /// <summary>
        /// Disposes the designer components only on explicit disposal and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.components != null && disposing)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
