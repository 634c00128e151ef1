/*
 * Reads DefaultConnection.ConnectionString from appsettings.json in a given directory, either as
 * stored or after SimpleAES decryption. Each call opens and parses the file again, so later edits
 * are seen.
 */
using Brivitro.CLI.Interfaces;
using Brivitro.CLI.Models;
using Brivitro.Settings.Cryptography;
using Newtonsoft.Json;

namespace Brivitro.CLI.Tools
{
    internal class ConnectionStringReader : IConnectionStringReader
    {
        public string GetDecryptedConnectionString(string directoryPath)
        {
            string connectionString;
            using (StreamReader reader = new StreamReader(Path.Combine(directoryPath, "appsettings.json")))
            {
                // A missing file throws from StreamReader, and a file without a DefaultConnection
                // section throws a NullReferenceException here.
                connectionString = JsonConvert.DeserializeObject<AppSettings>(reader.ReadToEnd())!.DefaultConnection.ConnectionString;
            }
            return SimpleAES.GetDecrypted(connectionString);
        }

        public string GetConnectionString(string directoryPath)
        {
            string connectionString;
            using (StreamReader reader = new StreamReader(Path.Combine(directoryPath, "appsettings.json")))
            {
                connectionString = JsonConvert.DeserializeObject<AppSettings>(reader.ReadToEnd())!.DefaultConnection.ConnectionString;
            }
            return connectionString;
        }
    }
}
