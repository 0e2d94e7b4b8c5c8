/*
 * Reads and writes connection strings and appSettings in a configuration file chosen by path, not
 * the running program's own file. Each method opens the file afresh through an
 * ExeConfigurationFileMap, so no state is kept between calls. Writes are saved at once. Connection
 * strings are written back protected with DataProtectionConfigurationProvider. Missing connection
 * names give null, while missing appSettings keys throw.
 */
using PlausexCentralInfrastructure.Interfaces;
using System.Configuration;
using System.Data.SqlClient;

namespace PlausexCentralInfrastructure
{
    public class ConfigurationHelper : IConfiguration
    {
        public SqlConnectionStringBuilder GetConnectionString(string sConnectionName, string sConfigPath)
        {
            ExeConfigurationFileMap configurationFileMap = new ExeConfigurationFileMap();
            configurationFileMap.ExeConfigFilename = sConfigPath;

            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configurationFileMap, ConfigurationUserLevel.None);
            ConnectionStringsSection section = config.GetSection("connectionStrings") as ConnectionStringsSection;
            // An absent name yields null here, and the method then returns null instead of
            // throwing.
            ConnectionStringSettings cnSettings = section.ConnectionStrings[sConnectionName];

            if (cnSettings != null)
            {
                ////Try to unprotect section first.
                if (section.SectionInformation.IsProtected)
                {
                    // Unprotecting changes only the in-memory section. Nothing is saved here, so
                    // the file on disk stays as it was.
                    section.SectionInformation.UnprotectSection();
                }

                // Transform the connectionString to a strongly typed version
                // in order to have access to all the parameters and set them.
                SqlConnectionStringBuilder sqlConnection =
                    new SqlConnectionStringBuilder(cnSettings.ConnectionString);

                // Returning a builder lets callers read or change single keywords, such as the
                // data source, before opening a connection.
                return sqlConnection;
            }

            return null;
        }

        public void AddConnectionString(string sConnectionName, string sConfigPath, string sConnectionString)
        {
            ExeConfigurationFileMap configurationFileMap = new ExeConfigurationFileMap();
            configurationFileMap.ExeConfigFilename = sConfigPath;

            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configurationFileMap, ConfigurationUserLevel.None);
            ConnectionStringsSection section = config.GetSection("connectionStrings") as ConnectionStringsSection;
            ConnectionStringSettings cnSettings = section.ConnectionStrings[sConnectionName];

            if (section != null)
            {
                ////Try to unprotect section first.
                if (section.SectionInformation.IsProtected)
                {
                    // The section is unprotected before editing and protected again below.
                    // ForceSave with ConfigurationSaveMode.Full writes the whole section back to
                    // sConfigPath.
                    section.SectionInformation.UnprotectSection();
                }

                if (cnSettings != null)
                {
                    // An entry with the same name is overwritten in place; otherwise a new one is
                    // added, so one name never appears twice.
                    cnSettings.ConnectionString = sConnectionString;
                }
                else
                {
                    ////Add the connectionString
                    ConnectionStringSettings connectionStringSettings = new ConnectionStringSettings(sConnectionName, sConnectionString);
                    section.ConnectionStrings.Add(connectionStringSettings);
                }

                ////Protect again the section.
                section.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                ////Save the section.
                section.SectionInformation.ForceSave = true;
                ////Save the configuration file.
                config.Save(ConfigurationSaveMode.Full);
            }
        }

        public string GetAppSettingValue(string sConfigPath, string sKeyName)
        {
            string sResult = string.Empty;

            ExeConfigurationFileMap configurationFileMap = new ExeConfigurationFileMap();
            configurationFileMap.ExeConfigFilename = sConfigPath;

            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configurationFileMap, ConfigurationUserLevel.None);
            // For a missing key the indexer returns null, so the Value access throws
            // NullReferenceException; there is no default value.
            sResult = config.AppSettings.Settings[sKeyName].Value;

            return sResult;
        }

        public void SetAppSettingValue(string sConfigPath, string sKeyName, string sValue)
        {
            ExeConfigurationFileMap configurationFileMap = new ExeConfigurationFileMap();
            configurationFileMap.ExeConfigFilename = sConfigPath;

            System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(configurationFileMap, ConfigurationUserLevel.None);
            // Only an existing key can be set: a missing key throws before Save, leaving the file
            // unchanged.
            config.AppSettings.Settings[sKeyName].Value = sValue;
            config.Save();
        }
    }
}
