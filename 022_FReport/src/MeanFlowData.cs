/*
 * Holds one set of summary flow figures (mean flow, area, velocity, depth, peak velocity and
 * depth, and width) as a plain value type.
 */
using FSurveyLib;
using FCollector;

namespace FReport
{
    public struct MeanFlowData
    {
        public float meanFlow;
        public float meanArea;
        public float meanVel;
        public float maxVel;
        public float meanDepth;
        public float maxDepth;
        public float width;
        /// <summary>
        /// Sets all seven fields to zero, giving the same values as default(MeanFlowData).
        /// </summary>
        public MeanFlowData(bool flag)
        {
            meanFlow = 0;
            meanArea = 0;
            meanVel = 0;
            maxVel = 0;
            meanDepth = 0;
            maxDepth = 0;
            width = 0;
        }
    }
}
