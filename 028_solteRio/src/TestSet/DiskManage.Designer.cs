using System.Windows.Forms;
using solteRioDriver;

namespace solteRio.TestSet
{
    /// <summary>
    /// The fields DiskManage's InitializeComponent fills, the device and the state of the file
    /// being fetched, and the constructor the main window calls.
    /// </summary>
    public partial class DiskManage : Form
    {
        private System.ComponentModel.IContainer components = null;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        internal ToolStripStatusLabel tsslFileName;
        private ToolStripStatusLabel toolStripStatusLabel3;
        internal ToolStripStatusLabel tsslFileSize;
        private ToolStripStatusLabel toolStripStatusLabel2;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolStripStatusLabel4;
        internal ToolStripProgressBar tspbProcessBar;
        internal ToolStripStatusLabel tsslProgInfo;
        private FolderBrowserDialog folderBrowser;
        private ToolTip toolTip1;
        internal TextBox tbxProInfo;
        internal ListView lvFileList;
        private ColumnHeader colCheck;
        private ColumnHeader colFileName;
        private ColumnHeader colSaveTime;
        private ColumnHeader colFileSize;
        private Button btnSearch;
        private Button btnExportFile;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnDiskSearch;
        private ToolStripButton tsbtnOutputAll;
        private ToolStripButton tsbtnDiskClean;
        private ToolStripButton tsbtnCommandDown;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripTextBox tstbxFilePath;
        private ToolStripButton tsbtnChoosePath;
        private Label lblLine;

        /// <summary>
        /// 数据采集对象
        /// </summary>
        private QuadatiaHIFlow iHFlow;
        /// <summary>
        /// 文件保存目录
        /// </summary>
        internal string directory = string.Empty;
        /// <summary>
        /// 当前文件名、文件大小与已接收大小
        /// </summary>
        internal string FileName = string.Empty;
        internal int FileSize;
        internal int curSize;

        public DiskManage(QuadatiaHIFlow iflow)
        {
            iHFlow = iflow;
            InitializeComponent();
        }
    }
}
