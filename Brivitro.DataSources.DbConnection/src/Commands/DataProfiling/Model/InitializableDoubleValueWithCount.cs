/*
 * Reads one distinct numeric value as a double, together with how often it occurs, from the value
 * and count columns of the current reader row.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableDoubleValueWithCount : DoubleValueWithCount, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            Value = dbDataReader.Field<double>(dbDataReader.GetColumnName("value"));
            Count = dbDataReader.Field<long>(dbDataReader.GetColumnName("count"));
        }
    }
}
