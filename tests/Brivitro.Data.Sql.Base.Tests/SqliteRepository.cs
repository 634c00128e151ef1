/*
 * Sets up a SQLite database in its own temporary file for the command tests and removes it
 * afterwards. The constructor points the command base at this assembly's SqlFiles resources and
 * runs the given script. Count reads a single number back, and Dispose releases connections before
 * deleting the file.
 */
using System;
using System.IO;
using System.Reflection;
using Brivitro.Data.Sql.Base.Configuration;
using Microsoft.Data.Sqlite;

namespace Brivitro.Data.Sql.Base.Tests
{
    /// <summary>
    /// A repository in a temporary SQLite file; the commands read their SQL from this test assembly.
    /// </summary>
    internal sealed class SqliteRepository : ConfigurationDataBase, IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps each test's database file separate.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), $"brivitro-tests-{Guid.NewGuid():N}.db");

        public SqliteRepository(string schemaAndData) : base(null)
        {
            // Commands look up their SQL as resources under SqlFiles in this test assembly.
            SqlFilesPath = "SqlFiles";
            Assembly = typeof(SqliteRepository).Assembly;
            // Pooling is off, so closing a connection releases the file.
            ConnectionString = new SqliteConnectionStringBuilder { DataSource = path, Pooling = false }.ToString();
            CommandsTimeout = 30;

            using SqliteConnection connection = new SqliteConnection(ConnectionString);
            connection.Open();
            using SqliteCommand command = connection.CreateCommand();
            command.CommandText = schemaAndData;
            // The whole script, with several statements separated by semicolons, runs in one call.
            command.ExecuteNonQuery();
        }

        public long Count(string sql)
        {
            using SqliteConnection connection = new SqliteConnection(ConnectionString);
            connection.Open();
            using SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            // SQLite returns COUNT(*) as a 64-bit integer, which is why the result is cast to
            // long.
            return (long)command.ExecuteScalar();
        }

        public void Dispose()
        {
            // Clears any pooled connections so the file is no longer held open when it is deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(path);
        }
    }
}
