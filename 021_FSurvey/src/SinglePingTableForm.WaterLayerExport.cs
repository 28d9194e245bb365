/*
 * Builds the rows of an Excel export of per-cell ping data for this form, and starts that export
 * from a menu item. The click handler checks that the current survey line has ADP records. It then
 * offers a save dialog that defaults to PingData.xlsx beside the line's file, and passes the line
 * and the chosen path to ExportAllPingData. SetWaterLayerExportData fills one NPOI row with 26
 * text cells for one ping and one depth cell, reading from the ping's result arrays and its ADP
 * record and converting lengths and velocities to the task's current units. Dispose releases the
 * form's designer components.
 */
namespace FSurvey
{
    using FCollector.Controls;
    using FCollector.DataStruct;
    using static FCollector.DataStruct.IFlowSys;
    using FCollector.Functions;
    using NPOI.SS.UserModel;
    using NPOI.XSSF.UserModel;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// 单船间ADP数据表格展示窗口类
    /// 用于显示和管理单船间ADP流量数据的表格界面
    /// </summary>
    public partial class SinglePingTableForm : BaseGridViewer
    {
        /// <summary>
        /// Writes one spreadsheet row for a single depth cell of one ping as 26 text cells. Column
        /// order is: ping number, 1-based cell number, depth, four relative velocities, four
        /// ReVflow values, four Ecell values, the first Vcell value, one Mcell value, four
        /// relevances, four echo intensities and the QCell value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetWaterLayerExportData(IRow row, ResultData data, ADPInfo adp, List<float> depthList, int cellIndex, int refIndex)
        {
            string[] cells = null;
            float value;
            int surfaceCellCount;
            int layerIndex;
            // Holds one entry per column, 0 to 25, all starting empty, so any missing or invalid
            // reading leaves a blank cell rather than a number. The final loop writes exactly this
            // many cells, so a new column needs both a slot here and an assignment below.
            cells = new string[] { 
                "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", 
                "", "", "", "", "", "", "", "", "", ""
             };
            cells[0] = data.PingNum.ToString();
            cells[1] = (cellIndex + 1).ToString();
            value = 0f;
            surfaceCellCount = adp.SurfaceLeader.CellCount;
            // Index into the ADP per-layer arrays, which are offset by the surface-leader cell
            // count; with CellCount 2 and cellIndex 5 this reads entry 3. It can go negative for
            // the first layers, which then leave those columns empty.
            layerIndex = cellIndex - surfaceCellCount;
            // Depth is read from the supplied list by the raw cellIndex, not by layerIndex. It is
            // converted to the current length unit and shown with two decimals, and a null or
            // too-short list leaves the depth column blank.
            if ((depthList != null) && (depthList.Count > cellIndex))
            {
                value = depthList[cellIndex];
                value = (float) iFlowUnit.ChangeLengthUnit(value, IFowTask.CurUnit.Lengthunit);
                cells[2] = value.ToString("F2");
            }
            // Beam velocities are written only when BeamFlag is exactly zero and the shifted layer
            // exists. Each of the four components is checked on its own, so one invalid beam
            // blanks only its own column.
            if ((data.BeamFlag == 0.0) && (layerIndex >= 0) && (adp.RelativeVelocity.Velocity.Length > layerIndex))
            {
                value = adp.RelativeVelocity.Velocity[layerIndex].Cell1;
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[3] = value.ToString("F3");
                }
                value = adp.RelativeVelocity.Velocity[layerIndex].Cell2;
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[4] = value.ToString("F3");
                }
                value = adp.RelativeVelocity.Velocity[layerIndex].Cell3;
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[5] = value.ToString("F3");
                }
                value = adp.RelativeVelocity.Velocity[layerIndex].Cell4;
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[6] = value.ToString("F3");
                }
            }
            // ReVflow, Ecell and Vcell store four values per cell back to back, so cell 3 reads
            // entries 12 to 15. This guard checks only that the first of the four entries exists.
            if (data.ReVflow.Length > (4 * cellIndex))
            {
                value = data.ReVflow[4 * cellIndex];
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[7] = value.ToString("F3");
                }
                value = data.ReVflow[(4 * cellIndex) + 1];
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[8] = value.ToString("F3");
                }
                value = data.ReVflow[(4 * cellIndex) + 2];
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[9] = value.ToString("F3");
                }
                value = data.ReVflow[(4 * cellIndex) + 3];
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[10] = value.ToString("F3");
                }
            }
            // Ecell values go through the velocity unit conversion, the same as the ReVflow
            // values, and are printed with three decimals.
            if (data.Ecell.Length > (4 * cellIndex))
            {
                value = data.Ecell[4 * cellIndex];
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[11] = value.ToString("F3");
                }
                value = data.Ecell[(4 * cellIndex) + 1];
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[12] = value.ToString("F3");
                }
                value = data.Ecell[(4 * cellIndex) + 2];
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[13] = value.ToString("F3");
                }
                value = data.Ecell[(4 * cellIndex) + 3];
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[14] = value.ToString("F3");
                }
            }
            // Only the first of the four Vcell values for this cell is exported.
            if (data.Vcell.Length > (4 * cellIndex))
            {
                value = data.Vcell[4 * cellIndex];
                if (FMath.IsValid(value))
                {
                    value = (float) iFlowUnit.ChangeVelocityUnit((double) value, IFowTask.CurUnit.Velocityunit);
                    cells[15] = value.ToString("F3");
                }
            }
            // Mcell holds two values per cell, and only the second one is exported, unconverted
            // and with four decimals. For cell 3 that is entry 7.
            if (data.Mcell.Length > ((2 * cellIndex) + 1))
            {
                value = data.Mcell[(2 * cellIndex) + 1];
                if (FMath.IsValid(value))
                {
                    cells[0x10] = value.ToString("F4");
                }
            }
            // Relevance and echo intensity use the surface-shifted layerIndex, as the beam
            // velocities do, and are written without any unit conversion.
            if ((layerIndex >= 0) && (adp.Relevance.Relevances.Length > layerIndex))
            {
                value = adp.Relevance.Relevances[layerIndex].Cell1;
                if (FMath.IsValid(value))
                {
                    cells[0x11] = value.ToString("F2");
                }
                value = adp.Relevance.Relevances[layerIndex].Cell2;
                if (FMath.IsValid(value))
                {
                    cells[0x12] = value.ToString("F2");
                }
                value = adp.Relevance.Relevances[layerIndex].Cell3;
                if (FMath.IsValid(value))
                {
                    cells[0x13] = value.ToString("F2");
                }
                value = adp.Relevance.Relevances[layerIndex].Cell4;
                if (FMath.IsValid(value))
                {
                    cells[20] = value.ToString("F2");
                }
            }
            if ((layerIndex >= 0) && (adp.EchoIntensity.Intensity.Length > layerIndex))
            {
                value = (adp.EchoIntensity.Intensity.Length != 0) ? adp.EchoIntensity.Intensity[layerIndex].Cell1 : -32768f;
                if (FMath.IsValid(value))
                {
                    cells[0x15] = value.ToString("F2");
                }
                value = (adp.EchoIntensity.Intensity.Length != 0) ? adp.EchoIntensity.Intensity[layerIndex].Cell2 : -32768f;
                if (FMath.IsValid(value))
                {
                    cells[0x16] = value.ToString("F2");
                }
                value = (adp.EchoIntensity.Intensity.Length != 0) ? adp.EchoIntensity.Intensity[layerIndex].Cell3 : -32768f;
                if (FMath.IsValid(value))
                {
                    cells[0x17] = value.ToString("F2");
                }
                value = (adp.EchoIntensity.Intensity.Length != 0) ? adp.EchoIntensity.Intensity[layerIndex].Cell4 : -32768f;
                if (FMath.IsValid(value))
                {
                    cells[0x18] = value.ToString("F2");
                }
            }
            // QCell holds one value per cell and is indexed by cellIndex directly, unlike the
            // four-per-cell arrays above.
            value = data.QCell[cellIndex];
            if (FMath.IsValid(value))
            {
                cells[0x19] = value.ToString("F3");
            }
            // Every column gets a cell, including blank ones, so each row in the sheet has the
            // same 26 cells in the same order.
            for (int i = 0; i < cells.Length; i++)
            {
                row.CreateCell(i).SetCellValue(cells[i]);
            }
        }

        /// <summary>
        /// Menu handler for exporting all pings. If there is no survey line or it has no ADP
        /// records, it shows a message and stops before any dialog opens.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void tsmiSaveAllPingasExcel_Click(object sender, EventArgs e)
        {
            if ((surveyLine == null) || (surveyLine.iFlowRecordList == null) || (surveyLine.iFlowRecordList.Count == 0))
            {
                MessageBox.Show("当前测线还没有ADP数据！", "信息", MessageBoxButtons.OK);
                return;
            }
            SaveFileDialog dialog = new SaveFileDialog {
                DefaultExt = ".xlsx",
                Filter = "Excel文件(*.xlsx)|*.xlsx"
            };
            dialog.FileName = "";
            dialog.RestoreDirectory = true;
            // If the line was loaded from a file, the dialog proposes PingData.xlsx in the folder
            // holding that file, which Parent of the DirectoryInfo built on the file path gives.
            // Otherwise the proposed name stays empty.
            if (!string.IsNullOrEmpty(surveyLine.FileName))
            {
                string directoryName = new DirectoryInfo(surveyLine.FileName).Parent.FullName;
                dialog.FileName = directoryName + @"\PingData.xlsx";
            }
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // If a file already exists at the chosen path, the handler shows a message and returns
            // without writing, so the export only goes to a path that does not exist yet.
            if (File.Exists(dialog.FileName))
            {
                MessageBox.Show("EXCEL正在使用中!", "信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.ExportAllPingData(surveyLine, dialog.FileName);
        }

        /// <summary>
        /// Frees the designer-created components only on an explicit dispose, then lets the base
        /// class release the rest.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
