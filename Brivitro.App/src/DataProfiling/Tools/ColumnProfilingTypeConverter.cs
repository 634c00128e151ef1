/*
 * Maps which profile data a column already has to a profiling type. Both distribution and value
 * data give Full, only one of them gives Distribution or Values, and neither gives null. The
 * column is dereferenced without a null check.
 */
using Brivitro.App.DataProfiling.Enums;
using Brivitro.Model.Data.DataProfiling;

namespace Brivitro.App.DataProfiling.Tools
{
    public class ColumnProfilingTypeConverter : IColumnProfilingTypeConverter
    {
        public ProfilingType? GetColumnProfilingType(ColumnProfiledDataObject column)
        {
            ProfilingType? profilingType = null;
            if (column.DistributionProfileDataExists && column.ValueProfileDataExists)
            {
                profilingType = ProfilingType.Full;
            }
            else if (column.DistributionProfileDataExists)
            {
                profilingType = ProfilingType.Distribution;
            }
            else if (column.ValueProfileDataExists)
            {
                profilingType = ProfilingType.Values;
            }

            return profilingType;
        }
    }
}
