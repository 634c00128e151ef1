/*
 * Fills query and update timestamp statistics for one table from the current reader row. It uses
 * fixed upper-case column names that the SQL must return, and reads dates and counts as nullable
 * values.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.BasicStatistics
{
    public class InitializableQueryTimeStampsData : QueryTimeStampsData, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            Schema = dbDataReader.Field<string>("SCHEMA");
            Name = dbDataReader.Field<string>("NAME");
            ExternalId = dbDataReader.Field<string>("EXTERNAL_ID");
            LastQueryDateTime = dbDataReader.Field<DateTime?>("LAST_QUERY_DATE_TIME");
            NumberOfUserQueries = dbDataReader.Field<int?>("NUMBER_OF_USER_QUERIES");
            LastUserUpdate = dbDataReader.Field<DateTime?>("LAST_USER_UPDATE");
            // The column is NUMBER_OF_USER_UPDATE, with no trailing S, so the query must name it
            // exactly that way.
            NumberOfUserUpdates = dbDataReader.Field<int?>("NUMBER_OF_USER_UPDATE");
            LastLoadTime = dbDataReader.Field<DateTime?>("LAST_LOAD_TIME");
        }
    }
}
