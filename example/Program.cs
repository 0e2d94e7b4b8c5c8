/*
 * Reads command-line switches and can first add a named connection string to the given config
 * file. It then prints the server and database of that connection, or a notice when no connection
 * has that name. Next it encrypts the given number with the key file and prints both the result
 * and its decryption. Finally it writes one line to the log file.
 */
using PlausexCentralInfrastructure;
using PlausexCentralInfrastructure.Interfaces;
using PlausexCentralInfrastructure.Utilities;
using System;
using System.Data.SqlClient;

namespace Example
{
    /// <summary>
    /// Usage: Example -config FILE -name NAME [-connection "TEXT"] -key FILE -ahv NUMBER -log FILE
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            Arguments arguments = new Arguments(args);
            string sConfigPath = arguments["config"];
            string sConnectionName = arguments["name"];

            IConfiguration configuration = new ConfigurationHelper();
            // The connection switch is optional; without it, the name must already be in the
            // config file, or the else branch below reports it missing.
            if (arguments["connection"] != null)
            {
                configuration.AddConnectionString(sConnectionName, sConfigPath, arguments["connection"]);
            }

            SqlConnectionStringBuilder sqlConnection = configuration.GetConnectionString(sConnectionName, sConfigPath);
            if (sqlConnection != null)
            {
                Console.WriteLine("DataSource: " + sqlConnection.DataSource);
                Console.WriteLine("InitialCatalog: " + sqlConnection.InitialCatalog);
            }
            else
            {
                Console.WriteLine("No connection string is named " + sConnectionName);
            }

            // Encryption and decryption get the same key file path, so the second printed line
            // should show the input number again.
            string sCodes = AESHelper.EncryptISOSAHVNummer(arguments["ahv"], arguments["key"]);
            Console.WriteLine("Encrypted: " + sCodes);
            Console.WriteLine("Decrypted: " + AESHelper.DecryptISOSAHVNummer(sCodes, arguments["key"]));

            ILogger logger = new Logger(arguments["log"]);
            logger.WriteErrorLog("AHV number encrypted for " + sConnectionName);
        }
    }
}
