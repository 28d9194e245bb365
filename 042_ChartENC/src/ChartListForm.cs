using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.IO;

using Mariner;
using Collector;

namespace ChartENC
{
    /// <summary>
    /// 전자해도 목록그리는 폼 클래스.
    /// 폼의 위치 바뀌지 않음. 
    /// </summary>
    public class ChartListForm : Form
    {
        private MapManager manager;

        /// <summary>
        /// 폼에 표시되는 해도 보기 버튼 표시 여부, 이 버튼을 누르면 선택된 해도(선택이 없으면 첫 번째 해도)를 보여준다.
        /// </summary>
        public bool ShowPositionButton { get { return btnView.Visible; } set { btnView.Visible = value; } }

        /// <summary>
        /// 해도관리 폼 생성자,
        /// 초기화 수행,
        /// 현재 기본 언어가 한국어로 잡혀 있어서 그런 상황에서 다른 언어로 변경하려면 이폼을 reopen 해야지 해당 폼에 다른 언어가 적용된다.
        /// </summary>
        /// <param name="manager">해도 관리자</param>
        public ChartListForm(MapManager manager)
        {
            this.manager = manager;

            InitializeComponent();

            // 해도 목록 포커스 이탈 이벤트 처리 함수 등록
            listView_Maps.LostFocus += new EventHandler(maps_LostFocus);
        }

        /// <summary>
        /// 해도 목록 포커스 이탈 처리,
        /// 하단 패널의 컨트롤로 포커스가 옮겨가면 해도 목록으로 포커스를 되돌림
        /// </summary>
        /// <param name="e">sender(object)</param>
        /// <param name="i">editEventArgs</param>
        private void maps_LostFocus(object e, EventArgs i)
        {
            // Focus returns to the list only when a panel control, such as a button, has taken it.
            // Focus leaving the form entirely is left alone.
            foreach (Control control in panel1.Controls)
            {
                if (control.Focused)
                {
                    listView_Maps.Focus();
                    return;
                }
            }
        }

        /// <summary>
        /// 해도 목록 초기화 수행
        /// </summary>
        /// <param name="mapInfos">해도 정보(맵 정보) 배열</param>
        private void InitializeMapInfoList(MapInfo[] mapInfos)
        {
            listView_Maps.BeginUpdate();
            listView_Maps.Items.Clear();

            for (int i = 0; i < mapInfos.Length; i++)
            {
                MapInfo info = mapInfos[i];

                // The item text is SubItems[0], and the seven extra entries below bring the row to
                // eight sub-items, one per column. Indices 0 to 7 are then valid; with fewer
                // entries, writing SubItems[7] would throw.
                ListViewItem item = new ListViewItem("");

                // 칼럼 수만큼 하위 항목 추가
                item.SubItems.AddRange(new string[] { "", "", "", "", "", "", "" });     // 오류방지

                // A MapInfo with no file name still gets a row of blank cells and keeps its Tag,
                // so it is still passed back to the manager by UpdateMapInfos.
                if (info.DataFileName != null)
                {
                    item.SubItems[0].Text = System.IO.Path.GetFileNameWithoutExtension(info.DataFileName); //해도 파일 이름
                    item.SubItems[1].Text = info.MapName; // 해도명
                    item.SubItems[2].Text = info.Scale.ToString(); // 축척
                    item.SubItems[3].Text = info.EditionNumber; //판수
                    item.SubItems[4].Text = info.UpdateNumber; // 갱신번호
                    item.SubItems[5].Text = info.IssueDate;  // 발행일자
                    item.SubItems[6].Text = info.UpdateDate; // 갱신일자
                    item.SubItems[7].Text = info.Agency;  // 발행자
                    // Image 0 marks a shown chart and image 1 a hidden one. showCheckMap uses the
                    // same mapping.
                    item.ImageIndex = info.IsShow == true ? 0 : 1;
                }

                // The Tag is the only link from a row back to its MapInfo. UpdateMapInfos rebuilds
                // the manager's list from these Tags in row order.
                item.Tag = info; //해도 정보(맵정보), UI에 선택한 해도가 표시되기 위한 검색용 키값

                listView_Maps.Items.Add(item);
            }

            listView_Maps.EndUpdate();
        }

