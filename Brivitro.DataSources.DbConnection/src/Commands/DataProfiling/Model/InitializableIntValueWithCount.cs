/*
 * Reads one distinct integer value and how many rows hold it, from the value and count columns of
 * the current reader row; the count is read as a 64-bit number.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableIntValueWithCount : IntValueWithCount, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            Value = dbDataReader.Field<int>(dbDataReader.GetColumnName("value"));
            Count = dbDataReader.Field<long>(dbDataReader.GetColumnName("count"));
        }
    }
}
