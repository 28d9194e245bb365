/*
 * Displays InfoDataStruct records as rows of a ListView, optionally sorted into named groups, and
 * lets the user collapse or expand those groups and restyle selected rows. Each Add method appends
 * the record to the private data list and adds a ListViewItem whose Tag points back to that
 * record, so data and Items stay in the same order. Group collapsing goes through Win32 messages
 * sent to the control's handle, keyed by the native group id that GetGroupId reads from each
 * ListViewGroup. Each group's collapsed state is also tracked as the string "Extend" or "Collapse"
 * in its Tag. RefreshData copies record values back onto the rows on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FCollector.DataStruct;

namespace FCollector.Controls
{
	public partial class InfoViewer : ListView
    {
        /// <summary>
        /// Both message ids are LVM_FIRST (0x1000) plus an offset, as defined for the Win32
        /// ListView control.
        /// </summary>
        private const int LVM_HITTEST = 0x1012;
        private const int LVM_SETGROUPINFO = 0x1093;

        /// <summary>
        /// Two SendMessage overloads share one native entry point: one marshals the hit-test struct
        /// by reference, the other passes a raw pointer to unmanaged memory holding an LVGROUP.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr window, int message, int wParam, ref LVHITTESTINFO lParam);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr window, int message, int wParam, IntPtr lParam);

        // 성능 향상을 위해서 List 사용
        List<InfoDataStruct> data = new List<InfoDataStruct>();

		public InfoViewer()
		{
            InitializeComponent();

            // Group이 제대로 표시되지 않는 버그가 있어서 이렇게 강제로..
            FieldInfo fieldInfo = typeof(ListViewGroup).GetField("collapsedState", BindingFlags.NonPublic | BindingFlags.Static);
            // The field is looked up as static, so the new ListViewGroup passed to SetValue only
            // fills the instance argument; when the field is not found, nothing is changed and
            // construction goes on.
            if (fieldInfo != null)
                fieldInfo.SetValue(new ListViewGroup(), 0);

            // Painting is double-buffered and done entirely in WM_PAINT; UpdateStyles then applies
            // these style bits to the control.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            UpdateStyles();
        }

        /// <summary>
        /// The base handler runs first, so MouseDown subscribers see the event before any group is
        /// toggled.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var lvhit = new LVHITTESTINFO { pt = new Point(e.X, e.Y) };
            try
            {
                // The returned value is the native group id, so the group is looked up by id in
                // the Groups collection.
                int groupID = SendMessage(Handle, LVM_HITTEST, -1, ref lvhit);
                // The loop does not stop at a match, so if two groups reported the same id, the
                // last one would be chosen; index stays -1 when no group matches.
                int index = -1;
                for (int i = 0; i < Groups.Count; i++)
                {
                    if (GetGroupId(Groups[i]) == groupID)
                        index = i;
                }
                // A group is toggled only when the hit-test flags equal this exact value and a
                // group was found; clicks on rows or empty space fall through.
                if (lvhit.flags == 0x50000000 && index >= 0)
                {
                    // Toggling relies on each group's Tag holding the string "Extend" or
                    // "Collapse"; a group not tagged yet counts as "Extend". A group with any other
                    // Tag is left alone.
                    if (Groups[index].Tag == null || Groups[index].Tag.ToString() == "Extend")
                    {
                        SetGroupCollapseEx(groupID, GroupState.COLLAPSED | GroupState.COLLAPSIBLE);
                        Groups[index].Tag = "Collapse";
                    }
                    else if (Groups[index].Tag.ToString() == "Collapse")
                    {
                        SetGroupCollapseEx(groupID, GroupState.COLLAPSIBLE);
                        Groups[index].Tag = "Extend";
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged to both Trace and Console, so a failed hit test never
                // reaches the caller.
                Trace.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Only groups whose Tag is "Collapse" are expanded; untagged groups already count as
        /// expanded and are skipped.
        /// </summary>
        private void tsmiExpand_Click(object sender, EventArgs e)
        {
            // For each group reopened, the native state keeps the collapsible flag and only drops
            // the collapsed flag, then the Tag is updated so the next click or menu action toggles
            // correctly.
            if (Groups != null)
            {
                for (int i = 0; i < Groups.Count; i++)
                {
                    if (Groups[i].Tag != null && Groups[i].Tag.ToString() == "Collapse")
                    {
                        SetGroupCollapseEx(GetGroupId(Groups[i]), GroupState.COLLAPSIBLE);
                        Groups[i].Tag = "Extend";
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors tsmiExpand_Click: it sets both the collapsed and collapsible flags and records
        /// "Collapse" in the Tag.
        /// </summary>
        private void tsmiCollapse_Click(object sender, EventArgs e)
        {
            if (Groups != null)
            {
                for (int i = 0; i < Groups.Count; i++)
                {
                    // Only groups tagged "Extend", or not tagged yet, are collapsed. Groups with
                    // other Tags keep their current state.
                    if (Groups[i].Tag == null || Groups[i].Tag.ToString() == "Extend")
                    {
                        SetGroupCollapseEx(GetGroupId(Groups[i]), GroupState.COLLAPSED | GroupState.COLLAPSIBLE);
                        Groups[i].Tag = "Collapse";
                    }
                }
            }
        }
        // 접혀지도록 하는 모든 그룹에 대하여
        public void SetGroupCollapse(GroupState state)
        {
            // The same state is applied to every group, but no group's Tag is changed, so the
            // "Extend"/"Collapse" bookkeeping used by the click and menu handlers keeps its
            // previous values.
            for (int i = 0; i < Groups.Count; i++)
            {
                LVGROUP group = new LVGROUP();
                // The group id is read from the group itself, because native ids do not follow the
                // order of Groups.
                group.iGroupId = GetGroupId(Groups[i]);
                // The mask tells the control which LVGROUP members to read; cbSize must hold the
                // marshalled size of the struct for the message to be accepted.
                group.mask = 0x00000004;
                group.cbSize = Marshal.SizeOf(group);
                group.state = (int)state;
                IntPtr pGroup = IntPtr.Zero;
                try
                {
                    pGroup = Marshal.AllocHGlobal(group.cbSize);
                    Marshal.StructureToPtr(group, pGroup, false);
                    SendMessage(Handle, LVM_SETGROUPINFO, group.iGroupId, pGroup);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                    Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                }
                finally
                {
                    // If AllocHGlobal throws, pGroup is still IntPtr.Zero, and freeing IntPtr.Zero
                    // does nothing.
                    Marshal.FreeHGlobal(pGroup);
                }
            }
        }
        /// <summary>
        /// Reads the internal ID property of ListViewGroup by reflection on every call; if that
        /// property is absent, the group's position in Groups is used as its id instead.
        /// </summary>
        private int GetGroupId(ListViewGroup grp)
        {
            PropertyInfo prop = typeof(ListViewGroup).GetProperty("ID", BindingFlags.NonPublic | BindingFlags.Instance);
            return prop != null ? (int)prop.GetValue(grp, null) : Groups.IndexOf(grp);
        }
        // 접혀지도록 하는 그룹에 대하여
        public void SetGroupCollapseEx(int id, GroupState groupState)
        {
            // id must be the native group id, as returned by GetGroupId or the hit test, not a
            // position in Groups; it is sent both as wParam and inside the struct.
            int groupID = id;
            LVGROUP group = new LVGROUP();
            IntPtr pGroup = IntPtr.Zero;
            group.mask = 0x00000004;
            group.cbSize = Marshal.SizeOf(group);
            group.iGroupId = groupID;
            group.state = (int)groupState;
            try
            {
                pGroup = Marshal.AllocHGlobal(group.cbSize);
                Marshal.StructureToPtr(group, pGroup, false);
                SendMessage(Handle, LVM_SETGROUPINFO, groupID, pGroup);
                // The finally block still runs after either return, so the unmanaged buffer is
                // freed on success and on failure.
                return;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                Console.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
                return;
            }
            finally
            {
                Marshal.FreeHGlobal(pGroup);
            }
        }
        /// <summary>
        /// The chosen color is also stored in the record, because RefreshData rewrites ForeColor
        /// from info.TextColor and would otherwise undo the change.
        /// </summary>
        private void tsmiColor_Click(object sender, EventArgs e)
		{
			if (colorDialog1.ShowDialog() == DialogResult.OK)
			{
				foreach (ListViewItem item in SelectedItems)
				{
					item.ForeColor = colorDialog1.Color;
                    InfoDataStruct info = item.Tag as InfoDataStruct;
                    if (info != null)
                        info.TextColor = item.ForeColor;
                }
			}
		}

		/// <summary>
		/// For each selected row, the font is applied and saved into the record, and the row height
		/// is then derived from it.
		/// </summary>
		private void tsmiFont_Click(object sender, EventArgs e)
		{
			try
			{
				if (fontDialog1.ShowDialog() == DialogResult.OK)
				{
					// 여러 항목을 선택했을 때에 모두 변경하기 위해서
					foreach (ListViewItem item in SelectedItems)
					{
                        item.Font = fontDialog1.Font;
                        InfoDataStruct info = item.Tag as InfoDataStruct;
                        if (info != null)
                            info.TextFont = item.Font;

                        // The 16x16 starting size is always replaced by the measured size of one
                        // box character in the new font.
                        SizeF szString = new SizeF(16, 16);
                        using (Graphics gs = CreateGraphics())
                        {
                            szString = gs.MeasureString("□",item.Font);
                        }

                        // The height is truncated, so a measured 17.6 gives CellHeight 17 and a
                        // 17x17 image size.
                        info.CellHeight = (int)szString.Height;
                        // imageList1 is the control's SmallImageList, so resizing its images is
                        // what makes rows taller or shorter to fit the font.
                        imageList1.ImageSize = new Size(info.CellHeight, info.CellHeight);
					}
				}
			}
			catch (Exception) { }
		}

        /// <summary>
        /// The row gets three columns: name, value and an empty third column, which the grouped
        /// variants fill with a unit.
        /// </summary>
        public void AddData(InfoDataStruct info)
        {
            data.Add(info);
            ListViewItem item = new ListViewItem(new string[] { info.Name, info.Value, "" });
            item.Tag = info;
            Items.Add(item);
        }

        public void AddData(InfoDataStruct[] info)
        {
            // All records go into data before any row is added, and both keep the array's order.
            data.AddRange(info);
            for (int i = 0; i < info.Length; i++)
            {
                InfoDataStruct infoCurr = info[i];
                ListViewItem item = new ListViewItem(new string[] { infoCurr.Name, infoCurr.Value, "" });
                item.Tag = infoCurr;
                Items.Add(item);
            }
        }

        /// <summary>
        /// Like the other grouped adds, but the row has only two columns, with no unit column.
        /// </summary>
        public void AddBasic(InfoDataStruct info, string groupName, string groupHeader)
        {
            data.Add(info);

            ListViewGroup targetGroup = null;

            // Groups are matched by Name, and the last match wins; groupHeader is used only when a
            // new group has to be created.
            foreach (ListViewGroup grp in Groups)
            {
                if (grp.Name == groupName)
                {
                    targetGroup = grp;
                }
            }

            if (targetGroup == null)
            {
                targetGroup = new ListViewGroup(groupHeader);
                targetGroup.Name = groupName;
                Groups.Add(targetGroup);
            }

            // Every row's Tag refers back to its record, which is what Remove, the style handlers
            // and RefreshData use to link rows and records.
            ListViewItem item = new ListViewItem(new string[] { info.Name, info.Value });
            // 가독성을 위해서
            item.Group = targetGroup;
            item.Tag = info;
            Items.Add(item);
        }

        public void AddData(InfoDataStruct info, string groupName, string groupHeader)
        {
            data.Add(info);

            ListViewGroup targetGroup = null;

            foreach (ListViewGroup grp in Groups)
            {
                if (grp.Name == groupName)
                {
                    targetGroup = grp;
                }
            }

            if (targetGroup == null)
            {
                targetGroup = new ListViewGroup(groupHeader);
                targetGroup.Name = groupName;
                Groups.Add(targetGroup);
            }

            // The third column holds a fixed unit label; AddTime, AddNavigation and AddFlow follow
            // the same pattern with their own labels.
            ListViewItem item = new ListViewItem(new string[] { info.Name, info.Value, "°C" });
            // 가독성을 위해서
            item.Group = targetGroup;
            item.Tag = info;
            Items.Add(item);
        }

        /// <summary>
        /// Same group lookup as AddData, with "mins" as the unit column.
        /// </summary>
        public void AddTime(InfoDataStruct info, string groupName, string groupHeader)
        {
            data.Add(info);

            ListViewGroup targetGroup = null;

            foreach (ListViewGroup grp in Groups)
            {
                if (grp.Name == groupName)
                {
                    targetGroup = grp;
                }
            }

            if (targetGroup == null)
            {
                targetGroup = new ListViewGroup(groupHeader);
                targetGroup.Name = groupName;
                Groups.Add(targetGroup);
            }

            ListViewItem item = new ListViewItem(new string[] { info.Name, info.Value, "mins" });
            // 가독성을 위해서
            item.Group = targetGroup;
            item.Tag = info;
            Items.Add(item);
        }

        /// <summary>
        /// Same group lookup as AddData, with "degree" as the unit column.
        /// </summary>
        public void AddNavigation(InfoDataStruct info, string groupName, string groupHeader)
        {
            data.Add(info);

            ListViewGroup targetGroup = null;

            foreach (ListViewGroup grp in Groups)
            {
                if (grp.Name == groupName)
                {
                    targetGroup = grp;
                }
            }

            if (targetGroup == null)
            {
                targetGroup = new ListViewGroup(groupHeader);
                targetGroup.Name = groupName;
                Groups.Add(targetGroup);
            }

            ListViewItem item = new ListViewItem(new string[] { info.Name, info.Value, "degree" });
            // 가독성을 위해서
            item.Group = targetGroup;
            item.Tag = info;
            Items.Add(item);
        }

        /// <summary>
        /// Same group lookup as AddData, with "L/min" as the unit column.
        /// </summary>
        public void AddFlow(InfoDataStruct info, string groupName, string groupHeader)
        {
            data.Add(info);

            ListViewGroup targetGroup = null;

            foreach (ListViewGroup grp in Groups)
            {
                if (grp.Name == groupName)
                {
                    targetGroup = grp;
                }
            }

            if (targetGroup == null)
            {
                targetGroup = new ListViewGroup(groupHeader);
                targetGroup.Name = groupName;
                Groups.Add(targetGroup);
            }

            ListViewItem item = new ListViewItem(new string[] { info.Name, info.Value, "L/min" });
            // 가독성을 위해서
            item.Group = targetGroup;
            item.Tag = info;
            Items.Add(item);
        }

        /// <summary>
        /// Same as AddFlow, except that the unit column is left empty.
        /// </summary>
        public void AddFlowRate(InfoDataStruct info, string groupName, string groupHeader)
        {
            data.Add(info);

            ListViewGroup targetGroup = null;

            foreach (ListViewGroup grp in Groups)
            {
                if (grp.Name == groupName)
                {
                    targetGroup = grp;
                }
            }

            if (targetGroup == null)
            {
                targetGroup = new ListViewGroup(groupHeader);
                targetGroup.Name = groupName;
                Groups.Add(targetGroup);
            }

            ListViewItem item = new ListViewItem(new string[] { info.Name, info.Value, "" });
            // 가독성을 위해서
            item.Group = targetGroup;
            item.Tag = info;
            Items.Add(item);
        }

        /// <summary>
        /// One group is resolved once and used for every record in the array.
        /// </summary>
        public void AddData(InfoDataStruct[] info, string groupName, string groupHeader)
        {
            data.AddRange(info);

            ListViewGroup targetGroup = null;

            foreach (ListViewGroup grp in Groups)
            {
                if (grp.Name == groupName)
                {
                    targetGroup = grp;
                }
            }

            if (targetGroup == null)
            {
                targetGroup = new ListViewGroup(groupHeader);
                targetGroup.Name = groupName;
                Groups.Add(targetGroup);
            }

            for (int i = 0; i < info.Length; i++)
            {
                InfoDataStruct infoCurr = info[i];
                ListViewItem item = new ListViewItem(new string[] { infoCurr.Name, infoCurr.Value, "" });

                // 가독성을 위해서
                item.Group = targetGroup;
                item.Tag = infoCurr;
                Items.Add(item);
            }
        }
        /// <summary>
        /// The record is removed from data by equality, while rows are matched by reference
        /// identity of their Tag.
        /// </summary>
        public void Remove(InfoDataStruct info)
        {
            data.Remove(info);

            // 인덱스없이 지우려면 검색해서 지워야 합니다..
            foreach (ListViewItem item in Items)
            {
                if (item.Tag == info)
                {
                    Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// The same index is used for both lists, so it holds only while every add and remove has
        /// gone through these methods and kept data and Items aligned.
        /// </summary>
        public void RemoveAt(int index)
        {
            data.RemoveAt(index);
            Items.RemoveAt(index);
        }

        /// <summary>
        /// Groups are not cleared, so later grouped adds reuse the existing groups by name.
        /// </summary>
        public void ClearData()
        {
            data.Clear();
            Items.Clear();
        }

        /// <summary>
        /// Invoke runs yo on the UI thread and waits for it, so this may be called from a worker
        /// thread; calls made before the handle exists are dropped.
        /// </summary>
        public void RefreshData()
        {
            // 가끔 다국어 설정에서 핸들 초기화 전에 업데이트 ListView 리프레시 되면서 에러 발생
            if (IsHandleCreated)
            {
                Invoke(new EventHandler(yo));
            }
        }

        /// <summary>
        /// Rows whose Tag is not an InfoDataStruct are left untouched; the unit column is never
        /// rewritten.
        /// </summary>
        void yo(object sender, EventArgs e)
        {
            InfoDataStruct info;
            foreach (ListViewItem item in Items)
            {
                info = item.Tag as InfoDataStruct;
                if (info == null)
                    continue;

                item.Text = info.Name;
                // Index 1 is the value column, which every Add method creates.
                item.SubItems[1].Text = info.Value;
                item.Font = info.TextFont;
                item.ForeColor = info.TextColor;
            }
        }
        
        /// <summary>
        /// Rebuilds the columns from the header that a fresh InfoDataStruct returns, one column per
        /// string and in that order, after dropping any existing columns.
        /// </summary>
        void InitView()
        {
            string[] header = new InfoDataStruct().GetColumnHeader();

            Columns.Clear();
            for(int i = 0; i< header.Length; ++i)
            {
                string column = header[i];
                Columns.Add(column);
            }
        }
	}
}
