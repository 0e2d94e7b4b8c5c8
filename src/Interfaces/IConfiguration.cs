/*
 * Contract for reading and writing named connection strings and appSettings entries in a
 * configuration file whose path every call supplies.
 */
using System.Data.SqlClient;

namespace PlausexCentralInfrastructure.Interfaces
{
    public interface IConfiguration
    {
        SqlConnectionStringBuilder GetConnectionString(string sConnectionName, string sConfigPath);
        void AddConnectionString(string sConnectionName, string sConfigPath, string sConnectionString);
        string GetAppSettingValue(string sConfigPath, string sKeyName);
        void SetAppSettingValue(string sConfigPath, string sKeyName, string sValue);
    }
}
