/*
 * Decides whether a named database on a MySQL, SQL Server or PostgreSQL server holds a Hive
 * metastore. The database type picks the ADO.NET provider. The method opens a connection from the
 * given string and passes it, with the database name, to the matching provider-specific check. The
 * connection is disposed once that check returns. The plain and data-catalog MySQL types share a
 * branch, as do the two SQL Server types, while PostgreSQL matches only through its data-catalog
 * type.
 */
using System;
using Microsoft.Data.SqlClient;
using Brivitro.Shared.Enums;
using MySqlConnector;
using Npgsql;

namespace Brivitro.Import.SourcesSupports.DatabasesSupports
{
    public class HiveMetastoreDatabasesSupport
    {
        public static bool VerifyIfDatabaseIsHiveMetastore(string connectionString, string databaseName,
            SharedDatabaseTypeEnum.DatabaseType? databaseType)
        {
            switch (databaseType)
            {
                case SharedDatabaseTypeEnum.DatabaseType.MySqlDatacatalog:
                case SharedDatabaseTypeEnum.DatabaseType.MySql:
                    using (MySqlConnection mySqlConnection = new MySqlConnection(connectionString))
                    {
                        mySqlConnection.Open();
                        // Returning from inside the using still disposes the connection after the
                        // check's result is taken.
                        return Brivitro.Import.SourcesSupports.DatabasesSupports.HiveMetastoreMySqlDatabasesSupport.VerifyIfDBMSDatabaseIsHiveMetastore(databaseName, mySqlConnection);
                    }
                case SharedDatabaseTypeEnum.DatabaseType.MSSQLDatacatalog:
                case SharedDatabaseTypeEnum.DatabaseType.SqlServer:
                    using (SqlConnection sqlConnection = new SqlConnection(connectionString))
                    {
                        sqlConnection.Open();
                        return Brivitro.Import.SourcesSupports.DatabasesSupports.HiveMetastoreSqlServerDatabasesSupport.VerifyIfDBMSDatabaseIsHiveMetastore(databaseName, sqlConnection);
                    }
                case SharedDatabaseTypeEnum.DatabaseType.PostgreSQLDatacatalog:
                    using (NpgsqlConnection npgsqlConnection = new NpgsqlConnection(connectionString))
                    {
                        npgsqlConnection.Open();
                        return Brivitro.Import.SourcesSupports.DatabasesSupports.HiveMetastorePostgreSqlDatabasesSupport.VerifyIfDBMSDatabaseIsHiveMetastore(databaseName, npgsqlConnection);
                    }
                // Any other type, including a null value, throws ArgumentException naming the type
                // through TypeToString. Exceptions from opening the connection are not caught
                // here.
                default:
                    throw new ArgumentException(SharedDatabaseTypeEnum.TypeToString(databaseType) +
                                                " is not a hive metastore");
            }
        }
    }
}
