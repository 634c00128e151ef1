/*
 * Minimum and maximum statistics for date fields, both held as nullable DateTime values.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;
using System;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class DateFieldGeneralStatistics : FieldMinimimMaxmimumStatisticsBase<DateTime?>
    {
    }
}
