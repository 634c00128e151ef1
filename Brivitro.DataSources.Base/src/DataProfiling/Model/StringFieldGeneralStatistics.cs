/*
 * Minimum and maximum values of a string field, held as strings.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class StringFieldGeneralStatistics : FieldMinimimMaxmimumStatisticsBase<string>
    {
    }
}
