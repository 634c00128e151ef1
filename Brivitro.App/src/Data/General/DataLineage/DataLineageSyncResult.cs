/*
 * Collects the data-lineage changes found during a synchronization pass into separate add, update,
 * restore and delete lists for processes, object-level flows and column-level flows, then writes
 * those lists to the database in bulk and maps the stored Ids back onto the in-memory rows.
 * Callers first queue rows through the PrepareTo… and Delete methods, then call the Merge…
 * methods, whose results fill the Merged… lists. Later prepare calls consult those Merged… lists
 * as a fallback. The saveToDb flag decides whether any writes happen, and reThrow decides whether
 * errors propagate or are reported and turned into a false result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Extensions;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.General.DataLineage
{
    public class DataLineageSyncResult
    {
        /// <summary>
        /// When false, no bulk merge, insert or delete reaches the database; new rows are marked
        /// Restored instead of ToBeInserted, but the Merge… methods still read back from the
        /// database.
        /// </summary>
        private readonly bool saveToDb;
        /// <summary>
        /// When true, every caught exception is rethrown unchanged; otherwise it is passed to
        /// GeneralExceptionHandling with the owner form, and the method returns false, or simply
        /// returns in the void column merge.
        /// </summary>
        private readonly bool reThrow;
        private readonly IUnitOfWork unitOfWork;
        public bool Success { get; set; } = false;

        /// <summary>
        /// Work queues filled by the prepare methods and consumed by MergeDataProcesses;
        /// MergedProcesses holds only queued or caller rows that were found again in the database
        /// after the merge.
        /// </summary>
        public List<DataProcessRow> ProcessesToAdd { get; } = new List<DataProcessRow>();
        public List<DataProcessRow> ProcessesToUpdate { get; } = new List<DataProcessRow>();
        public List<DataProcessRow> ProcessesToDelete { get; } = new List<DataProcessRow>();
        public List<DataProcessRow> MergedProcesses { get; } = new List<DataProcessRow>();

        public List<DataFlowRow> FlowsToAdd { get; } = new List<DataFlowRow>();
        public List<DataFlowRow> FlowsToDelete { get; } = new List<DataFlowRow>();
        public List<DataFlowRow> FlowsToUpdate { get; } = new List<DataFlowRow>();
        public List<DataFlowRow> MergedFlows { get; } = new List<DataFlowRow>();

        /// <summary>
        /// Column-level queues; restore and update rows are kept apart from adds so that
        /// MergeColumnFlowRows can de-duplicate adds by column key but the others by Id.
        /// </summary>
        public List<DataLineageColumnsFlowRow> ColumnFlowsToAdd { get; } = new List<DataLineageColumnsFlowRow>();
        public List<DataLineageColumnsFlowRow> ColumnFlowsToRestore { get; } = new List<DataLineageColumnsFlowRow>();
        public List<DataLineageColumnsFlowRow> ColumnFlowsToUpdate { get; } = new List<DataLineageColumnsFlowRow>();
        public List<DataLineageColumnsFlowRow> ColumnFlowsToDelete { get; } = new List<DataLineageColumnsFlowRow>();
        public List<DataLineageColumnsFlowRow> MergedColumnFlows { get; } = new List<DataLineageColumnsFlowRow>();

        public DataLineageSyncResult(bool saveToDb, bool reThrow, IUnitOfWork unitOfWork)
        {
            this.saveToDb = saveToDb;
            this.reThrow = reThrow;
            // A null unit of work falls back to the application-wide one, so the class never holds
            // a null unitOfWork unless that static one is null.
            this.unitOfWork = unitOfWork ?? App.StaticData.UnitOfWork;
        }

        public bool MergeDataProcesses(List<DataProcessRow> dataProcessRows, Form owner = null)
        {
            List<DataProcessRow> processesAfterMerge = null;

            try
            {
                // Adds and updates are merged together; two rows with the same parent, parent type
                // and ExternalIdOrName collapse to the first, so an add queued before an update of
                // the same key wins.
                var processesToMerge = ProcessesToAdd.Concat(ProcessesToUpdate).ToList()
                    .DistinctBy(x => new { x.ParentId, x.ParentObjectType, x.ExternalIdOrName }).ToList();            

                if (processesToMerge.Any() && saveToDb)
                    unitOfWork.DataProcess.BulkMergeProcesses(processesToMerge);

                // Reloads every process of each distinct parent, whether or not anything was
                // written; a row with no ParentId is queried with Id 0.
                processesAfterMerge = unitOfWork.DataProcess.GetProcessesByProcessors(dataProcessRows.Select(x => new BaseDataObject() { Id = x.ParentId.GetValueOrDefault(), ObjectType = SharedObjectTypeEnum.TypeToString(x.ParentObjectType) }).DistinctBy(x => new { x.Id, x.ObjectType }).ToArray());

                // Matching prefers ExternalId and uses Name only when the caller's row has no
                // ExternalId, the same rule PrepareToSynchronize uses, so a row prepared as an add
                // finds its new database copy here.
                dataProcessRows.ForEach(row =>
                {
                    var existingProcess = processesAfterMerge
                        .Where(x => x.ParentId == row.ParentId && x.ParentObjectType == row.ParentObjectType
                            && (string.IsNullOrWhiteSpace(row.ExternalId) ? x.Name == row.Name : x.ExternalId == row.ExternalId)).FirstOrDefault();
                    if (existingProcess is not null)
                    {
                        // The database Id is pushed into the process and into each inflow and
                        // outflow row, which later lets MergeObjectFlowRows query flows by these
                        // process Ids; rows without a match keep their old Id and are not listed
                        // as merged.
                        row.Id = existingProcess.Id;
                        row.InflowRows.ForEach(x =>
                        {
                            x.ProcessId = existingProcess.Id;
                            x.Process = row;
                        });
                        row.OutflowRows.ForEach(x =>
                        {
                            x.ProcessId = existingProcess.Id;
                            x.Process = row;
                        });
                        MergedProcesses.Add(row);
                    }
                });

                return true;
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while synchronizing data processes:", owner); return false;
            }
        }

        public bool PrepareToSynchronize(DataProcessRow dataProcessRow, List<DataProcessRow> dataProcessesInDb, Form owner = null)
        {
            try
            {
                // The database list is searched first and MergedProcesses only as a fallback, so a
                // process persisted earlier in the same pass is not queued as a second add.
                var existingInDb = dataProcessesInDb.Where(x => x.ParentId == dataProcessRow.ParentId && x.ParentObjectType == dataProcessRow.ParentObjectType
                    && (string.IsNullOrWhiteSpace(dataProcessRow.ExternalId) ? x.Name == dataProcessRow.Name : x.ExternalId == dataProcessRow.ExternalId)).FirstOrDefault();
                var existingMerged = MergedProcesses.Where(x => x.ParentId == dataProcessRow.ParentId && x.ParentObjectType == dataProcessRow.ParentObjectType
                    && (string.IsNullOrWhiteSpace(dataProcessRow.ExternalId) ? x.Name == dataProcessRow.Name : x.ExternalId == dataProcessRow.ExternalId)).FirstOrDefault();
                var existingInMemory = existingInDb ?? existingMerged;

                // Three outcomes: not found is queued as an add, found with any difference is
                // queued as an update that inherits the stored Id and CreatedBy, and found
                // unchanged is left unqueued, yet the method still returns true.
                if (existingInMemory == null)
                {
                    dataProcessRow.RowState = this.saveToDb ? ManagingRowsEnum.ManagingRows.ToBeInserted : ManagingRowsEnum.ManagingRows.Restored;
                    dataProcessRow.Status = SynchronizeStateEnum.SynchronizeState.ToAdd;
                    ProcessesToAdd.Add(dataProcessRow);
                }
                else if (!string.Equals(existingInMemory.Script, dataProcessRow.Script, StringComparison.OrdinalIgnoreCase)
                    || !string.Equals(existingInMemory.Description, dataProcessRow.Description, StringComparison.OrdinalIgnoreCase)
                    || existingInMemory.LinkedSourceId != dataProcessRow.LinkedSourceId
                    || existingInMemory.LineageSource != dataProcessRow.LineageSource
                    || !string.Equals(existingInMemory.Language, dataProcessRow.Language, StringComparison.OrdinalIgnoreCase))
                {
                    dataProcessRow.RowState = ManagingRowsEnum.ManagingRows.ToBeUpdated;
                    dataProcessRow.Id = existingInMemory.Id;
                    dataProcessRow.CreatedBy = existingInMemory.CreatedBy;
                    ProcessesToUpdate.Add(dataProcessRow);
                }

                return true;
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while preparing to synchronize data processes:", owner); return false;
            }
        }

        public void Delete(IEnumerable<DataProcessRow> processesToDelete)
        {
            // Skips rows already queued for deletion; the queued row's ExternalId decides whether
            // names or external ids are compared. The query is deferred, so each later use re-runs
            // it against ProcessesToDelete as it then stands.
            var notAddedToDelete = processesToDelete.Where(x => !ProcessesToDelete.Any(y => x.ParentId == y.ParentId && x.ParentObjectType == y.ParentObjectType
                && (string.IsNullOrWhiteSpace(y.ExternalId) ? x.Name == y.Name : x.ExternalId == y.ExternalId)));

            if (!notAddedToDelete.Any())
                return;

            notAddedToDelete.ForEach(x => x.Status = SynchronizeStateEnum.SynchronizeState.ToDelete);
            // Unlike flows, processes are deleted in the database at once by distinct Id rather
            // than through a later bulk merge.
            if (saveToDb)
                unitOfWork.DataProcess.Delete(notAddedToDelete.Select(x => x.Id).Distinct().ToList());

            ProcessesToDelete.AddRange(notAddedToDelete);
        }

        public bool MergeObjectFlowRows(List<DataProcessRow> dataProcessRows, int databaseId, Form owner)
        {
            BindingList<DataFlowRow> flowsAfterMerge = null;

            try
            {
                // This unfiltered list is what gets Ids mapped back after the merge, so duplicate
                // rows removed from the bulk merge below still receive the stored Id.
                var foreignFlowsMerged = FlowsToAdd.Concat(FlowsToUpdate).Concat(FlowsToDelete).ToList();

                // New flows are de-duplicated by their object key because they have no Id yet;
                // updated and deleted flows already carry an Id and are de-duplicated by it.
                // Deletions travel through the same bulk merge.
                var foreignFlowsToMerge = FlowsToAdd.DistinctBy(x => DataFlowHelper.ObjectFlowDistinctByObject(x)).Concat(FlowsToUpdate.Concat(FlowsToDelete).DistinctBy(x => x.Id)).ToList();

                if (foreignFlowsToMerge.Any() && saveToDb)
                    unitOfWork.DataFlowsDB.BulkMergeObjectDataFlows(foreignFlowsToMerge);

                // Reads back by the process Ids on the given rows, so MergeDataProcesses should
                // run first for newly added processes to have real Ids here.
                flowsAfterMerge = unitOfWork.DataFlowsDB.GetFlowsByProcessIdsArray(dataProcessRows.Select(x => x.Id).Distinct().ToArray(), databaseId);

                foreignFlowsMerged.ForEach(x =>
                {
                    var existingFlow = flowsAfterMerge.Where(y => DataFlowHelper.IsSameObjectFlow(x, y)).FirstOrDefault();
                    if (existingFlow is not null)
                    {
                        x.Id = existingFlow.Id;
                        MergedFlows.Add(x);
                    }
                });

                return true;
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while synchronizing data flows:", owner); return false;
            }
        }

        public bool PrepareToSynchronize(DataFlowRow row, bool directInsertToDb = false, BindingList<DataFlowRow> flowsInDb = null, Form owner = null)
        {
            try
            {
                if (row == null) return false;

                // Lookup order: the supplied flowsInDb list, otherwise a database read for the
                // row's process (0 when it has none), and only if neither yields a match, the
                // flows merged earlier in this pass.
                var existingFlow = (flowsInDb ?? unitOfWork.DataFlowsDB.GetFlowsByProcessId(row.ProcessId ?? 0, owner: owner))?.Where(x => DataFlowHelper.IsSameObjectFlow(x, row)).FirstOrDefault()
                ?? MergedFlows.Where(x => DataFlowHelper.IsSameObjectFlow(x, row)).FirstOrDefault();
                // An existing flow is linked to its stored Id and marked NoChanges without being
                // queued, so it is not counted as modified.
                if (existingFlow != null)
                {
                    row.Id = existingFlow.Id;
                    row.CreatedBy = existingFlow.CreatedBy;
                    row.RowState = ManagingRowsEnum.ManagingRows.NoChanges;
                    return true;
                }

                if (saveToDb)
                {
                    // Direct insert only happens when both flags are set; a null Id from the
                    // insert returns false before the row is queued. A successfully inserted row
                    // is still marked ToBeInserted and queued, so it also reaches the bulk merge.
                    if (directInsertToDb)
                    {
                        var newId = unitOfWork.DataFlowsDB.Insert(row, owner: owner);
                        if (newId == null) return false;
                        row.Id = newId.Value;
                    }
                    row.RowState = ManagingRowsEnum.ManagingRows.ToBeInserted;
                }
                else
                {
                    row.RowState = ManagingRowsEnum.ManagingRows.Restored;
                }

                row.Status = SynchronizeStateEnum.SynchronizeState.ToAdd;
                // Caption and icon are refreshed after Status is set so that the displayed row
                // reflects the ToAdd state.
                row.SetCaption();
                row.UpdateIcon();
                this.FlowsToAdd.Add(row);

                return true;
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while preparing to synchronize data flows:", owner);
                return false;
            }
        }

        public bool PrepareToRestore(DataFlowRow row, Form owner = null)
        {
            try
            {
                if (row == null) return false;

                // A restored flow is queued with the updates, so MergeObjectFlowRows sends it by
                // Id rather than by object key.
                row.Status = SynchronizeStateEnum.SynchronizeState.ToRestore;
                row.RowState = ManagingRowsEnum.ManagingRows.ToBeUpdated;
                row.SetCaption();
                row.UpdateIcon();
                this.FlowsToUpdate.Add(row);
                return true;
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while restoring flow:", owner);
                return false;
            }
        }

        public bool PrepareToUpdate(DataFlowRow row, Form owner = null)
        {
            try
            {
                if (row == null) return false;
                // Only queues the row; its Status and RowState are expected to be set by the
                // caller.
                this.FlowsToUpdate.Add(row);
                return true;
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while updating flow:", owner);
                return false;
            }
        }

        public void PrepareToDelete(IEnumerable<DataFlowRow> flowsToDelete, bool directDeleteInDb = false)
        {
            if (flowsToDelete == null) return;
            flowsToDelete.ForEach(x => x.Status = SynchronizeStateEnum.SynchronizeState.ToDelete);

            // Flows are soft-deleted at once only when both flags are set; otherwise the ToDelete
            // rows reach the database through the bulk merge in MergeObjectFlowRows.
            if (saveToDb && directDeleteInDb)
                unitOfWork.DataFlowsDB.SoftDelete(flowsToDelete.Select(x => x.Id).Distinct().ToList());
            
            FlowsToDelete.AddRange(flowsToDelete);
        }

        public void MergeColumnFlowRows(List<DataProcessRow> dataProcessRows, DatabaseRow databaseRow, Form owner)
        {
            try
            {
                var allColumnFlows = ColumnFlowsToAdd
                    .Concat(ColumnFlowsToRestore)
                    .Concat(ColumnFlowsToUpdate)
                    .Concat(ColumnFlowsToDelete)
                    .ToList();

                // For example, if a process parent type or the database type allows the same
                // columns in different processes, the flag is true for that row and two adds
                // linking the same columns under different processes stay separate instead of
                // collapsing into one.
                var columnFlowsToMerge = ColumnFlowsToAdd.DistinctBy(x => DataFlowHelper.ColumnFlowDistinctByObject(x, allowSameColumnsInDifferentProcesses: (DataFlowHelper.AllowSameColumnsInDifferentProcesses(x.ProcessRow?.ParentObjectType) || DataFlowHelper.AllowSameColumnsInDifferentProcesses(databaseRow?.Type))))
                        .Concat(ColumnFlowsToRestore.Concat(ColumnFlowsToUpdate).Concat(ColumnFlowsToDelete)
                        .DistinctBy(x => x.Id)).ToList();

                if (columnFlowsToMerge.Any() && saveToDb)
                    unitOfWork.DataFlowsDB.BulkMergeColumnsDataFlows(columnFlowsToMerge);

                // A null result is treated as an empty list, so nothing is marked merged instead
                // of failing.
                var existingColumnFlowsAfterMerge = unitOfWork.DataFlowsDB.GetDataColumnsFlows(dataProcessRows) ?? new List<DataLineageColumnsFlowRow>();

                allColumnFlows.ForEach(x =>
                {
                    // The flag is recomputed per row with the same either-or rule used for
                    // de-duplication, so matching and de-duplication agree on what counts as the
                    // same column flow.
                    bool allowSameColumnsInDifferentProcesses = DataFlowHelper.AllowSameColumnsInDifferentProcesses(databaseRow?.Type)
                        || DataFlowHelper.AllowSameColumnsInDifferentProcesses(x?.ProcessRow?.ParentObjectType);

                    var existingFlow = existingColumnFlowsAfterMerge.Where(y => DataFlowHelper.IsSameColumnFlow(x, y, allowSameColumnsInDifferentProcesses)).FirstOrDefault();

                    if (existingFlow is not null)
                    {
                        // Column flows are keyed by DataColumnsFlowId rather than Id; only matched
                        // rows receive it and are listed as merged.
                        x.DataColumnsFlowId = existingFlow.DataColumnsFlowId;
                        MergedColumnFlows.Add(x);
                    }
                });
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while synchronizing data flows:", owner);
            }
        }

        public bool PrepareToAdd(DataLineageColumnsFlowRow columnFlowRow, Form owner)
        {
            try
            {
                if (columnFlowRow == null) return false;

                // Only RowState is set here; unlike object flows, no Status is assigned and
                // nothing is written until MergeColumnFlowRows runs.
                columnFlowRow.RowState = this.saveToDb ? ManagingRowsEnum.ManagingRows.ToBeInserted : ManagingRowsEnum.ManagingRows.Restored;
                this.ColumnFlowsToAdd.Add(columnFlowRow);
                return true;
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while adding column data flows:", owner);
                return false;
            }
        }

        public bool PrepareToRestore(DataLineageColumnsFlowRow existingColumnFlow, Form owner)
        {
            try
            {
                // There is no null check here, so a null row raises inside the try and is handled
                // like any other error.
                existingColumnFlow.Status = SynchronizeStateEnum.SynchronizeState.ToRestore;
                existingColumnFlow.RowState = ManagingRowsEnum.ManagingRows.ToBeUpdated;
                this.ColumnFlowsToRestore.Add(existingColumnFlow);
                return true;
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while restoring column flow:", owner);
                return false;
            }
        }

        public bool PrepareToUpdate(DataLineageColumnsFlowRow columnsFlowRow, Form owner)
        {
            try
            {
                // Updates receive the same ToRestore status and ToBeUpdated state as restores, but
                // they go to their own queue and so are left out of ModifiedColumnsCount.
                columnsFlowRow.Status = SynchronizeStateEnum.SynchronizeState.ToRestore;
                columnsFlowRow.RowState = ManagingRowsEnum.ManagingRows.ToBeUpdated;
                this.ColumnFlowsToUpdate.Add(columnsFlowRow);
                return true;
            }
            catch (Exception e)
            {
                if (reThrow)
                    throw;

                GeneralExceptionHandling.Handle(e, "Error while updating column flow:", owner);
                return false;
            }
        }

        public void PrepareToDelete(IEnumerable<DataLineageColumnsFlowRow> columnFlowsToDelete)
        {
            // Column deletions are never written directly; they go to the database only through
            // MergeColumnFlowRows.
            if (columnFlowsToDelete == null) return;
            columnFlowsToDelete.ForEach(x => x.Status = SynchronizeStateEnum.SynchronizeState.ToDelete);
            this.ColumnFlowsToDelete.AddRange(columnFlowsToDelete);
        }

        /// <summary>
        /// Sums only these queues; deleted processes, updated column flows and the Merged… lists
        /// are not included. For example, 2 process adds, 1 flow delete and 3 column adds give 6.
        /// </summary>
        public int ModifiedObjectsCount => ProcessesToAdd.Count + ProcessesToUpdate.Count + FlowsToAdd.Count + FlowsToDelete.Count + FlowsToUpdate.Count + ModifiedColumnsCount;
        public int ModifiedColumnsCount => ColumnFlowsToAdd.Count + ColumnFlowsToRestore.Count + ColumnFlowsToDelete.Count;
    }
}
