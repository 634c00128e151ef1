/*
 * Reads a value and its occurrence count for column profiling. The value goes through the
 * inherited GetNumericValue helper into a nullable double, and Initialize is virtual so derived
 * types can change how it is read.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableDoubleValueWithCountColumnProfile : NullableDoubleValueWithCount, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Value = GetNumericValue(dbDataReader.GetColumnName("value"), dbDataReader);
            Count = dbDataReader.Field<long>(dbDataReader.GetColumnName("count"));
        }
    }
}
