/*
 * Holds one line's identifier with its start and end ping numbers as three read-write integers.
 * The setters store any value as given, with no range check or check that start comes before end.
 */
namespace FProjectTask
{
    public class LineData
    {
        private int lineId;

        private int startPingNum;

        private int endPingNum;

        public int LineId
        {
            get
            {
                return this.lineId;
            }
            set
            {
                this.lineId = value;
            }
        }

        public int StartPingNum
        {
            get
            {
                return this.startPingNum;
            }
            set
            {
                this.startPingNum = value;
            }
        }

        /// <summary>
        /// Reads the stored end ping number directly rather than through this, with the same result
        /// as the other getters.
        /// </summary>
        public int EndPingNum
        {
            get
            {
                return endPingNum;
            }
            set
            {
                this.endPingNum = value;
            }
        }
    }
}
