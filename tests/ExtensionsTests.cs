/*
 * Checks string and DateTime extension helpers for parsing flags, dates, numbers and secure
 * strings, all under the de-CH culture set in the constructor.
 */
using PlausexCentralInfrastructure.Extensions;
using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace Tests
{
    public class ExtensionsTests
    {
        public ExtensionsTests()
        {
            // The library is written for Swiss date formats.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-CH");
        }

        [Fact]
        public void BooleanToInt()
        {
            // Surrounding spaces are ignored and "1" also counts as true, while other words such
            // as "yes" give 0.
            Assert.Equal(1, " True ".BooleanToInt());
            Assert.Equal(1, "1".BooleanToInt());
            Assert.Equal(0, "yes".BooleanToInt());
        }

        [Fact]
        public void TagMonatJahrToDate()
        {
            // "5.3" with "2014" reads as day 5, month 3. An empty day and month gives 1 January.
            // An empty year or an impossible date such as 31.2 gives 9 January 9999 instead of
            // throwing.
            Assert.Equal(new DateTime(2014, 3, 5), DateTime.MinValue.TagMonatJahrToDate("5.3", "2014"));
            Assert.Equal(new DateTime(2014, 1, 1), DateTime.MinValue.TagMonatJahrToDate("", "2014"));
            Assert.Equal(new DateTime(9999, 1, 9), DateTime.MinValue.TagMonatJahrToDate("5.3", ""));
            Assert.Equal(new DateTime(9999, 1, 9), DateTime.MinValue.TagMonatJahrToDate("31.2", "2014"));
        }

        [Fact]
        public void SecureStringRoundTrip()
        {
            Assert.Equal("geheim", "geheim".ToSecureString().SecureStringToString());
            // Blank input yields null rather than an empty secure string.
            Assert.Null(" ".ToSecureString());
        }

        [Fact]
        public void YearWithLocalTimeToInt()
        {
            // Only the leading four-digit year is taken from "2002+0020".
            Assert.Equal(2002, "2002+0020".YearWithLocalTimeToInt());
        }

        [Fact]
        public void ConvertToNullableInt()
        {
            Assert.Equal(42, "42".ConvertToNullableInt());
            // Both empty and non-numeric text give null instead of throwing.
            Assert.Null("".ConvertToNullableInt());
            Assert.Null("abc".ConvertToNullableInt());
        }

        [Fact]
        public void ConvertSHSDateToDateString()
        {
            // Eight digits are read as ddMMyyyy, six digits as MMyyyy with day 1, and yyyy-MM-dd
            // is reformatted as well. Text that is not a date comes back unchanged.
            Assert.Equal("05.03.2014", "05032014".ConvertSHSDateToDateString());
            Assert.Equal("01.03.2014", "032014".ConvertSHSDateToDateString());
            Assert.Equal("05.03.2014", "2014-03-05".ConvertSHSDateToDateString());
            Assert.Equal("unbekannt", "unbekannt".ConvertSHSDateToDateString());
        }
    }
}