        /// <summary>
        /// 폼 로드 시 해도명 열을 편집 가능하게 하고 해도 관리자의 해도 정보로 목록을 채움
        /// </summary>
        /// <param name="e">sender(object)</param>
        /// <param name="i">editEventArgs</param>
        private void onFormLoad(object e, EventArgs i)
        {
            listView_Maps.AddSubItem = true;
            // Only column 1 is editable, which matches the column check in OnSubItemChanged.
            listView_Maps.AddEditableCell(-1, 1);
            InitializeMapInfoList(manager.MapsInformation);
        }

        /// <summary>
        /// 해도 목록의 해도 정보를 해도 관리자에 갱신
        /// </summary>
        private void UpdateMapInfos()
        {
            // The whole list is sent on every change, not just the changed entry, so the manager
            // ends up with exactly the rows now in the list.
            List<MapInfo> infos = new List<MapInfo>();

            foreach (ListViewItem item in listView_Maps.Items)
                infos.Add((MapInfo)item.Tag);

            manager.UpdateMaps(infos.ToArray());
        }

        /// <summary>
        /// 해도 목록의 셀 편집 처리,
        /// 해도명(1번 열)만 변경되며 변경 내용은 해도 관리자에 갱신됨.
        /// </summary>
        /// <param name="e">sender</param>
        /// <param name="i">editEventArgs</param>
        private void OnSubItemChanged(object e, HCollector.Controls.SubItemChangedEventArgs i)
        {
            // Edits to any other column are ignored and are not passed to the manager.
            if (i.col != 1) //해도 명만 바뀌는거 지원, 1번이 이름
            {
                return;
            }

            MapInfo info = (MapInfo)listView_Maps.Items[i.row].Tag;
            info.MapName = i.content;
            // The cast gives a copy if MapInfo is a value type, so the edited value is stored back
            // before the list is sent.
            listView_Maps.Items[i.row].Tag = info;
            UpdateMapInfos();
        }

        /// <summary>
        /// 전체 선택 체크박스 변경 시 모든 해도의 체크 상태를 맞춤
        /// </summary>
        /// <param name="e">sender(object)</param>
        /// <param name="i">editEventArgs</param>
        private void OnCheckedMapsToShow(object e, EventArgs i)
        {
            foreach (ListViewItem item in listView_Maps.Items)
            {
                // Each change of Checked goes through the list view's own check handling, one item
                // at a time.
                item.Checked = chkSelectAll.Checked;
            }
        }

        /// <summary>
        /// 체크된 해도를 표출 시키는 함수(버튼 이벤트 처리 함수),
        /// chart manager에 체크표시 / 미표시를 업데이트 하도록 넣어줌.
        /// </summary>
        /// <param name="e">sender(object)</param>
        /// <param name="i">editEventArgs</param>
        private void mapShow(object e, EventArgs i)
        {
            showCheckMap(true);
            manager.UpdateToView();
        }

        /// <summary>
        /// 체크된 해도를 숨기는 함수(버튼 이벤트 처리 함수),
        /// chart manager에 체크표시 / 미표시를 업데이트 하도록 넣어줌.
        /// </summary>
        /// <param name="e">sender(object)</param>
        /// <param name="i">editEventArgs</param>
        private void mapHide(object e, EventArgs i)
        {
            showCheckMap(false);
            manager.UpdateToView();
        }

