using System;
using System.Linq;
using System.Windows.Forms;
using FCollector.DataStruct;

namespace FDeviceConnect
{
partial class BeamCorrectForm
{
    private void tsmiCopy_Click(object sender, EventArgs e)
    {
        var strValues = "";

        if (gbxContainer.Controls[0].Name == "pnlTextBoxes")
        {
            // 文本框数据，每行4个
            strValues += tbxColum00.Text + "\t";
            strValues += tbxColum01.Text + "\t";
            strValues += tbxColum02.Text + "\t";
            strValues += tbxColum03.Text + "\r\n";
            strValues += tbxColum04.Text + "\t";
            strValues += tbxColum05.Text + "\t";
            strValues += tbxColum06.Text + "\t";
            strValues += tbxColum07.Text + "\r\n";
            strValues += tbxColum08.Text + "\t";
            strValues += tbxColum09.Text + "\t";
            strValues += tbxColum10.Text + "\t";
            strValues += tbxColum11.Text + "\r\n";
            strValues += tbxColum12.Text + "\t";
            strValues += tbxColum13.Text + "\t";
            strValues += tbxColum14.Text + "\t";
            strValues += tbxColum15.Text + "\r\n";
        }
        else if (gbxContainer.Controls[0].Name == "pnlGrid")
        {
            // 表格中选中的单元格数据
            for (var j = 0; j < rowMergeView1.RowCount; j++)
            {
                for (var i = 0; i < rowMergeView1.Rows[j].Cells.Count; i++)
                {
                    if (rowMergeView1.Rows[j].Cells[i].Selected)
                    {
                        strValues += rowMergeView1.Rows[j].Cells[i].Value?.ToString() + "\t";
                    }
                }

                // 本行有数据时去掉末尾的制表符并换行
                if (!string.IsNullOrEmpty(strValues) && strValues.EndsWith("\t", StringComparison.Ordinal))
                {
                    strValues = strValues.Substring(0, strValues.Length - 1);
                    strValues += "\r\n";
                }
            }
        }

        if (strValues != "")
        {
            Clipboard.SetText(strValues);
        }
    }

