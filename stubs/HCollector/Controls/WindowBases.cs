// Stand-in for the outside HCollector.Controls window bases (SkinForm: the suite's skinned dialog;
// BalloonWindow: the frame window that hosts a dialog). Plain forms: no skin is drawn.
using System.Windows.Forms;

namespace HCollector.Controls
{
    public partial class SkinForm : Form
    {
    }

    public partial class BalloonWindow : Form
    {
    }
}
