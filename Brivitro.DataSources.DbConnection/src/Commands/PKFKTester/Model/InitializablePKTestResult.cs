/*
 * Fills a PKTestResult from the current row of a DbDataReader, using the same column-to-property
 * pattern as the foreign-key result.
 */
using System.Data.Common;
using Brivitro.DataSources.Base.PKFKTester.Model;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;

namespace Brivitro.DataSources.DbConnection.Commands.PKFKTester.Model
{
    public class InitializablePKTestResult : PKTestResult, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            // The three checks come back as strings, not booleans, and are copied exactly as the
            // query returns them.
            IsNonEmpty = dbDataReader.Field<string>("NON_EMPTY_TEST");
            IsNotNull = dbDataReader.Field<string>("NOT_NULL_TEST");
            IsUnique = dbDataReader.Field<string>("UNIQUE_TEST");
            // The counts are read as nullable longs.
            RowCount = dbDataReader.Field<long?>("ROW_COUNT");
            NullRowsCount = dbDataReader.Field<long?>("NULL_ROWS_COUNT");
            NonUniqueRowsCount = dbDataReader.Field<long?>("NON_UNIQUE_ROWS_COUNT");
            PKTest = dbDataReader.Field<string>("PK_TEST");
        }
    }
}
