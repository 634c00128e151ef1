/*
 * Declares read queries over data lineage processes. They return processes by processor, by
 * process id, or by an array of processor objects. They also return lineage results for a table's
 * columns and a last-modified time.
 */
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Common.Objects;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Select.DataLineage
{
    public interface IDataProcessesCommands
    {
        List<DataProcessObject> GetProcessesByProcessorId(int processorId, string processorType, DbTransaction transaction = null);
        DataProcessObject GetProcessById(int processId, DbTransaction transaction = null);
        List<ColumnDataLineageResult> GetColumnDataLineageResultsForTable(int tableId, DbTransaction transaction = null);
        List<DataProcessObject> GetProcessesByProcessors(BaseDataObject[] processors, DbTransaction transaction = null);
        /// <summary>
        /// This is the only member here without a DbTransaction parameter.
        /// </summary>
        DateTime GetDataProcessesTableLastModifyDatetime();
    }
}
