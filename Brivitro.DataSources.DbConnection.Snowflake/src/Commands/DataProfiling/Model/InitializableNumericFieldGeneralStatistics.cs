/*
 * Fills numeric-column profiling statistics from the data reader's current row by overriding the
 * shared base model's Initialize. Minimum and maximum are read directly as nullable floats.
 * Average, standard deviation and variance are read as text and parsed into nullable floats. The
 * reader must already be positioned on a row holding all five columns.
 */
using System.Data.Common;
using System.Globalization;
using Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model;
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;

namespace Brivitro.DataSources.DbConnection.Snowflake.Commands.DataProfiling.Model;

public class InitializableNumericFieldGeneralStatistics : Brivitro.DataSources.DbConnection.Commands.DataProfiling.Model.InitializableNumericFieldGeneralStatistics, IInitializable
{
    public override void Initialize(DbDataReader dbDataReader)
    {
        Minimum = dbDataReader.Field<float?>(dbDataReader.GetColumnName("minimum"));
        Maximum = dbDataReader.Field<float?>(dbDataReader.GetColumnName("maximum"));
        var average = dbDataReader.Field<string>(dbDataReader.GetColumnName("average"));
        var standardDeviation = dbDataReader.Field<string>(dbDataReader.GetColumnName("standard_deviation"));
        var variance = dbDataReader.Field<string>(dbDataReader.GetColumnName("variance"));
        // A null or empty string leaves the statistic null. Otherwise the invariant culture parses
        // "12.5" as 12.5 even under a culture that uses a comma decimal separator. Non-numeric
        // text makes float.Parse throw a FormatException.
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
