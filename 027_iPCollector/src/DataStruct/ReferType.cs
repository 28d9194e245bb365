/*
 * Reference source options: bottom, NMEA GGA, NMEA VTG, or none at value 3.
 */
namespace iPCollector.DataStruct
{
   public enum ReferType
   {
       Btm = 0,

       GGA = 1,

       VTG = 2,

       None = 3
   }
}
