/*
 * Value and count pair specialised to non-nullable int values.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class IntValueWithCount : ValueWithCount<int>
    {
    }
}
