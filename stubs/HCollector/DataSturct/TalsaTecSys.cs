// Stands in for the outside HCollector system class TalsaTecSys (not shipped) as 042's chart form uses
// it: its dongle is stubs/HCollector/Controls/Widgets.cs's DogControl, HiMaxSys's dongle, which
// answers "no dongle".
namespace HCollector.DataSturct
{
    public partial class TalsaTecSys
    {
        public static DogControl CurrentDog
        {
            get { return HiMaxSys.CurrentDog; }
        }
    }
}
