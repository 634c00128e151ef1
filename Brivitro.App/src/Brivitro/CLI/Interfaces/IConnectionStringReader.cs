namespace Brivitro.CLI.Interfaces
{
    /// <summary>
    /// Reads the repository connection string (DefaultConnection) from the appsettings.json in the
    /// given folder.
    /// </summary>
    public interface IConnectionStringReader
    {
        /// <summary>
        /// The connection string decrypted.
        /// </summary>
        string GetDecryptedConnectionString(string directoryPath);

        /// <summary>
        /// The connection string as stored, normally encrypted.
        /// </summary>
        string GetConnectionString(string directoryPath);
    }
}
