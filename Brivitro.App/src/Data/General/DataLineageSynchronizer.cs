/*
 * Reconciles imported data lineage (data processes, their object-level inflow and outflow rows,
 * and column-level flows) with what is already stored for one database, and queues adds, updates,
 * restores and deletions in a DataLineageSyncResult. Each process is first resolved to a parent
 * object and grouped under it, and a DataLineageDbCache loaded for those parents supplies the
 * stored rows. The work runs in fixed stages: merge processes, refresh the cache, match and merge
 * object flows, refresh again, match and merge column flows, then mark stored object flows that
 * nothing references any more. Each stage depends on the ids written by the merge before it, so
 * the stages cannot be reordered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using DevExpress.Utils.Extensions;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Data.MetadataServer.Repositories;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Data.General.DataLineage;
 
namespace Brivitro.App.Data.General
{
    public class DataLineageSynchronizer
    {
        /// <summary>
        /// Flags that shape the run. fromImport narrows candidate parent objects to those being
        /// synchronized. saveToDb makes unsaved processes drop out after the merge and requires
        /// process ids in VerifyFlowRow. fullImport also accepts skipped objects as process
        /// parents. singleProcessSynchronization changes which stored column flows may be deleted.
        /// reThrow is only handed to the result object.
        /// </summary>
        readonly bool fromImport, saveToDb, fullImport, singleProcessSynchronization, reThrow;

        /// <summary>
        /// Schema used wherever a process or flow carries no schema of its own, both when matching
        /// names and when querying stored objects.
        /// </summary>
        readonly string defaultSchema;
        /// <summary>
        /// Every database lookup and the result object go through this unit of work.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        
        public DataLineageSynchronizer(bool fromImport, bool saveToDb, 
            bool fullImport, IUnitOfWork unitOfWork, bool reThrow = false, 
            bool singleProcessSynchronization = false, string defaultSchema = "")
        {
            this.fromImport = fromImport;
            this.saveToDb = saveToDb;
            this.fullImport = fullImport;
            this.singleProcessSynchronization = singleProcessSynchronization;
            this.reThrow = reThrow;
            this.defaultSchema = defaultSchema;
            // A null argument falls back to the application-wide unit of work, so callers may pass
            // null.
            this.unitOfWork = unitOfWork ?? App.StaticData.UnitOfWork;
        }
        #region Methods
        /// <summary>
        /// Convenience overload that wraps the database row, the empty-process flag, the owner form
        /// and the progress manager into a DataLineageSyncData and runs the full synchronization.
        /// </summary>
        public DataLineageSyncResult Synchronize(List<DataProcessRow> dataLineage, DatabaseRow databaseRow, 
            IEnumerable<ObjectRow> objectRows, bool emptyProcessAllowed, CancellationToken cancellationToken,
            Form owner = null, IImportProgressManager progressManager = null)
        {
            DataLineageSyncData syncData = new DataLineageSyncData(databaseRow, emptyProcessAllowed, owner, progressManager);
            return Synchronize(syncData, dataLineage, objectRows, cancellationToken, progressManager);
        }
        /// <summary>
        /// Main entry point. It returns a result holding the queued changes, with Success set to
        /// true on the normal path and on cancellation. The processes in dataLineage are modified
        /// in place: parent ids, order, flow rows and column lists are all changed.
        /// </summary>
        public DataLineageSyncResult Synchronize(DataLineageSyncData syncData,
            List<DataProcessRow> dataLineage, IEnumerable<ObjectRow> objectRows,
            CancellationToken cancellationToken, IImportProgressManager progressManager = null)
        {
            DataLineageSyncResult lineageSyncResult = new DataLineageSyncResult(saveToDb, reThrow, unitOfWork);
            ObjectLevelFlowSyncResult objectFlowSyncResult = new ObjectLevelFlowSyncResult();
            ColumnLevelFlowsSyncResult columnFlowSyncResult = new ColumnLevelFlowsSyncResult();
           
            // Each process is paired with its resolved parent (id and type) and grouped by that
            // pair. Groups whose parent could not be resolved are dropped here, so their processes
            // are not synchronized at all.
            var fullDataLineage = dataLineage.Select(dataProcess => (ParentInfo: FindParentIdAndTypeForDataProcess(dataProcess, syncData.DatabaseRow, objectRows), dataProcess))
                .GroupBy(tuple => tuple.ParentInfo)
                .Select(x => new LineageParent(x))
                .Where(x => x.ProcessParentId != null && x.ProcessParentType != null)
                .ToList();

            // Builds the distinct (id, type) parent list that limits what the cache loads.
            // Example: three processes on table 17 and one on view 9 give two entries.
            Brivitro.Model.Data.Common.Objects.BaseDataObject[] objectList = fullDataLineage.Select(x => new BaseDataObject()
            {
                Id = (int)x.ProcessParentId,
                ObjectType = SharedObjectTypeEnum.TypeToString((SharedObjectTypeEnum.ObjectType)x.ProcessParentType)
            })
            .DistinctBy(x => new {x.Id, x.ObjectType})
            .ToArray();

            // The cache holds stored processes, object flows and column flows for these parents,
            // and is reloaded after each merge stage.
            DataLineageDbCache dataLineageCache = new DataLineageDbCache(objectList, syncData.DatabaseRow.Id.Value, unitOfWork);

            // ustawiam flowy w dataLineage w bazie zeby sprawdzic czy juz istnieja + tworze liste procesow do dodania i update'u

            int dataProcessesCount = fullDataLineage.Sum(x => x.DataProcesses.Count);
            // The merge counts reuse the process count, and the column-flow term reuses the parent
            // count, only to size the progress bar.
            int mergeDataProcessOperationsCount = dataProcessesCount;
            int mergeObjectFlowOperationsCount = dataProcessesCount;
            int mergeColumnFlowOperationsCount = fullDataLineage.Count;
            
            // The total adds one step per prepared process, per object-flow pass and per
            // column-flow pass, plus single steps for the merges and the per-parent deletion term.
            // Example: two parents holding 3 and 2 processes give 5+1+5+1+5+1+2+1+1+1 = 23.
            progressManager?.SetTaskTotalSteps(ImportProgressTaskEnum.ImportProgressTask.SynchronizeLineage, 
                dataProcessesCount + 1 + mergeDataProcessOperationsCount + 1
                                       + mergeObjectFlowOperationsCount + 1
                                       + mergeColumnFlowOperationsCount + 1
                                       + 1 + 1);

            foreach (LineageParent parent in fullDataLineage)
            {
                // ProcessOrder restarts at 1 for every parent and follows the order of the input
                // list, so the processes of one parent are numbered 1, 2, 3.
                int rowIndex = 1;
                foreach (DataProcessRow parentDataProcess in parent.DataProcesses)
                {
                    progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SynchronizeLineage, 1);
                    progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.SynchronizeLineageProcessesPrepare);
                    parentDataProcess.ProcessOrder = rowIndex++;
                }

                // Stored processes are attached to a parent by parent id alone.
                List<DataProcessRow> processesInDb = dataLineageCache.DataProcesses
                    .Where(x => x.ParentId == parent.ProcessParentId.Value)
                    .ToList();

                parent.SetProcessesInDb(processesInDb);

                foreach (DataProcessRow dataProcess in parent.DataProcesses)
                {
                    // Parent, type and database id must be set before PrepareToSynchronize, which
                    // compares the process with the stored processes in the cache.
                    dataProcess.ParentId = parent.ProcessParentId.Value;
                    dataProcess.ParentObjectType = parent.ProcessParentType.Value;
                    dataProcess.DatabaseId = syncData.DatabaseRow.Id.Value;
                    lineageSyncResult.PrepareToSynchronize(dataProcess, dataLineageCache.DataProcesses);
                }
            }

            foreach (LineageParent parent in fullDataLineage)
            {
                // Stale imported processes are removed only under tables. For other parent types,
                // stored processes missing from the import are kept.
                if (parent.ProcessParentType == SharedObjectTypeEnum.ObjectType.Table)
                {
                    // Names are compared with plain string equality, so a stored process whose
                    // name differs only in case counts as missing. Processes a user created (any
                    // Source other than Import) are never queued for deletion here.
                    var processNamesAccepted = parent.DataProcesses.Select(x => x.Name).ToList();
                    
                    // wyszukuje procesy które sa sciagniete z bazy danych, ale nie zostały zaciągnięte do naszej tablicy, usuwamy je
                    var toBeDeleted = parent.ProcessesInDb.Where(x => !processNamesAccepted.Contains(x.Name) 
                                                                      && x.Source == UserTypeEnum.UserType.Import).ToList();
                    lineageSyncResult.Delete(toBeDeleted);
                }
            }

            // merge processes in db
            List<DataProcessRow> allProcessesInDb = new List<DataProcessRow>();
            // Flattens every grouped process into one list. This list is built before unsaved
            // processes are dropped from the parents, so the later flow merges still receive all
            // of them.
            allProcessesInDb = allProcessesInDb.Concat(fullDataLineage.SelectMany(x => x.DataProcesses)).ToList();
            lineageSyncResult.MergeDataProcesses(allProcessesInDb);

            if (saveToDb)
            {
                // With saveToDb, any process that received no id from the merge is taken out of
                // its parent, so no flows are built for it.
                fullDataLineage.ForEach(parent => parent.DataProcesses.Remove(process => process.Id <= 0));
            }
            progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.SynchronizeLineageProcessesPrepare);

            // Reloads processes and object flows so that ProcessesInDb and FlowsInDB include the
            // rows the merge just stored, which gives the flow matching below real process ids.
            UpdateAfterProcessesMerge(dataLineageCache, fullDataLineage);

            // ustawiam flowy dla dataProcess w bazie zeby sprawdzic czy juz istnieja + tworze liste flowow do dodania, update'u i usuniecia

            foreach (LineageParent lineageParent in fullDataLineage)
            {
                foreach (DataProcessRow dataProcess in lineageParent.DataProcesses)
                {
                    // One step per process here matches the per-process object-flow term of the
                    // progress total.
                    progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.SynchronizeLineageObjectFlows);
                    // Cancellation ends the run early with the result as it stands, so the
                    // later stages do not run and mark no stored flow for deletion. It still
                    // counts as success: the import handles a cancelled lineage step itself.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        lineageSyncResult.Success = true;
                        return lineageSyncResult;
                    }
                    // Resolves, matches and queues the flows of this process against the parent's
                    // stored object flows.
                    ObjectLevelFlowSyncResult returnedValue =
                        AddObjectLevelFlows(syncData, objectRows, lineageSyncResult, lineageParent, dataProcess);
                    if (!returnedValue.IsSuccess)
                    {
                        objectFlowSyncResult.IsSuccess = false;
                        return lineageSyncResult;
                    }

                    // SkippedFlows collects across every process handled so far, not only the
                    // current one.
                    objectFlowSyncResult.IsSuccess = true;
                    objectFlowSyncResult.SkippedFlows.AddRange(returnedValue.SkippedFlows);
                    
                    // Flows whose object could not be resolved still have ObjectId 0 or less and
                    // are discarded instead of stored.
                    dataProcess.InflowRows.Remove(x => x.ObjectId <= 0);
                    dataProcess.OutflowRows.Remove(x => x.ObjectId <= 0);

                    // AddedAndSkippedFlows lists every flow the import holds for this parent,
                    // including the ones that matched stored rows. The deletion filter below uses
                    // it to decide which stored flows are still wanted.
                    lineageParent.AddedAndSkippedFlows.AddRange(dataProcess.InflowRows);
                    lineageParent.AddedAndSkippedFlows.AddRange(dataProcess.OutflowRows);

                    // A skipped entry is either an imported duplicate or the stored row it
                    // matched. Removing both keeps the object-flow merge from inserting them
                    // again.
                    foreach (DataFlowRow flow in objectFlowSyncResult.SkippedFlows)
                    {
                        dataProcess.InflowRows.Remove(flow);
                        dataProcess.OutflowRows.Remove(flow);
                    }
                }

                // Only lineage sources that occur in this import are checked. Example: if the
                // import brings only flows of source A, a stored imported flow of source B is left
                // alone.
                List<LineageSourceEnum.LineageSource> checkedLineageSources = lineageParent.AddedAndSkippedFlows.Select(x => x.LineageSource).Distinct().ToList();
                // A stored flow is queued for deletion when it has an id, its lineage source was
                // checked, both it and its process came from an import, and no imported flow for
                // this parent is the same object flow. FlowsInDB may be null, and then null is
                // passed on.
                var flowsFromDb = lineageParent.FlowsInDB?.Where(existingFlow =>
                        existingFlow.Id > 0 
                        && checkedLineageSources.Contains(existingFlow.LineageSource)
                        && existingFlow.Source == UserTypeEnum.UserType.Import
                        && existingFlow.Process?.Source == UserTypeEnum.UserType.Import
                        && !lineageParent.AddedAndSkippedFlows.Any(importedFlow =>
                            DataFlowHelper.IsSameObjectFlow(existingFlow, importedFlow)));
                lineageSyncResult.PrepareToDelete(flowsFromDb, false);
            }

            // Object flows are merged before any column flow is handled, because column flows
            // point at object flow rows and need their ids.
            lineageSyncResult.MergeObjectFlowRows(allProcessesInDb, syncData.DatabaseRow.IdValue, syncData.Owner);
            progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.SynchronizeLineageObjectFlows);

            // Reloads object flows and column flows so that FlowsInDB and ExistingColumnFlows show
            // the stored state after the object-flow merge.
            UpdateAfterFlowsMerge(dataLineageCache, fullDataLineage);

            foreach (LineageParent lineageParent in fullDataLineage)
            {
                foreach (DataProcessRow dataProcess in lineageParent.DataProcesses)
                {
                    progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.SynchronizeLineageColumnFlows);
                    // Same early exit as in the object-flow stage. Object flows have already been
                    // merged at this point, so only the column-flow changes and the later
                    // deletions are left out.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        lineageSyncResult.Success = true;
                        return lineageSyncResult;
                    }
                    // Queues the column flows of this process and their endpoint object flows.
                    ColumnLevelFlowsSyncResult returnedValue =
                        AddColumnFlows(syncData, lineageSyncResult, lineageParent, dataProcess);
                    if (!returnedValue.IsSuccess)
                    {
                        columnFlowSyncResult.IsSuccess = false;
                        return lineageSyncResult;
                    }

                    columnFlowSyncResult.IsSuccess = true;

                    columnFlowSyncResult.SkippedColumnFlows.AddRange(returnedValue.SkippedColumnFlows);
                    // SynchronizedFlows records the endpoint object flows queued through column
                    // flows, and is later used to take them out of the skipped object flows.
                    columnFlowSyncResult.SynchronizedFlows.AddRange(returnedValue.SynchronizedFlows);
                }
            }
            
            // Collects the column flows queued for deletion across all parents, so the final pass
            // does not count them as still in use.
            List<DataLineageColumnsFlowRow> rowToDelete = new List<DataLineageColumnsFlowRow>();
            foreach (LineageParent lineageParent in fullDataLineage)
            {
                foreach (DataProcessRow dataProcess in lineageParent.DataProcesses)
                {
                    // Skipped column flows are recorded as added before they are removed from the
                    // process, so their stored counterparts are protected from deletion.
                    lineageParent.AllAddedColumnFlows.AddRange(dataProcess.Columns);
                    foreach (DataLineageColumnsFlowRow columnFlow in columnFlowSyncResult.SkippedColumnFlows)
                    {
                        dataProcess.Columns.Remove(columnFlow);
                    }
                }
                List<LineageSourceEnum.LineageSource> checkedLineageSources = lineageParent.AllAddedColumnFlows.Select(x => x.LineageSource).Distinct().ToList();
                // A stored column flow is deleted when it came from an import, is not already
                // marked for deletion, has a checked or unspecified lineage source, belongs to an
                // imported process (or this is a single-process run), and matches no column flow
                // of the import.
                var columnFlowRowsToDelete = lineageParent.ExistingColumnFlows.Where(
                        existingFlow => existingFlow.Source == UserTypeEnum.UserType.Import
                                     && existingFlow.Status != SynchronizeStateEnum.SynchronizeState.Delete  // nie usuwam flowów które juz są usunięte
                                     && (
                                         checkedLineageSources.Contains(existingFlow.LineageSource)
                                         || existingFlow.LineageSource == LineageSourceEnum.LineageSource.Unspecified
                                         )
                                     && (existingFlow.ProcessRow?.Source == UserTypeEnum.UserType.Import || singleProcessSynchronization)
                                     && !IsInAddedFlows(syncData, existingFlow, lineageParent)).ToList();
                // In a single-process run, deletion is limited to the processes that appear in the
                // imported column flows. Example: when only process 42 is synchronized, stored
                // column flows of process 50 are kept even though the import does not contain
                // them.
                if (singleProcessSynchronization)
                {
                    var processesInAddedColumnFlows = lineageParent.AllAddedColumnFlows.Select(x => x.ProcessRow?.Id)
                        .Where(x => x.HasValue).Select(x => x.Value).ToList();

                    columnFlowRowsToDelete = columnFlowRowsToDelete.Where(toDelete =>
                        toDelete.ProcessRow?.Id != null && processesInAddedColumnFlows.Contains(toDelete.ProcessRow.Id)).ToList();
                }
                rowToDelete.AddRange(columnFlowRowsToDelete);

                lineageSyncResult.PrepareToDelete(columnFlowRowsToDelete);
            }
            // Column flows are merged against the same full process list that the object-flow
            // merge used.
            lineageSyncResult.MergeColumnFlowRows(allProcessesInDb, syncData.DatabaseRow, syncData.Owner);
            progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.SynchronizeLineageColumnFlows);

            // Reloads again, so the final pass sees the merged column flows and the object flows
            // they reference.
            UpdateAfterFlowsMerge(dataLineageCache, fullDataLineage);
            // Object flows that were synchronized as column-flow endpoints are no longer treated
            // as skipped.
            objectFlowSyncResult.SkippedFlows.RemoveAll(x => columnFlowSyncResult.SynchronizedFlows.Contains(x));

            foreach (LineageParent lineageParent in fullDataLineage)
            {
                progressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.SynchronizeLineagePrepareDeletion);
                // Object flows referenced by surviving stored column flows count as in use, so a
                // stored flow still needed by a kept column flow is not deleted.
                lineageParent.AddedAndSkippedFlows.AddRange(lineageParent.ExistingColumnFlows.Except(rowToDelete).SelectMany(x => x.GetNotNullFlows()));
                // This second pass has no lineage-source or process-source condition: any imported
                // stored flow with an id that nothing references is queued, with the flag set to
                // true this time.
                var flowsFromDb = lineageParent.FlowsInDB?.Where(existingFlow =>
                        existingFlow.Id > 0 
                        && existingFlow.Source == UserTypeEnum.UserType.Import
                        && !lineageParent.AddedAndSkippedFlows.Any(importedFlow =>
                            DataFlowHelper.IsSameObjectFlow(existingFlow, importedFlow)));
                lineageSyncResult.PrepareToDelete(flowsFromDb, true);
            }
            
            // kopiujemy tylko te columnFlowRows ktore wiaza sie z procesami
            foreach (DataProcessRow process in lineageSyncResult.ProcessesToAdd)
            {
                // Column flows that were skipped or matched stored rows are removed from each new
                // process, so that only the flows also queued for adding remain on it.
                var columnRows = process.Columns.Where(x => lineageSyncResult.ColumnFlowsToAdd.Contains(x))
                                        .ToList();
                process.Columns = columnRows;
            }
            lineageSyncResult.Success = true;
            return lineageSyncResult;
        }

        /// <summary>
        /// Reports whether a stored column flow matches any column flow added for this parent.
        /// Matching across different processes is allowed when the database type allows it or when
        /// the imported flow's process parent type allows it.
        /// </summary>
        private static bool IsInAddedFlows(DataLineageSyncData syncData, DataLineageColumnsFlowRow existingFlow, LineageParent lineageParent)
        {
            return lineageParent.AllAddedColumnFlows.Any(
                importedFlow => DataFlowHelper.IsSameColumnFlow(existingFlow,
                    importedFlow,
                        DataFlowHelper.AllowSameColumnsInDifferentProcesses(syncData.DatabaseRow.Type) 
                    || DataFlowHelper.AllowSameColumnsInDifferentProcesses(importedFlow?.ProcessRow?.ParentObjectType)));
        }

        /// <summary>
        /// Run once, after the process merge. It reloads processes and object flows, then gives
        /// each parent its processes (by parent id) and object flows (by ProcessorId equal to the
        /// parent id).
        /// </summary>
        private void UpdateAfterProcessesMerge(DataLineageDbCache dataLineageCache, List<LineageParent> lineageParentObjects)
        {
            dataLineageCache.UpdateDataProcesses(false);
            dataLineageCache.UpdateDataFlows(false);

            foreach (var lineageParent in lineageParentObjects)
            {
                List<DataProcessRow> processesInDb = dataLineageCache.DataProcesses
                    .Where(x => x.ParentId == lineageParent.ProcessParentId.Value)
                    .ToList();

                lineageParent.SetProcessesInDb(processesInDb);

                BindingList<DataFlowRow> objectFlowsInDb = new BindingList<DataFlowRow>(dataLineageCache.DataFlows
                    .Where(x => x.ProcessorId == lineageParent.ProcessParentId.Value).ToList());

                lineageParent.SetObjectFlowsInDb(objectFlowsInDb);
            }
        }
        
        /// <summary>
        /// Run after each flow merge. It reloads object flows and column flows. Column flows go to
        /// a parent through its ProcessesInDb, which is not reloaded here and therefore still holds
        /// the state set after the process merge.
        /// </summary>
        private void UpdateAfterFlowsMerge(DataLineageDbCache dataLineageCache, List<LineageParent> lineageParentObjects)
        {
            dataLineageCache.UpdateDataFlows(false);
            dataLineageCache.UpdateColumnFlows(false);

            foreach (var lineageParent in lineageParentObjects)
            {
                BindingList<DataFlowRow> objectFlowsInDb = new BindingList<DataFlowRow>(dataLineageCache.DataFlows
                    .Where(x => x.ProcessorId == lineageParent.ProcessParentId.Value).ToList());

                lineageParent.SetObjectFlowsInDb(objectFlowsInDb);

                List<DataLineageColumnsFlowRow> columnsFlowsInDb = dataLineageCache.ColumnFlows
                    .Where(columnFlowProcess => lineageParent.ProcessesInDb
                        .Any(parentProcess => parentProcess.Id == columnFlowProcess.ProcessRow.Id)).ToList();

                lineageParent.SetColumnsFlowsInDb(columnsFlowsInDb);
            }
        }

        #region DataFlows
        /// <summary>
        /// Handles only the flows in Create state. A flow without an object id is resolved first,
        /// and one that cannot be resolved is left unchanged so the caller can discard it. A flow
        /// that matches a stored one is skipped in favour of the stored row; any other flow is
        /// attached to the process and queued. In the shown code the returned IsSuccess is always
        /// true.
        /// </summary>
        private ObjectLevelFlowSyncResult AddObjectLevelFlows(DataLineageSyncData syncData,
            IEnumerable<ObjectRow> objectRows, DataLineageSyncResult result, LineageParent lineageParent,
            DataProcessRow dataProcess)
        {
            IEnumerable<DataFlowRow> allDataFlows = dataProcess.InflowRows
                                                               .Concat(dataProcess.OutflowRows)
                                                               .Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Create);


            ObjectLevelFlowSyncResult objectFlowSyncResult = new ObjectLevelFlowSyncResult();
            foreach (DataFlowRow flowRow in allDataFlows)
            {
                if (flowRow.ObjectId <= 0)
                {
                    // Resolution relies on dataFlow.Process, which is dereferenced inside
                    // FindParentIdAndTypeForDataFlow to get the parent schema.
                    var (parentId, parentObjectType) = FindParentIdAndTypeForDataFlow(flowRow, syncData.DatabaseRow, 
                        objectRows);
                    if (parentId == null)
                    {
                        continue;
                    }

                    flowRow.ObjectId = parentId.Value;
                    flowRow.ObjectType = parentObjectType.Value;
                }

                var alreadyExistingFlow = lineageParent.FlowsInDB?.FirstOrDefault(x =>
                        DataFlowHelper.IsSameObjectFlow(x, flowRow));
                if (alreadyExistingFlow != null)
                {
                    // The imported row and the stored row are both recorded, so the caller can
                    // remove both from the process.
                    objectFlowSyncResult.SkippedFlows.Add(flowRow);
                    objectFlowSyncResult.SkippedFlows.Add(alreadyExistingFlow);
                    
                    // A stored flow marked for deletion is restored, taking the lineage source
                    // from the import. A live stored flow is updated only when its lineage source
                    // differs.
                    if (alreadyExistingFlow.Status == SynchronizeStateEnum.SynchronizeState.Delete)
                    {
                        alreadyExistingFlow.LineageSource = flowRow.LineageSource;
                        // When restore or update is refused, the column flows keep pointing at the
                        // imported row and are not rewired.
                        if (!result.PrepareToRestore(alreadyExistingFlow, syncData.Owner)) continue;
                    }
                    else if (alreadyExistingFlow.LineageSource
                        != flowRow.LineageSource)
                    {
                        alreadyExistingFlow.LineageSource = flowRow.LineageSource;
                        if (!result.PrepareToUpdate(alreadyExistingFlow, syncData.Owner)) continue;
                    }

                    // Column flows that referenced the imported row are pointed at the stored row,
                    // so the column-flow stage links them to the existing flow rather than a
                    // duplicate.
                    foreach (DataLineageColumnsFlowRow column in dataProcess.Columns
                                                                            .Where(x => x.InflowRow == flowRow))
                    {
                        column.InflowRow = alreadyExistingFlow;
                    }
                    foreach (DataLineageColumnsFlowRow column in dataProcess.Columns
                                                                            .Where(x => x.OutflowRow == flowRow))
                    {
                        column.OutflowRow = alreadyExistingFlow;
                    }
                    continue;
                }

                flowRow.Process = dataProcess;
                flowRow.ProcessId = dataProcess.Id;
                // Only the stored flows of the same process are passed on, so matching inside
                // PrepareToSynchronize stays within this process.
                BindingList<DataFlowRow> flowsInDb = new BindingList<DataFlowRow>(lineageParent.FlowsInDB
                                                                                     .Where(x => x.ProcessId == flowRow.ProcessId)
                                                                                     .ToList());
                result.PrepareToSynchronize(flowRow, false, flowsInDb, syncData.Owner);
            }

            objectFlowSyncResult.IsSuccess = true;
            return objectFlowSyncResult;
        }
        #endregion

        #region ColumnFlows
        /// <summary>
        /// Queues the column flows of one process that are in Create state. A valid row first has
        /// its endpoint object flows synchronized, then it is restored, updated, skipped or added
        /// depending on the stored column flows it matches. When an add is refused, the method
        /// returns early and IsSuccess is not set.
        /// </summary>
        ColumnLevelFlowsSyncResult AddColumnFlows(DataLineageSyncData syncData,
            DataLineageSyncResult result, LineageParent lineageParent,
            DataProcessRow dataProcess)
        {
            var flowsInDb = new BindingList<DataFlowRow>(lineageParent.FlowsInDB
                .Where(x => x.ProcessId == dataProcess.Id).ToList());

            // This is the parent's own list, not a copy. Rows added below join it at once, so
            // later rows in the same run match them instead of being added twice.
            List<DataLineageColumnsFlowRow> existingColumnFlows = lineageParent.ExistingColumnFlows;

            ColumnLevelFlowsSyncResult columnFlowSyncResult = new ColumnLevelFlowsSyncResult();

            // mamy listę kolumnow z procesu do dodania
            List<DataLineageColumnsFlowRow> allColumnFlows = dataProcess.Columns
                .Where(x => x.RowState == ManagingRowsEnum.ManagingRows.Create).ToList();

            bool isInterfaceTable = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.IsOneOfInterfaceTablesDatabaseType(syncData.DatabaseRow.Type);
            // Interface-table databases, and parents whose type allows it, let the same column
            // pair match across different processes.
            bool allowSameColumnsInDifferentProcesses = isInterfaceTable 
                                                        || DataFlowHelper.AllowSameColumnsInDifferentProcesses(dataProcess.ParentObjectType);

            foreach (DataLineageColumnsFlowRow columnFlowRow in allColumnFlows)
            {
                // A row is dropped when it has no process, or when either endpoint is neither a
                // valid object flow nor a text value.
                if (columnFlowRow.ProcessRow == null) continue;
                if (!VerifyFlowRow(columnFlowRow.InflowRow) && !columnFlowRow.HasInflowTextValue) continue;
                if (!VerifyFlowRow(columnFlowRow.OutflowRow) && !columnFlowRow.HasOutflowTextValue) continue;

                IEnumerable<DataLineageColumnsFlowRow> alreadyExistingMergedFlows = existingColumnFlows
                    .Where(existingFlow => DataFlowHelper.IsSameColumnFlow(columnFlowRow, existingFlow, allowSameColumnsInDifferentProcesses));

                // Najpier sprawdzamy czy synchronizujemy flow z bazy danych - zeby nie duplikować processow 
                // jezeli jest synchronizowany z bazy to mamy position z metadata serwer, jezeli nie to syncujemy z pliku
                // i position textValue nie ma, i wtedy nic nie trzeba sie przejmować
                if (!columnFlowRow.HasInflowTextValue)
                {
                    // A text-valued endpoint has no object flow to synchronize. If synchronizing a
                    // needed endpoint flow fails, the whole column row is skipped.
                    if (!result.PrepareToSynchronize(columnFlowRow.InflowRow, true, flowsInDb)) continue;
                    columnFlowSyncResult.SynchronizedFlows.Add(columnFlowRow.InflowRow);
                }
                if (!columnFlowRow.HasOutflowTextValue)
                {
                    if (!result.PrepareToSynchronize(columnFlowRow.OutflowRow, true, flowsInDb)) continue;
                    columnFlowSyncResult.SynchronizedFlows.Add(columnFlowRow.OutflowRow);
                }

                // Only the first match supplies the stored DataColumnsFlowId, and the checks below
                // look at all of the matches.
                var firstColumnFlow = alreadyExistingMergedFlows.FirstOrDefault();
                if (firstColumnFlow != null)
                {
                    // In interface-table databases, a match that is already in Update state is
                    // always written again.
                    bool repairInterfaceTableFlow = firstColumnFlow.Status == SynchronizeStateEnum.SynchronizeState.Update && isInterfaceTable;

                    columnFlowRow.DataColumnsFlowId = firstColumnFlow.DataColumnsFlowId;
                    if (firstColumnFlow.Status == SynchronizeStateEnum.SynchronizeState.Delete)
                    {
                        result.PrepareToRestore(columnFlowRow, syncData.Owner);
                    }
                    else if (repairInterfaceTableFlow)
                    {
                        result.PrepareToUpdate(columnFlowRow, syncData.Owner);
                    }
                    else if (!alreadyExistingMergedFlows.Any(x => DataFlowHelper.HasSameTextPosition(x, columnFlowRow)))
                    {
                        result.PrepareToUpdate(columnFlowRow, syncData.Owner);
                    }
                    else if(!alreadyExistingMergedFlows.Any(x => x.LineageSource == columnFlowRow.LineageSource))
                    {
                        result.PrepareToUpdate(columnFlowRow, syncData.Owner);
                    }
                    else
                    {
                        columnFlowSyncResult.SkippedColumnFlows.Add(columnFlowRow);
                        columnFlowRow.RowState = ManagingRowsEnum.ManagingRows.Skip;
                    }
                }
                else if (result.PrepareToAdd(columnFlowRow, syncData.Owner))
                {
                    existingColumnFlows.Add(columnFlowRow);
                }
                else
                {
                    // A refused add stops the processing of this process and returns before
                    // IsSuccess is set, so the caller ends the whole run.
                    return columnFlowSyncResult;
                }
            }

            columnFlowSyncResult.IsSuccess = true;
            return columnFlowSyncResult;
        }
        #endregion
        /// <summary>
        /// Reports whether a flow row can be used as a column-flow endpoint. It needs a resolved
        /// object, and with saveToDb also a process id, which is copied from a saved Process when
        /// missing. Example: ProcessId 0 and Process.Id 12 set ProcessId to 12 and return true.
        /// Without saveToDb the process id is not checked.
        /// </summary>
        private bool VerifyFlowRow(DataFlowRow flowRow)
        {
            if (flowRow == null || flowRow.ObjectId <= 0)
            {
                return false;
            }
            if (saveToDb && flowRow.ProcessId <= 0)
            {
                if (flowRow.Process != null && flowRow.Process.Id > 0)
                {
                    flowRow.ProcessId = flowRow.Process.Id;
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        #region Parsing
        #region finding object id for flows
        /// <summary>
        /// Finds the parent object of a process among the supplied rows: by external id and type
        /// when the process has one, otherwise by schema, name and type, using the comparison for
        /// the database type.
        /// </summary>
        private LineageParent.ParentInfo FindParentIdAndTypeForDataProcess(DataProcessRow dataProcess, DatabaseRow databaseRow, 
            IEnumerable<ObjectRow> tableRows)
        {
            IEnumerable<ObjectRow> matchedRow = dataProcess.ParentExternalId != null ?
                tableRows.Where(x => x.ExternalId == dataProcess.ParentExternalId &&
                                     x.Type == dataProcess.ParentObjectType) :
                tableRows.Where(x => DataFlowHelper.CompareSchemas(x.Schema, dataProcess.ParentSchema, defaultSchema, DataFlowHelper.GetNamesComparison(databaseRow.Type))
                                            && string.Equals(x.Name, dataProcess.ParentName, DataFlowHelper.GetNamesComparison(databaseRow.Type))
                                            && x.Type == dataProcess.ParentObjectType
                                            );

            if (fromImport)
            {
                // During an import, a candidate must be added, updated or flagged to synchronize,
                // or skipped during a full import, so that processes do not attach to objects left
                // out of the import.
                matchedRow = matchedRow.Where(x => x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Update ||
                                                    x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Add ||
                                                    x.ToSynchronize ||
                                                    (fullImport && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Skip));
            }
            ObjectRow row = matchedRow.FirstOrDefault();
            if (row == null)
            {
                // A null pair makes the grouping in Synchronize drop this process.
                return new LineageParent.ParentInfo(null, null);
            }

            if (row.ObjectId > 0)
            {
                return new LineageParent.ParentInfo(row.ObjectId, row.Type);
            }
            else
            {
                // A matched row without an object id is looked up in the stored tables by the
                // process's parent name and schema (falling back to the default schema), not by
                // the row's own name.
                return new LineageParent.ParentInfo(unitOfWork.Table.GetObjectIdByName(
                    databaseRow.Id.Value, DataFlowHelper.GetNotEmpty(dataProcess.ParentSchema, defaultSchema),
                    dataProcess.ParentName, row.TypeAsString), row.Type);
            }
        }

        /// <summary>
        /// Resolves the object a flow points to. It first searches the supplied rows, then stored
        /// objects of the flow's database, and finally the stored table named by a matched row. An
        /// empty schema means matching by name only.
        /// </summary>
        private LineageParent.ParentInfo FindParentIdAndTypeForDataFlow(DataFlowRow dataFlow, DatabaseRow databaseRow, 
            IEnumerable<ObjectRow> tableRows)
        {
            var schema = DataFlowHelper.GetNotEmpty(dataFlow.Schema, dataFlow.Process.ParentSchema, defaultSchema);
            IEnumerable<ObjectRow> matchedRow =
                string.IsNullOrEmpty(schema) ? tableRows.Where(x => string.Equals(x.Name, dataFlow.Name, DataFlowHelper.GetNamesComparison(databaseRow.Type))) :
                tableRows.Where(x => DataFlowHelper.CompareSchemas(x.Schema, schema, defaultSchema, DataFlowHelper.GetNamesComparison(databaseRow.Type))
                                     && string.Equals(x.Name, dataFlow.Name, DataFlowHelper.GetNamesComparison(databaseRow.Type)));
            if (fromImport)
            {
                // This import filter is narrower than the one for process parents: only added or
                // updated objects qualify, with no flag or full-import exception.
                matchedRow = matchedRow.Where(x => x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Update
                                                    || x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Add);
            }
            ObjectRow row = matchedRow.FirstOrDefault();
            if (row != null && row.ObjectId > 0)
            {
                return new LineageParent.ParentInfo(row.ObjectId, row.Type);
            }
            // szukam miedzy wszystkimi obiektami w bazie wiec nie ma flow ktore jest w procesie z pliku, ale nie ma tabeli z pliku
            if (dataFlow.DatabaseId != null )
            {
                var objectFromDb = FindParentIdAndTypeForDataFlowInDB(dataFlow, schema);
                if (objectFromDb != null && objectFromDb.Value.Id != null)
                {
                    return objectFromDb.Value;
                }
            }

            // Reached when no database lookup found anything. The matched row's database is used
            // when it has one, otherwise the current database.
            if (row != null)
            {
                ITableDB tableDB = unitOfWork.Table;
                var table = tableDB.GetDataByName(
                    row.DatabaseId ?? databaseRow.Id.Value, 
                    DataFlowHelper.GetNotEmpty(row.Schema, defaultSchema),
                    row.Name);
                return new LineageParent.ParentInfo(table?.Id, SharedObjectTypeEnum.StringToType(table?.ObjectType));
            }
            return new LineageParent.ParentInfo(null, null);
        }

        /// <summary>
        /// Searches stored objects of the flow's database according to its object kind. Each kind
        /// tries the external id, then the name with the given schema, then the name with an empty
        /// schema. A value is returned in every branch, and its Id is null when nothing is found.
        /// </summary>
        private LineageParent.ParentInfo? FindParentIdAndTypeForDataFlowInDB(DataFlowRow dataFlow, string schema)
        {
            if (SharedObjectTypeEnum.IsProcedureLikeObject(dataFlow.ObjectType))
            {
                BaseDataObject  result = null;
                if (!string.IsNullOrEmpty(dataFlow.ObjectExternalId))
                {
                    result = unitOfWork.Procedure.GetDataByExternalId(dataFlow.DatabaseId.Value,
                        dataFlow.ObjectExternalId,
                        SharedObjectSubtypeEnum.TypeToString(dataFlow.ObjectType, dataFlow.ObjectSubtype));
                }

                if (result == null)
                {
                    result = unitOfWork.Procedure.GetDataByName(dataFlow.DatabaseId.Value, dataFlow.Name,
                        schema, SharedObjectSubtypeEnum.TypeToString(dataFlow.ObjectType, dataFlow.ObjectSubtype));
                }

                if (result == null)
                {
                    result = unitOfWork.Procedure.GetDataByName(dataFlow.DatabaseId.Value, dataFlow.Name, 
                        string.Empty, SharedObjectSubtypeEnum.TypeToString(dataFlow.ObjectType, dataFlow.ObjectSubtype));
                }
                return  new LineageParent.ParentInfo(result?.Id, SharedObjectTypeEnum.StringToType(result?.ObjectType));
            }
            else if (SharedObjectTypeEnum.IsReportLikeObject(dataFlow.ObjectType))
            {
                int? result = null;
                if (!string.IsNullOrEmpty(dataFlow.ObjectExternalId))
                {
                    result = unitOfWork.Report.GetObjectIdByExternalId(dataFlow.DatabaseId.Value,
                        dataFlow.ObjectExternalId,
                        SharedObjectSubtypeEnum.TypeToString(dataFlow.ObjectType, dataFlow.ObjectSubtype));
                }

                if (result == null)
                {
                    result = unitOfWork.Report.GetObjectIdByName(dataFlow.DatabaseId.Value, schema, dataFlow.Name,
                        SharedObjectSubtypeEnum.TypeToString(dataFlow.ObjectType, dataFlow.ObjectSubtype));
                }

                if (result == null)
                {
                    result = unitOfWork.Report.GetObjectIdByName(dataFlow.DatabaseId.Value, string.Empty, 
                        dataFlow.Name, SharedObjectSubtypeEnum.TypeToString(dataFlow.ObjectType, dataFlow.ObjectSubtype));
                }
                // For reports, the type comes from the flow itself rather than from a stored
                // object, so it is set even when no id was found.
                return new LineageParent.ParentInfo(result, dataFlow.ObjectType);
            }
            else
            {
                TableObject result = null;
                if (!string.IsNullOrEmpty(dataFlow.ObjectExternalId))
                {
                    result = unitOfWork.Table.GetDataByExternalId(dataFlow.DatabaseId.Value,
                        dataFlow.ObjectExternalId,
                        SharedObjectSubtypeEnum.TypeToString(dataFlow.ObjectType, dataFlow.ObjectSubtype));
                }

                if (result == null)
                {
                    result = unitOfWork.Table.GetDataByName(dataFlow.DatabaseId.Value, schema, dataFlow.Name);
                }

                if (result == null)
                {
                    result = unitOfWork.Table.GetDataByName(dataFlow.DatabaseId.Value, string.Empty, dataFlow.Name);
                }
                // Types other than procedure-like and report-like objects are searched as tables,
                // and the type of the stored object found is returned.
                return new LineageParent.ParentInfo(result?.Id, SharedObjectTypeEnum.StringToType(result?.ObjectType));

            }
        }
        #endregion
        #endregion
        #endregion
    }
}
