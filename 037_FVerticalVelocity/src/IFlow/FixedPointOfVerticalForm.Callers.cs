using System;
using System.Runtime.InteropServices;
using FCollector.DataStruct;

namespace IFlow
{
    public partial class FixedPointOfVerticalForm
    {
        /// <summary>
        /// Redraws the views for the line's current vertical (CurVerNum): the views listen to the
        /// line's vertical-data change.
        /// </summary>
        private void SideUpdate(FSurveyLine line)
        {
            if (line != null)
                line.RefreshVeltical();
        }

        /// <summary>Shows the vertical the line's CurVerNum points at.</summary>
        private void ShowCurrentVertical(FSurveyLine line)
        {
            SideUpdate(line);
        }

        /// <summary>Writes the task's current parameters into the project file; false when that fails.</summary>
        private bool FalshProjectData()
        {
            return IFlowSys.IFowTask.SaveParam(IFlowSys.CurProjectPath);
        }

        /// <summary>
        /// Reserves the unmanaged blocks the calculation copies its parameter structs into (four
        /// structs each) and stores their sizes beside the pointers.
        /// </summary>
        private void InitIntPtr()
        {
            IFlowSys.baseParaSize = Marshal.SizeOf(typeof(BasePara));
            IFlowSys.baseParaptr = Marshal.AllocHGlobal(IFlowSys.baseParaSize * 4);
            IFlowSys.waterParaSize = Marshal.SizeOf(typeof(WaterPara));
            IFlowSys.waterParaptr = Marshal.AllocHGlobal(IFlowSys.waterParaSize * 4);
            IFlowSys.boatParaSize = Marshal.SizeOf(typeof(BoatPara));
            IFlowSys.boatParaptr = Marshal.AllocHGlobal(IFlowSys.boatParaSize * 4);
            IFlowSys.flowParaSize = Marshal.SizeOf(typeof(FlowPara));
            IFlowSys.flowParaptr = Marshal.AllocHGlobal(IFlowSys.flowParaSize * 4);
        }

        /// <summary>Frees the blocks InitIntPtr reserved.</summary>
        private void DisposeIntPtr()
        {
            Marshal.FreeHGlobal(IFlowSys.baseParaptr);
            Marshal.FreeHGlobal(IFlowSys.waterParaptr);
            Marshal.FreeHGlobal(IFlowSys.boatParaptr);
            Marshal.FreeHGlobal(IFlowSys.flowParaptr);
            IFlowSys.baseParaptr = IFlowSys.waterParaptr = IFlowSys.boatParaptr = IFlowSys.flowParaptr = IntPtr.Zero;
        }
    }
}
