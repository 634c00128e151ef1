/*
 * Counts per day of week; the day is nullable, so a null bucket is representable.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;
using System;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class DayOfWeekValueWithCount : ValueWithCount<DayOfWeek?>
    {
    }
}
