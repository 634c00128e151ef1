/*
 * Builds data lineage for database synonyms and copies base-object columns and parameters onto
 * synonyms during import. GetDataLineageForSynonyms turns each synonym object row into one
 * process. That process has the resolved base object as its inflow and the synonym as its outflow,
 * plus per-column or per-parameter links read through StaticData.UnitOfWork. The two Copy methods
 * append synonym columns or parameters to the shared synchronization lists. They set a copied flag
 * on each synonym so repeat calls skip it. Lineage links are made only from entries already on the
 * synonym, which the Copy methods can fill from the base object.
 */
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.DataProcessing.CustomFields;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.Models.Synonyms;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Helpers.Synonyms
{
    public class SynonymsImportHelper
    {
        /// <summary>
        /// Returns an empty list for null or empty synonyms. A synonym row produces no process if
        /// no synonym matches its name and schema, if it lacks a base database id, or if its base
        /// object id cannot be resolved.
        /// </summary>
        public static List<DataProcessRow> GetDataLineageForSynonyms(List<Synonym> synonyms, IEnumerable<ObjectRow> objectRows, IImportProgressManager progressManager)
        {
            if (synonyms.IsListNullOrEmpty())
            {
                return new List<DataProcessRow>();
            }

            var dataProcesses = new List<DataProcessRow>();

            //Get synonym object rows
            var synonymObjectRows = objectRows.Where(x => SharedObjectSubtypeEnum.IsSynonym(x.Subtype));
            foreach (var synonymObjectRow in synonymObjectRows)
            {
                //find synonym

                var synonym = synonyms.FirstOrDefault(x => x.Name == synonymObjectRow.Name && x.Schema == synonymObjectRow.Schema);

                // This null check also guards the BaseObjectDatabaseId.Value reads in both flow
                // helpers, which run only after it passes.
                if (synonym?.BaseObjectDatabaseId == null) continue;

                //Add Direct Rows
                var directDataProcessRow = new DataProcessRow(new SynchronizationDataProcessObject(synonymObjectRow, "Default process"), synonymObjectRow)
                {
                    LineageSource = LineageSourceEnum.LineageSource.SynonymDirectRow //set Lineage Type
                };

                //Find object that base object is pointing
                synonym.BaseObjectId = synonym.BaseObjectId ?? objectRows.FirstOrDefault(x => x.Name == synonym.BaseObjectName && x.Schema == synonym.BaseObjectSchema && x.Type == SharedObjectTypeEnum.StringToType(synonym.BaseObjectType))?.ObjectId;

                // BaseObjectId comes from the synonym itself or, failing that, from the first
                // object row with the base name, schema and type. The lookup writes back into the
                // synonym, so later calls reuse the id. With no match, the process built above is
                // dropped.
                if (synonym.BaseObjectId != null)
                {
                    var outFlow = new DataFlowRow(directDataProcessRow, new SynchronizationDataFlowObject(synonymObjectRow, FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow)), ManagingRowsEnum.ManagingRows.Nothing);
                    // The inflow is built from the synonym's stored base name, schema, type and
                    // resolved id, not from an ObjectRow. The outflow above points at the synonym
                    // row.
                    var inFlow = new DataFlowRow(directDataProcessRow, new SynchronizationDataFlowObject
                    {
                        Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
                        ObjectId = synonym.BaseObjectId.Value,
                        ObjectType = synonym.BaseObjectType,
                        Source = UserTypeEnum.TypeToString(UserTypeEnum.UserType.SynchronizationNewObject),
                        ObjectSchema = synonym.BaseObjectSchema,
                        ObjectName = synonym.BaseObjectName,
                        ObjectSource = UserTypeEnum.TypeToString(UserTypeEnum.UserType.SynchronizationNewObject)
                    }, ManagingRowsEnum.ManagingRows.Nothing);

                    //Check if synonym have columns / parameters
                    if (!synonym.Columns.IsListNullOrEmpty())
                    {
                        // Both helpers get the same inflow and outflow rows, so every column or
                        // parameter link refers to this one pair. A synonym with both columns and
                        // parameters gets both kinds of link.
                        AddSynonymColumnsFlows(synonym, synonymObjectRow, directDataProcessRow, inFlow, outFlow);
                    }
                    if (!synonym.Parameters.IsListNullOrEmpty())
                    {
                        AddSynonymParametersFlows(synonym, synonymObjectRow, directDataProcessRow, inFlow, outFlow);
                    }

                    directDataProcessRow.InflowRows.Add(inFlow); //add inflow row
                    directDataProcessRow.OutflowRows.Add(outFlow); //Add outflow row
                    dataProcesses.Add(directDataProcessRow);

                    // Progress advances by one per process kept. Skipped synonyms add nothing.
                    progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.ListOfObjects, 1);
                }
            }

            return dataProcesses;
        }

        /// <summary>
        /// Appends to columnsToSynchronize in place, handling only non-null, table-like synonyms
        /// that have a base object and ColumnsCopied still false. If such a synonym has no columns
        /// and its base is in the imported database, it gets copies of the base columns already in
        /// the list. Otherwise its own columns are converted and appended.
        /// </summary>
        public static void CopyBaseObjectsColumnsToSynonyms(List<ColumnSynchronizationObject> columnsToSynchronize, List<Synonym> synonyms, int importedDatabaseId)
        {
            if (synonyms.IsListNullOrEmpty()) return;

            foreach (var synonym in synonyms.Where(x => x != null && !x.ColumnsCopied && x.HasBaseObject && SharedObjectTypeEnum.IsTableLikeObject(x.Type)))
            {
                if (synonym.Columns.IsListNullOrEmpty() && synonym.BaseObjectDatabaseId == importedDatabaseId)
                {
                    AddSynonymBaseObjectColumnsFromSynchronization(synonym, columnsToSynchronize);
                }
                else
                {
                    columnsToSynchronize.AddRange(synonym.Columns.Select(x => x.ToColumnSynchronizationObject()));
                }

                // The flag is set even when no base columns were found, so no later call copies
                // for this synonym again.
                synonym.ColumnsCopied = true;
            }
        }

        /// <summary>
        /// Same pattern as the column copy, applied to procedure-like synonyms and the parameter
        /// list, with ParametersCopied as the guard.
        /// </summary>
        public static void CopyBaseObjectsParametersToSynonyms(List<ParameterSynchronizationObject> synchronizationParameters, List<Synonym> synonyms, int importedDatabaseId)
        {
            if (synonyms.IsListNullOrEmpty()) return;

            foreach (var synonym in synonyms.Where(x => x != null && !x.ParametersCopied && x.HasBaseObject && SharedObjectTypeEnum.IsProcedureLikeObject(x.Type)))
            {
                if (synonym.Parameters.IsNullOrEmpty() && synonym.BaseObjectDatabaseId == importedDatabaseId)
                {
                    AddSynonymBaseObjectParametersFromSynchronization(synonym, synchronizationParameters);
                }
                else
                {
                    synchronizationParameters.AddRange(synonym.Parameters.Select(x => x.ToParameterSynchronizationObject()));
                }

                synonym.ParametersCopied = true;
            }
        }

        //Copy columns inside db
        private static void AddSynonymBaseObjectColumnsFromSynchronization(Synonym synonym, List<ColumnSynchronizationObject> columnsToSynchronize)
        {
            // Columns is replaced before the search. A synonym whose base has no columns in the
            // list therefore ends with an empty list, not null.
            synonym.Columns = new List<SynonymColumn>();
            // Matches by base schema and name only. Clone leaves the base entries unchanged when
            // the copies are renamed. ToList fixes the result before the loop appends to the same
            // list, which would otherwise throw during enumeration.
            var columns = columnsToSynchronize.Where(x => x.TableSchema == synonym.BaseObjectSchema && x.TableName == synonym.BaseObjectName).Select(x => x.Clone()).ToList();

            //In case we copied columns before in procedure task and in some other place
            if (columns.IsListNullOrEmpty()) return;

            foreach (var column in columns)
            {
                // Example: base dbo.Orders has three columns and the synonym is sales.OrdersSyn.
                // Three copies with table sales.OrdersSyn are appended, so the list grows by three
                // and the synonym gets three SynonymColumns.
                column.TableName = synonym.Name; //get base column, change name / schema to synonym and add to list
                column.TableSchema = synonym.Schema;
                columnsToSynchronize.Add(column);
                synonym.Columns.Add(new SynonymColumn(column)); //Add columns to synonym
            }
        }

        //Copy parameters inside db
        private static void AddSynonymBaseObjectParametersFromSynchronization(Synonym synonym, List<ParameterSynchronizationObject> synchronizationParameters)
        {
            synonym.Parameters = new List<SynonymParameter>();
            // Uses the same cloning and early ToList as for columns, keyed on the base procedure
            // schema and name.
            var parameters = synchronizationParameters.Where(x => x.ProcedureSchema == synonym.BaseObjectSchema && x.ProcedureName == synonym.BaseObjectName).Select(x => x.Clone()).ToList();

            //In case we copied parameters before in procedure task and in some other place
            if (parameters.IsListNullOrEmpty()) return;

            foreach (var parameter in parameters)
            {
                parameter.ProcedureName = synonym.Name; //get base parameter, change name / schema to synonym and add to list
                parameter.ProcedureSchema = synonym.Schema;
                synchronizationParameters.Add(parameter);
                synonym.Parameters.Add(new SynonymParameter(parameter));
            }
        }

        //Add columns to Lineage
        private static void AddSynonymColumnsFlows(Synonym synonym, ObjectRow synonymObjectRow, DataProcessRow dataProcess, DataFlowRow inDataFlow, DataFlowRow outDataFlow)
        {
            // Reads the columns stored for the synonym object itself. Each one is linked only if a
            // synonym column has the same name and type.
            var columns = StaticData.UnitOfWork.Column.GetDataByTable(synonymObjectRow.ObjectId, false);
            if (columns.IsListNullOrEmpty()) return;

            foreach (var column in columns)
            {
                if (column == null) continue;
                var synonymColumn = synonym.Columns.FirstOrDefault(x => x.Name == column.Name && x.Type == column.ItemType);

                if (synonymColumn == null) continue;

                // The inflow id is the synonym column's own Id. When that is missing, it is the id
                // of the same-named column on the base object, looked up by base database, schema,
                // name and type. Columns with neither id are skipped.
                var columnId = synonymColumn.Id ?? StaticData.UnitOfWork.Column.GetObjectIdByName(synonym.BaseObjectDatabaseId.Value, synonym.BaseObjectSchema, synonym.BaseObjectName, synonym.BaseObjectType, column.Name, null);

                if (columnId == null) continue;

                // Each link keeps the column name and type on both sides. The inflow id is the
                // base column and the outflow id is the synonym's own column.
                dataProcess.Columns.Add(
                    new DataLineageColumnsFlowRow(default(BaseCustomFieldsSupport))
                    {
                        RowState = ManagingRowsEnum.ManagingRows.Nothing,
                        InflowColumnName = column.Name,
                        OutflowColumnName = column.Name,
                        ProcessRow = dataProcess,
                        InflowColumnType = column.ItemType,
                        OutflowColumnType = column.ItemType,
                        Source = UserTypeEnum.UserType.SynchronizationNewObject,
                        LineageSource = dataProcess.LineageSource,
                        InflowRow = inDataFlow,
                        OutflowRow = outDataFlow,
                        InflowColumnId = columnId,
                        OutflowColumnId = column.ColumnId
                    });
            }
        }

        //Add parameters to Lineage
        private static void AddSynonymParametersFlows(Synonym synonym, ObjectRow synonymObjectRow, DataProcessRow dataProcess, DataFlowRow inDataFlow, DataFlowRow outDataFlow)
        {
            var parameters = StaticData.UnitOfWork.Parameter.GetDataByProcedureId(synonymObjectRow.ObjectId, false);
            if (parameters.IsListNullOrEmpty()) return;

            // Only parameters whose mode is exactly "OUT" are linked; other modes produce no flow.
            foreach (var parameter in parameters.Where(x=>x.ParameterMode == "OUT"))
            {
                if (parameter?.ParameterId == null) continue;
                var synonymParameter = synonym.Parameters.FirstOrDefault(x => x.Name == parameter.Name);

                if (synonymParameter == null) continue;

                // Parameters match by name only, and the base lookup uses the synonym parameter's
                // name. Both sides of the link are typed as the Parameter object type.
                var parameterId = synonymParameter.Id ?? StaticData.UnitOfWork.Parameter.GetObjectIdByName(synonym.BaseObjectDatabaseId.Value, synonym.BaseObjectSchema, synonym.BaseObjectName, synonym.BaseObjectType, synonymParameter.Name, null);

                if (parameterId == null) continue;

                dataProcess.Columns.Add(
                    new DataLineageColumnsFlowRow(default(BaseCustomFieldsSupport))
                    {
                        RowState = ManagingRowsEnum.ManagingRows.Nothing,
                        InflowColumnName = parameter.Name,
                        OutflowColumnName = parameter.Name,
                        ProcessRow = dataProcess,
                        InflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Parameter),
                        OutflowColumnType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Parameter),
                        Source = UserTypeEnum.UserType.SynchronizationNewObject,
                        LineageSource = dataProcess.LineageSource,
                        InflowRow = inDataFlow,
                        OutflowRow = outDataFlow,
                        InflowColumnId = parameterId,
                        OutflowColumnId = parameter.ParameterId
                    });
            }
        }
    }
}
