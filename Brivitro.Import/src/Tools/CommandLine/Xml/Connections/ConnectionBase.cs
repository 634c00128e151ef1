using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Tools.CommandLine.Common;
using Brivitro.Settings.Cryptography;
using System.Xml.Serialization;

namespace Brivitro.Import.Tools.CommandLine.Xml.Connections
{
    /// <summary>
    /// One source connection of a command-line import file. Each source type serializes its own
    /// settings to XML and turns them into a connection string; the base keeps what every source
    /// shares: the command timeout and whether the SQL of the imported objects is parsed.
    /// </summary>
    public abstract class ConnectionBase
    {
        [XmlElement]
        public virtual int? Timeout { get; set; }

        [XmlElement]
        public bool? ParseSQL { get; set; }

        /// <summary>
        /// The SSH tunnel of the source, as the JSON of its connection details; empty when the
        /// source is reached directly.
        /// </summary>
        [XmlElement]
        public string SSHConnection { get; set; }

        public abstract DatabaseType GetConnectionCommandType();

        public abstract string GetConnectionString(bool withPooling, bool encrypt, bool trustServerCertificate);

        public abstract string GetHost();

        public abstract string GetDatabase();

        public abstract string GetDatabaseFull();

        public abstract bool? GetIsWindowsAuthentication();

        public abstract string GetLogin();

        public abstract string GetPassword();

        /// <summary>
        /// Fills the connection from a repository login.
        /// </summary>
        public abstract void SetConnection(LoginInfo loginInfo);

        /// <summary>
        /// Fills the connection from a source configured in the program.
        /// </summary>
        public abstract void SetConnection(IImportDatabaseRow databaseRow);

        /// <summary>
        /// Writes the connection back to a source row. Returns false when the connection cannot be
        /// used for the row.
        /// </summary>
        public abstract bool SetDataInDatabaseRow(IImportDatabaseRow databaseRow, IExceptionHandler exceptionHandler);

        public bool? GetParseSQL()
        {
            return ParseSQL;
        }

        protected void SetParseSQL(IImportDatabaseRow databaseRow)
        {
            ParseSQL = databaseRow.ParseSQL;
        }

        /// <summary>
        /// Puts a password from the file into the row in both forms: plain in Password and
        /// encrypted in PasswordEncrypted. A missing password clears both.
        /// </summary>
        protected void SetPassword(IImportDatabaseRow databaseRow, XmlTextObject password)
        {
            if (password?.Value == null)
            {
                databaseRow.Password = null;
                databaseRow.PasswordEncrypted = null;
            }
            else if (password.IsEncrypted)
            {
                databaseRow.Password = new SimpleAES().DecryptString(password.Value);
                databaseRow.PasswordEncrypted = password.Value;
            }
            else
            {
                databaseRow.Password = password.Value;
                databaseRow.PasswordEncrypted = new SimpleAES().EncryptToString(password.Value);
            }
        }
    }
}
