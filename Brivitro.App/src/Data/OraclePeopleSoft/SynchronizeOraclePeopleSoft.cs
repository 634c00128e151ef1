/*
 * Specializes the Oracle synchronizer for PeopleSoft. Objects are read row by row from a
 * caller-supplied query into ObjectSynchronizationForOracleObject instances. Data lineage joins
 * the parser-based default lineage with lineage derived from names: each view added in this
 * synchronization is linked to the added table named "PS_" plus the view name, and their columns
 * are mapped by equal name. Parameters, unique constraints, dependencies, relations and triggers
 * are not read; those calls report success with no data.
 */
using Brivitro.App.Data.Oracle;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Enums;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;

namespace Brivitro.App.Data.OraclePeopleSoft
{
    class SynchronizeOraclePeopleSoft : SynchronizeOracle
    {
        /// <summary>
        /// Stays null until the Commands getter first builds it, so it should be read through
        /// Commands rather than directly.
        /// </summary>
        SynchronizeOraclePeopleSoftQueryCommands commands;

        public SynchronizeOraclePeopleSoft(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
        }

        public override SynchronizeOraclePeopleSoftQueryCommands Commands
        {
            get
            {
                if (commands == null)
                    commands = new SynchronizeOraclePeopleSoftQueryCommands(
                        SynchronizeParameters, PrivilegesHelper);
                return commands;
            }
        }

