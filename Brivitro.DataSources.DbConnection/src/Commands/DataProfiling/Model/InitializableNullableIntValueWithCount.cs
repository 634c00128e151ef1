/*
 * Reads a value and its row count from the current reader row. Unlike the non-null integer
 * variant, the value is read as a nullable integer, so a null value is kept as null.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableNullableIntValueWithCount : NullableIntValueWithCount, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            Value = dbDataReader.Field<int?>(dbDataReader.GetColumnName("value"));
            Count = dbDataReader.Field<long>(dbDataReader.GetColumnName("count"));
        }
    }
}
