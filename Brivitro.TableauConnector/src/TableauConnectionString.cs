/*
 * Reads and writes the connection settings of a server as a connection string through
 * DbConnectionStringBuilder. Parse pulls each setting out by its key and ToString writes the same
 * keys back, so the two must keep to the same key names. A key that is absent parses to null, and
 * IsToken is true only when its value reads as the boolean true.
 */
using System;
using System.Data.Common;

namespace Brivitro.TableauConnector
{
    /// <summary>
    /// The connection settings of a server, kept as a connection string: the host, the site
    /// (content URL; empty for the default site) and either user name and password or a personal
    /// access token name (Login) and secret (Token).
    /// </summary>
    public class TableauConnectionString
    {
        /// <summary>
        /// Key names shared by Parse and ToString; renaming one here changes both what is read and
        /// what is written.
        /// </summary>
        private const string HOST = "host";
        private const string SITE = "site";
        private const string LOGIN = "login";
        private const string PASSWORD = "password";
        private const string TOKEN = "token";
        private const string IS_TOKEN = "isToken";

        public string Host { get; }
        public string Site { get; }
        public string Login { get; }
        public string Password { get; }
        public string Token { get; }
        public bool IsToken { get; }

        public TableauConnectionString(string host, string site, string login, string password, string token, bool isToken)
        {
            Host = host;
            Site = site;
            Login = login;
            Password = password;
            Token = token;
            IsToken = isToken;
        }

        public static TableauConnectionString Parse(string connectionString)
        {
            // A null string is parsed as empty, so every setting comes out null and IsToken false.
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            string Get(string key) => builder.TryGetValue(key, out var value) ? value?.ToString() : null;
            // Only a value that bool.TryParse reads as true, e.g. "true" or "True", sets IsToken;
            // "yes", "1" or no value give false.
            return new TableauConnectionString(Get(HOST), Get(SITE), Get(LOGIN), Get(PASSWORD), Get(TOKEN),
                bool.TryParse(Get(IS_TOKEN), out var isToken) && isToken);
        }

        public override string ToString()
        {
            // Null settings are written as empty strings, and IsToken as "True" or "False", which
            // Parse reads back through bool.TryParse.
            var builder = new DbConnectionStringBuilder
            {
                [HOST] = Host ?? string.Empty,
                [SITE] = Site ?? string.Empty,
                [LOGIN] = Login ?? string.Empty,
                [PASSWORD] = Password ?? string.Empty,
                [TOKEN] = Token ?? string.Empty,
                [IS_TOKEN] = IsToken.ToString()
            };
            return builder.ConnectionString;
        }
    }
}
