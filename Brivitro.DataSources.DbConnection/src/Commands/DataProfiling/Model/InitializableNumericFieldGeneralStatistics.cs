/*
 * Reads five summary statistics of a numeric column from one reader row. Each column name is
 * passed through GetColumnName, and each value is taken through the inherited GetNumericValue
 * helper. Initialize is virtual, so a derived type can replace how these columns are read.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableNumericFieldGeneralStatistics : NumericFieldGeneralStatistics, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Minimum = GetNumericValue(dbDataReader.GetColumnName("minimum"), dbDataReader);
            Maximum = GetNumericValue(dbDataReader.GetColumnName("maximum"), dbDataReader);
            Average = GetNumericValue(dbDataReader.GetColumnName("average"), dbDataReader);
            StandardDeviation = GetNumericValue(dbDataReader.GetColumnName("standard_deviation"), dbDataReader);
            Variance = GetNumericValue(dbDataReader.GetColumnName("variance"), dbDataReader);
        }
    }
}
