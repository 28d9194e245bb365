/*
 * Defines a text print-data type that derives from PrintBaseStruct and only calls its base
 * constructor.
 */
using System.Drawing.Printing;

namespace iPCollector.DataStruct
{
    public class PrintData_Text : PrintBaseStruct
    {
        public PrintData_Text() : base()
        {
        }
    }
}
