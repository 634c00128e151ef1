/*
 * Reads the smallest and largest string values of a text column from the current reader row, after
 * passing the column names minimum and maximum through GetColumnName.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableStringFieldGeneralStatistics : StringFieldGeneralStatistics, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            Minimum = dbDataReader.Field<string>(dbDataReader.GetColumnName("minimum"));
            Maximum = dbDataReader.Field<string>(dbDataReader.GetColumnName("maximum"));
        }
    }
}
