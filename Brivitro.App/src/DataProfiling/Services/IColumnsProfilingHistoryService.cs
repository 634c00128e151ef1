/*
 * Saves profiling history for a list of profiled columns, with one method each for full, values
 * and distribution profiling, which matches ProfilingType apart from Refresh.
 */
using Brivitro.Model.Data.DataProfiling;
using System.Collections.Generic;

namespace Brivitro.App.DataProfiling.Services
{
    public interface IColumnsProfilingHistoryService
    {
        void SaveFullProfilingHistory(List<ColumnProfiledDataObject> columnProfiledDataObjects);
        void SaveValuesProfilingHistory(List<ColumnProfiledDataObject> columnProfiledDataObjects);
        void SaveDistributionProfilingHistory(List<ColumnProfiledDataObject> columnProfiledDataObjects);
    }
}
