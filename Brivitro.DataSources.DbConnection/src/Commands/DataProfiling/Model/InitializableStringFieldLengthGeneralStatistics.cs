/*
 * Reads summary statistics of string lengths from one reader row. Minimum and maximum are read as
 * nullable 64-bit integers, and average, standard deviation and variance as nullable floats. Each
 * column name passes through GetColumnName, and the SQL's column types must suit these target
 * types.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableStringFieldLengthGeneralStatistics : StringFieldLenghtGeneralStatistics, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Minimum = dbDataReader.Field<long?>(dbDataReader.GetColumnName("minimum"));
            Maximum = dbDataReader.Field<long?>(dbDataReader.GetColumnName("maximum"));
            Average = dbDataReader.Field<float?>(dbDataReader.GetColumnName("average"));
            StandardDeviation = dbDataReader.Field<float?>(dbDataReader.GetColumnName("standard_deviation"));
            Variance = dbDataReader.Field<float?>(dbDataReader.GetColumnName("variance"));
        }
    }
}
