using FCollector;
using FCollector.DataStruct;

namespace IFlow
{
    partial class MainForm 
    {
    }
}
