/*
 * Declares two enums whose members take implicit values counting up from zero: AllVelParams has 28
 * members numbered 0 to 27, and FlowMethod has Middle (0) and Mean (1).
 */
using FSurveyLib;
using FVerticalVelocity.DataStruct;

using HS = FSurveyLib;

namespace FVerticalVelocity.DataStruct
{
    public enum AllVelParams
    {
        IP,
        VelProType,
        ADCPDepth,
        Duration,
        PingNum,
        ValidPing,
        ValidCell,
        WaterDepth,
        MeanWaterVel,
        MeanWaterDir,
        Temperature,
        Area,
        DischargeQ,
        Longitude,
        Latitude,
        TotalQ,
        RiverWidth,
        TotalArea,
        TMeanWaterVel,
        Blank,   
        BinsNum, 
        CellSize,

        /// <summary>
        /// FuzzySpeed comes right after CellSize (21), so it takes 22; adding a member anywhere
        /// above shifts the integer value of every member below it.
        /// </summary>
        FuzzySpeed,
        ImpulseNumToWater,
        ImpulseNumToEarth,
        PingNumOfFifthBeam,
        PingSurface,
        TimeBetPings
    }

    public enum FlowMethod
    {
        Middle,
        Mean
    }
}
