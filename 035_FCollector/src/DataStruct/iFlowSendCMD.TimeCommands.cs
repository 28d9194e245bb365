/*
 * Builds text commands that carry a date and time as two-digit fields. GetTSCommand reads the
 * local clock once and passes the two-digit year and the other parts to SetTS. SetTS checks the
 * range of each part and formats the result as "ST=84;DT=yy.MM.dd HH:mm:ss". SetTF produces the
 * same text from parts it is given. SetMT builds a MEM command that ends in a timestamp precise
 * only to the hour. No state is shared, and each method works only on its arguments or the current
 * clock.
 */
using System;
using System.IO.MemoryMappedFiles;

namespace FCollector.DataStruct
{
    public partial class iFlowSendCMD
    {
        public string GetTSCommand()
        {
            int year, month, day, hour, munite, second;
            DateTime CurDatetime;
            int CurValue;

            // DateTime.Now is read once, so every part comes from the same instant.
            DateTime TakenAt = DateTime.Now;
            CurDatetime = TakenAt;
            CurValue = CurDatetime.Year;
            // Substring(2) drops the first two digits of a four-digit year, so 2024 becomes "24"
            // and then 24, which fits the 0 to 99 check in SetTS.
            year = int.Parse(CurValue.ToString().Substring(2));

            CurDatetime = TakenAt;
            CurValue = CurDatetime.Month;
            // int.Parse removes the padding again, so 3 stays 3; the two-digit form is produced
            // later in SetTS.
            month = int.Parse(CurValue.ToString().PadLeft(2, '0'));

            CurDatetime = TakenAt;
            CurValue = CurDatetime.Day;
            day = int.Parse(CurValue.ToString().PadLeft(2, '0'));

            CurDatetime = TakenAt;
            CurValue = CurDatetime.Hour;
            hour = int.Parse(CurValue.ToString().PadLeft(2, '0'));

            CurDatetime = TakenAt;
            CurValue = CurDatetime.Minute;
            munite = int.Parse(CurValue.ToString().PadLeft(2, '0'));

            CurDatetime = TakenAt;
            CurValue = CurDatetime.Second;
            second = int.Parse(CurValue.ToString().PadLeft(2, '0'));

            return SetTS(year, month, day, hour, munite, second);
        }

        private string SetTS(int year, int month, int day, int hour, int munite, int second)
        {
            string rslt, vYear, vMonth, vday, vHour, vMunite, vSecond;
            vYear = "";
            vMonth = "";
            vday = "";
            vHour = "";
            vMunite = "";
            vSecond = "";

            // Any part outside its range is left as an empty string, and the PadLeft below turns
            // that into "00"; a month of 13 therefore prints as "00". A day of 0 passes the check.
            if (year >= 0 && year <= 99)
                vYear = year.ToString().PadLeft(2, '0');

            if (month >= 1 && month <= 12)
                vMonth = month.ToString().PadLeft(2, '0');

            if (day >= 0 && day <= 31)
                vday = day.ToString().PadLeft(2, '0');

            if (hour >= 0 && hour <= 23)
                vHour = hour.ToString().PadLeft(2, '0');

            if (munite >= 0 && munite <= 59)
                vMunite = munite.ToString().PadLeft(2, '0');

            if (second >= 0 && second <= 59)
                vSecond = second.ToString().PadLeft(2, '0');

            // For 24, 3, 5, 9, 7, 0 this yields "ST=84;DT=24.03.05 09:07:00".
            rslt = "ST=84;DT=" + vYear.PadLeft(2, '0') + "." + vMonth.PadLeft(2, '0') + "." + vday.PadLeft(2, '0') + " " +
                vHour.PadLeft(2, '0') + ":" + vMunite.PadLeft(2, '0') + ":" + vSecond.PadLeft(2, '0');
            return rslt;
        }

        private string SetTF(int year, int month, int day, int hour, int munite, int second)
        {
            string vYear, vMonth, vday, vHour, vMunite, vSecond, rslt;
            vYear = "";
            vMonth = "";
            vday = "";
            vHour = "";
            vMunite = "";
            vSecond = "";

            if (year >= 0 && year <= 99)
                vYear = year.ToString().PadLeft(2, '0');

            if (month >= 1 && month <= 12)
                vMonth = month.ToString().PadLeft(2, '0');

            if (day >= 0 && day <= 31)
                vday = day.ToString().PadLeft(2, '0');

            if (hour >= 0 && hour <= 23)
                vHour = hour.ToString().PadLeft(2, '0');

            if (munite >= 0 && munite <= 59)
                vMunite = munite.ToString().PadLeft(2, '0');

            if (second >= 0 && second <= 59)
                vSecond = second.ToString().PadLeft(2, '0');

            // Uses the same keys and layout as SetTS, including DT=, so both methods give
            // identical text for identical inputs.
            rslt = "ST=84;DT=" + vYear.PadLeft(2, '0') + "." + vMonth.PadLeft(2, '0') + "." + vday.PadLeft(2, '0') + " " +
                vHour.PadLeft(2, '0') + ":" + vMunite.PadLeft(2, '0') + ":" + vSecond.PadLeft(2, '0');
            return rslt;
        }

        private string SetMT(int year, int month, int day, int hour)
        {
            string vMT, vYear, vMonth, vday, vHour, rslt;

            vMT = "ST=84;BT=4202;ET=4202;COMMAND=MEM;MT=";
            vYear = "";
            vMonth = "";
            vday = "";
            vHour = "";

            // Applies the same range checks as SetTS, but there are no minute or second fields.
            if (year >= 0 && year <= 99)
                vYear = year.ToString().PadLeft(2, '0');

            if (month >= 1 && month <= 12)
                vMonth = month.ToString().PadLeft(2, '0');

            if (day >= 0 && day <= 31)
                vday = day.ToString().PadLeft(2, '0');

            if (hour >= 0 && hour <= 23)
                vHour = hour.ToString().PadLeft(2, '0');

            // Only the hour is kept, so 24, 3, 5, 9 gives the fixed prefix followed by "24.03.05
            // 09".
            rslt = vMT + vYear.PadLeft(2, '0') + "." + vMonth.PadLeft(2, '0') + "." + vday.PadLeft(2, '0') + " " + vHour.PadLeft(2, '0');
            return rslt;
        }
    }
}
