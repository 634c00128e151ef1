/*
 * Extends the minimum and maximum pair with average, standard deviation and variance, which are
 * nullable floats whatever T is.
 */
namespace Brivitro.DataSources.Base.DataProfiling.Model.Base
{
    public class FieldGeneralStatisticsBase<T> : FieldMinimimMaxmimumStatisticsBase<T>
    {
        public float? Average { get; set; }
        public float? StandardDeviation { get; set; }
        public float? Variance { get; set; }
    }
}
