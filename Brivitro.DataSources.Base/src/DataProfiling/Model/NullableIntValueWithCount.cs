/*
 * Value and count pair over nullable ints, used for hour, year and month counts.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class NullableIntValueWithCount : ValueWithCount<int?>
    {
    }
}
