// The part's Properties.Resources, which the first commit lacks. Its strings are hidden (encoded) string
// lookups named by their ids; the encoded texts are not in the source and are not decoded here: each
// returns its own id, which is no decoded text but keeps the strings distinct. MSG1/MSG2 (the chart
// list's delete prompt) hold their keys; the three images are blank placeholders (Resources.resx).
namespace ChartENC.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("ChartENC.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string MSG1 { get { return ResourceManager.GetString("MSG1"); } }
        internal static string MSG2 { get { return ResourceManager.GetString("MSG2"); } }

        internal static global::System.Drawing.Bitmap L12LUqeu1s() { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("L12LUqeu1s"); }
        internal static global::System.Drawing.Bitmap T58LvhPwtS() { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("T58LvhPwtS"); }
        internal static global::System.Drawing.Bitmap seJL3NJ8ay() { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("seJL3NJ8ay"); }

        internal static string A1qL9x9d5M() { return "A1qL9x9d5M"; }
        internal static string A3KLFG4wuu() { return "A3KLFG4wuu"; }
        internal static string Bk1eaOLUyE() { return "Bk1eaOLUyE"; }
        internal static string Cv9LkWgYgt() { return "Cv9LkWgYgt"; }
        internal static string IeeewqN7BL() { return "IeeewqN7BL"; }
        internal static string KjoeeAdEF4() { return "KjoeeAdEF4"; }
        internal static string L35eY0Xj4s() { return "L35eY0Xj4s"; }
        internal static string PQUeUJKKcI() { return "PQUeUJKKcI"; }
        internal static string Rt7L20PIrq() { return "Rt7L20PIrq"; }
        internal static string SUhLzM9HuB() { return "SUhLzM9HuB"; }
        internal static string SeMLpI5D9K() { return "SeMLpI5D9K"; }
        internal static string bZfeENQSbW() { return "bZfeENQSbW"; }
        internal static string bmuLqI41u2() { return "bmuLqI41u2"; }
        internal static string d4jePeq4r2() { return "d4jePeq4r2"; }
        internal static string kPqLB4gRIr() { return "kPqLB4gRIr"; }
        internal static string km9L6JYLn5() { return "km9L6JYLn5"; }
        internal static string ky6eT8ZW3T() { return "ky6eT8ZW3T"; }
        internal static string lkue4fCIsB() { return "lkue4fCIsB"; }
        internal static string mXkLsIiWym() { return "mXkLsIiWym"; }
        internal static string nsiL1REpW4() { return "nsiL1REpW4"; }
        internal static string nx7LCFcDFe() { return "nx7LCFcDFe"; }
        internal static string qGueAAdJCo() { return "qGueAAdJCo"; }
        internal static string rK4evc6whl() { return "rK4evc6whl"; }
        internal static string tx6LwvJjfj() { return "tx6LwvJjfj"; }
        internal static string u7Sey4tgqa() { return "u7Sey4tgqa"; }
        internal static string uw4emiwT16() { return "uw4emiwT16"; }
        internal static string xcEeGIjHwD() { return "xcEeGIjHwD"; }
        internal static string yTqe3FuiJ9() { return "yTqe3FuiJ9"; }
    }
}
