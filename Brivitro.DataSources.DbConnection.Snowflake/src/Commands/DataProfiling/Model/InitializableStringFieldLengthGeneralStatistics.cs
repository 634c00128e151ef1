/*
 * Fills string-length profiling statistics from the data reader's current row in the same way as
 * the numeric version. The difference is that minimum and maximum are nullable longs. Average,
 * standard deviation and variance are still parsed from text into nullable floats.
 */
using System.Data.Common;
using System.Globalization;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands.DataProfiling.Model;

public class InitializableStringFieldLengthGeneralStatistics : Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model.InitializableStringFieldLengthGeneralStatistics, IInitializable
{
    public override void Initialize(DbDataReader dbDataReader)
    {
        // Read as long? rather than float?, so the minimum and maximum keep exact integer values.
        Minimum = dbDataReader.Field<long?>(dbDataReader.GetColumnName("minimum"));
        Maximum = dbDataReader.Field<long?>(dbDataReader.GetColumnName("maximum"));
        var average = dbDataReader.Field<string>(dbDataReader.GetColumnName("average"));
        var standardDeviation = dbDataReader.Field<string>(dbDataReader.GetColumnName("standard_deviation"));
        var variance = dbDataReader.Field<string>(dbDataReader.GetColumnName("variance"));
        // An empty or null string gives null. Otherwise parsing uses the invariant culture, so
        // "3.75" becomes 3.75f whatever the thread's culture. Unparseable text throws.
        Average = !string.IsNullOrEmpty(average) 
            ? float.Parse(average, CultureInfo.InvariantCulture.NumberFormat)
            : null;
        StandardDeviation = !string.IsNullOrEmpty(standardDeviation) 
            ? float.Parse(standardDeviation, CultureInfo.InvariantCulture.NumberFormat)
            : null;
        Variance = !string.IsNullOrEmpty(variance) 
            ? float.Parse(variance, CultureInfo.InvariantCulture.NumberFormat)
            : null;
    }
}