        /// <summary>
        /// 체크된 해도의 표시 여부 변경 및 목록에 표시(이미지 표시)
        /// </summary>
        /// <param name="isShow">표시 여부</param>
        private void showCheckMap(bool isShow)
        {
            // With nothing checked, the manager is not updated here. The callers still call
            // UpdateToView afterwards.
            if (listView_Maps.CheckedItems.Count == 0) return;

            foreach (ListViewItem item in listView_Maps.CheckedItems)
            {
                MapInfo info = (MapInfo)item.Tag;
                // Items already in the requested state are skipped, but UpdateMapInfos still runs
                // once even if every item was skipped.
                if (info.IsShow == isShow) continue;
                info.IsShow = isShow;
                item.ImageIndex = info.IsShow == true ? 0 : 1;
                // Stored back for the same reason as in OnSubItemChanged.
                item.Tag = info;
            }

            UpdateMapInfos();
        }

        /// <summary>
        /// 폼 크기 변경 시 해도 목록 높이 조정
        /// </summary>
        /// <param name="e">sender</param>
        /// <param name="i">editEventArgs</param>
        private void onWindowResize(object e, EventArgs i)
        {
            // The list leaves room for one button row plus 10 pixels. For example, a 400 px form
            // with 23 px buttons gives a 367 px list.
            listView_Maps.Height = Height - btnShow.Height - 10;
        }

        /// <summary>
        /// 해도 삭제 버튼 이벤트 처리, 체크된 해도를 삭제
        /// </summary>
        /// <param name="e">sender(object)</param>
        /// <param name="i">editEventArgs</param>
        private void mapDelete(object e, EventArgs i)
        {
            // Nothing is checked, so no confirmation prompt is shown.
            if (listView_Maps.CheckedItems.Count == 0) return;

            if (DialogResult.Yes != MessageBox.Show(Properties.Resources.MSG1, Properties.Resources.MSG2, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                return;

            // The removed MapInfos are gathered so the manager can drop the same entries after the
            // rows are gone.
            List<MapInfo> infos = new List<MapInfo>();

            listView_Maps.BeginUpdate();
            foreach (ListViewItem item in listView_Maps.CheckedItems)
            {
                infos.Add((MapInfo)item.Tag);
                listView_Maps.Items.Remove(item);
            }
            listView_Maps.EndUpdate();

            // The manager is told only after the rows are removed, and the view is refreshed last.
            manager.RemoveMaps(infos.ToArray());

            manager.UpdateToView();
        }

        /// <summary>
        /// 해도 보기 버튼 이벤트 처리 함수,
        /// 선택된 해도(선택이 없으면 첫 번째 해도)를 해도 관리자를 통해 보여줌
        /// </summary>
        /// <param name="e">sender(object)</param>
        /// <param name="i">editEventArgs</param>
        private void mapView(object e, EventArgs i)
        {
            // An empty list has nothing to view.
            if (listView_Maps.Items.Count <= 0) return;
            // With no selection, the first row is selected, which also highlights it in the list.
            // Because MultiSelect is off, SelectedItems[0] is then the only selected row.
            if (listView_Maps.SelectedItems.Count == 0)
            {
                listView_Maps.Items[0].Selected = true;
            }
            manager.ViewChart((MapInfo)listView_Maps.SelectedItems[0].Tag);
        }

        /// <summary>
        /// 폼 파괴 시 구성 요소 해제
        /// </summary>
        /// <param name="disposing">관리 리소스 해제 여부</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the image list and tool tip, which are disposed only on an explicit
            // Dispose.
            if (components != null && disposing)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 폼 초기화 함수
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChartListForm));         // 다른 언어처리시 이 함수에서 처리
            this.components = new System.ComponentModel.Container();
            this.listView_Maps = new HCollector.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAgency = new System.Windows.Forms.ColumnHeader();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnView = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnHide = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);      // 풍선도움말
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.FormBorderStyle = FormBorderStyle.None;    // 폼 외곽 표시 없애기(폼 타이틀바)
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

            // imageList 이미지 처리 (해도 목록 왼쪽 열에 표시 되는 항목, 체크표시)
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");

