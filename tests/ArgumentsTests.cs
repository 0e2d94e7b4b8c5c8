/*
 * Parses one mixed argument list and checks the values read back under differently cased names.
 */
using PlausexCentralInfrastructure.Utilities;
using Xunit;

namespace Tests
{
    public class ArgumentsTests
    {
        [Fact]
        public void ParsesSwitchFormsAndValues()
        {
            Arguments arguments = new Arguments(new[]
            {
                "-config", "app.config", "--name=Main", "/key:'demo.key'", "-verbose",
                "-NAME", "Other", "/path:C:\\dir", "-url", "http://host:8080/x", "-last"
            });

            Assert.Equal("app.config", arguments["config"]);
            // Although "-NAME Other" follows "--name=Main", the lookup still gives Main, so the
            // first value of a repeated switch is kept.
            Assert.Equal("Main", arguments["Name"]);
            Assert.Equal("demo.key", arguments["KEY"]);
            Assert.Equal("true", arguments["verbose"]);
            Assert.Equal("C:\\dir", arguments["path"]);
            Assert.Equal("http://host:8080/x", arguments["url"]);
            // A final switch with nothing after it still reads as "true".
            Assert.Equal("true", arguments["last"]);
            Assert.Null(arguments["missing"]);
        }
    }
}
