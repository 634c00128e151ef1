/*
 * Value and count pair over strings, used for the most common values.
 */
using Brivitro.DataSources.Base.DataProfiling.Model.Base;

namespace Brivitro.DataSources.Base.DataProfiling.Model
{
    public class StringValueWithCount : ValueWithCount<string>
    {
    }
}
