namespace iHCollector.DataStruct
{
    public partial class HFlowInfo
    {
        /// <summary>
        /// Flow record of one ensemble: the ensemble is kept as given (not copied); its flow values
        /// come from GetIHFlowData.
        /// </summary>
        public HFlowInfo(HPD0Info info) : this()
        {
            m_OriPD0Data = info;
        }

        /// <summary>
        /// Sets a new record to its empty state: an empty ensemble and no ping number yet.
        /// </summary>
        private static void NewInitualVar(HFlowInfo info)
        {
            info.m_OriPD0Data = new HPD0Info();
            info.m_pingnum = 0;
        }
    }
}
