/*
 * Helpers that parse text into a year, a nullable int, or a short date string in the current
 * culture.
 */
using System;

namespace PlausexCentralInfrastructure.Extensions
{
    /// <summary>
    /// String extensions
    /// </summary>
    public static class StringExtension {

        /// <summary>
        /// Converts a year with +0020 to an int 
        /// 
        /// +0020 => 2002
        /// </summary>
        public static int YearWithLocalTimeToInt(this string value)
        {
            // The parse uses the current culture, so "01.07." plus the value must form a valid
            // date there; otherwise FormatException is thrown.
            return DateTime.Parse("01.07." + value).Year;
        }

        /// <summary>
        /// Converts a string to a nullable int
        /// </summary>
        public static int? ConvertToNullableInt(this string value)
        {
            int? result = null;

            // Null or empty input returns null. Text that int.TryParse rejects, such as "12a" or a
            // number beyond int range, also gives null.
            if (value == null || value.Length == 0)
            {
                return result;                
            }

            int parsedInt;
            
            if (int.TryParse(value, out parsedInt))
            {
                result = parsedInt;             
            }

            return result;
        }

        public static string ConvertSHSDateToDateString(this string value)
        {
            string result = value;
            DateTime date;

            // Formats are tried in order: "31122020" as ddMMyyyy, then "122020" as MMyyyy (day 1),
            // then a general current-culture parse. Text that matches none is returned unchanged.
            if (DateTime.TryParseExact(value, "ddMMyyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                return date.ToShortDateString();
            }
            else if (DateTime.TryParseExact(value, "MMyyyy",  System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                return date.ToShortDateString();
            }
            else if (DateTime.TryParse(value, out date))
            {
                return date.ToShortDateString();
            }
            return result;
        }
      
    }
}
