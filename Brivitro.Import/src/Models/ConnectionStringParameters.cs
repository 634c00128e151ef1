/*
 * Holds the settings a connection string may be built from, as plain settable properties with no
 * checks. Most start as null or false, while WithDatabase and IsServiceName start as true, and
 * nothing here checks which combination of fields is filled.
 */
using System.Data.Odbc;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.Import.Models
{
    public class ConnectionStringParameters
    {
        public string ApplicationName { get; set; }

        public string Database { get; set; }

        public string Host { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public AuthenticationTypeEnum AuthenticationType { get; set; }

        /// <summary>
        /// Nullable, so an unset port stays distinct from any number that was given.
        /// </summary>
        public int? Port { get; set; }

        public string IdentifierName { get; set; }

        public bool WithPooling { get; set; }

        public bool IsUnicode { get; set; }

        public bool IsDirectConnect { get; set; }

        public bool Encrypt { get; set; }

        public bool TrustServerCertificate { get; set; }

        public string KeyPath { get; set; }

        public string CertPath { get; set; }

        public string CaPath { get; set; }

        public string Cipher { get; set; }

        /// <summary>
        /// Starts false explicitly, which matches the default a bool gets anyway.
        /// </summary>
        public bool UseStandardConnectionString { get; set; } = false;

        public string UserConnectionString { get; set; }

        /// <summary>
        /// Starts true, so a new instance has this flag set until a caller clears it.
        /// </summary>
        public bool WithDatabase { get; set; } = true;

        /// <summary>
        /// Also starts true for a new instance.
        /// </summary>
        public bool IsServiceName { get; set; } = true;

        public bool IsSrv { get; set; }

        public string AuthenticationDatabase { get; set; }

        public string ReplicaSet { get; set; }

        public string MultiHost { get; set; }

        public string SSLType { get; set; }

        public string SSLKeyPath { get; set; }

        public string ConnectionRole { get; set; }

        public string Charset { get; set; }

        /// <summary>
        /// Param1 to Param10 are ten untyped string slots, and this class fixes no meaning for any
        /// of them.
        /// </summary>
        public string Param1 { get; set; }

        public string Param2 { get; set; }

        public string Param3 { get; set; }

        public string Param4 { get; set; }

        public string Param5 { get; set; }

        public string Param6 { get; set; }

        public string Param7 { get; set; }

        public string Param8 { get; set; }

        public string Param9 { get; set; }

        public string Param10 { get; set; }

        public string SSHConnectionDetailsJson { get; set; }
    }
}
