/*
 * Handles the mark form's buttons and its closing by raising MarkOperationChanged with a
 * MarkOperation value and a point; nothing is raised when no handler is attached. Manual input
 * converts the typed north/east values through the current coordinate system before sending
 * InputAdd. Export sends End and then writes the mark layer's data to a DXF file. Closing
 * refreshes the mark layer before sending End.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Collector;
using SurveyLib;
using HCollector.DataSturct;

namespace Survey.Controls
{
    public partial class MarkForm : Form
    {
        private void btnDeleteAllMark_Click(object sender, EventArgs e)
        {
            if (this.MarkOperationChanged != null)
            {
                // DeleteAll carries no position, so an empty point is passed.
                this.MarkOperationChanged(MarkOperation.DeleteAll, default(PointXY));
            }
        }

        private void btnInput_Click(object sender, EventArgs e)
        {
            Point point = this.PointToScreen(this.panel3.Location);
            // panel3's location is converted to screen coordinates, then the button's offset is
            // added, so the dialog can open at the button's horizontal centre, level with its top.
            point = new Point(point.X + this.btnInput.Location.X, point.Y + this.btnInput.Location.Y);
            CoordInputForm coordInputForm = new CoordInputForm(default(PointXY));
            coordInputForm.Location = new Point(point.X + this.btnInput.Width / 2, point.Y);
            if (coordInputForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (this.MarkOperationChanged != null)
            {
                double x = 0.0;
                double y = 0.0;
                // xytoBL fills x and y through ref from north and east, so the converted pair, not
                // the raw input, is sent with InputAdd.
                HiMaxSys.CurrentCoord.xytoBL(coordInputForm.Pos.dNorth, coordInputForm.Pos.dEast, ref x, ref y);
                this.MarkOperationChanged(MarkOperation.InputAdd, new PointXY(x, y));
            }
        }

        private void MarkForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.markLayer.Refresh();
            // Copying the handler to a local keeps it from turning null between the check and the
            // call.
            MarkOperationHandler markOperationHandler = this.MarkOperationChanged;
            if (markOperationHandler != null)
            {
                markOperationHandler(MarkOperation.End, default(PointXY));
            }
        }

        private void btnOutPut_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "DXF files (*.dxf)|*.dxf";
            saveFileDialog.FileName = "TJCGdxf";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (this.MarkOperationChanged != null)
            {
                // End is only raised after a file is confirmed; cancelling the dialog leaves the
                // operation running.
                this.MarkOperationChanged(MarkOperation.End, default(PointXY));
            }
            SaveMarksToDXF(saveFileDialog.FileName);
        }

        /// <summary>
        /// Shows a message box either way, so the user always learns whether the DXF write
        /// succeeded; a false return from ExportToDxf is the only failure signal handled here.
        /// </summary>
        private void SaveMarksToDXF(string path)
        {
            if (!this.markLayer.MarkLayerData.ExportToDxf(path))
            {
                MessageBox.Show("保存DXF出现错误。", "测量航迹与系统");
                return;
            }
            MessageBox.Show("保存DXF成功。", "测量航迹与系统");
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal, not from a finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
