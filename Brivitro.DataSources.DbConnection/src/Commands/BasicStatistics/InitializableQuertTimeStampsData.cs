/*
 * Fills a query time-stamp record from one database result row by copying named columns onto its
 * inherited properties, so it can be built through the IInitializable contract.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;
using static Brivitro.Helpers.Extensions.DbDataReaderExtensions;

namespace Brivitro.DataSources.DbConnection.Commands.BasicStatistics
{
    public class InitializableQuertTimeStampsData : QueryTimeStampsData, IInitializable
    {
        /// <summary>
        /// Reads the reader's current row only, so the caller must already have advanced it onto a
        /// row, and each column name must match the query's result columns.
        /// </summary>
        public void Initialize(DbDataReader dbDataReader)
        {
            Schema = dbDataReader.Field<string>("SCHEMA");
            Name = dbDataReader.Field<string>("NAME");
            ExternalId = dbDataReader.Field<string>("EXTERNAL_ID");
            // Dates and counts are requested as nullable types.
            LastQueryDateTime = dbDataReader.Field<DateTime?>("LAST_QUERY_DATE_TIME");
            NumberOfUserQueries = dbDataReader.Field<int?>("NUMBER_OF_USER_QUERIES");
            LastUserUpdate = dbDataReader.Field<DateTime?>("LAST_USER_UPDATE");
            NumberOfUserUpdates = dbDataReader.Field<int?>("NUMBER_OF_USER_UPDATE");
            LastLoadTime = dbDataReader.Field<DateTime?>("LAST_LOAD_TIME");
        }
    }
}
