// Stands in for the outside S-57 chart reader (namespaces S57Reader, S57FileDataBase, ChartDataBase, not
// shipped) and the renderer's symbol lookup table (EncViewer.ChartViewer.lookupTable) that 042's S-57
// import form calls. The reader is part of the chart engine, which is not rebuilt: it loads no file
// (Load and Update answer false), so the form marks each chart as not read.
namespace S57FileDataBase
{
    /// <summary>The data set facts the reader fills in for one read chart.</summary>
    public partial class S57FileInfo
    {
    }

    /// <summary>One catalogue (CATALOG.000) entry: implementation kind and file name.</summary>
    public partial class CATD
    {
        public string IMPL = "";
        public string FILE = "";
    }
}

namespace ChartDataBase
{
    /// <summary>A read chart's data for the engine, with its extent.</summary>
    public partial class ChartFileMap
    {
        public Collector.AreaRect AreaRectanle;
    }
}

namespace S57Reader
{
    using S57FileDataBase;

    public partial class IS57Reader
    {
        public bool Load(string fileName)
        {
            return false;
        }

        public bool Update(string fileName)
        {
            return false;
        }

        public CATD[] GetCatalogueInfo()
        {
            return new CATD[0];
        }

        public void GetFileInfo(ref S57FileInfo info)
        {
        }

        /// <summary>The loaded chart's data for the engine; nothing is loaded here (null).</summary>
        public object GetFileData(object lookupTable)
        {
            return null;
        }
    }
}

namespace EncViewer
{
    public partial class ChartViewer
    {
        /// <summary>The renderer's symbol lookup table; the renderer is not rebuilt: none.</summary>
        public static object lookupTable;
    }
}
