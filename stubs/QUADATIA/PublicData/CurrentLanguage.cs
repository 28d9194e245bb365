// Stand-in for QUADATIA.PublicData.CurrentLanguage (outside code): the language codes the screens
// compare IFlowSys.CurrentLanguage (an int, 0 = Chinese) with.
namespace QUADATIA.PublicData
{
    public static partial class CurrentLanguage
    {
        public const int Chinese = 0;
        public const int English = 1;
    }
}
