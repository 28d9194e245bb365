/*
 * Edits a list of navigation points and keeps it in a CSV file. Each list row shows a position
 * number, north, east and radius, and keeps a UserEventArgs in its Tag. The constructor fills the
 * list from the file, and closing the form writes every row back. Add and Edit open a
 * NavigationForm without blocking and refresh the list when it closes. SetPickCoord forwards
 * picked coordinates to that form while it is open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using HCollector.FunctionClass;
using HCollector.DataSturct;

namespace Survey.Controls
{
    public partial class NavigationExForm : Form, ICoordPick
    {
        /// <summary>
        /// Add opens the NavigationForm on this shared instance. ReadFromFile also assigns this
        /// field once for each line it parses.
        /// </summary>
        UserEventArgs user;
        NavigationForm navForm;

        List<UserEventArgs> data;
        public UserEventArgs[] AllData
        {
            get
            {
                // Rebuilt from the current rows on every call. The first column's text is written
                // back into each coordinate's Name through the property.
                data.Clear();
                foreach (var item in listView1.Items)
                {
                    UserEventArgs user = (item as ListViewItem).Tag as UserEventArgs;
                    CoordLib coord = user.NavigationCoord;
                    coord.Name = (item as ListViewItem).SubItems[0].Text;
                    user.NavigationCoord = coord;
                    data.Add(user);
                }
                return data.ToArray();
            }
        }

        public NavigationExForm()
        {
            data = new List<UserEventArgs>();
            InitializeComponent();
            user = new UserEventArgs();
            AddAllToListView();
            // Runs after the list is filled. Setting Checked raises CheckedChanged only when the
            // value changes, and the handler then stores the same value in the config.
            cbxCatchNaviLib.Checked = HiMaxSys.CurrentDisplayConfig.AutoCatchNaviCoordLib;
        }

        void AddAllToListView()
        {
            UserEventArgs[] data = ReadFromFile();

            for (int i = 0; i < data.Length; i++)
            {
                UserEventArgs user = data[i];
                AddToListView(user);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            navForm = new NavigationForm(user);
            navForm.IsNaviSetMode = false;
            navForm.Owner = this;
            navForm.Show();
            // Subscribed after Show, so the row is added when the editor closes. It takes the
            // state of user at that moment.
            navForm.FormClosing += (s, e1) => { AddToListView(user); };
        }

        void AddToListView(UserEventArgs user)
        {
            // The first column is the 1-based position, so a list that already has 2 rows labels
            // the new row "3".
            ListViewItem item = new ListViewItem((listView1.Items.Count + 1).ToString());

            item.SubItems.Add(user.NavigationCoord.Coord.dNorth.ToString("f4"));
            item.SubItems.Add(user.NavigationCoord.Coord.dEast.ToString("f4"));
            item.SubItems.Add(user.Radius.ToString());
            // The clone keeps later edits to the shared user field out of rows that are already in
            // the list.
            item.Tag = user.Clone();
            listView1.Items.Add(item);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count > 0)
                listView1.Items.Remove(listView1.SelectedItems[0]);

            else
                return;

            // Renumbers the rows after a removal. Deleting row 2 of 3 relabels the old "3" as "2".
            foreach (ListViewItem item in listView1.Items)
            {
                (item.SubItems[0].Text) = (item.Index + 1).ToString();
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count <= 0)
                return;

            ListViewItem selectedItem = listView1.SelectedItems[0];
            // The row's own Tag object goes to the editor, so edits change it in place. The
            // closing handler then refreshes only the text columns.
            UserEventArgs user = selectedItem.Tag as UserEventArgs;
            navForm = new NavigationForm(user);
            navForm.IsNaviSetMode = false;
            navForm.Owner = this;
            navForm.Show();
            navForm.FormClosing += (s, e1) =>
            {
                selectedItem.SubItems[1].Text = user.NavigationCoord.Coord.dNorth.ToString("f4");
                selectedItem.SubItems[2].Text = user.NavigationCoord.Coord.dEast.ToString("f4");
                selectedItem.SubItems[3].Text = user.Radius.ToString();
            };
        }

        bool IsFormExist()
        {
            // True while a NavigationForm opened by Add or Edit has not been disposed.
            return navForm != null && !navForm.IsDisposed;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            SaveToFile();

            base.OnFormClosing(e);
        }

        public void SaveToFile()
        {
            string line;
            using (StreamWriter  sw = new StreamWriter(SaveFilePath()))
            {
                foreach (var item in listView1.Items)
                {
                    UserEventArgs user = (item as ListViewItem).Tag as UserEventArgs;

                    // The fields are radius, north, east, B, L, which are fields[0..4] in
                    // ReadFromFile. North and east are rounded to 4 decimals.
                    line = user.Radius.ToString() + ","
                         + user.NavigationCoord.Coord.dNorth.ToString("f4") + ","
                         + user.NavigationCoord.Coord.dEast.ToString("f4") + "," + user.NavigationCoord.B + ","
                          + user.NavigationCoord.L + "\r\n";
                    sw.Write(line);
                }
            }
        }

        string SaveFilePath()
        {
            // GetDirectoryName drops the trailing separator, so a project at D:\Work\a.prj gives
            // the folder D:\Work提示点.csv with NaviCoord.csv inside it.
            string path = Path.GetDirectoryName(HiMaxSys.CurrentProjectPath) + "提示点.csv";

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path + "\\NaviCoord.csv";
        }

        public UserEventArgs[] ReadFromFile()
        {
            string path = SaveFilePath();

            // With no file yet, the list starts empty.
            if (!File.Exists(path))
                return new UserEventArgs[0];

            List<UserEventArgs> data = new List<UserEventArgs>();
            using (StreamReader sr = new StreamReader(path))
            {
                while (!sr.EndOfStream)
                {
                    string[] fields = sr.ReadLine().Split(new char[]{','});
                    // A short line or a bad number still adds a default entry, so the number of
                    // rows always equals the number of lines.
                    try
                    {
                        user = new UserEventArgs(
                            new CoordLib { Coord = new Collector.PointXY(Convert.ToDouble(fields[1]), Convert.ToDouble(fields[2])), B = Convert.ToDouble(fields[3]), L = Convert.ToDouble(fields[4]) }
                            ,Convert.ToInt32(fields[0]));
                    }
                    catch
                    {
                        user = new UserEventArgs();
                    }

                    data.Add(user);
                }
            }

            return data.ToArray();
        }

        /// <summary>
        /// Part of ICoordPick. The coordinate is dropped when no NavigationForm is open.
        /// </summary>
        public void SetPickCoord(Collector.PointXY pickCoord)
        {
            if (IsFormExist())
                navForm.SetPickCoord(pickCoord);
        }

        private void cbxCatchNaviLib_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxCatchNaviLib.Checked)
            {
                HiMaxSys.CurrentDisplayConfig.AutoCatchNaviCoordLib = true;
            }

            else
            {
                HiMaxSys.CurrentDisplayConfig.AutoCatchNaviCoordLib = false;
            }
        }
    }
}
