/*
 * Maps a profiled column to a ProfilingType; the nullable result allows returning none.
 */
using Brivitro.App.DataProfiling.Enums;
using Brivitro.Model.Data.DataProfiling;

namespace Brivitro.App.DataProfiling.Tools
{
    public interface IColumnProfilingTypeConverter
    {
        ProfilingType? GetColumnProfilingType(ColumnProfiledDataObject column);
    }
}
