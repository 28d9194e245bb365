/*
 * Static helpers that each take loosely typed object arguments, cast them to a concrete type and
 * perform a single member read, member write or library call. Data is reached by walking from a
 * flow record (iFlowInfo) to its ADPInfo, then to blocks such as GNSS, the variable leader, echo
 * intensity, relevance and relative velocity, and finally to scalar fields. Every method carries
 * NoInlining, so each stays a separate call frame instead of being merged into its caller. Passing
 * the wrong type fails with InvalidCastException at the cast, and a null object whose member is
 * then used fails with NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using FCollector.DataStruct;
using FCollector.Functions;

namespace FSurveyLib
{
    public partial class FSurveyLineOperation
    {
        /// <summary>
        /// Hands back whatever the flow record's property currently holds, with no copy made here,
        /// so callers that mutate the result affect the flow record itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurSingleData(object flowInfo)
        {
            return ((iFlowInfo)flowInfo).CurSingleData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurResultData(object flowInfo)
        {
            return ((iFlowInfo)flowInfo).CurResultData;
        }

        /// <summary>
        /// Array.Clone makes a shallow copy: a new array of the same length and element type, but
        /// for reference elements both arrays point at the same objects. For example, cloning the
        /// CurResultData array lets a caller reorder or replace entries without touching the
        /// original array, but editing a ResultData inside it still changes the shared instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneArray(object array)
        {
            return ((Array)array).Clone();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOriADPData(object flowInfo)
        {
            return ((iFlowInfo)flowInfo).OriADPData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneResultData(object resultData)
        {
            return ((ResultData)resultData).Clone();
        }

        /// <summary>
        /// Overload resolution picks FMath.IsValid for float here, so the value is not widened to
        /// double before the check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValidFloat(float value)
        {
            return FMath.IsValid(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetGNSS(object adpInfo)
        {
            return ((ADPInfo)adpInfo).GNSS;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLongitude(object gnss)
        {
            return ((ADPDS_GNSS)gnss).Longitude;
        }

        /// <summary>
        /// Double counterpart of IsValidFloat, used for coordinates such as GetLongitude and
        /// GetLatitude.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsValidDouble(double value)
        {
            return FMath.IsValid(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetLatitude(object gnss)
        {
            return ((ADPDS_GNSS)gnss).Latitude;
        }

        /// <summary>
        /// float.Parse uses the current thread culture, so whether "1.5" or "1,5" parses depends on
        /// that setting. Malformed text throws FormatException and a null string throws
        /// ArgumentNullException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float ParseFloat(object text)
        {
            return float.Parse((string)text);
        }

        /// <summary>
        /// List&lt;T&gt; is invariant, so each count helper accepts only its exact element type;
        /// passing a List&lt;double&gt; here throws InvalidCastException instead of converting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetFloatListCount(object list)
        {
            return ((List<float>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetDoubleListCount(object list)
        {
            return ((List<double>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetIntListCount(object list)
        {
            return ((List<int>)list).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVariableLeader(object adpInfo)
        {
            return ((ADPInfo)adpInfo).VariableLeader;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static uint GetPingNum(object variableLeader)
        {
            return ((ADPDS_Fix_VariableLeader)variableLeader).PingNum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetEchoIntensity(object adpInfo)
        {
            return ((ADPInfo)adpInfo).EchoIntensity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetIntensity(object echoIntensity)
        {
            return ((ADPDS_Profile_EchoIntensity)echoIntensity).Intensity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRelevance(object adpInfo)
        {
            return ((ADPInfo)adpInfo).Relevance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRelevances(object relevance)
        {
            return ((ADPDS_Profile_Relevance)relevance).Relevances;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRelativeVelocity(object adpInfo)
        {
            return ((ADPInfo)adpInfo).RelativeVelocity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetVelocity(object relativeVelocity)
        {
            return ((ADPDS_Profile_RelativeVelocity)relativeVelocity).Velocity;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetPitch(object variableLeader)
        {
            return ((ADPDS_Fix_VariableLeader)variableLeader).Pitch;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetRoll(object variableLeader)
        {
            return ((ADPDS_Fix_VariableLeader)variableLeader).Roll;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static float GetTemperature(object variableLeader)
        {
            return ((ADPDS_Fix_VariableLeader)variableLeader).Temperature;
        }

        /// <summary>
        /// The assignment through a cast compiles only because ADPDS_GNSS is a reference type, so
        /// the new value lands on the object passed in and every other holder of that instance sees
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLongitude(object gnss, double value)
        {
            ((ADPDS_GNSS)gnss).Longitude = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetLatitude(object gnss, double value)
        {
            ((ADPDS_GNSS)gnss).Latitude = value;
        }

        /// <summary>
        /// Like the other variable-leader setters, this writes directly into the shared leader
        /// object rather than into a copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPitch(object variableLeader, float value)
        {
            ((ADPDS_Fix_VariableLeader)variableLeader).Pitch = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRoll(object variableLeader, float value)
        {
            ((ADPDS_Fix_VariableLeader)variableLeader).Roll = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTemperature(object variableLeader, float value)
        {
            ((ADPDS_Fix_VariableLeader)variableLeader).Temperature = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPingNum(object variableLeader, uint value)
        {
            ((ADPDS_Fix_VariableLeader)variableLeader).PingNum = value;
        }

        /// <summary>
        /// The argument must be a ResultData array; null is accepted and clears the property, while
        /// a single ResultData throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurResultData(object flowInfo, object resultData)
        {
            ((iFlowInfo)flowInfo).CurResultData = (ResultData[])resultData;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetOriADPData(object flowInfo, object adpInfo)
        {
            ((iFlowInfo)flowInfo).OriADPData = (ADPInfo)adpInfo;
        }

        /// <summary>
        /// Clear only removes the list's references; arrays taken earlier with FlowInfoListToArray
        /// still hold the same flow records.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearFlowInfoList(object list)
        {
            ((List<iFlowInfo>)list).Clear();
        }

        /// <summary>
        /// The three integers are forwarded unchanged and in the same order, and the boolean result
        /// comes straight from the flow record's own GetIFlowData.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool GetIFlowData(object flowInfo, int first, int second, int third)
        {
            return ((iFlowInfo)flowInfo).GetIFlowData(first, second, third);
        }

        /// <summary>
        /// Paired with GetCurIflowInfo: whatever is stored here is exactly what that getter returns
        /// until the next set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCurIflowInfo(object surveyLine, object flowInfo)
        {
            ((FSurveyLine)surveyLine).CurIflowInfo = (iFlowInfo)flowInfo;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurIflowInfo(object surveyLine)
        {
            return ((FSurveyLine)surveyLine).CurIflowInfo;
        }

        /// <summary>
        /// The flag is passed through as is, and the survey line receives the flow record itself,
        /// not a clone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateSummaryResult(object surveyLine, object flowInfo, bool flag)
        {
            ((FSurveyLine)surveyLine).UpdateSummaryResult((iFlowInfo)flowInfo, flag);
        }

        /// <summary>
        /// ToArray builds a new array snapshot, so later Add or Clear calls on the list do not
        /// change it; an empty list yields a zero-length array, not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FlowInfoListToArray(object list)
        {
            return ((List<iFlowInfo>)list).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CloneFlowInfo(object flowInfo)
        {
            return ((iFlowInfo)flowInfo).Clone();
        }

        /// <summary>
        /// RuntimeHelpers.InitializeArray copies raw static data identified by the field handle
        /// into the array, so the array needs a primitive element type and a length that matches
        /// that data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeArray(object array, RuntimeFieldHandle fieldHandle)
        {
            RuntimeHelpers.InitializeArray((Array)array, fieldHandle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        /// <summary>
        /// Console.WriteLine with a null string prints an empty line instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteConsoleLine(object text)
        {
            Console.WriteLine((string)text);
        }

        /// <summary>
        /// List.Clear sets Count to zero but keeps the existing Capacity, so refilling the same
        /// list does not reallocate until it grows past its old size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearFloatList(object list)
        {
            ((List<float>)list).Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetVerticalDataCount(object list)
        {
            return ((List<VerticalData>)list).Count;
        }

        /// <summary>
        /// Returns the smaller value, for example Min(3, -2) gives -2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int Min(int first, int second)
        {
            return Math.Min(first, second);
        }

        /// <summary>
        /// Produces an independent float array sized to Count, so an empty list gives a zero-length
        /// array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FloatListToArray(object list)
        {
            return ((List<float>)list).ToArray();
        }
    }
}