            // listView_Maps 해도 목록 표시
            resources.ApplyResources(this.listView_Maps, "listView_Maps");
            this.listView_Maps.Name = "listView_Maps";
            this.listView_Maps.GridLines = true;                                                    // 그리드 선 표시
            this.listView_Maps.View = System.Windows.Forms.View.Details;                            // 표시 형태 Details : 목록 형태
            this.listView_Maps.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {           // 해도목록 열 제목 추가
                this.columnHeader1,
                this.columnHeaderFileName,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5,
                this.columnHeader7,
                this.columnHeaderAgency});
            this.listView_Maps.CheckBoxes = true;                                                   // 체크박스 표시
            this.listView_Maps.SmallImageList = this.imageList;                                     // 이미지리스트 처리
            this.listView_Maps.FullRowSelect = true;                                                // 항복선택 기능
            this.listView_Maps.MultiSelect = false;
            // 포커스 이탈시 선택 색 유지되도록 해당 옵션 False로 처리
            this.listView_Maps.HideSelection = false;
            this.listView_Maps.SubItemChanged += new HCollector.Controls.ListViewEx.SubItemChangedHandler(this.OnSubItemChanged);      // 해도목록 변경시 이벤트 처리함수 등록
            this.listView_Maps.UseCompatibleStateImageBehavior = false;

            // chkSelectAll 전체선택 체크박스
            resources.ApplyResources(this.chkSelectAll, "chkSelectAll");
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.OnCheckedMapsToShow);           // 전체선택 체크 이벤트에 함수 등록

            // columnHeader1 목록 제목 추가
            resources.ApplyResources(this.columnHeader1, "columnHeader1");

            // 목록 제목 추가
            resources.ApplyResources(this.columnHeaderFileName, "columnHeaderFileName"); 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            resources.ApplyResources(this.columnHeaderAgency, "columnHeaderAgency");

            // panel1 해도목록, 전체선택 체크박스와 하단 버튼(btnView, btnDelete, btnHide, btnShow)을 담는 패널
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnView);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnHide);
            this.panel1.Controls.Add(this.btnShow);
            this.panel1.Controls.Add(this.listView_Maps);
            this.panel1.Controls.Add(this.chkSelectAll);
            this.panel1.Name = "panel1";

            // btnView 해도목록 하단 버튼1
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.mapView);                    // 해도보기 버튼 이벤트 처리 함수 등록

            // btnShow 해도목록 하단 버튼2
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.mapShow);                    // 해도표시 버튼 이벤트 처리 함수 등록

            // btnDelete 해도목록 하단 버튼3
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.mapDelete);                // 해도삭제 버튼 이벤트 처리 함수 등록

            // btnHide 해도목록 하단 버튼4
            resources.ApplyResources(this.btnHide, "btnHide");
            this.btnHide.Name = "btnHide";
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler(this.mapHide);                    // 해도숨기기 버튼 이벤트 처리 함수 등록

            // toolTip1 풍선도움말 처리
            toolTip1.SetToolTip(chkSelectAll, resources.GetString("chkSelectAll.ToolTip"));
            toolTip1.SetToolTip(panel1, resources.GetString("panel1.ToolTip"));
            toolTip1.SetToolTip(listView_Maps, resources.GetString("listView_Maps.ToolTip"));
            toolTip1.SetToolTip(btnView, resources.GetString("btnView.ToolTip"));
            toolTip1.SetToolTip(btnShow, resources.GetString("btnShow.ToolTip"));
            toolTip1.SetToolTip(btnHide, resources.GetString("btnHide.ToolTip"));
            toolTip1.SetToolTip(btnDelete, resources.GetString("btnDelete.ToolTip"));
            toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));

            // ChartListForm 해도 목록 폼 표시 정보
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel1);
            this.ShowInTaskbar = false;
            this.Resize += new System.EventHandler(this.onWindowResize);
            this.Load += new System.EventHandler(this.onFormLoad);
            this.Name = "ChartListForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private HCollector.Controls.ListViewEx listView_Maps;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeaderAgency;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnHide;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolTip toolTip1;

    }
}
