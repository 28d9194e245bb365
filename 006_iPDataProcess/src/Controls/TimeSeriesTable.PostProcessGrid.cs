/*
 * Keeps the tlbGrid table of this window in step with lists of PostResultData entries, and exports
 * that table to an .xls workbook with NPOI. LoadMe stores a source DataGridView and a result list
 * once. LoadPostParameters merges the entries bound to that grid's rows with the stored list and
 * passes them to LoadPostProcessData. That method rebuilds the bound DataTable's columns, matches
 * rows to entries by time code, fills or appends rows, prunes rows, and applies the listCols
 * visibility flags. The shared PostProcessInProgress flag blocks LoadPostParameters and decides
 * which entry ModifyPostProcessResultRow reads. SaveToFile picks a path and calls CreateExcelFile.
 */
using CoordLib.Functions;
using CoordLib.SourceData.RadarFi;
using FCollector.Controls;
using iPCollector.DataStruct;
using iPCollector.Functions;
using iPDataProcess.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace iPDataProcess.Controls
{
    /// <summary>
    /// 时序表格控件类
    /// </summary>
    public partial class TimeSeriesTable : BaseWindow
    {
        #region==窗体操作==
        //检测窗体是否被关闭
        private bool Closing = false;
        /// <summary>
        /// LoadPostParameters reads each row's DataBoundItem from this grid as PostResultData.
        /// LoadPostProcessData also uses its Rows.Count as the expected total when deciding whether
        /// post-processing has finished. Only LoadMe sets it, and only while it is still null.
        /// </summary>
        private DataGridView MannalTable = null;
        /// <summary>
        /// LoadPostParameters appends this list after the entries taken from MannalTable. Like
        /// MannalTable, it is kept from the first LoadMe call that supplies it. List.AddRange
        /// throws ArgumentNullException if it is still null when LoadPostParameters runs.
        /// </summary>
        private List<PostResultData> DataResults = null;
        //后处理是否进行
        private bool PostProcessInProgress = false;

        /// <summary>
        /// 加载窗口
        /// </summary>
        public void LoadMe(DataGridView aMannalTable, List<PostResultData> results)
        {
            // Each source is assigned only while its field is null, so a later LoadMe with
            // different arguments leaves a grid or list that is already set unchanged. Passing
            // null keeps the field null, so a later call can still set it.
            if (MannalTable == null)
            {
                MannalTable = aMannalTable;
            }

            // The list is stored by reference, so entries the caller adds to the same list object
            // later are seen by the next LoadPostParameters.
            if (DataResults == null)
            {
                DataResults = results;
            }
        }

        #endregion

        #region==表格操作==
        #region==加载后处理结果==

        /// <summary>
        /// 加载后处理结果
        /// </summary>
        /// <param name="data"></param>
        private void LoadPostProcessData(List<PostResultData> data)
        {
            // Everything below runs inside one try block. Any exception stops the rebuild at the
            // point where it happened, leaves the grid partly updated, and is only written to the
            // console by the catch at the end.
            try
            {
                // Without a source grid or a result list nothing is rebuilt and the grid stays as
                // it is. An empty list is let through: it yields a table with the full column set
                // and no rows.
                if (MannalTable == null || data == null)
                {
                    return;
                }

                // dt is replaced at once by the grid's current DataTable when one is bound, so the
                // same table object is reshaped in place. A DataSource of any other type makes the
                // cast throw, and the catch at the end takes that exception.
                DataTable dt = new DataTable();

                //添加数据表列
                dt = tlbGrid.DataSource != null ? ((DataTable)tlbGrid.DataSource) : new DataTable();

                #region==添加后处理和手动后处理数据的列==
                // Columns are cleared and re-added on every call, 39 in all. They are the id, the
                // time, six four-column groups (Y, X, speed, direction) for no argument and for
                // 20, 40, 50, 60 and 80, a BinDep group, a ping-average group, and five depth,
                // position and ship columns. dt.Rows.Add further down relies on this positional
                // order. Each resource string must be distinct, because adding a duplicate column
                // name throws DuplicateNameException.
                dt.Columns.Clear();
                // The id column comes first. The fill and append paths below write the table's
                // current row count into it.
                dt.Columns.Add(Properties.Resources.strDataGroupId);
                dt.Columns.Add(Properties.Resources.strObserveTime);
                dt.Columns.Add(Properties.Resources.strVelY0);
                dt.Columns.Add(Properties.Resources.strVelX0);
                dt.Columns.Add(Properties.Resources.strVel0);
                dt.Columns.Add(Properties.Resources.strDir0);
                dt.Columns.Add(Properties.Resources.strVelY0_2);
                dt.Columns.Add(Properties.Resources.strVelX0_2);
                dt.Columns.Add(Properties.Resources.strVel0_2);
                dt.Columns.Add(Properties.Resources.strDir0_2);
                dt.Columns.Add(Properties.Resources.strVelY0_4);
                dt.Columns.Add(Properties.Resources.strVelX0_4);
                dt.Columns.Add(Properties.Resources.strVel0_4);
                dt.Columns.Add(Properties.Resources.strDir0_4);
                dt.Columns.Add(Properties.Resources.strVelY0_5);
                dt.Columns.Add(Properties.Resources.strVelX0_5);
                dt.Columns.Add(Properties.Resources.strVel0_5);
                dt.Columns.Add(Properties.Resources.strDir0_5);
                dt.Columns.Add(Properties.Resources.strVelY0_6);
                dt.Columns.Add(Properties.Resources.strVelX0_6);
                dt.Columns.Add(Properties.Resources.strVel0_6);
                dt.Columns.Add(Properties.Resources.strDir0_6);
                dt.Columns.Add(Properties.Resources.strVelY0_8);
                dt.Columns.Add(Properties.Resources.strVelX0_8);
                dt.Columns.Add(Properties.Resources.strVel0_8);
                dt.Columns.Add(Properties.Resources.strDir0_8);
                // These four unsuffixed columns are filled with each entry's own BinDep as the
                // getter argument instead of a fixed number.
                dt.Columns.Add(Properties.Resources.strVelY);
                dt.Columns.Add(Properties.Resources.strVelX);
                dt.Columns.Add(Properties.Resources.strVel);
                dt.Columns.Add(Properties.Resources.strDir);
                // The ping-average columns read AverageResult. Every velocity column before them
                // reads BackwardResult.
                dt.Columns.Add(Properties.Resources.strPingAvgVelY);
                dt.Columns.Add(Properties.Resources.strPingAvgVelX);
                dt.Columns.Add(Properties.Resources.strPingAvgVel);
                dt.Columns.Add(Properties.Resources.strPingAvgDir);
                //新版
                dt.Columns.Add(Properties.Resources.strWaterDepth);
                // Latitude comes before longitude here, and the update, fill and append paths and
                // the export all keep that same order.
                dt.Columns.Add(Properties.Resources.strLatitude);
                dt.Columns.Add(Properties.Resources.strLongitude);
                // Ship speed and direction are the last two columns and are copied from the entry
                // without conversion or checks.
                dt.Columns.Add(Properties.Resources.strShipVel);
                dt.Columns.Add(Properties.Resources.strShipDir);
                #endregion

                //删除所有的行
                dt.Rows.Clear();
                // The row headers, alignment and sort modes below are set after binding, so they
                // apply to the columns the grid has at that moment. They are reapplied on every
                // call because the columns are rebuilt each time.
                tlbGrid.DataSource = dt;

                //不显示列头
                tlbGrid.RowHeadersVisible = false;
                //列头居中
                tlbGrid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //行内容居中
                tlbGrid.RowsDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                //所有的列都不能排序
                foreach (DataGridViewColumn column in tlbGrid.Columns)
                {
                    // Sorting is turned off for every column, which keeps grid row i and
                    // dt.Rows[i] the same record. The reconciliation loop indexes tlbGrid.Rows
                    // with the DataTable index.
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                //是否修改代码
                bool needModifyCode = false;

                #region==检测后处理进度是否完成==
                // Post-processing counts as finished when the list holds exactly one entry fewer
                // than MannalTable reports rows. For example, 11 grid rows and 10 entries clear
                // the flag, while 9 entries leave it set. An empty list skips the check, so the
                // flag stays as it was. Clearing the flag here, before any cell is updated, makes
                // ModifyPostProcessResultRow read the first entry rather than the last during this
                // same call.
                if (PostProcessInProgress && data.Count > 0)
                {
                    //检测后处理进度是否完成
                    if (data.Count == MannalTable.Rows.Count - 1)
                    {
                        //完成则停止更新该表
                        PostProcessInProgress = false;
                    }
                }
                #endregion

                #region==检测当前需添加的数据，并删除已经不存在的数据条目==

                //记录手动后处理中已经存在的数据时间
                List<int> alignHistoryTime = new List<int>();

                //检测已有的数据，若文件已经不存在了，就从表格删除，如果没有，则记录当前存在的后处理结果
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    // The initial value is only a placeholder that TryParse overwrites. Row 0 is
                    // never examined because the loop starts at index 1. A row whose time text
                    // does not parse is neither matched nor removed; it is passed over untouched.
                    DateTime aTime = DateTime.Now;

                    //获取历史数据的时间，如果没有历史数据，则删除该历史数据
                    if (DateTime.TryParse((string)dt.Rows[i][Properties.Resources.strObserveTime], out aTime))
                    {
                        // Rows and entries are matched on time codes from TimeConvert, not on full
                        // DateTime values, so two times that produce the same code count as the
                        // same record. The code of each matched row is collected in
                        // alignHistoryTime so that the next loop does not add that entry a second
                        // time.
                        int timecode = TimeConvert.DateTimeToTimeCode(aTime);

                        DataGridViewRow findRow = null;

                        //在数据列表找到时间相同数据
                        foreach (var rowData in data)
                        {
                            // The scan stops at the first entry with an equal code. Only the grid
                            // row is kept, not the position of the entry in the list.
                            int rowdataTimecode = TimeConvert.DateTimeToTimeCode(rowData.DataTime);

                            if (rowdataTimecode == timecode)
                            {
                                // findRow is the grid row at the same index as the DataTable row
                                // being checked. This relies on the unsorted, one-to-one order set
                                // up above.
                                findRow = tlbGrid.Rows[i];
                                break;
                            }
                        }

                        //如果检测到是删除的
                        if (findRow == null)
                        {
                            //最后一行不删除
                            if (i < dt.Rows.Count - 1)
                            {
                                // Removing through the grid shifts later rows up, so i is
                                // decremented to check the row that moves into this index. The
                                // final row is never removed here. It sets needModifyCode instead,
                                // which hands the decision to the cleanup pass that runs after new
                                // rows are added.
                                tlbGrid.Rows.RemoveAt(i);
                                //行方向上-1
                                i--;
                            }
                            else
                            {
                                //记录需要修改代码的标记
                                needModifyCode = true;
                            }

                            // Unmatched rows get no value updates and no entry in
                            // alignHistoryTime, whether they were removed or kept.
                            continue;
                        }
                        else
                        {
                            //插入的目标行，修改目标行的后处理结果
                            DataGridViewRow insertRow = findRow;

                            //有数据，就修改内容，若没有数据，就不修改
                            insertRow.Cells[Properties.Resources.strVelY0].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelY0].Value, data, rowData =>
                            {
                                // Every updated cell goes through ModifyPostProcessResultRow with
                                // a selector like this one. The selector is applied to the first
                                // or last entry of the whole list, not to the entry whose time
                                // matched this row. A cell that already holds strNone is left
                                // untouched.
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData.BackwardResult);
                            });

                            // Each assignment reads the current value of its own cell before the
                            // selector runs, so the strNone check is made cell by cell. One frozen
                            // cell does not stop the other cells of the row from updating.
                            insertRow.Cells[Properties.Resources.strVelX0].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelX0].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData.BackwardResult);
                            });

                            insertRow.Cells[Properties.Resources.strVel0].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVel0].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocity(rowData.BackwardResult);
                            });

                            // Because the entry is picked by list position and not by row, all
                            // matched rows in one call receive the same values, taken from the
                            // same entry.
                            insertRow.Cells[Properties.Resources.strDir0].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strDir0].Value, data, rowData =>
                            {
                                return PostDataProcess.GetDirection(rowData.BackwardResult);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_2].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelY0_2].Value, data, rowData =>
                            {
                                // From here the same four getters get an extra argument: 20 for
                                // the _2 columns, then 40, 50, 60 and 80 for _4, _5, _6 and _8.
                                // When a group is added or renamed, the column suffix and the
                                // argument must change together.
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData.BackwardResult, 20);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_2].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelX0_2].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData.BackwardResult, 20);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_2].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVel0_2].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocity(rowData.BackwardResult, 20);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_2].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strDir0_2].Value, data, rowData =>
                            {
                                return PostDataProcess.GetDirection(rowData.BackwardResult, 20);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_4].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelY0_4].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData.BackwardResult, 40);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_4].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelX0_4].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData.BackwardResult, 40);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_4].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVel0_4].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocity(rowData.BackwardResult, 40);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_4].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strDir0_4].Value, data, rowData =>
                            {
                                return PostDataProcess.GetDirection(rowData.BackwardResult, 40);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_5].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelY0_5].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData.BackwardResult, 50);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_5].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelX0_5].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData.BackwardResult, 50);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_5].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVel0_5].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocity(rowData.BackwardResult, 50);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_5].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strDir0_5].Value, data, rowData =>
                            {
                                return PostDataProcess.GetDirection(rowData.BackwardResult, 50);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_6].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelY0_6].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData.BackwardResult, 60);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_6].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelX0_6].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData.BackwardResult, 60);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_6].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVel0_6].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocity(rowData.BackwardResult, 60);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_6].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strDir0_6].Value, data, rowData =>
                            {
                                return PostDataProcess.GetDirection(rowData.BackwardResult, 60);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_8].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelY0_8].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData.BackwardResult, 80);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_8].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelX0_8].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData.BackwardResult, 80);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_8].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVel0_8].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocity(rowData.BackwardResult, 80);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_8].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strDir0_8].Value, data, rowData =>
                            {
                                return PostDataProcess.GetDirection(rowData.BackwardResult, 80);
                            });

                            insertRow.Cells[Properties.Resources.strVelY].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelY].Value, data, rowData =>
                            {
                                // This group passes the chosen entry's BinDep, cast to float, as
                                // the argument instead of a fixed value.
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData.BackwardResult, (float)rowData.BinDep);
                            });

                            insertRow.Cells[Properties.Resources.strVelX].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVelX].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData.BackwardResult, (float)rowData.BinDep);
                            });

                            insertRow.Cells[Properties.Resources.strVel].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strVel].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocity(rowData.BackwardResult, (float)rowData.BinDep);
                            });

                            insertRow.Cells[Properties.Resources.strDir].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strDir].Value, data, rowData =>
                            {
                                return PostDataProcess.GetDirection(rowData.BackwardResult, (float)rowData.BinDep);
                            });

                            insertRow.Cells[Properties.Resources.strPingAvgVelY].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strPingAvgVelY].Value, data, rowData =>
                            {
                                // The ping-average cells call the one-argument form of each getter
                                // on AverageResult.
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData.AverageResult);
                            });

                            insertRow.Cells[Properties.Resources.strPingAvgVelX].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strPingAvgVelX].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData.AverageResult);
                            });

                            insertRow.Cells[Properties.Resources.strPingAvgVel].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strPingAvgVel].Value, data, rowData =>
                            {
                                return PostDataProcess.GetVelocity(rowData.AverageResult);
                            });

                            insertRow.Cells[Properties.Resources.strPingAvgDir].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strPingAvgDir].Value, data, rowData =>
                            {
                                return PostDataProcess.GetDirection(rowData.AverageResult);
                            });

                            insertRow.Cells[Properties.Resources.strWaterDepth].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strWaterDepth].Value, data, rowData =>
                            {
                                // Depth is written only when attitude data exists and its
                                // BottomTrackDepth reports IsOK. Otherwise an empty string is
                                // stored. ModifyPostProcessResultRow does not treat that as
                                // strNone, so the cell is computed again on later calls.
                                if (rowData.Attitude != null && rowData.Attitude.BottomTrackDepth.IsOK)
                                {
                                    // The depth value is stored in a string-typed table column, so
                                    // the table holds its text form.
                                    return rowData.Attitude.BottomTrackDepth.Value;
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            });

                            insertRow.Cells[Properties.Resources.strLatitude].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strLatitude].Value, data, rowData =>
                            {
                                // Latitude needs both a GPSData object and a location whose
                                // IsValid is true. Without a valid fix the cell gets an empty
                                // string rather than zero.
                                if (rowData.GPSData != null && rowData.GPSData.Location.IsValid)
                                {
                                    return rowData.GPSData.Location.Latitude;
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            });

                            insertRow.Cells[Properties.Resources.strLongitude].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strLongitude].Value, data, rowData =>
                            {
                                // Longitude uses the same guard as latitude, so the two
                                // coordinates are filled together or left empty together.
                                if (rowData.GPSData != null && rowData.GPSData.Location.IsValid)
                                {
                                    return rowData.GPSData.Location.Longitude;
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            });

                            insertRow.Cells[Properties.Resources.strShipVel].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strShipVel].Value, data, rowData =>
                            {

                                // Ship speed and direction are returned with no null or validity
                                // check, as whatever the chosen entry holds.
                                return rowData.CurrentShipSpeed;
                            });

                            insertRow.Cells[Properties.Resources.strShipDir].Value = ModifyPostProcessResultRow(insertRow.Cells[Properties.Resources.strShipDir].Value, data, rowData =>
                            {

                                return rowData.CurrentShipDirection;
                            });

                            //记录该行，用于去除数据
                            alignHistoryTime.Add(timecode);
                        }
                    }
                }

                #endregion

                #region==添加当前是新加入的数据==
                //检测现有的数据，并插入已有的数据没有匹配上的数据
                foreach (PostResultData rowData in data)
                {
                    // Entries whose code was matched in the first loop are skipped. This loop adds
                    // no codes to alignHistoryTime, so two unmatched entries that share one code
                    // both get rows.
                    int timecode = TimeConvert.DateTimeToTimeCode(rowData.DataTime);

                    //如果没有该时间戳
                    if (!alignHistoryTime.Contains(timecode))
                    {
                        // An entry goes into the existing grid row that CheckInsertTimeCode
                        // returns when that row has no valid time. Otherwise it is appended as a
                        // new DataTable row instead.
                        int insertRowIndex = CheckInsertTimeCode(timecode);

                        // For example, with rows timed 10:00 and 10:05 and a new entry at 10:02,
                        // CheckInsertTimeCode returns the 10:05 row. That row's time parses, so
                        // the entry is appended at the end instead of being placed between the
                        // two. A result of -1 also leads to an append.
                        if (insertRowIndex != -1 && !DateTime.TryParse((string)tlbGrid.Rows[insertRowIndex].Cells[Properties.Resources.strObserveTime].Value, out _))
                        {
                            //插入的目标行，修改目标行的后处理结果
                            DataGridViewRow insertRow = tlbGrid.Rows[insertRowIndex];

                            // The fill path writes the id as the table's current row count and
                            // then the result cells. The observe-time cell is not written on this
                            // path, so the row keeps the time value it already had, which did not
                            // parse.
                            insertRow.Cells[0].Value = dt.Rows.Count;

                            // New rows use GetPostProcessResult, which applies the selector to
                            // this entry itself. Here, unlike in the update loop, a strNone value
                            // cannot block the write.
                            insertRow.Cells[Properties.Resources.strVelY0].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult);
                            });

                            // Assigning a bound grid cell writes through to the DataTable row
                            // behind it, so the fill path changes dt just as dt.Rows.Add does on
                            // the append path.
                            insertRow.Cells[Properties.Resources.strVelX0].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult);
                            });

                            insertRow.Cells[Properties.Resources.strVel0].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocity(rowData2.BackwardResult);
                            });

                            insertRow.Cells[Properties.Resources.strDir0].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetDirection(rowData2.BackwardResult);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_2].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 20);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_2].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 20);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_2].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocity(rowData2.BackwardResult, 20);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_2].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetDirection(rowData2.BackwardResult, 20);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_4].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 40);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_4].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 40);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_4].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocity(rowData2.BackwardResult, 40);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_4].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetDirection(rowData2.BackwardResult, 40);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_5].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 50);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_5].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 50);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_5].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocity(rowData2.BackwardResult, 50);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_5].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetDirection(rowData2.BackwardResult, 50);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_6].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 60);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_6].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 60);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_6].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocity(rowData2.BackwardResult, 60);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_6].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetDirection(rowData2.BackwardResult, 60);
                            });

                            insertRow.Cells[Properties.Resources.strVelY0_8].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 80);
                            });

                            insertRow.Cells[Properties.Resources.strVelX0_8].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 80);
                            });

                            insertRow.Cells[Properties.Resources.strVel0_8].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocity(rowData2.BackwardResult, 80);
                            });

                            insertRow.Cells[Properties.Resources.strDir0_8].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetDirection(rowData2.BackwardResult, 80);
                            });

                            insertRow.Cells[Properties.Resources.strVelY].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                // Filled and appended rows read BinDep from their own entry, so
                                // these cells can differ from row to row, unlike the cells of
                                // updated rows.
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, (float)rowData2.BinDep);
                            });

                            insertRow.Cells[Properties.Resources.strVelX].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, (float)rowData2.BinDep);
                            });

                            insertRow.Cells[Properties.Resources.strVel].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocity(rowData2.BackwardResult, (float)rowData2.BinDep);
                            });

                            insertRow.Cells[Properties.Resources.strDir].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetDirection(rowData2.BackwardResult, (float)rowData2.BinDep);
                            });

                            insertRow.Cells[Properties.Resources.strPingAvgVelY].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.AverageResult);
                            });

                            insertRow.Cells[Properties.Resources.strPingAvgVelX].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.AverageResult);
                            });

                            insertRow.Cells[Properties.Resources.strPingAvgVel].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetVelocity(rowData2.AverageResult);
                            });

                            insertRow.Cells[Properties.Resources.strPingAvgDir].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return PostDataProcess.GetDirection(rowData2.AverageResult);
                            });

                            //水深
                            insertRow.Cells[Properties.Resources.strWaterDepth].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                // The depth, position and ship selectors repeat the guards used in
                                // the update loop, so a filled row and an updated row give the
                                // same empty strings for missing data.
                                if (rowData2.Attitude != null && rowData2.Attitude.BottomTrackDepth.IsOK)
                                {
                                    return rowData2.Attitude.BottomTrackDepth.Value;
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            });

                            insertRow.Cells[Properties.Resources.strLatitude].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                if (rowData2.GPSData != null && rowData2.GPSData.Location.IsValid)
                                {
                                    return rowData2.GPSData.Location.Latitude;
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            });

                            insertRow.Cells[Properties.Resources.strLongitude].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                if (rowData2.GPSData != null && rowData2.GPSData.Location.IsValid)
                                {
                                    return rowData2.GPSData.Location.Longitude;
                                }
                                else
                                {
                                    return string.Empty;
                                }
                            });

                            insertRow.Cells[Properties.Resources.strShipVel].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return rowData2.CurrentShipSpeed;
                            });

                            insertRow.Cells[Properties.Resources.strShipDir].Value = GetPostProcessResult(rowData, rowData2 =>
                            {
                                return rowData2.CurrentShipDirection;
                            });

                        }
                        else
                        {
                            // Values are passed by position, so their order must match the column
                            // order built at the top, 39 values for 39 columns. The id is the row
                            // count before the add: a table with 5 rows gives the new row the id
                            // 5.
                            dt.Rows.Add(
                                dt.Rows.Count,
                                TimeConvert.DateTimeToString(rowData.DataTime),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocity(rowData2.BackwardResult);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetDirection(rowData2.BackwardResult);
                                }),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    // The appended row uses the same argument pairing as the
                                    // update loop: 20, 40, 50, 60 and 80 in turn for the
                                    // four-column groups.
                                    return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 20);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 20);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocity(rowData2.BackwardResult, 20);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetDirection(rowData2.BackwardResult, 20);
                                }),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 40);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 40);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocity(rowData2.BackwardResult, 40);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetDirection(rowData2.BackwardResult, 40);
                                }),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 50);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 50);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocity(rowData2.BackwardResult, 50);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetDirection(rowData2.BackwardResult, 50);
                                }),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 60);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 60);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocity(rowData2.BackwardResult, 60);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetDirection(rowData2.BackwardResult, 60);
                                }),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, 80);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, 80);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocity(rowData2.BackwardResult, 80);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetDirection(rowData2.BackwardResult, 80);
                                }),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.BackwardResult, (float)rowData2.BinDep);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.BackwardResult, (float)rowData2.BinDep);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocity(rowData2.BackwardResult, (float)rowData2.BinDep);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetDirection(rowData2.BackwardResult, (float)rowData2.BinDep);
                                }),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityYInDefaultCoord(rowData2.AverageResult);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocityXInDefaultCoord(rowData2.AverageResult);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetVelocity(rowData2.AverageResult);
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return PostDataProcess.GetDirection(rowData2.AverageResult);
                                }),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    // Columns added by name alone have the string data type, so
                                    // the numeric results passed here are stored as text and the
                                    // empty strings sit beside them as plain text too.
                                    if (rowData2.Attitude != null && rowData2.Attitude.BottomTrackDepth.IsOK)
                                    {
                                        return rowData2.Attitude.BottomTrackDepth.Value;
                                    }
                                    else
                                    {
                                        return string.Empty;
                                    }
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    if (rowData2.GPSData != null && rowData2.GPSData.Location.IsValid)
                                    {
                                        return rowData2.GPSData.Location.Latitude;
                                    }
                                    else
                                    {
                                        return string.Empty;
                                    }
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    if (rowData2.GPSData != null && rowData2.GPSData.Location.IsValid)
                                    {
                                        return rowData2.GPSData.Location.Longitude;
                                    }
                                    else
                                    {
                                        return string.Empty;
                                    }
                                }),

                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    // Ship speed and direction are passed without a null check, as
                                    // in the update and fill paths.
                                    return rowData2.CurrentShipSpeed;
                                }),
                                GetPostProcessResult(rowData, rowData2 =>
                                {
                                    return rowData2.CurrentShipDirection;
                                })

                            );
                        }
                    }
                }

                #endregion

                #region==删除表格多余的行==
                //如果数据库删除了数据，需要移除原数据表标记的空行
                if (needModifyCode)
                {
                    // The cleanup pass walks backwards, so each RemoveAt leaves the indices still
                    // to be visited unchanged. Rows 0 and 1 are never looked at. A row whose time
                    // parses is dropped when the database helper returns null for that time. A row
                    // whose time cell is null is dropped too, while any other text that does not
                    // parse is kept.
                    for (int i = tlbGrid.Rows.Count - 1; i > 1; i--)
                    {
                        // One GetPostProcessDataSet query is made for each row with a parsable
                        // time. The whole pass runs only when the first loop left its final row
                        // unmatched.
                        if (DateTime.TryParse((string)tlbGrid.Rows[i].Cells[Properties.Resources.strObserveTime].Value, out DateTime time))
                        {
                            if (DataBaseOperation.Helper.DataBaseHelper.Instance.GetPostProcessDataSet(time) == null)
                            {
                                tlbGrid.Rows.RemoveAt(i);
                            }
                        }
                        else
                        {
                            //若没有抵达数据库，就可报error，报错时删除该行
                            if (tlbGrid.Rows[i].Cells[Properties.Resources.strObserveTime].Value == null)
                            {
                                tlbGrid.Rows.RemoveAt(i);
                            }
                        }
                    }
                }
                #endregion

                #region==更新列显示状态和重编号数据==
                //更新显示状态
                cbxVelY0.CheckState = listCols[Properties.Resources.strVelY0] ? CheckState.Checked : CheckState.Unchecked;
                // Each check box mirrors the listCols flag stored under its column's resource
                // name. These lookups and the visibility loop below both key on the same strings
                // that were used as column names.
                cbxVelX0.CheckState = listCols[Properties.Resources.strVelX0] ? CheckState.Checked : CheckState.Unchecked;
                cbxVel0.CheckState = listCols[Properties.Resources.strVel0] ? CheckState.Checked : CheckState.Unchecked;
                cbxDir0.CheckState = listCols[Properties.Resources.strDir0] ? CheckState.Checked : CheckState.Unchecked;

                cbxVelY0_2.CheckState = listCols[Properties.Resources.strVelY0_2] ? CheckState.Checked : CheckState.Unchecked;
                cbxVelX0_2.CheckState = listCols[Properties.Resources.strVelX0_2] ? CheckState.Checked : CheckState.Unchecked;
                cbxVel0_2.CheckState = listCols[Properties.Resources.strVel0_2] ? CheckState.Checked : CheckState.Unchecked;
                cbxDir0_2.CheckState = listCols[Properties.Resources.strDir0_2] ? CheckState.Checked : CheckState.Unchecked;

                cbxVelY0_4.CheckState = listCols[Properties.Resources.strVelY0_4] ? CheckState.Checked : CheckState.Unchecked;
                cbxVelX0_4.CheckState = listCols[Properties.Resources.strVelX0_4] ? CheckState.Checked : CheckState.Unchecked;
                cbxVel0_4.CheckState = listCols[Properties.Resources.strVel0_4] ? CheckState.Checked : CheckState.Unchecked;
                cbxDir0_4.CheckState = listCols[Properties.Resources.strDir0_4] ? CheckState.Checked : CheckState.Unchecked;

                cbxVelY0_5.CheckState = listCols[Properties.Resources.strVelY0_5] ? CheckState.Checked : CheckState.Unchecked;
                cbxVelX0_5.CheckState = listCols[Properties.Resources.strVelX0_5] ? CheckState.Checked : CheckState.Unchecked;
                cbxVel0_5.CheckState = listCols[Properties.Resources.strVel0_5] ? CheckState.Checked : CheckState.Unchecked;
                cbxDir0_5.CheckState = listCols[Properties.Resources.strDir0_5] ? CheckState.Checked : CheckState.Unchecked;

                cbxVelY0_6.CheckState = listCols[Properties.Resources.strVelY0_6] ? CheckState.Checked : CheckState.Unchecked;
                cbxVelX0_6.CheckState = listCols[Properties.Resources.strVelX0_6] ? CheckState.Checked : CheckState.Unchecked;
                cbxVel0_6.CheckState = listCols[Properties.Resources.strVel0_6] ? CheckState.Checked : CheckState.Unchecked;
                cbxDir0_6.CheckState = listCols[Properties.Resources.strDir0_6] ? CheckState.Checked : CheckState.Unchecked;

                cbxVelY0_8.CheckState = listCols[Properties.Resources.strVelY0_8] ? CheckState.Checked : CheckState.Unchecked;
                cbxVelX0_8.CheckState = listCols[Properties.Resources.strVelX0_8] ? CheckState.Checked : CheckState.Unchecked;
                cbxVel0_8.CheckState = listCols[Properties.Resources.strVel0_8] ? CheckState.Checked : CheckState.Unchecked;
                cbxDir0_8.CheckState = listCols[Properties.Resources.strDir0_8] ? CheckState.Checked : CheckState.Unchecked;

                cbxVelY.CheckState = listCols[Properties.Resources.strVelY] ? CheckState.Checked : CheckState.Unchecked;
                cbxVelX.CheckState = listCols[Properties.Resources.strVelX] ? CheckState.Checked : CheckState.Unchecked;
                cbxVel.CheckState = listCols[Properties.Resources.strVel] ? CheckState.Checked : CheckState.Unchecked;
                cbxDir.CheckState = listCols[Properties.Resources.strDir] ? CheckState.Checked : CheckState.Unchecked;

                cbxPingAvgVelY.CheckState = listCols[Properties.Resources.strPingAvgVelY] ? CheckState.Checked : CheckState.Unchecked;
                cbxPingAvgVelX.CheckState = listCols[Properties.Resources.strPingAvgVelX] ? CheckState.Checked : CheckState.Unchecked;
                cbxPingAvgVel.CheckState = listCols[Properties.Resources.strPingAvgVel] ? CheckState.Checked : CheckState.Unchecked;
                cbxPingAvgDir.CheckState = listCols[Properties.Resources.strPingAvgDir] ? CheckState.Checked : CheckState.Unchecked;
                cbxWaterDepth.CheckState = listCols[Properties.Resources.strWaterDepth] ? CheckState.Checked : CheckState.Unchecked;
                cbxLatitude.CheckState = listCols[Properties.Resources.strLatitude] ? CheckState.Checked : CheckState.Unchecked;
                cbxLongitude.CheckState = listCols[Properties.Resources.strLongitude] ? CheckState.Checked : CheckState.Unchecked;
                cbxShipVel.CheckState = listCols[Properties.Resources.strShipVel] ? CheckState.Checked : CheckState.Unchecked;
                cbxShipDir.CheckState = listCols[Properties.Resources.strShipDir] ? CheckState.Checked : CheckState.Unchecked;


                // Visibility is set per grid column by header text. A column with no entry in
                // listCols keeps the visibility it already had.
                foreach (DataGridViewColumn item in tlbGrid.Columns)
                {
                    string value = item.HeaderText;

                    if (listCols.ContainsKey(value))
                    {
                        //显示数据
                        if (listCols[value])
                        {
                            item.Visible = true;
                        }
                        else
                        {
                            item.Visible = false;
                        }
                    }
                }
                #endregion
            }
            catch (Exception error)
            {
                // The catch ends the method: the error text goes only to the console, and nothing
                // is rethrown or shown to the user.
                Console.WriteLine("Excel Output Error:" + error.Message);
            }
        }
        #endregion

        #region==根据原来的结果增加后处理结果==
        /// <summary>
        /// 根据原来的结果增加后处理结果
        /// </summary>
        private void LoadPostParameters()
        {
            // Nothing is rebuilt while PostProcessInProgress is set or before LoadMe has supplied
            // a source grid. Calls made during processing are dropped, not queued.
            if (PostProcessInProgress == false && MannalTable != null)
            {
                //进行后处理数据
                List<PostResultData> postResults = new List<PostResultData>();

                //读取后处理数据列表
                for (int i = 0; i < MannalTable.Rows.Count; i++)
                {
                    // Only rows whose DataBoundItem is a PostResultData are taken. Rows with any
                    // other bound item, or none, are skipped by the as-cast.
                    PostResultData oneResult = MannalTable.Rows[i].DataBoundItem as PostResultData;

                    if (oneResult != null)
                    {
                        // Entries from MannalTable come first and DataResults is appended after
                        // them. ModifyPostProcessResultRow reads index 0 once processing is over,
                        // so with 2 grid entries and 5 list entries the first grid entry supplies
                        // every updated row's values.
                        postResults.Add(oneResult);
                    }
                }

                //读取自动后处理数据列表
                postResults.AddRange(DataResults);

                //后续代码;
                LoadPostProcessData(postResults);

            }
        }

        #endregion

        #region==自定义界面加载进程==

        //右键标记
        private Point? rightClickedPoint = null;

        /// <summary>
        /// 自定义的委托来刷新界面
        /// </summary>
        public delegate void RefreshMsgDeleg();

        /// <summary>
        /// 自定义的委托来刷新界面
        /// </summary>
        public delegate void ClearMsgDeleg();

        /// <summary>
        /// 自定义的委托来设置文件被打开的状态
        /// </summary>
        public delegate void RefreshFileOpen();

        //缓存迭代器
        int count = 0;

        #endregion

        #region==委托显示报文解释进度==
        /// <summary>
        /// 清空一行显示
        /// </summary>
        public void InvokeClearOneLine()
        {
            Action action = () =>
            {
                // When there are ten lines or fewer, this count is zero or negative and the loop
                // removes nothing.
                int extraLines = rtbShowMsg.Lines.Length - 10;

                // Each pass cuts the text up to and including its first newline, which drops one
                // line from the top. For example, 13 lines give three passes and leave the last
                // ten. If the text has no newline, IndexOf returns -1 and Substring(0) keeps the
                // whole text.
                for (int i = 0; i < extraLines; i++)
                {
                    rtbShowMsg.Text = rtbShowMsg.Text.Substring(rtbShowMsg.Text.IndexOf('\n') + 1);
                }
            };

            // BeginInvoke posts the trimming to the UI thread, so this method can be called from a
            // worker thread and returns before the text changes. The window handle must already
            // exist for BeginInvoke to succeed.
            this.BeginInvoke(action);
        }

        /// <summary>
        /// 委托现实后处理进度
        /// </summary>
        public void InvokeRefreshMsg()
        {
            // The closure appends a fixed progress marker and is posted to the UI thread the same
            // way as in InvokeClearOneLine.
            Action action = () =>
            {
                rtbShowMsg.Text += "......\n";
                // The caret goes to Text.Length - 1, just before the newline that was appended,
                // and ScrollToCaret brings the newest line into view. The index is never negative,
                // because the append adds seven characters.
                rtbShowMsg.SelectionStart = rtbShowMsg.Text.Length - 1;
                rtbShowMsg.ScrollToCaret();
            };

            this.BeginInvoke(action);
        }

        #endregion

        #region==操作数据表格中的已经存在的数据项的数据==
        /// <summary>
        /// 修改表格数据后处理结果方法
        /// </summary>
        /// <param name="aValue"></param>
        /// <param name="rowData"></param>
        /// <param name="abValue"></param>
        /// <returns></returns>
        private object ModifyPostProcessResultRow(object aValue, List<PostResultData> rowData, Func<PostResultData, object> abValue)
        {
            //使用临时变量来修改结果
            object result = aValue;

            //如果数据库没有数据
            string tempString = result as string;

            //如果是缺测或对应状态
            if (tempString != null && tempString == ((string)Properties.Resources.strNone))
            {
                // 就不更新
            }
            else
            {
                // A cell that already holds the strNone text is returned unchanged and is never
                // computed again. Any other value, including null or an empty string, is replaced.
                // The entry used comes from the whole list, not from the row's own time. Indexing
                // Count - 1 needs a non-empty list. That holds in LoadPostProcessData, where this
                // method is reached only after a time match in that list.
                PostResultData dbData = rowData[rowData.Count - 1];

                if (PostProcessInProgress)
                {
                    //检测最后一个数据的条目
                    if (rowData.Count > 1)
                    {
                        // While processing is in progress, a list of two or more entries gives the
                        // last entry's value: entries A, B, C give C. A single entry gives
                        // strNone, which then freezes the cell against later updates.
                        result = abValue(dbData);
                    }
                    else
                    {
                        result = Properties.Resources.strNone;
                    }
                }
                else
                {
                    // Once processing is over the first entry is used: entries A, B, C give A for
                    // every updated cell.
                    dbData = rowData[0];

                    result = abValue(dbData);
                }
            }

            return result;
        }

        /// <summary>
        /// 获取表格数据后处理结果方法
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="abValue"></param>
        /// <returns></returns>
        private object GetPostProcessResult(PostResultData rowData, Func<PostResultData, object> abValue)
        {
            // The selector is applied to the one entry given, with no strNone check and no
            // dependence on PostProcessInProgress, so filled and appended rows always take their
            // own entry's values.
            return abValue(rowData);
        }

        #endregion
        #region==检测观察时间==

        /// <summary>
        /// 检测时间码，返回需要插入的行的位置
        /// </summary>
        /// <param name="aTimeCode"></param>
        /// <returns></returns>
        private int CheckInsertTimeCode(int aTimeCode)
        {
            // -1 means that every row from index 1 on has a parsable time whose code is not
            // greater than aTimeCode.
            int result = -1;

            DateTime aTime = DateTime.Now;

            // The scan starts at index 1, so row 0 is skipped. It returns the first row that has
            // no parsable time or whose time code is greater than aTimeCode. For example, rows
            // 10:00, 10:05 and then an empty row give 2 for a 10:02 target and 3 for a 10:07
            // target. A null cell value also counts as unparsable.
            for (int i = 1; i < tlbGrid.Rows.Count; i++)
            {
                //获取历史数据的时间，如果没有历史数据，则删除该历史数据
                if (DateTime.TryParse((string)tlbGrid.Rows[i].Cells[Properties.Resources.strObserveTime].Value, out aTime) == false)
                {
                    result = i;
                    break;
                }
                else
                {
                    //检测数据时间码是否小于当前检测的数据的时间，小于则缓存上一个位置，费则立刻返回
                    if (aTimeCode < TimeConvert.DateTimeToTimeCode(aTime))
                    {
                        // Equal codes do not stop the scan. A target equal to a row's time moves
                        // on to the next later row or the next row without a parsable time.
                        result = i;
                        break;
                    }
                }
            }

            return result;

        }

        #endregion
        #endregion

        #region==Excel输出数据==

        /// <summary>
        /// 保存为Excel表格
        /// </summary>
        public void SaveToFile()
        {
            // A new dialog is made on each call, so its Filter and InitialDirectory start empty
            // and both checks below always apply the stored history values.
            SaveFileDialog dialog = new SaveFileDialog();

            if (dialog.Filter == string.Empty)
            {
                // The filter list and the starting folder both come from the HistoryDirectory
                // instance, the same object that records the chosen folder after the dialog
                // closes.
                dialog.Filter = HistoryDirectory.Instance.GetFileDialogFilter();
            }

            // FilterIndex is the enum value cast to int. Windows file dialogs count filter entries
            // from 1, so this value must match the position of the output entry in the filter
            // string.
            dialog.FilterIndex = (int)FileFilterIndex.OutPutFile;
            
            if (dialog.InitialDirectory == string.Empty)
            {
                dialog.InitialDirectory = HistoryDirectory.Instance.GetHistoryFilePath();
            }

            dialog.Title = Properties.Resources.strSaveFile;

            // Cancelling the dialog writes nothing and leaves the history folder unchanged.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The workbook is written only when FileFunction.FileIsOpen reports the target as
                // not open. In both cases the chosen folder is then saved as the history path, so
                // a refused save still updates it.
                if (FileFunction.FileIsOpen(dialog.FileName) == false)
                {
                    //另存为Excel文件
                    CreateExcelFile(dialog.FileName);
                }
                else
                {
                    // No retry follows the message. The user has to start the save again after
                    // closing the file.
                    MessageBox.Show(Properties.Resources.strFileOpen);
                }

                //告诉默认路径文件名称
                HistoryDirectory.Instance.SaveOpenFilePath(Path.GetDirectoryName(dialog.FileName));

            }
        }

        #region==导出Excel文件==

        /// <summary>
        /// 导出Excel文件
        /// </summary>
        /// <param name="filePath"></param>
        public void CreateExcelFile(string filePath)
        {
            // HSSFWorkbook builds the older binary .xls format in memory. The file is created only
            // at the end, so a failure before then leaves no file on disk. Exceptions are not
            // caught here or in SaveToFile, so they reach SaveToFile's caller.
            HSSFWorkbook aFile = new HSSFWorkbook();

            // totalRow is created on the first loop pass, or after the loop when the grid has no
            // rows. Its cells are added only after all data rows are written.
            IRow totalRow = null;

            //time series
            ISheet postProcess = aFile.CreateSheet(Properties.Resources.strTimeSeriesTable);

            //Column Title
            IRow title = postProcess.CreateRow(0);
            ICell titleCell = null;

            //Data
            IRow row = null;

            #region==写入标题行==
            // The header row gets one string cell for every grid column, hidden ones included, so
            // cell positions stay equal to grid column indices. Hidden columns get no text here.
            // The writes on the first loop pass later replace the text of every cell named in
            // ExcelDataColName.
            for (int j = 0; j < tlbGrid.ColumnCount; j++)
            {
                titleCell = title.CreateCell(j, CellType.String);

                if (tlbGrid.Columns[j].Visible)
                {
                    titleCell.SetCellValue(tlbGrid.Columns[j].HeaderText);
                }
            }//end of for(int j=0;j<dt.Columns.Count;j++)
            #endregion

            //6000行1组
            #region==写入每一组数据==
            for (int i = 0; i < tlbGrid.RowCount; i++)
            {
                // Sheet row i + 1 holds grid row i, because sheet row 0 is the header. On the
                // first pass the cells are created one by one at ExcelDataColName positions and
                // labelled, and then the time and value cells are written from grid row 0 below.
                // Later passes create cells 0 to ColumnCount - 1 in a loop.
                if (i == 0)
                {
                    // This row sits at index RowCount + 1, one past the last sheet row that holds data.
                    totalRow = postProcess.CreateRow(tlbGrid.RowCount + 1);

                    // ExcelDataColName values are used below both as sheet column indices and as
                    // tlbGrid column indices. Their numbering must therefore match the column
                    // order that LoadPostProcessData builds.
                    row = postProcess.CreateRow(i + 1);
                    row.CreateCell((int)ExcelDataColName.Time, CellType.String);
                    row.CreateCell((int)ExcelDataColName.VelY0, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.VelX0, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Vel0, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Dir0, CellType.Numeric);

                    row.CreateCell((int)ExcelDataColName.VelY0_2, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.VelX0_2, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Vel0_2, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Dir0_2, CellType.Numeric);

                    row.CreateCell((int)ExcelDataColName.VelY0_4, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.VelX0_4, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Vel0_4, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Dir0_4, CellType.Numeric);

                    row.CreateCell((int)ExcelDataColName.VelY0_5, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.VelX0_5, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Vel0_5, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Dir0_5, CellType.Numeric);

                    row.CreateCell((int)ExcelDataColName.VelY0_6, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.VelX0_6, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Vel0_6, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Dir0_6, CellType.Numeric);

                    row.CreateCell((int)ExcelDataColName.VelY0_8, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.VelX0_8, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Vel0_8, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Dir0_8, CellType.Numeric);

                    row.CreateCell((int)ExcelDataColName.VelY, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.VelX, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Vel, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Dir, CellType.Numeric);

                    row.CreateCell((int)ExcelDataColName.PingAvgVelY, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.PingAvgVelX, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.PingAvgVel, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.PingAvgDir, CellType.Numeric);

                    row.CreateCell((int)ExcelDataColName.WaterDepth, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Latitude, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.Longitude, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.ShipVel, CellType.Numeric);
                    row.CreateCell((int)ExcelDataColName.ShipDir, CellType.Numeric);
                    //行首注释
                    row.GetCell((int)ExcelDataColName.Time).SetCellValue(Properties.Resources.strObserveTime);

                    // These labels go into sheet row 1, the same row that grid row 0 is written
                    // into afterwards. The time label is replaced by that row's time, and the
                    // value cells are then passed to SetCellValue with the matching grid cells.
                    row.GetCell((int)ExcelDataColName.VelY0).SetCellValue(Properties.Resources.strVelY0);
                    row.GetCell((int)ExcelDataColName.VelX0).SetCellValue(Properties.Resources.strVelX0);
                    row.GetCell((int)ExcelDataColName.Vel0).SetCellValue(Properties.Resources.strVel0);
                    row.GetCell((int)ExcelDataColName.Dir0).SetCellValue(Properties.Resources.strDir0);

                    row.GetCell((int)ExcelDataColName.VelY0_2).SetCellValue(Properties.Resources.strVelY0_2);
                    row.GetCell((int)ExcelDataColName.VelX0_2).SetCellValue(Properties.Resources.strVelX0_2);
                    row.GetCell((int)ExcelDataColName.Vel0_2).SetCellValue(Properties.Resources.strVel0_2);
                    row.GetCell((int)ExcelDataColName.Dir0_2).SetCellValue(Properties.Resources.strDir0_2);

                    row.GetCell((int)ExcelDataColName.VelY0_4).SetCellValue(Properties.Resources.strVelY0_4);
                    row.GetCell((int)ExcelDataColName.VelX0_4).SetCellValue(Properties.Resources.strVelX0_4);
                    row.GetCell((int)ExcelDataColName.Vel0_4).SetCellValue(Properties.Resources.strVel0_4);
                    row.GetCell((int)ExcelDataColName.Dir0_4).SetCellValue(Properties.Resources.strDir0_4);

                    row.GetCell((int)ExcelDataColName.VelY0_5).SetCellValue(Properties.Resources.strVelY0_5);
                    row.GetCell((int)ExcelDataColName.VelX0_5).SetCellValue(Properties.Resources.strVelX0_5);
                    row.GetCell((int)ExcelDataColName.Vel0_5).SetCellValue(Properties.Resources.strVel0_5);
                    row.GetCell((int)ExcelDataColName.Dir0_5).SetCellValue(Properties.Resources.strDir0_5);

                    row.GetCell((int)ExcelDataColName.VelY0_6).SetCellValue(Properties.Resources.strVelY0_6);
                    row.GetCell((int)ExcelDataColName.VelX0_6).SetCellValue(Properties.Resources.strVelX0_6);
                    row.GetCell((int)ExcelDataColName.Vel0_6).SetCellValue(Properties.Resources.strVel0_6);
                    row.GetCell((int)ExcelDataColName.Dir0_6).SetCellValue(Properties.Resources.strDir0_6);

                    row.GetCell((int)ExcelDataColName.VelY0_8).SetCellValue(Properties.Resources.strVelY0_8);
                    row.GetCell((int)ExcelDataColName.VelX0_8).SetCellValue(Properties.Resources.strVelX0_8);
                    row.GetCell((int)ExcelDataColName.Vel0_8).SetCellValue(Properties.Resources.strVel0_8);
                    row.GetCell((int)ExcelDataColName.Dir0_8).SetCellValue(Properties.Resources.strDir0_8);

                    row.GetCell((int)ExcelDataColName.VelY).SetCellValue(Properties.Resources.strVelY);
                    row.GetCell((int)ExcelDataColName.VelX).SetCellValue(Properties.Resources.strVelX);
                    row.GetCell((int)ExcelDataColName.Vel).SetCellValue(Properties.Resources.strVel);
                    row.GetCell((int)ExcelDataColName.Dir).SetCellValue(Properties.Resources.strDir);

                    row.GetCell((int)ExcelDataColName.PingAvgVelY).SetCellValue(Properties.Resources.strPingAvgVelY);
                    row.GetCell((int)ExcelDataColName.PingAvgVelX).SetCellValue(Properties.Resources.strPingAvgVelX);
                    row.GetCell((int)ExcelDataColName.PingAvgVel).SetCellValue(Properties.Resources.strPingAvgVel);
                    row.GetCell((int)ExcelDataColName.PingAvgDir).SetCellValue(Properties.Resources.strPingAvgDir);
                    row.GetCell((int)ExcelDataColName.WaterDepth).SetCellValue(Properties.Resources.strWaterDepth);
                    row.GetCell((int)ExcelDataColName.Latitude).SetCellValue(Properties.Resources.strLatitude);
                    row.GetCell((int)ExcelDataColName.Longitude).SetCellValue(Properties.Resources.strLongitude);
                    row.GetCell((int)ExcelDataColName.ShipVel).SetCellValue(Properties.Resources.strShipVel);
                    row.GetCell((int)ExcelDataColName.ShipDir).SetCellValue(Properties.Resources.strShipDir);
                    
                    //自动调整列宽
                    postProcess.AutoSizeColumn(0);
                    // AutoSizeColumn runs while only the header row and sheet row 1 are filled, so
                    // widths are measured from those cells alone. Only columns 0 to 33 are sized.
                    postProcess.AutoSizeColumn(1);
                    postProcess.AutoSizeColumn(2);
                    postProcess.AutoSizeColumn(3);
                    postProcess.AutoSizeColumn(4);
                    postProcess.AutoSizeColumn(5);
                    postProcess.AutoSizeColumn(6);
                    postProcess.AutoSizeColumn(7);
                    postProcess.AutoSizeColumn(8);
                    postProcess.AutoSizeColumn(9);
                    postProcess.AutoSizeColumn(10);
                    postProcess.AutoSizeColumn(11);
                    postProcess.AutoSizeColumn(12);
                    postProcess.AutoSizeColumn(13);
                    postProcess.AutoSizeColumn(14);
                    postProcess.AutoSizeColumn(15);
                    postProcess.AutoSizeColumn(16);
                    postProcess.AutoSizeColumn(17);
                    postProcess.AutoSizeColumn(18);
                    postProcess.AutoSizeColumn(19);
                    postProcess.AutoSizeColumn(20);
                    postProcess.AutoSizeColumn(21);
                    postProcess.AutoSizeColumn(22);
                    postProcess.AutoSizeColumn(23);
                    postProcess.AutoSizeColumn(24);
                    postProcess.AutoSizeColumn(25);
                    postProcess.AutoSizeColumn(26);
                    postProcess.AutoSizeColumn(27);
                    postProcess.AutoSizeColumn(28);
                    postProcess.AutoSizeColumn(29);
                    postProcess.AutoSizeColumn(30);
                    postProcess.AutoSizeColumn(31);
                    postProcess.AutoSizeColumn(32);
                    postProcess.AutoSizeColumn(33);
                    
                    #region==写入列的行==
                    // GetCell returns null for an index at or beyond the grid's column count,
                    // because only those header cells were created at the top. Every
                    // ExcelDataColName value used here must therefore be below
                    // tlbGrid.ColumnCount.
                    IRow titleRow = postProcess.GetRow(0);

                    // These writes replace the header text copied from the grid with the resource
                    // labels, so columns hidden in the grid also get a label in the file.
                    titleRow.GetCell((int)ExcelDataColName.Time).SetCellValue(Properties.Resources.strObserveTime);

                    titleRow.GetCell((int)ExcelDataColName.VelY0).SetCellValue(Properties.Resources.strVelY0);
                    titleRow.GetCell((int)ExcelDataColName.VelX0).SetCellValue(Properties.Resources.strVelX0);
                    titleRow.GetCell((int)ExcelDataColName.Vel0).SetCellValue(Properties.Resources.strVel0);
                    titleRow.GetCell((int)ExcelDataColName.Dir0).SetCellValue(Properties.Resources.strDir0);

                    titleRow.GetCell((int)ExcelDataColName.VelY0_2).SetCellValue(Properties.Resources.strVelY0_2);
                    titleRow.GetCell((int)ExcelDataColName.VelX0_2).SetCellValue(Properties.Resources.strVelX0_2);
                    titleRow.GetCell((int)ExcelDataColName.Vel0_2).SetCellValue(Properties.Resources.strVel0_2);
                    titleRow.GetCell((int)ExcelDataColName.Dir0_2).SetCellValue(Properties.Resources.strDir0_2);

                    titleRow.GetCell((int)ExcelDataColName.VelY0_4).SetCellValue(Properties.Resources.strVelY0_4);
                    titleRow.GetCell((int)ExcelDataColName.VelX0_4).SetCellValue(Properties.Resources.strVelX0_4);
                    titleRow.GetCell((int)ExcelDataColName.Vel0_4).SetCellValue(Properties.Resources.strVel0_4);
                    titleRow.GetCell((int)ExcelDataColName.Dir0_4).SetCellValue(Properties.Resources.strDir0_4);

                    titleRow.GetCell((int)ExcelDataColName.VelY0_5).SetCellValue(Properties.Resources.strVelY0_5);
                    titleRow.GetCell((int)ExcelDataColName.VelX0_5).SetCellValue(Properties.Resources.strVelX0_5);
                    titleRow.GetCell((int)ExcelDataColName.Vel0_5).SetCellValue(Properties.Resources.strVel0_5);
                    titleRow.GetCell((int)ExcelDataColName.Dir0_5).SetCellValue(Properties.Resources.strDir0_5);

                    titleRow.GetCell((int)ExcelDataColName.VelY0_6).SetCellValue(Properties.Resources.strVelY0_6);
                    titleRow.GetCell((int)ExcelDataColName.VelX0_6).SetCellValue(Properties.Resources.strVelX0_6);
                    titleRow.GetCell((int)ExcelDataColName.Vel0_6).SetCellValue(Properties.Resources.strVel0_6);
                    titleRow.GetCell((int)ExcelDataColName.Dir0_6).SetCellValue(Properties.Resources.strDir0_6);

                    titleRow.GetCell((int)ExcelDataColName.VelY0_8).SetCellValue(Properties.Resources.strVelY0_8);
                    titleRow.GetCell((int)ExcelDataColName.VelX0_8).SetCellValue(Properties.Resources.strVelX0_8);
                    titleRow.GetCell((int)ExcelDataColName.Vel0_8).SetCellValue(Properties.Resources.strVel0_8);
                    titleRow.GetCell((int)ExcelDataColName.Dir0_8).SetCellValue(Properties.Resources.strDir0_8);

                    titleRow.GetCell((int)ExcelDataColName.VelY).SetCellValue(Properties.Resources.strVelY);
                    titleRow.GetCell((int)ExcelDataColName.VelX).SetCellValue(Properties.Resources.strVelX);
                    titleRow.GetCell((int)ExcelDataColName.Vel).SetCellValue(Properties.Resources.strVel);
                    titleRow.GetCell((int)ExcelDataColName.Dir).SetCellValue(Properties.Resources.strDir);

                    titleRow.GetCell((int)ExcelDataColName.PingAvgVelY).SetCellValue(Properties.Resources.strPingAvgVelY);
                    titleRow.GetCell((int)ExcelDataColName.PingAvgVelX).SetCellValue(Properties.Resources.strPingAvgVelX);
                    titleRow.GetCell((int)ExcelDataColName.PingAvgVel).SetCellValue(Properties.Resources.strPingAvgVel);
                    titleRow.GetCell((int)ExcelDataColName.PingAvgDir).SetCellValue(Properties.Resources.strPingAvgDir);

                    titleRow.GetCell((int)ExcelDataColName.WaterDepth).SetCellValue(Properties.Resources.strWaterDepth);
                    titleRow.GetCell((int)ExcelDataColName.Latitude).SetCellValue(Properties.Resources.strLatitude);
                    titleRow.GetCell((int)ExcelDataColName.Longitude).SetCellValue(Properties.Resources.strLongitude);
                    titleRow.GetCell((int)ExcelDataColName.ShipVel).SetCellValue(Properties.Resources.strShipVel);
                    titleRow.GetCell((int)ExcelDataColName.ShipDir).SetCellValue(Properties.Resources.strShipDir);
                    
                    #endregion
                }
                else
                {
                    // Later rows get one cell for every grid column. GetCell below fetches them by
                    // the same indices.
                    row = postProcess.CreateRow(i + 1);
                    for (int j = 0; j < tlbGrid.ColumnCount; j++)
                    {
                        row.CreateCell(j, j == (int)ExcelDataColName.Time ? CellType.String : CellType.Numeric);
                    }
                }
                // The grid's time text is copied into a string cell, so the file keeps the exact
                // text the grid shows, not a date value.
                row.GetCell((int)ExcelDataColName.Time).SetCellValue((string)tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Time].Value);

                #region==0==

                // Each sheet cell is passed to SetCellValue together with the grid cell at the
                // same index. Grid columns not named in ExcelDataColName get no call, so nothing
                // is copied for them.
                SetCellValue(row.GetCell((int)ExcelDataColName.VelY0), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelY0]);
            SetCellValue(row.GetCell((int)ExcelDataColName.VelX0), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelX0]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Vel0), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Vel0]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Dir0), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Dir0]);

            #endregion

            #region==0.2==

            // Each line must use the same enum member on the sheet side and the grid side, so that
            // the 0.2 to 0.8 groups stay paired column for column.
            SetCellValue(row.GetCell((int)ExcelDataColName.VelY0_2), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelY0_2]);
            SetCellValue(row.GetCell((int)ExcelDataColName.VelX0_2), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelX0_2]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Vel0_2), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Vel0_2]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Dir0_2), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Dir0_2]);

            #endregion

            #region==0.4==
            SetCellValue(row.GetCell((int)ExcelDataColName.VelY0_4), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelY0_4]);
            SetCellValue(row.GetCell((int)ExcelDataColName.VelX0_4), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelX0_4]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Vel0_4), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Vel0_4]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Dir0_4), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Dir0_4]);
            #endregion

            #region==0.5==
            SetCellValue(row.GetCell((int)ExcelDataColName.VelY0_5), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelY0_5]);
            SetCellValue(row.GetCell((int)ExcelDataColName.VelX0_5), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelX0_5]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Vel0_5), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Vel0_5]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Dir0_5), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Dir0_5]);
            #endregion

            #region==0.6==
            SetCellValue(row.GetCell((int)ExcelDataColName.VelY0_6), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelY0_6]);
            SetCellValue(row.GetCell((int)ExcelDataColName.VelX0_6), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelX0_6]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Vel0_6), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Vel0_6]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Dir0_6), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Dir0_6]);
            #endregion

            #region==0.8==
            SetCellValue(row.GetCell((int)ExcelDataColName.VelY0_8), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelY0_8]);
            SetCellValue(row.GetCell((int)ExcelDataColName.VelX0_8), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelX0_8]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Vel0_8), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Vel0_8]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Dir0_8), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Dir0_8]);
            #endregion

            #region==BottomTrack==
            // This region exports the four BinDep-based columns that LoadPostProcessData fills.
            SetCellValue(row.GetCell((int)ExcelDataColName.VelY), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelY]);
            SetCellValue(row.GetCell((int)ExcelDataColName.VelX), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.VelX]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Vel), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Vel]);
            SetCellValue(row.GetCell((int)ExcelDataColName.Dir), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Dir]);
            #endregion

            #region==PingAverage==

            SetCellValue(row.GetCell((int)ExcelDataColName.PingAvgVelY), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.PingAvgVelY]);
            SetCellValue(row.GetCell((int)ExcelDataColName.PingAvgVelX), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.PingAvgVelX]);
            SetCellValue(row.GetCell((int)ExcelDataColName.PingAvgVel), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.PingAvgVel]);
            SetCellValue(row.GetCell((int)ExcelDataColName.PingAvgDir), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.PingAvgDir]);
            #endregion

            #region==新增减信息==
            //水深
            SetCellValue(row.GetCell((int)ExcelDataColName.WaterDepth), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.WaterDepth]);
            //船首方向纬度
            SetCellValue(row.GetCell((int)ExcelDataColName.Latitude), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Latitude]);
            //船首方向经度
            SetCellValue(row.GetCell((int)ExcelDataColName.Longitude), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.Longitude]);
            //船舶速度
            SetCellValue(row.GetCell((int)ExcelDataColName.ShipVel), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.ShipVel]);
            //船舶方向
            SetCellValue(row.GetCell((int)ExcelDataColName.ShipDir), tlbGrid.Rows[i].Cells[(int)ExcelDataColName.ShipDir]);
            #endregion
        }//end of for (int i = 0; i < dt.Rows.Count; i++)
        #endregion

        #region==由于10行1组，需要写入最后一行==
        // With an empty grid the loop never runs, so the closing row is created here at index 1,
        // right after the header. With 5 grid rows it was already made at index 6 on the first
        // pass.
        if (totalRow == null)
        {
            totalRow = postProcess.CreateRow(tlbGrid.RowCount + 1);
        }
        // Thirty-four blank cells, columns 0 to 33, are added to that row, and no value is set on
        // any of them.
        totalRow.CreateCell(0);
        totalRow.CreateCell(1);
        totalRow.CreateCell(2);
        totalRow.CreateCell(3);
        totalRow.CreateCell(4);
        totalRow.CreateCell(5);
        totalRow.CreateCell(6);
        totalRow.CreateCell(7);
        totalRow.CreateCell(8);
        totalRow.CreateCell(9);
        totalRow.CreateCell(10);
        totalRow.CreateCell(11);
        totalRow.CreateCell(12);
        totalRow.CreateCell(13);
        totalRow.CreateCell(14);
        totalRow.CreateCell(15);
        totalRow.CreateCell(16);
        totalRow.CreateCell(17);
        totalRow.CreateCell(18);
        totalRow.CreateCell(19);
        totalRow.CreateCell(20);
        totalRow.CreateCell(21);
        totalRow.CreateCell(22);
        totalRow.CreateCell(23);
        totalRow.CreateCell(24);
        totalRow.CreateCell(25);
        totalRow.CreateCell(26);
        totalRow.CreateCell(27);
        totalRow.CreateCell(28);
        totalRow.CreateCell(29);
        totalRow.CreateCell(30);
        totalRow.CreateCell(31);
        totalRow.CreateCell(32);
        totalRow.CreateCell(33);
        

        #endregion
            //进行落盘写入
            using (System.IO.FileStream fs = System.IO.File.Create(filePath))
            {
                // File.Create makes a new file or truncates an existing one before the workbook is
                // written. The explicit Dispose does what the using block also does at its end,
                // and a FileStream allows being disposed more than once.
                aFile.Write(fs, false);
                //↓落盘
                fs.Dispose();
            }
        }//end of saveExcelFile

        #endregion

        #endregion
    }
}
