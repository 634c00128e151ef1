/*
 * Numeric field statistics whose minimum, maximum and inherited average and spread are all
 * nullable floats, plus a reader helper.
 */
using System.Data.Common;

using Brivitro.DataSources.Base.DataProfiling.Model.Base;
using Brivitro.Helpers.Extensions;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class NumericFieldGeneralStatistics : FieldGeneralStatisticsBase<float?>
    {
        /// <summary>
        /// Reads the named column as a nullable float; any exception is swallowed and returns null,
        /// indistinguishable from a null value.
        /// </summary>
        protected float? GetNumericValue(string readerFieldName, DbDataReader dbDataReader)
        {
            try
            {
                var numericVal = dbDataReader.Field<float?>(readerFieldName);
                return numericVal;
            }
            catch { }
            return null;
        }
    }
}
