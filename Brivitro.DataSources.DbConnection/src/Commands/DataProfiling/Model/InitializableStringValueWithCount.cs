/*
 * Reads one distinct string value and its count from the current reader row.
 */
using Brivitro.DataSources.Base.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model
{
    public class InitializableStringValueWithCount : StringValueWithCount, IInitializable
    {
        public void Initialize(DbDataReader dbDataReader)
        {
            try
            {
                Value = dbDataReader.Field<string>(dbDataReader.GetColumnName("value"));
                Count = dbDataReader.Field<long>(dbDataReader.GetColumnName("count"));
            }
            catch (IndexOutOfRangeException ex)
            {
                // Only an index error escapes, rewrapped with a fixed message. Any other failure
                // reaches the catch below, which also clears a Value that was already read when
                // only Count failed.
                throw new IndexOutOfRangeException($"This column doesn't exist.", ex);
            }
            catch (Exception)
            {
                // if Value is not found we will put no value with 0 values
                Value = null;
                Count = 0;
            }
        }
    }
}
