/*
 * Four beam identifiers, numbered one through four rather than from zero.
 */
using System.Windows.Forms;

using FSurvey.Controls.MDIChild;

namespace FSurvey.Controls.MDIChart
{
    public enum BeamNum
    {
        Beam1 = 1,
        Beam2,
        Beam3,
        Beam4,
    }
}