        /// <summary>
        /// An empty or whitespace query returns success with an empty list. Cancellation is checked
        /// before each row and returns a failed result, discarding the rows already read. Any
        /// exception goes to ExceptionHandler and also yields a failed result. GetCustomFieldsData
        /// is called anew for each row.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query,
            in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var objectsToReturn = new List<ObjectSynchronizationObject>();
            try
            {
                if (!string.IsNullOrWhiteSpace(query.Query))
                {
                    using (DbCommand command = CommandsWithTimeout.Oracle(query.Query, SynchronizeParameters.Connection))
                    {
                        using (DbDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                                    return new ObjectsSynchronizationResult(false);
                                var objectFromDatabaseObject =
                                    new ObjectSynchronizationForOracleObject(
                                        dr, SynchronizeParameters.DatabaseName, GetCustomFieldsData());
                                objectsToReturn.Add(objectFromDatabaseObject);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ExceptionHandler?.Handle(e, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, objectsToReturn);
        }
        
        // The source of a view is sought as the table whose name is the view's name prefixed by "PS_".
        public override List<DataProcessRow> GetDataLineage(
            DataLineageCache dataLineageCache, CancellationToken cancellationToken)
        {
            var resultList = new List<DataProcessRow>();
            try
            {
                var importDatabaseDataProcess = DataFlowHelper.DefaultDataLineageFromParser(
                    SynchronizeParameters.ImportDatabaseRow,
                    String.Empty,
                    SqlDialect.Value,
                    dataLineageCache,
                    cancellationToken,
                    SynchronizeParameters,
                    ProgressManager);

                resultList.AddRange(importDatabaseDataProcess);
            }
            catch { }
            resultList.AddRange(GetSQLTableLineage(dataLineageCache));
            
            return resultList;
        }
        private List<DataProcessRow> GetSQLTableLineage(DataLineageCache dataLineageCache)
        {
            // A ConcurrentBag collects the results because the views may be handled in parallel
            // below.
            var result = new ConcurrentBag<DataProcessRow>();
            // 1) Find all physical tables
            var physicalTables = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.Table &&
                            x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Added).ToList();
            
            // 2) Find all logical tables
            var logicalTables = SynchronizeParameters.ImportDatabaseRow.TableRows
                .Where(x => x.Subtype == SharedObjectSubtypeEnum.ObjectSubtype.View &&
                            x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Added).ToList();

            // 3) For each logical table, get matching "PS_" table
            if (ConfigHelper.BlockParallelDataLineageImport())
            {
                foreach (var logicalTable in logicalTables)
                {
                    GetLineageForSingleLogicalTable(logicalTable, physicalTables, result, dataLineageCache);
                }
            }
            else
            {
                Parallel.ForEach(logicalTables, Options, logicalTable =>
                {
                    GetLineageForSingleLogicalTable(logicalTable, physicalTables, result, dataLineageCache);
                });
            }
            
            return result.ToList();
        }

        private void GetLineageForSingleLogicalTable(
            Brivitro.Import.Models.ObjectRow targetTable,
            List<Brivitro.Import.Models.ObjectRow> physicalTables,
            ConcurrentBag<Brivitro.App.Classes.Synchronize.DataLineage.DataProcessRow> dataProcessRows,
            DataLineageCache dataLineageCache)
        {
            // For example, a view JOB_DATA is linked only to a table named exactly PS_JOB_DATA;
            // with no such table the view gets no lineage.
            var sourceTable = physicalTables.FirstOrDefault(tab => tab.Name.Equals("PS_" + targetTable.Name));
            if (sourceTable == null) return;
            // The process is attributed to the view itself and marked as derived from table names.
            // Both flows copy that lineage source.
            var process = new DataProcessRow(
                new SynchronizationDataProcessObject(targetTable, "Default process"),
                targetTable)
            {
                LineageSource = LineageSourceEnum.LineageSource.TableName
            };
            
            var inflow = new DataFlowRow(process,
                (BaseDataFlowObject)new SynchronizationDataFlowObject(sourceTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow)),
                ManagingRowsEnum.ManagingRows.InsertedByUser)
            {
                LineageSource = process.LineageSource
            };
            process.InflowRows.Add(inflow);

            var outflow = new DataFlowRow(process,
                new SynchronizationDataFlowObject(targetTable, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)),
                ManagingRowsEnum.ManagingRows.InsertedByUser)
            {
                LineageSource = process.LineageSource
            };
            process.OutflowRows.Add(outflow);
            
            // Columns come from the cache by object id. If either side has none, the method
            // returns before adding the process, so the view gets no lineage at all, not even the
            // table-level flows built above.
            var sourceColumns = dataLineageCache.GetTableColumns(sourceTable.ObjectId, null, false);
            var outputColumns = dataLineageCache.GetTableColumns(targetTable.ObjectId, null, false);

            if (outputColumns.IsNullOrEmpty() ||
                sourceColumns.IsNullOrEmpty())
            {
                return;
            }
            
            // Each view column is paired with the first table column of exactly the same name, and
            // view columns without a match are skipped. For example, view columns EMPLID and NAME
            // against table columns EMPLID and DEPTID give one column flow, EMPLID to EMPLID.
            foreach (var columnOut in outputColumns)
            {
                ColumnObject columnIn = sourceColumns.FirstOrDefault(x => x.Name == columnOut.Name);
                
                if (columnIn != null)
                {
                    // First() yields the single inflow and the single outflow added above, so each
                    // column flow hangs off them and points back to the process.
                    process.Columns.Add(new DataLineageColumnsFlowRow(null)
                    {
                        RowState = ManagingRowsEnum.ManagingRows.InsertedByUser,
                        InflowRow = process.InflowRows.First(),
                        InflowColumnId = columnIn.ColumnId,
                        InflowColumnName = columnIn.Name,
                        InflowColumnPath = columnIn.Path,
                        InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                        OutflowRow = process.OutflowRows.First(),
                        OutflowColumnId = columnOut.ColumnId,
                        OutflowColumnName = columnOut.Name,
                        OutflowColumnPath = columnOut.Path,
                        OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column),
                        Source = UserTypeEnum.UserType.System,
                        ProcessRow = process
                    });
                }
            }

            // The process is kept even when no column names matched, carrying only its table-level
            // flows.
            dataProcessRows.Add(process);
        }

        /// <summary>
        /// This and the following overrides report success without reading anything, so PeopleSoft
        /// synchronization imports no parameters, unique constraints, dependencies, relations or
        /// triggers.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }
        
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }
    }
}
