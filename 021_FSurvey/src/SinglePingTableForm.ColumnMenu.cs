/*
 * Handles clicks on the table's column menu. Each click flips the clicked item's check mark, keeps
 * its group's parent item in step with the group's child items, and then calls DataDisplay so that
 * column visibility follows the menu. Child items come in groups: four each for beam, relative,
 * earth, correlation and intensity, plus a two-item vector pair, and each group has one parent
 * item. Only child items are tied to columns. DataDisplay reads every child item's current state
 * rather than just the clicked one, so it can also be called on its own to resync the grid.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using FCollector;
using FCollector.DataStruct;
using FCollector.Functions;
using FCollector.Controls;

namespace FSurvey
{
    /// <summary>
    /// 设备解析状态数据表格显示界面，显示单测线状态数据及
    /// </summary>
    public partial class SinglePingTableForm : BaseGridViewer
    {
        /// <summary>
        /// Click handler shared by the menu items. The sender must be a ToolStripMenuItem, because
        /// any other sender leaves tmp null and the first Checked read throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshTable_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tmp;
            tmp = sender as ToolStripMenuItem;
            // Unchecking branch. The clicked child has just been cleared, so its group's test
            // below always finds at least one unchecked child and clears that group's parent. The
            // other groups are left alone because their name test fails.
            if (tmp.Checked)
            {
                tmp.Checked = false;
                // Items are matched by Name rather than by reference, so these tests only work
                // while each menu item keeps a distinct name.
                if (tmp.Name == tsmiBeamVel1.Name || tmp.Name == tsmiBeamVel2.Name
                    || tmp.Name == tsmiBeamVel3.Name || tmp.Name == tsmiBeamVel4.Name)
                {
                    if (!tsmiBeamVel1.Checked || !tsmiBeamVel2.Checked
                        || !tsmiBeamVel3.Checked || !tsmiBeamVel4.Checked)
                    {
                        tsmiBeamVel.Checked = false;
                    }
                }
                if (tmp.Name == tsmiNRelativeVel.Name || tmp.Name == tsmiERelativeVel.Name
                    || tmp.Name == tsmiVRelativeVel.Name || tmp.Name == tsmiErrRelativeVel.Name)
                {
                    if (!tsmiNRelativeVel.Checked || !tsmiERelativeVel.Checked
                        || !tsmiVRelativeVel.Checked || !tsmiErrRelativeVel.Checked)
                    {
                        tsmiRelativeVel.Checked = false;
                    }
                }
                if (tmp.Name == tsmiRelevance1.Name || tmp.Name == tsmiRelevance2.Name
                    || tmp.Name == tsmiRelevance3.Name || tmp.Name == tsmiRelevance4.Name)
                {
                    if (!tsmiRelevance1.Checked || !tsmiRelevance2.Checked
                        || !tsmiRelevance3.Checked || !tsmiRelevance4.Checked)
                    {
                        tsmiRelevance.Checked = false;
                    }
                }
                if (tmp.Name == tsmiEchoIntensity1.Name || tmp.Name == tsmiEchoIntensity2.Name
                    || tmp.Name == tsmiEchoIntensity3.Name || tmp.Name == tsmiEchoIntensity4.Name)
                {
                    if (!tsmiEchoIntensity1.Checked || !tsmiEchoIntensity2.Checked
                        || !tsmiEchoIntensity3.Checked || !tsmiEchoIntensity4.Checked)
                    {
                        tsmiEchoIntensity.Checked = false;
                    }
                }
                if (tmp.Name == tsmiNorthVel.Name || tmp.Name == tsmiEastVel.Name
                    || tmp.Name == tsmiVerticalVel.Name || tmp.Name == tsmiErrorVel.Name)
                {
                    if (!tsmiNorthVel.Checked || !tsmiEastVel.Checked
                        || !tsmiVerticalVel.Checked || !tsmiErrorVel.Checked)
                    {
                        tsmiEarthVel.Checked = false;
                    }
                }
                if (tmp.Name == tsmiVelocity.Name || tmp.Name == tsmiVelocityDir.Name)
                {
                    if (!tsmiVelocity.Checked || !tsmiVelocityDir.Checked)
                    {
                        tsmiVector.Checked = false;
                    }
                }
            }
            else
            {
                // Checking branch. A four-item group's parent is set only when all four children
                // are now checked. For example, checking beam 3 while beams 1, 2 and 4 are checked
                // sets tsmiBeamVel, but if beam 2 is unchecked the parent keeps its previous
                // state.
                tmp.Checked = true;
                if (tmp.Name == tsmiBeamVel1.Name || tmp.Name == tsmiBeamVel2.Name
                    || tmp.Name == tsmiBeamVel3.Name || tmp.Name == tsmiBeamVel4.Name)
                {
                    if (tsmiBeamVel1.Checked && tsmiBeamVel2.Checked
                        && tsmiBeamVel3.Checked && tsmiBeamVel4.Checked)
                    {
                        tsmiBeamVel.Checked = true;
                    }
                }
                if (tmp.Name == tsmiNRelativeVel.Name || tmp.Name == tsmiERelativeVel.Name
                    || tmp.Name == tsmiVRelativeVel.Name || tmp.Name == tsmiErrRelativeVel.Name)
                {
                    if (tsmiNRelativeVel.Checked && tsmiERelativeVel.Checked
                        && tsmiVRelativeVel.Checked && tsmiErrRelativeVel.Checked)
                    {
                        tsmiRelativeVel.Checked = true;
                    }
                }
                if (tmp.Name == tsmiRelevance1.Name || tmp.Name == tsmiRelevance2.Name
                    || tmp.Name == tsmiRelevance3.Name || tmp.Name == tsmiRelevance4.Name)
                {
                    if (tsmiRelevance1.Checked && tsmiRelevance2.Checked
                        && tsmiRelevance3.Checked && tsmiRelevance4.Checked)
                    {
                        tsmiRelevance.Checked = true;
                    }
                }
                if (tmp.Name == tsmiEchoIntensity1.Name || tmp.Name == tsmiEchoIntensity2.Name
                    || tmp.Name == tsmiEchoIntensity3.Name || tmp.Name == tsmiEchoIntensity4.Name)
                {
                    if (tsmiEchoIntensity1.Checked && tsmiEchoIntensity2.Checked
                        && tsmiEchoIntensity3.Checked && tsmiEchoIntensity4.Checked)
                    {
                        tsmiEchoIntensity.Checked = true;
                    }
                }
                if (tmp.Name == tsmiNorthVel.Name || tmp.Name == tsmiEastVel.Name
                    || tmp.Name == tsmiVerticalVel.Name || tmp.Name == tsmiErrorVel.Name)
                {
                    if (tsmiNorthVel.Checked && tsmiEastVel.Checked
                        && tsmiVerticalVel.Checked && tsmiErrorVel.Checked)
                    {
                        tsmiEarthVel.Checked = true;
                    }
                }
                if (tmp.Name == tsmiVelocity.Name || tmp.Name == tsmiVelocityDir.Name)
                {
                    if (tsmiVelocity.Checked || tsmiVelocityDir.Checked)
                    {
                        tsmiVector.Checked = true;
                    }
                }
            }
            // The valid-cell option has no column of its own. Instead, the current flow info is
            // passed again through the handler that runs when it changes, so that handler runs
            // under the new setting. This step is skipped when no survey line or flow info is
            // loaded yet.
            if (tmp.Name == tsmiOnlyShowValidCell.Name && null != surveyLine && null != surveyLine.CurIflowInfo)
            {
                SurveyLine_OnCurIflowInfoChange(surveyLine, surveyLine.CurIflowInfo);
            }
            // Visibility is refreshed after every click, including clicks on parent items and the
            // valid-cell option, so the grid matches the child check marks.
            DataDisplay();
        }
        /// <summary>
        /// 数据列表显示模式
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DataDisplay()
        {
            // Child items map to fixed grid column indices 2 through 24, in menu-group order.
            // Columns 0 and 1 are never passed here, and parent items have no index, so a parent's
            // own mark affects no column directly. Adding or reordering grid columns means
            // updating these indices.
            JudgeShowOrHide(tsmiBeamVel1.Checked, 2);
            JudgeShowOrHide(tsmiBeamVel2.Checked, 3);
            JudgeShowOrHide(tsmiBeamVel3.Checked, 4);
            JudgeShowOrHide(tsmiBeamVel4.Checked, 5);
            JudgeShowOrHide(tsmiNRelativeVel.Checked, 6);
            JudgeShowOrHide(tsmiERelativeVel.Checked, 7);
            JudgeShowOrHide(tsmiVRelativeVel.Checked, 8);
            JudgeShowOrHide(tsmiErrRelativeVel.Checked, 9);
            // Earth-velocity children take columns 10 to 13 and sit between the relative and
            // vector groups, even though the menu code checks them after intensity.
            JudgeShowOrHide(tsmiNorthVel.Checked, 10);
            JudgeShowOrHide(tsmiEastVel.Checked, 11);
            JudgeShowOrHide(tsmiVerticalVel.Checked, 12);
            JudgeShowOrHide(tsmiErrorVel.Checked, 13);
            JudgeShowOrHide(tsmiVelocity.Checked, 14);
            JudgeShowOrHide(tsmiVelocityDir.Checked, 15);
            JudgeShowOrHide(tsmiRelevance1.Checked, 16);
            JudgeShowOrHide(tsmiRelevance2.Checked, 17);
            JudgeShowOrHide(tsmiRelevance3.Checked, 18);
            JudgeShowOrHide(tsmiRelevance4.Checked, 19);
            JudgeShowOrHide(tsmiEchoIntensity1.Checked, 20);
            JudgeShowOrHide(tsmiEchoIntensity2.Checked, 21);
            JudgeShowOrHide(tsmiEchoIntensity3.Checked, 22);
            JudgeShowOrHide(tsmiEchoIntensity4.Checked, 23);
            // Actual flow has no group or parent item and is the last column handled here.
            JudgeShowOrHide(tsmiActualFlow.Checked, 24);
        }
    }
}
