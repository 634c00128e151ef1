/*
 * Generic holder for a field's minimum and maximum values of type T.
 */
namespace Brivitro.DataSources.Base.DataProfiling.Model.Base
{
    public class FieldMinimimMaxmimumStatisticsBase<T>
    {
        public T Minimum { get; set; }
        public T Maximum { get; set; }
    }
}
