/*
 * Reads PolyBase external data sources, and the external tables that use them, from a SQL Server
 * catalog. It returns one Server per data source, with its tables attached.
 * LoadServersAndDataSources checks database type and version, then passes the connection to
 * RunLoadServersCommand. That method runs two catalog queries in order: data sources first, then
 * tables matched to them by data_source_id. Any failure on the way gives an empty list instead of
 * an exception.
 */
using Brivitro.Import.Models;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.SqlServerPolybase;
using Brivitro.Shared.Enums;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.Helpers.SqlServer
{
    public class PolybaseHelperShared
    {
        public static List<Server> LoadServersAndDataSources(object connection, DatabaseVersionUpdate databaseVersion, SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            // Any type other than SqlServer, including null, counts as supported; SqlServer needs
            // major version 13 or later.
            bool isSupported = databaseType != SharedDatabaseTypeEnum.DatabaseType.SqlServer || databaseType == SharedDatabaseTypeEnum.DatabaseType.SqlServer && databaseVersion.Version >= 13;
            // The real connection_options column is read only from version 15 on; version 14, for
            // example, gets the placeholder column instead.
            bool isConnectionOptionsColumnSupported = databaseType != SharedDatabaseTypeEnum.DatabaseType.SqlServer || databaseType == SharedDatabaseTypeEnum.DatabaseType.SqlServer && databaseVersion.Version >= 15;
            if (isSupported)
            {
                try
                {
                    return RunLoadServersCommand(connection: connection, isConnectionOptionsColumnSupported);
                }
                catch (Exception)
                {
                    return new List<Server>();
                }
            }
            else
                return new List<Server>();
        }

        private static List<Server> RunLoadServersCommand(object connection, bool isConnectionOptionsColumnSupported = false)
        {
            try
            {
                // The empty literal keeps the result at four columns, so the reader below can read
                // ordinal 3 in both cases.
                string connectionOptionsQuery = isConnectionOptionsColumnSupported ? "connection_options" : "'' as connection_options";
                var servers = new List<Server>();
                using (SqlCommand command = CommandsWithTimeout.SqlServer($"SELECT data_source_id, name, location, {connectionOptionsQuery} FROM sys.external_data_sources;", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL connection_options becomes an empty string; the other three
                        // columns are read without a null check.
                        servers.Add(new Server(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), !reader.IsDBNull(3) ? reader.GetString(3) : String.Empty));
                    }
                }
                // This query must run after the servers list is filled, because each table row is
                // attached to an existing Server by id.
                using (SqlCommand command = CommandsWithTimeout.SqlServer($"SELECT ET.data_source_id, S.name, ET.name, ET.location FROM sys.external_tables AS ET INNER JOIN sys.schemas AS S ON S.schema_id = ET.schema_id INNER JOIN sys.external_data_sources AS EDS ON EDS.data_source_id = ET.data_source_id;", connection))
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int id = reader.GetInt32(0);
                        // A table whose data_source_id has no loaded Server is dropped without
                        // error through the null-conditional call.
                        servers.Where(x => x.Id == id).FirstOrDefault()?.AddDataSource(reader.GetString(1), reader.GetString(2), reader.GetString(3));
                    }
                }
                return servers;
            }
            catch
            {
                return new List<Server>();

            }
        }
    }
}
