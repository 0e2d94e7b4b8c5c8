/*
 * Writes a plain message, an error text and a caught exception to a temporary log file, then
 * checks that the file holds exactly these three lines in that order.
 */
using PlausexCentralInfrastructure;
using PlausexCentralInfrastructure.Interfaces;
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class LoggerTests
    {
        [Fact]
        public void WritesMessageErrorAndException()
        {
            string sLogFilePath = Path.GetTempFileName();
            ILogger logger = new Logger(sLogFilePath);

            logger.WriteMessage("plain");
            logger.WriteErrorLog("failed");
            try
            {
                throw new InvalidOperationException("broken");
            }
            catch (Exception ex)
            {
                logger.WriteErrorLog(ex);
            }

            string[] lines = File.ReadAllLines(sLogFilePath);
            File.Delete(sLogFilePath);
            Assert.Equal(3, lines.Length);
            Assert.Equal("plain", lines[0]);
            // An error line starts with a timestamp that begins and ends with a digit, followed by
            // ": " and the text; the plain message has no such prefix.
            Assert.Matches(@"^\d.*\d: failed$", lines[1]);
            // For an exception, the text after the timestamp is a first field, here Tests, then a
            // semicolon and the exception message.
            Assert.Matches(@"^\d.*\d: Tests;broken$", lines[2]);
        }
    }
}
