/*
 * Builds Snowflake connection strings for password, browser or key-pair sign-in, and tests them by
 * running SHOW WAREHOUSES on a new SnowflakeDbConnection. GetConnectionString fills a
 * SnowflakeDbConnectionStringBuilder and passes it through RebuildSnowflakeConnectionString with
 * equals-sign doubling. The TryConnection methods parse the delegate's string back into a builder
 * and may drop warehouse and db. They reject forbidden characters, rebuild the string without
 * doubling and run the test command. The rebuild step always writes warehouse, db and role first
 * and in double quotes, which is why those names may contain '=' while user and password may not.
 */
using Brivitro.Import.Models;
using Brivitro.Import.SourcesSupports.Interfaces;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Shared.Enums;
using Snowflake.Data.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Brivitro.Import.SourcesSupports.ConnectionsSupports
{
    public class SnowflakeConnectionsSupport : IConnectionsSupport
    {
        /// <summary>
        /// User names and passwords may contain neither ';' nor '='; role, warehouse and database
        /// names only may not contain ';', since the rebuild step quotes them.
        /// </summary>
        public static readonly char[] invalidCharsInUsernameAndPassword = new[] { ';', '=' };
        public static readonly char[] invalidCharsInDatabaseName = new[] { ';' };

        public void CloseConnection(object connection)
        {
            var connectionObject = connection as SnowflakeDbConnection;
            if (connectionObject != null)
            {
                CloseConnection(connectionObject);
            }
        }

        /// <summary>
        /// Null and already closed connections are skipped, so a closed connection is not disposed
        /// here; otherwise Close runs before Dispose.
        /// </summary>
        public static void CloseConnection(SnowflakeDbConnection connection)
        {
            if (connection == null || connection.State == System.Data.ConnectionState.Closed)
            {
                return;
            }
            connection.Close();
            connection.Dispose();
        }

        public string GetConnectionString(ConnectionStringParameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Connection parameters object cannot be null.");
            }
            return GetConnectionString(parameters.Database, parameters.Host, parameters.Login, parameters.Password,
                parameters.WithDatabase, parameters.IdentifierName, parameters.SSLType, parameters.SSLKeyPath,
                parameters.ConnectionRole);
        }

        string GetConnectionString(string database, string host, string login, string password, bool withDatabase = true, 
            string warehouse = null, string sslType = null, string sslKeyPath = null, string connectionRole = null)
        {
            SnowflakeDbConnectionStringBuilder builder = new SnowflakeDbConnectionStringBuilder();
            try
            {
                // A full URL is reduced to its host name; a value that Uri cannot parse, such as a
                // bare host name, throws here and is kept unchanged.
                host = new Uri(host).Host;
            }
            catch (Exception) { }

            // The account is the first dot-separated label of the host, so host abc.region.host
            // gives account abc; the same host is stored under both host and server.
            builder["account"] = host.Split('.').FirstOrDefault();
            builder["host"] = host;
            builder["server"] = host;
            builder["user"] = login;

            // The sslType parameter selects the sign-in method; a value that maps to none of the
            // three cases below sets neither an authenticator nor a password.
            var authMethod = SnowflakeAuthMethod.StringToType(sslType);

            switch (authMethod)
            {
                case SnowflakeAuthMethod.SnowflakeAuthMethodEnum.UsernameAndPassword:
                    builder["authenticator"] = "snowflake";
                    builder["password"] = password;
                    break;

                case SnowflakeAuthMethod.SnowflakeAuthMethodEnum.Browser:
                    builder["authenticator"] = "externalbrowser";
                    break;

                case SnowflakeAuthMethod.SnowflakeAuthMethodEnum.KeyPair:
                    builder["authenticator"] = "snowflake_jwt";
                    builder["private_key_pwd"] = password;
                    // For key-pair sign-in the password is used as the private key's pass phrase.
                    // sslKeyPath is either the path of an existing key file or, when no such file
                    // exists, the key text itself.
                    if (File.Exists(sslKeyPath))
                    {
                        builder["private_key_file"] = sslKeyPath;
                    }
                    else
                    {
                        builder["private_key"] = sslKeyPath;
                    }
                    break;
            }

            // The database is added only when withDatabase is true and it is non-empty; the
            // warehouse, taken from IdentifierName, and the role are added whenever non-empty.
            if (withDatabase && !string.IsNullOrEmpty(database))
            {
                builder["db"] = database;
            }
            if (!string.IsNullOrEmpty(warehouse))
            {
                builder["warehouse"] = warehouse;
            }

            if (!string.IsNullOrEmpty(connectionRole))
            {
                builder["role"] = connectionRole;
            }
            // Equals signs inside the quoted warehouse, db and role values are doubled in the
            // string that is returned.
            return RebuildSnowflakeConnectionString(builder, true);
        }

        public virtual ConnectionResult TryConnection(TryConnectionParameters parameters)
        {
            var conn = new SnowflakeDbConnection();
            try
            {
                SnowflakeDbConnectionStringBuilder connStringBuilder = new SnowflakeDbConnectionStringBuilder
                {
                    ConnectionString = parameters.ConnectionStringBuilder()
                };

                // With UseOnlyRequiredFields the warehouse and database are dropped, so the test
                // does not depend on them.
                if (parameters.UseOnlyRequiredFields)
                {
                    if (connStringBuilder.ContainsKey("warehouse"))
                    {
                        connStringBuilder.Remove("warehouse");
                    }

                    if (connStringBuilder.ContainsKey("db"))
                    {
                        connStringBuilder.Remove("db");
                    }
                }

                // A virtual hook runs before validation, so anything a subclass adds also goes
                // through the checks below.
                AddDbNameToConnectionString(connStringBuilder);
                string message = string.Empty;
                // Checks run in a fixed order: user, password, role, warehouse, db. The first
                // failure is returned with no exception, its message and true, before any command
                // is run.
                if (!ValidateConnectionStringFieldCharacters(connStringBuilder, "user", "User name",
                    invalidCharsInUsernameAndPassword, out message))
                {
                    return new ConnectionResult(null, message, true);
                }

                if (!ValidateConnectionStringFieldCharacters(connStringBuilder, "password", "Password",
                    invalidCharsInUsernameAndPassword, out message, isPassword: true))
                {
                    return new ConnectionResult(null, message, true);
                }

                if (!ValidateConnectionStringFieldCharacters(connStringBuilder, "role", "Role name", 
                    invalidCharsInDatabaseName, out message))
                {
                    return new ConnectionResult(null, message, true);
                }

                if (!ValidateConnectionStringFieldCharacters(connStringBuilder, "warehouse", "Warehouse name",
                    invalidCharsInDatabaseName, out message))
                {
                    return new ConnectionResult(null, message, true);
                }

                if (!ValidateConnectionStringFieldCharacters(connStringBuilder, "db", "Database name",
                    invalidCharsInDatabaseName, out message))
                {
                    return new ConnectionResult(null, message, true);
                }

                // Unlike GetConnectionString, this rebuild leaves equals signs in warehouse, db
                // and role as they are.
                conn.ConnectionString = RebuildSnowflakeConnectionString(connStringBuilder);
                // The connection is returned only if the SHOW WAREHOUSES command runs without
                // throwing; the reader's rows are not read.
                using (var cmd = CommandsWithTimeout.Snowflake("SHOW WAREHOUSES", conn))
                {
                    cmd.ExecuteReader();
                }
            }
            catch (SnowflakeDbException e)
            {
                // Two driver error codes get fixed messages, one about a missing private key and
                // one about the key, pass phrase or user name. Any other code keeps the driver's
                // message.
                if (e.ErrorCode == 270008)
                {
                    return new ConnectionResult(exception: e, message: "Please provide the private key or path to a private key.");
                }
                if (e.ErrorCode == 270052)
                {
                    return new ConnectionResult(exception: e, message: "Invalid key, pass phrase or wrong username was provided.");
                }
                return new ConnectionResult(exception: e, message: e.Message);
            }
            catch (AggregateException exception)
            {
                // For an AggregateException the message of its first inner exception is reported.
                return new ConnectionResult(exception: exception, message: exception.InnerException.Message);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(exception: ex, message: ex.Message);
            }
            return new ConnectionResult(connection: conn);
        }

        public virtual async Task<ConnectionResult> TryConnectionAsync(TryConnectionParameters parameters)
        {
            var conn = new SnowflakeDbConnection();
            try
            {
                SnowflakeDbConnectionStringBuilder connStringBuilder = new SnowflakeDbConnectionStringBuilder
                {
                    ConnectionString = parameters.ConnectionStringBuilder()
                };

                if (parameters.UseOnlyRequiredFields)
                {
                    if (connStringBuilder.ContainsKey("warehouse"))
                    {
                        connStringBuilder.Remove("warehouse");
                    }

                    if (connStringBuilder.ContainsKey("db"))
                    {
                        connStringBuilder.Remove("db");
                    }
                }

                AddDbNameToConnectionString(connStringBuilder);
                // This variant checks only user, password and db, and only for ';', each with a
                // fixed message. Role and warehouse are not checked, and '=' is not rejected.
                if (connStringBuilder.ContainsKey("user") && connStringBuilder["user"].ToString().Contains(';'))
                {
                    return new ConnectionResult(null, "User name cannot contain semicolon", true);
                }

                if (connStringBuilder.ContainsKey("password") && connStringBuilder["password"].ToString().Contains(';'))
                {
                    return new ConnectionResult(null, "Password cannot contain semicolon", true);
                }

                if (connStringBuilder.ContainsKey("db") && connStringBuilder["db"].ToString().Contains(';'))
                {
                    return new ConnectionResult(null, "Database name cannot contain semicolon", true);
                }

                conn.ConnectionString = RebuildSnowflakeConnectionString(connStringBuilder);
                using (var cmd = CommandsWithTimeout.Snowflake("SHOW WAREHOUSES", conn))
                {
                    cmd.ExecuteReader();
                }
            }
            catch (SnowflakeDbException e)
            {
                // Error codes and exceptions are mapped to messages the same way as in
                // TryConnection.
                if (e.ErrorCode == 270008)
                {
                    return new ConnectionResult(exception: e, message: "Please provide the private key or path to a private key.");
                }
                if (e.ErrorCode == 270052)
                {
                    return new ConnectionResult(exception: e, message: "Invalid key, pass phrase or wrong username was provided.");
                }
                return new ConnectionResult(exception: e, message: e.Message);
            }
            catch (AggregateException exception)
            {
                return new ConnectionResult(exception: exception, message: exception.InnerException.Message);
            }
            catch (Exception ex)
            {
                return new ConnectionResult(exception: ex, message: ex.Message);
            }
            return new ConnectionResult(connection: conn);
        }

        string RebuildSnowflakeConnectionString(SnowflakeDbConnectionStringBuilder snowflakeDbConnectionString, bool shouldEqualSignBeDoubled = false)
        {
            // Warehouse, db and role are moved to the front as double-quoted values with inner
            // quotes doubled, and are removed from the builder passed in, which this call changes.
            // The remaining keys follow in the builder's own format. For example, warehouse a"b=c
            // becomes warehouse="a""b==c"; with doubling on and warehouse="a""b=c"; with it off.
            var builder = new StringBuilder();
            string[] keysAllowingEquals = new[] { "warehouse", "db", "role" };

            foreach (var key in keysAllowingEquals)
            {
                if (snowflakeDbConnectionString.ContainsKey(key))
                {
                    var value = snowflakeDbConnectionString[key]?.ToString();
                    value = value.Replace("\"", "\"\"");
                    value = shouldEqualSignBeDoubled ? value.Replace("=", "==") : value;
                    builder.Append($"{key}=\"{value}\";");
                    snowflakeDbConnectionString.Remove(key);
                }
            }
            builder.Append(snowflakeDbConnectionString.ToString());
            return builder.ToString();
        }

        public static bool ValidateConnectionStringFieldCharacters(
            SnowflakeDbConnectionStringBuilder connStringBuilder,
            string key,
            string userFriendlyFieldName,
            char[] invalidChars,
            out string message,
            bool isPassword = false)
        {
            // A key that is absent counts as valid, with an empty message.
            if (connStringBuilder.ContainsKey(key))
            {
                return ValidateFieldCharacters(
                    userFriendlyFieldName,
                    connStringBuilder[key].ToString(),
                    invalidChars,
                    out message,
                    isPassword);
            }

            message = string.Empty;
            return true;
        }

        public static bool ValidateFieldCharacters(string userFriendlyFieldName,
            string fieldValue, char[] invalidChars, out string message,
            bool isPassword)
        {
            // Each invalid character found is listed once, in the order of invalidChars.
            var invalidCharactersInPassword = GetInvalidCharactersFromText(fieldValue, invalidChars);
            if (invalidCharactersInPassword.Any())
            {
                string passwordMessage = "Password contains invalid characters. More details in - <href=https://vendor-docs.example/docs/snowflake-database>Learn more</href>";
                // Other fields name every offending character: user name a;b=c checked against ';'
                // and '=' gives "User name cannot contain ; = characters.". A password instead
                // gets a fixed message that lists no characters.
                string message2 = userFriendlyFieldName + " cannot contain " + string.Join(" ", invalidCharactersInPassword) + " characters.";
                message = isPassword ? passwordMessage : message2;
                return false;
            }

            message = string.Empty;
            return true;
        }

        static IEnumerable<char> GetInvalidCharactersFromText(string text, char[] invalidChars)
        {
            return invalidChars.Where(x => text.Contains(x)).ToList();
        }

        /// <summary>
        /// Empty here, so TryConnection adds no database name; being protected virtual, a derived
        /// class can add one.
        /// </summary>
        protected virtual void AddDbNameToConnectionString(SnowflakeDbConnectionStringBuilder connStringBuilder)
        {
        }
    }
}
