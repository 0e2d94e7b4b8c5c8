using System;

namespace PlausexCentralInfrastructure.Extensions
{
    /// <summary>
    /// DateTime extensions
    /// </summary>
    public static class DateTimeExtension
    {
        /// <summary>
        /// Parsed with the current culture, so the returned fallback depends on the machine's date
        /// format.
        /// </summary>
        private static DateTime default_date = DateTime.Parse("09.01.9999");

        /// <summary>
        /// Converts a an entire date "01.01.2014" or 3 tags in format tag.month.year
        /// into a Datetime 
        /// </summary>
        /// <param name="source">The string</param>
        /// <param name="sTagMonat">the date or month and tagYear = year.</param>
        /// <param name="sJahr">the year</param>
        /// <returns>Returns the filled DateTime object.</returns>
        public static DateTime TagMonatJahrToDate(this DateTime source, string sTagMonat, string sJahr)
        {
            if (sTagMonat != null && sJahr != null)
            {
                if (sJahr.Length > 0)  ////09.01.9999
                {
                    // Pads short years to four digits, e.g. "5" becomes "0005", before parsing.
                    sJahr = sJahr.PadLeft(4, '0'); 
                }

                DateTime dateHelper;

                if (sTagMonat.Length > 0 && sJahr.Length > 0)
                {
                    if (DateTime.TryParse(sTagMonat + "." + sJahr, out dateHelper))
                    {
                        return dateHelper;
                    }
                }
                else if (sTagMonat.Length == 0 && sJahr.Length > 0)
                {
                    // With only a year, the date falls back to 1 January of that year.
                    if (DateTime.TryParse("01.01." + sJahr, out dateHelper))
                    {
                        return dateHelper;
                    }
                }
            }

            return default_date;
        }
    }
}
