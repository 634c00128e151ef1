/*
 * Value and count pair over nullable doubles, with a helper that reads a named reader column as a
 * nullable double.
 */
using System.Data.Common;

using Brivitro.DataSources.Base.DataProfiling.Model.Base;
using Brivitro.Helpers.Extensions;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class NullableDoubleValueWithCount : ValueWithCount<double?>
    {
        /// <summary>
        /// Any exception from the read is swallowed and yields null, so a failed read looks the
        /// same as a null result.
        /// </summary>
        protected double? GetNumericValue(string readerFieldName, DbDataReader dbDataReader)
        {
            try
            {
                var numericVal = dbDataReader.Field<double?>(readerFieldName);
                return numericVal;
            }
            catch { }
            return null;
        }
    }
}
