/*
 * Fills a row count record from the current reader row. The SQL must return SCHEMA, NAME,
 * EXTERNAL_ID and ROW_COUNT, and the last is read as a 64-bit count.
 */
using Brivitro.DataSources.Base.Models;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.BasicStatistics
{
    public class InitializableRowCountData : RowCountData, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            Schema = dbDataReader.Field<string>("SCHEMA");
            Name = dbDataReader.Field<string>("NAME");
            ExternalId = dbDataReader.Field<string>("EXTERNAL_ID");
            RowCount = dbDataReader.Field<long>("ROW_COUNT");
        }
    }
}
