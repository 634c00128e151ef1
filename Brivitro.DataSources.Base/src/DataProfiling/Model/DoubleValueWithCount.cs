/*
 * Value and count pair specialised to non-nullable double values.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class DoubleValueWithCount : ValueWithCount<double>
    {
    }
}
