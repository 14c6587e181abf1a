using System;
using System.Globalization;

namespace BLL.Workflow.Helper
{
    public static class DateUtilities
    {
        private static readonly UmAlQuraCalendar Hijri = new UmAlQuraCalendar();

        /// <summary>The date in the Umm al-Qura (Hijri) calendar, as yyyy/MM/dd.</summary>
        public static string ConvertDateToHijri(DateTime date)
            => $"{Hijri.GetYear(date):0000}/{Hijri.GetMonth(date):00}/{Hijri.GetDayOfMonth(date):00}";
    }
}
