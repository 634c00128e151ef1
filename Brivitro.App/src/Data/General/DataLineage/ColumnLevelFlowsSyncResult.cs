/*
 * Holds the outcome of a column-level flow synchronization: a success flag, the skipped column
 * flows and the synchronized flows.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using System.Collections.Generic;

namespace Brivitro.App.Data.General.DataLineage;

public class ColumnLevelFlowsSyncResult
{
	public bool IsSuccess { get; set; }
	public List<DataLineageColumnsFlowRow> SkippedColumnFlows { get; } = new();
	public List<DataFlowRow> SynchronizedFlows { get; } = new();
}