    private void tsmiFillin_Click(object sender, EventArgs e)
    {
        try
        {
            var strValues = Clipboard.GetText();
            if (strValues.Contains("\r\n"))
            {
                // 获取数据
                var allRowData = strValues.Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);

                if (gbxContainer.Controls[0].Name == "pnlGrid")
                {
                    // 记录拷贝行列起始位置
                    var rowStart = 0;
                    var columnStart = 0;

                    // 根据选中单元格找起始点
                    GetFirstSelectIndex(ref rowStart, ref columnStart);

                    // 第1列允许拷贝的数据
                    var firstColumnTypes = new[]
                    {
                        "FirstColumnValue1",
                        "FirstColumnValue2",
                        "FirstColumnValue3",
                        "FirstColumnValue4",
                        "FirstColumnValue5"
                    };

                    // 第2列允许拷贝的数据
                    var secondColumnTypes = new[]
                    {
                        "SecondColumnValue1",
                        "SecondColumnValue2",
                        "SecondColumnValue3",
                        "SecondColumnValue4",
                        "SecondColumnValue5",
                        "SecondColumnValue6",
                        "SecondColumnValue7",
                        "SecondColumnValue8",
                        "SecondColumnValue9",
                        "SecondColumnValue10"
                    };

                    // 每行，超出表格范围时停止
                    for (var j = 0; j < allRowData.Length && j + rowStart < rowMergeView1.RowCount; j++)
                    {
                        // 拆分一行数据
                        var aRowData = allRowData[j].Split(new[] {'\t'});

                        // 每列，超出表格范围时换下一行
                        for (var i = 0; i < aRowData.Length && i + columnStart < rowMergeView1.ColumnCount; i++)
                        {
                            var column = i + columnStart;
                            if ((column == 0 && !firstColumnTypes.Contains(aRowData[i])) ||
                                (column == 1 && !secondColumnTypes.Contains(aRowData[i])))
                            {
                                MessageBox.Show("错误：选择框格式不符合");
                                break;
                            }

                            this.rowMergeView1.Rows[j + rowStart].Cells[column].Value = aRowData[i];
                        }
                    }
                }

                // 文本框数据，4行4列
                if (allRowData.Length >= 4)
                {
                    TextBox_TextChange(false);

                    if (allRowData[0].Contains("\t"))
                    {
                        var firstRowData = allRowData[0].Split(new[] {'\t'});
                        if (firstRowData.Length >= 4 && gbxContainer.Controls[0].Name == "pnlTextBoxes")
                        {
                            tbxColum00.Text = firstRowData[0];
                            tbxColum01.Text = firstRowData[1];
                            tbxColum02.Text = firstRowData[2];
                            tbxColum03.Text = firstRowData[3];
                        }
                    }

                    if (allRowData[1].Contains("\t"))
                    {
                        var secondRowData = allRowData[1].Split(new[] {'\t'});
                        if (secondRowData.Length >= 4 && gbxContainer.Controls[0].Name == "pnlTextBoxes")
                        {
                            tbxColum04.Text = secondRowData[0];
                            tbxColum05.Text = secondRowData[1];
                            tbxColum06.Text = secondRowData[2];
                            tbxColum07.Text = secondRowData[3];
                        }
                    }

                    if (allRowData[2].Contains("\t"))
                    {
                        var thirdRowData = allRowData[2].Split(new[] {'\t'});
                        if (thirdRowData.Length >= 4 && gbxContainer.Controls[0].Name == "pnlTextBoxes")
                        {
                            tbxColum08.Text = thirdRowData[0];
                            tbxColum09.Text = thirdRowData[1];
                            tbxColum10.Text = thirdRowData[2];
                            tbxColum11.Text = thirdRowData[3];
                        }
                    }

                    if (allRowData[3].Contains("\t"))
                    {
                        var fourthRowData = allRowData[3].Split(new[] {'\t'});
                        if (fourthRowData.Length >= 4 && gbxContainer.Controls[0].Name == "pnlTextBoxes")
                        {
                            tbxColum12.Text = fourthRowData[0];
                            tbxColum13.Text = fourthRowData[1];
                            tbxColum14.Text = fourthRowData[2];
                            tbxColum15.Text = fourthRowData[3];
                        }
                    }

                    ChangeTextBoxFormat();
                    TextBox_TextChange(true);
                }
            }
        }
        catch (Exception exception)
        {
            var strNamespaceName = typeof(BeamCorrectForm).Namespace;
            var strType = typeof(BeamCorrectForm).FullName;
            var strMethod = nameof(tsmiFillin_Click);
            var strSendMessageHead = strNamespaceName + "." + strType + "." + strMethod;

            IFlowSys.SendCurRunnningErrInfo?.Invoke(strSendMessageHead, exception);
        }
    }

    /// <summary>
    /// 根据当前选中单元格，确定其左上角的起始行列，用于复制使用
    /// </summary>
    /// <param name="rowStart">起始行坐标</param>
    /// <param name="columnStart">起始列坐标</param>
    private void GetFirstSelectIndex(ref int rowStart, ref int columnStart)
    {
        for (var i = 0; i < rowMergeView1.RowCount; i++)
        {
            for (var j = 0; j < rowMergeView1.Rows[i].Cells.Count; j++)
            {
                if (rowMergeView1.Rows[i].Cells[j].Selected)
                {
                    rowStart = i;
                    columnStart = j;
                    return;
                }
            }
        }
    }

    private void ChangeTextBoxFormat()
    {
        SetTextBoxValueFormat(tbxColum00);
        SetTextBoxValueFormat(tbxColum01);
        SetTextBoxValueFormat(tbxColum02);
        SetTextBoxValueFormat(tbxColum03);
        SetTextBoxValueFormat(tbxColum04);
        SetTextBoxValueFormat(tbxColum05);
        SetTextBoxValueFormat(tbxColum06);
        SetTextBoxValueFormat(tbxColum07);
        SetTextBoxValueFormat(tbxColum08);
        SetTextBoxValueFormat(tbxColum09);
        SetTextBoxValueFormat(tbxColum10);
        SetTextBoxValueFormat(tbxColum11);
        SetTextBoxValueFormat(tbxColum12);
        SetTextBoxValueFormat(tbxColum13);
        SetTextBoxValueFormat(tbxColum14);
        SetTextBoxValueFormat(tbxColum15);
    }
}
}
