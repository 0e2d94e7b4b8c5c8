/*
 * Each test gets its own temporary config file, written in the constructor and deleted in Dispose.
 * The file holds one plain connection string named Main and one app setting, Mode. The tests cover
 * reading and changing that setting, reading a connection string or null for an unknown name, and
 * adding a connection string that is then stored protected and can be replaced.
 */
using PlausexCentralInfrastructure;
using PlausexCentralInfrastructure.Interfaces;
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
    public class ConfigurationHelperTests : IDisposable
    {
        /// <summary>
        /// The Guid in the file name keeps test instances from sharing a file.
        /// </summary>
        private readonly string sConfigPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
        private readonly IConfiguration configuration = new ConfigurationHelper();

        public ConfigurationHelperTests()
        {
            File.WriteAllText(sConfigPath,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration>" +
                "<connectionStrings><add name=\"Main\" connectionString=\"Data Source=dbserver;Initial Catalog=Plausi\" /></connectionStrings>" +
                "<appSettings><add key=\"Mode\" value=\"test\" /></appSettings></configuration>");
        }

        public void Dispose()
        {
            File.Delete(sConfigPath);
        }

        [Fact]
        public void GetsAndSetsAppSetting()
        {
            Assert.Equal("test", configuration.GetAppSettingValue(sConfigPath, "Mode"));

            // The read that follows is expected to return the new value, so the change must be
            // kept.
            configuration.SetAppSettingValue(sConfigPath, "Mode", "live");

            Assert.Equal("live", configuration.GetAppSettingValue(sConfigPath, "Mode"));
        }

        [Fact]
        public void GetsPlainConnectionStringOrNull()
        {
            SqlConnectionStringBuilder sqlConnection = configuration.GetConnectionString("Main", sConfigPath);

            Assert.Equal("dbserver", sqlConnection.DataSource);
            Assert.Equal("Plausi", sqlConnection.InitialCatalog);
            // An unknown name gives null rather than an exception, which is what the example
            // program's else branch expects.
            Assert.Null(configuration.GetConnectionString("Missing", sConfigPath));
        }

        [Fact]
        public void AddsProtectedConnectionStringAndUpdatesIt()
        {
            configuration.AddConnectionString("Other", sConfigPath, "Data Source=srv2;Initial Catalog=Cat2");

            string sFile = File.ReadAllText(sConfigPath);
            // After the add, the whole connectionStrings section is protected, so neither the new
            // server srv2 nor Main's existing server dbserver may appear as plain text.
            Assert.Contains("configProtectionProvider=\"DataProtectionConfigurationProvider\"", sFile);
            Assert.DoesNotContain("srv2", sFile);
            Assert.DoesNotContain("dbserver", sFile);
            // Reading through the helper still yields the plain values.
            SqlConnectionStringBuilder sqlConnection = configuration.GetConnectionString("Other", sConfigPath);
            Assert.Equal("srv2", sqlConnection.DataSource);
            Assert.Equal("Cat2", sqlConnection.InitialCatalog);

            // Adding under an existing name is expected to replace that entry rather than add a
            // second one.
            configuration.AddConnectionString("Other", sConfigPath, "Data Source=srv3;Initial Catalog=Cat3");

            Assert.Equal("srv3", configuration.GetConnectionString("Other", sConfigPath).DataSource);
            Assert.Equal("dbserver", configuration.GetConnectionString("Main", sConfigPath).DataSource);
            // Opening the file with ConfigurationManager rather than the helper checks that the
            // saved file holds exactly one entry named Other.
            ExeConfigurationFileMap configurationFileMap = new ExeConfigurationFileMap { ExeConfigFilename = sConfigPath };
            ConnectionStringsSection section = ConfigurationManager.OpenMappedExeConfiguration(configurationFileMap, ConfigurationUserLevel.None).ConnectionStrings;
            Assert.Single(section.ConnectionStrings.Cast<ConnectionStringSettings>(), c => c.Name == "Other");
        }
    }
}
