/*
 * Reads one row of a string length histogram: the length column becomes Value, and count gives how
 * many values have that length. Initialize is virtual for derived types.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableStringFieldLengthDistribution : ValueWithCount<int>, IInitializable
    {
        public virtual void Initialize(DbDataReader dbDataReader)
        {
            Value = dbDataReader.Field<int>(dbDataReader.GetColumnName("length"));
            Count = dbDataReader.Field<long>(dbDataReader.GetColumnName("count"));
        }
    }
}
