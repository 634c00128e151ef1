/*
 * Fills an FKTestResult from the row the DbDataReader is currently on, mapping upper-case result
 * columns to properties. Test outcomes are read as strings and counts as nullable longs.
 */
using System.Data.Common;
using Brivitro.DataSources.Base.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;

namespace Brivitro.DataSources.DbConnection.Commands.PKFKTester.Model
{
    public class InitializableFKTestResult : FKTestResult, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            IsNonEmpty = dbDataReader.Field<string>("FOREIGN_TABLE_NON_EMPTY_TEST");
            ReferentialIntegrity = dbDataReader.Field<string>("REFERENTIAL_INTEGRITY_TEST");
            ForeignKeys = dbDataReader.Field<long?>("FOREIGN_KEYS");
            ForeignTableRowsCount = dbDataReader.Field<long?>("FOREIGN_TABLE_ROWS_COUNT");
            MatchingForeignKeys = dbDataReader.Field<long?>("MATCHING_FOREIGN_KEYS");
            // Column names abbreviate "FKEY" where the property names spell it out, so renaming
            // either side means updating the query's aliases too.
            MatchingForeignKeysRowsCount = dbDataReader.Field<long?>("MATCHING_FKEY_ROWS_COUNT");
            NullForeignRowsCount = dbDataReader.Field<long?>("NULL_FOREIGN_ROWS_COUNT");
            OrphanedForeignKeys = dbDataReader.Field<long?>("ORPHANED_FOREIGN_KEYS");
            OrphanedForeignKeyRowsCount = dbDataReader.Field<long?>("ORPHANED_FKEY_ROWS_COUNT");
            FKTest = dbDataReader.Field<string>("FK_TEST");
            // This value is not read from the reader; every result loaded here gets "OK".
            ColumnsCorrectnessTest = "OK";
        }
    }
}
