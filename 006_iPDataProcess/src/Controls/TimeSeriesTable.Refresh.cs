/*
 * Flips the check mark of the clicked menu item, then keeps each "all" item and its part items in
 * step with each other. Finally it redraws the data display.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FCollector.Controls;

namespace iPDataProcess.Controls
{
    public partial class TimeSeriesTable : BaseWindow
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RefreshTable_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem toolStripMenuItem = sender as ToolStripMenuItem;
            // The new state is the inverse of the current one, so every click flips the item. The
            // same value is then copied to any items that follow it.
            bool check = !toolStripMenuItem.Checked;
            toolStripMenuItem.Checked = check;

            // Each "all" entry and the entries it stands for.
            ToolStripMenuItem[] totals =
            {
                tsmiWaterVel0,
                tsmiWaterVel0_2,
                tsmiWaterVel0_4,
                tsmiWaterVel0_5,
                tsmiWaterVel0_6,
                tsmiWaterVel0_8,
                tsmiWaterVel,
                tsmiPingAvgWaterVel,
                tsmiShipVel
            };
            // parts[i] belongs to totals[i], and the loop reads both arrays with the same index,
            // so the two must stay the same length and order.
            ToolStripMenuItem[][] parts =
            {
                new[] { tsmiVelX0, tsmiVelY0, tsmiVel0, tsmiDir0 },
                new[] { tsmiVelX0_2, tsmiVelY0_2, tsmiVel0_2, tsmiDir0_2 },
                new[] { tsmiVelX0_4, tsmiVelY0_4, tsmiVel0_4, tsmiDir0_4 },
                new[] { tsmiVelX0_5, tsmiVelY0_5, tsmiVel0_5, tsmiDir0_5 },
                new[] { tsmiVelX0_6, tsmiVelY0_6, tsmiVel0_6, tsmiDir0_6 },
                new[] { tsmiVelX0_8, tsmiVelY0_8, tsmiVel0_8, tsmiDir0_8 },
                new[] { tsmiVelX, tsmiVelY, tsmiVel, tsmiDir },
                new[] { tsmiPingAvgVelX, tsmiPingAvgVelY, tsmiPingAvgVel, tsmiPingAvgDir },
                new[] { tsmiAvgShipVel, tsmiAvgShipDir }
            };

            for (int i = 0; i < totals.Length; i++)
            {
                ToolStripMenuItem total = totals[i];
                ToolStripMenuItem[] group = parts[i];

                // Clicking a total gives every part in its group the total's new state.
                if (toolStripMenuItem.Name == total.Name)
                {
                    foreach (ToolStripMenuItem part in group)
                    {
                        part.Checked = check;
                    }
                }

                // Unchecking a part always clears its total. Checking a part sets the total only
                // once every part is checked: with VelX0, VelY0 and Vel0 checked, checking Dir0
                // checks tsmiWaterVel0.
                if (group.Any(part => part.Name == toolStripMenuItem.Name))
                {
                    if (!check)
                    {
                        total.Checked = false;
                    }
                    else if (group.All(part => part.Checked))
                    {
                        total.Checked = true;
                    }
                }
            }

            // Redraws after all check states are settled.
            DataDisplay();
        }
    }
}
