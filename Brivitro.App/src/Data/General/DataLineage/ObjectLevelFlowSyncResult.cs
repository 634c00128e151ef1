/*
 * Reports whether an object-level flow sync succeeded, along with the flows it skipped.
 */
using System.Collections.Generic;
using Brivitro.App.Classes.Synchronize.DataLineage;

namespace Brivitro.App.Data.General.DataLineage
{
    public class ObjectLevelFlowSyncResult
    {
        public bool IsSuccess { get; set; } = false;

        public List<DataFlowRow> SkippedFlows { get; } = new();
    }
}
