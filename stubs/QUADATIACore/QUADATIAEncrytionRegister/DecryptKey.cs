// Stand-in for the outside encryption-register classes QUADATIACore.QUADATIAEncrytionRegister.
// DecryptKey and EncrypyKey, which hand the sounder configuration (031) its hidden strings: INI
// section and key names, folder names and format strings. These are hidden strings: nothing is
// decoded here and no decoder is written. Each member returns its own id's digits (DecryptKey
// from 1, EncrypyKey from 101), which is no decoded text but keeps every name distinct, so what
// is written under such a name can still be read back under it.
namespace QUADATIACore.QUADATIAEncrytionRegister
{
    public static partial class DecryptKey
    {
        public static string ARemoter { get { return Hidden.Id(1); } }
        public static string DataCollect { get { return Hidden.Id(2); } }
        public static string DataCollectoR { get { return Hidden.Id(3); } }
        public static string DataCollector { get { return Hidden.Id(4); } }
        public static string OPVAData { get { return Hidden.Id(5); } }
        public static string SVP { get { return Hidden.Id(6); } }
        public static string SoundVelocityP { get { return Hidden.Id(7); } }
        public static string Sounder { get { return Hidden.Id(8); } }
        public static string TCROrder { get { return Hidden.Id(9); } }
        public static string Valuer { get { return Hidden.Id(10); } }
        public static string auto { get { return Hidden.Id(11); } }
        public static string autoControlSection { get { return Hidden.Id(12); } }
        public static string autoSaveSection { get { return Hidden.Id(13); } }
        public static string chooce { get { return Hidden.Id(14); } }
        public static string claimG { get { return Hidden.Id(15); } }
        public static string clipSection { get { return Hidden.Id(16); } }
        public static string configFolder { get { return Hidden.Id(17); } }
        public static string configSubPath { get { return Hidden.Id(18); } }
        public static string desiredvalue { get { return Hidden.Id(19); } }
        public static string desiredvalueG { get { return Hidden.Id(20); } }
        public static string gainH { get { return Hidden.Id(21); } }
        public static string gainL { get { return Hidden.Id(22); } }
        public static string intIntelligent { get { return Hidden.Id(23); } }
        public static string intValue { get { return Hidden.Id(24); } }
        public static string intValueG { get { return Hidden.Id(25); } }
        public static string intValuelength { get { return Hidden.Id(26); } }
        public static string intmIntelligent { get { return Hidden.Id(27); } }
        public static string intwaterCrivalue { get { return Hidden.Id(28); } }
        public static string living { get { return Hidden.Id(29); } }
        public static string markSection { get { return Hidden.Id(30); } }
        public static string metodo { get { return Hidden.Id(31); } }
        public static string openLine { get { return Hidden.Id(32); } }
        public static string otherSection { get { return Hidden.Id(33); } }
        public static string outputFormat { get { return Hidden.Id(34); } }
        public static string outputInterval { get { return Hidden.Id(35); } }
        public static string outputSection { get { return Hidden.Id(36); } }
        public static string portsSection { get { return Hidden.Id(37); } }
        public static string powerH { get { return Hidden.Id(38); } }
        public static string powerL { get { return Hidden.Id(39); } }
        public static string pulseWidthH { get { return Hidden.Id(40); } }
        public static string pulseWidthL { get { return Hidden.Id(41); } }
        public static string rangeH { get { return Hidden.Id(42); } }
        public static string rangeL { get { return Hidden.Id(43); } }
        public static string saveTimeKey { get { return Hidden.Id(44); } }
        public static string selectmMode { get { return Hidden.Id(45); } }
        public static string showDepth { get { return Hidden.Id(46); } }
        public static string showNumber { get { return Hidden.Id(47); } }
        public static string showPosition { get { return Hidden.Id(48); } }
        public static string showSection { get { return Hidden.Id(49); } }
        public static string showTime { get { return Hidden.Id(50); } }
        public static string sounderSection { get { return Hidden.Id(51); } }
        public static string strIntelligent { get { return Hidden.Id(52); } }
        public static string strmIntelligent { get { return Hidden.Id(53); } }
        public static string svpEnable { get { return Hidden.Id(54); } }
        public static string svpPort { get { return Hidden.Id(55); } }
        public static string timeFormat { get { return Hidden.Id(56); } }
        public static string valueL { get { return Hidden.Id(57); } }
        public static string versionKey { get { return Hidden.Id(58); } }
        public static string versionSection { get { return Hidden.Id(59); } }
        public static string waterpowerG { get { return Hidden.Id(60); } }
        public static string watertemperature { get { return Hidden.Id(61); } }
        public static string watertvalueR { get { return Hidden.Id(62); } }
        public static string watervalue { get { return Hidden.Id(63); } }
        public static string watervalueE { get { return Hidden.Id(64); } }
        public static string watervaluer { get { return Hidden.Id(65); } }
    }

    public static partial class EncrypyKey
    {
        public static string DataCollectorOver { get { return Hidden.Id(101); } }
        public static string backColorBK { get { return Hidden.Id(102); } }
        public static string bufstring { get { return Hidden.Id(103); } }
        public static string dataName { get { return Hidden.Id(104); } }
        public static string gpahrsROrder { get { return Hidden.Id(105); } }
        public static string gpggaROrder { get { return Hidden.Id(106); } }
        public static string gprmcROrder { get { return Hidden.Id(107); } }
        public static string gpvhdROrder { get { return Hidden.Id(108); } }
        public static string gpvtgROrder { get { return Hidden.Id(109); } }
        public static string gpzdaROrder { get { return Hidden.Id(110); } }
        public static string sounderOrelse { get { return Hidden.Id(111); } }
        public static string sounderRelateSounder { get { return Hidden.Id(112); } }
        public static string tcROrder { get { return Hidden.Id(113); } }
        public static string tdAutoStart { get { return Hidden.Id(114); } }
        public static string tdFilePath { get { return Hidden.Id(115); } }
        public static string tdRecTimer { get { return Hidden.Id(116); } }
        public static string useSize { get { return Hidden.Id(117); } }
    }

    /// <summary>
    /// The value a hidden string stands as: the id's own digits, no decoded text.
    /// </summary>
    public static partial class Hidden
    {
        public static string Id(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
