/*
 * Runs the external transform-matrix calculation for a device test, reports success as a boolean,
 * and passes any exception to the system error callback.
 */
using FCollector.DataStruct;
using HCollector;
using System;

namespace FCollector.Functions
{
    /// <summary>
    /// 设备测试类
    /// </summary>
    public class DeviceTest 
    {
        /// <summary>
        /// Returns true only when the call does not throw and Trans_Matrix is non-null with exactly
        /// 16 elements.
        /// </summary>
        public static bool CalculateBeamCoorectMatrix(ADCP_MEASURE_RESULT[] MeasureResult, float[] Trans_Matrix, float[] Alpha_Dev, float[] Beta_Dev)
        {
            bool computed = false;
            try
            {
                iFlowDll.CalTransMatrix(MeasureResult, Trans_Matrix, Alpha_Dev, Beta_Dev);
                if (Trans_Matrix != null)
                {
                    if (Trans_Matrix.Length == 16)
                    {
                        computed = true;
                    }
                }
            }
            catch (Exception ex)
            {
                var namespace_ = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Namespace;
                var fullName = System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName;
                var name = System.Reflection.MethodBase.GetCurrentMethod().Name;
                // The error text joins namespace, full class name and method name, and the
                // callback is skipped when none is registered.
                IFlowSys.SendCurRunnningErrInfo?.Invoke(namespace_ + "\n类名：" + fullName + "\nFunction：" + name, ex);
                computed = false;
            }
            return computed;
        }
    }
}
