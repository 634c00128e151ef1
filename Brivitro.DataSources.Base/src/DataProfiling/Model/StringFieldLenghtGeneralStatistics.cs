/*
 * Length statistics for string fields: bounds as nullable longs, with inherited nullable float
 * average and spread.
 */
using System.Data.Common;

using Brivitro.DataSources.Base.DataProfiling.Model.Base;
using Brivitro.Helpers.Extensions;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class StringFieldLenghtGeneralStatistics : FieldGeneralStatisticsBase<long?>
    {
    }
}
