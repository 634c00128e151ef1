/*
 * Reads and writes data lineage in two layers. Object flows link a process to an object in a
 * direction; column flows link an inflow column to an outflow column inside one process. Reads
 * turn command objects into grid rows marked Unchanged, and writes turn the rows back into command
 * objects. Column flows must be read after their process's object flows, because
 * ConvertObjectToColumnRow finds InflowRow and OutflowRow by id in the process's InflowRows and
 * OutflowRows; GetDataColumnsFlows(int) builds that process itself. Most methods catch errors,
 * show them against the owner form and return a neutral value. CheckIfFlowExists,
 * CountFlowsForObject and the two column-flow delete methods let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed class DataFlowsDB : Repository<DataFlows>, IDataFlowsDB
    {
        public DataFlowsDB(RepositoryDbContext context) : base(context) { }

        #region object flows - select

        /// <summary>
        /// There is no try block here, so a failed query reaches the caller directly.
        /// </summary>
        public bool CheckIfFlowExists(int processId, string direction, SharedObjectTypeEnum.ObjectType objectType, int objectId)
        {
            return Commands.Select.DataFlows.CheckIfFlowExists(processId, direction, objectType, objectId);
        }

        /// <summary>
        /// Passes the command's result through unchanged and, like CheckIfFlowExists, does no error
        /// handling.
        /// </summary>
        public int? CountFlowsForObject(int processorId, string processorObjectType)
        {
            return Commands.Select.DataFlows.CountFlowsForObject(processorId, processorObjectType);
        }

        /// <summary>
        /// currentObjectDatabaseId goes to the command unchanged. Conversion and error handling are
        /// left to ReadFlows, so a failure returns null.
        /// </summary>
        public BindingList<DataFlowRow> GetFlowsByProcessId(int processId, int? currentObjectDatabaseId = null, Form owner = null)
        {
            return ReadFlows(() => Commands.Select.DataFlows.GetFlowsByProcessId(processId, currentObjectDatabaseId), owner);
        }

        /// <summary>
        /// The array is passed as given, and the result is converted by ReadFlows like the other
        /// list reads.
        /// </summary>
        public BindingList<DataFlowRow> GetFlowsByProcessIdsArray(int[] processIds, int? currentObjectDatabaseId, Form owner = null)
        {
            return ReadFlows(() => Commands.Select.DataFlows.GetFlowsByProcessIdsArray(processIds, currentObjectDatabaseId), owner);
        }

        /// <summary>
        /// The direction string is passed as it stands, with no conversion to FlowDirectionEnum.
        /// </summary>
        public BindingList<DataFlowRow> GetFlowsRelatedToObject(int objectId, string objectType, string direction, int? currentObjectDatabaseId, Form owner = null)
        {
            return ReadFlows(() => Commands.Select.DataFlows.GetFlowsRelatedToObject(objectId, objectType, direction, currentObjectDatabaseId), owner);
        }

        /// <summary>
        /// The processors are passed to the command as objects, and the rows are converted by
        /// ReadFlows.
        /// </summary>
        public BindingList<DataFlowRow> GetFlowsByProcessors(BaseDataObject[] processors, int? currentObjectDatabaseId, Form owner = null)
        {
            return ReadFlows(() => Commands.Select.DataFlows.GetFlowsByProcessors(processors, currentObjectDatabaseId), owner);
        }

        /// <summary>
        /// The enum direction is turned into text by FlowDirectionEnum.TypeToString before the
        /// query. On failure the error is shown and null is returned.
        /// </summary>
        public int? GetProcessFlowsNumber(int processId, FlowDirectionEnum.Direction direction, Form owner = null)
        {
            try
            {
                return Commands.Select.DataFlows.GetProcessFlowsNumber(processId, FlowDirectionEnum.TypeToString(direction));
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while counting data flows of the process:", owner);
                return null;
            }
        }

        /// <summary>
        /// Returns the command's last-change time for the object-flow table.
        /// </summary>
        public DateTime GetDataFlowsTableLastModifyDatetime(Form owner = null)
        {
            try
            {
                return Commands.Select.DataFlows.GetDataFlowsTableLastModifyDatetime();
            }
            catch (Exception ex)
            {
                // The earliest date makes any later change count as newer.
                GeneralExceptionHandling.Handle(ex, "Error while checking data flows changes:", owner);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Same as GetDataFlowsTableLastModifyDatetime but for the column-flow table, with the same
        /// DateTime.MinValue fallback.
        /// </summary>
        public DateTime GetDataColumnsFlowsTableLastModifyDatetime(Form owner = null)
        {
            try
            {
                return Commands.Select.DataFlows.GetDataColumnsFlowsTableLastModifyDatetime();
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while checking column data flows changes:", owner);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Null tells the caller that the flows could not be read; the error was already shown.
        /// </summary>
        private static BindingList<DataFlowRow> ReadFlows(Func<List<DataFlowObject>> read, Form owner)
        {
            // The delegate runs inside the try, so both a failed query and a failed
            // ConvertObjectToRow end in the same handler and return null.
            try
            {
                return new BindingList<DataFlowRow>(read().Select(ConvertObjectToRow).ToList());
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting data flows:", owner);
                return null;
            }
        }

        #endregion object flows - select

        #region object flows - manipulation

        /// <summary>
        /// The process id is taken from ProcessId, then from the attached Process, then 0. For
        /// example, ProcessId null with Process.Id 12 sends 12. A null ObjectType sends the enum
        /// default and a null Source sends User. The row's Id changes only when the command returns
        /// an id.
        /// </summary>
        public int? Insert(DataFlowRow dataFlowRow, Form owner = null)
        {
            try
            {
                int? id = Commands.Manipulation.DataFlows.InsertFlow(dataFlowRow.ProcessId ?? dataFlowRow.Process?.Id ?? 0, dataFlowRow.Direction,
                    dataFlowRow.ObjectType ?? default, dataFlowRow.ObjectId, dataFlowRow.Source ?? UserTypeEnum.UserType.User, dataFlowRow.LineageSource);
                if (id != null)
                    dataFlowRow.Id = id.Value;
                return id;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting the data flow:", owner);
                return null;
            }
        }

        /// <summary>
        /// The flow is restored by the row's Id. Errors are shown but nothing is returned, so the
        /// caller cannot tell whether it worked.
        /// </summary>
        public void Restore(DataFlowRow dataFlowRow, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.RestoreFlow(dataFlowRow.Id);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while restoring the data flow:", owner);
            }
        }

        /// <summary>
        /// Only the Id and the Direction text are sent; every other field of the row is ignored.
        /// </summary>
        public bool UpdateFlowDirection(DataFlowRow dataFlowRow, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.UpdateFlowDirection(dataFlowRow.Id, dataFlowRow.Direction);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the data flow direction:", owner);
                return false;
            }
        }

        /// <summary>
        /// Every flow of the given object that is recorded under objectType is moved to
        /// newObjectType.
        /// </summary>
        public bool UpdateObjectTypeInDataFlow(int objectId, SharedObjectTypeEnum.ObjectType objectType,
            SharedObjectTypeEnum.ObjectType newObjectType, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.UpdateObjectTypeInDataFlow(objectId, objectType, newObjectType);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the object type of data flows:", owner);
                return false;
            }
        }

        /// <summary>
        /// The ids are enumerated once into an array. An empty sequence passes an empty array, and
        /// a null one fails inside the try and returns false.
        /// </summary>
        public bool Delete(IEnumerable<int> dataFlowsIDs, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.DeleteFlows(dataFlowsIDs.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting data flows:", owner);
                return false;
            }
        }

        /// <summary>
        /// Removes one flow by id and reports the result as true or false.
        /// </summary>
        public bool Delete(int dataFlowID, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.DeleteFlow(dataFlowID);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting the data flow:", owner);
                return false;
            }
        }

        /// <summary>
        /// Uses SoftDeleteFlows instead of DeleteFlows and handles errors the same way as Delete.
        /// </summary>
        public bool SoftDelete(IEnumerable<int> dataFlowsIDs, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.SoftDeleteFlows(dataFlowsIDs.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while deleting data flows:", owner);
                return false;
            }
        }

        /// <summary>
        /// ConvertRowToObject sends only the ids, type, direction and sources of each row; names,
        /// schema and database fields stay behind.
        /// </summary>
        public bool BulkMergeObjectDataFlows(List<DataFlowRow> dataFlowRows, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.BulkMergeObjectsDataFlows(dataFlowRows.Select(ConvertRowToObject).ToArray());
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while saving data flows:", owner);
                return false;
            }
        }

        #endregion object flows - manipulation

        #region column flows

        /// <summary>
        /// The list is passed to the command as given.
        /// </summary>
        public bool CheckIfFlowsAreAssignedInColumns(List<int> dataFlowsIDs, Form owner = null)
        {
            try
            {
                return Commands.Select.DataFlows.CheckIfFlowsAreAssignedInColumns(dataFlowsIDs);
            }
            catch (Exception ex)
            {
                // When it cannot be checked, the flows are taken as assigned, so nothing is
                // removed on a guess.
                GeneralExceptionHandling.Handle(ex, "Error while checking column data flows:", owner);
                return true;
            }
        }

        /// <summary>
        /// On failure the list is empty, so an empty dropdown may also follow an error that has
        /// already been shown.
        /// </summary>
        public List<DataLineageDropdownColumnObject> GetColumnsByObject(int objectId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false, Form owner = null)
        {
            try
            {
                // Procedure-like objects take part in flows through their parameters.
                return SharedObjectTypeEnum.IsProcedureLikeObject(objectType)
                    ? Commands.Select.DataFlows.GetColumnsFromParametersTableByObjectId(objectId, objectType, CommonDBSupport.GetNotStatusValue(notDeletedOnly))
                    : Commands.Select.DataFlows.GetColumnsFromColumnsTableByObjectId(objectId, objectType, CommonDBSupport.GetNotStatusValue(notDeletedOnly));
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting columns of the object:", owner);
                return new List<DataLineageDropdownColumnObject>();
            }
        }

        /// <summary>
        /// Builds the process row itself, so the caller needs only the id. If no process is found,
        /// Name and ParentId stay null. The process's flows are placed into its inflow or outflow
        /// lists before ReadColumnFlows runs, because column flows find their object-flow rows in
        /// those lists.
        /// </summary>
        public List<DataLineageColumnsFlowRow> GetDataColumnsFlows(int processID, CustomFieldsSupport customFieldsSupport, Form owner = null)
        {
            try
            {
                DataProcessObject process = Commands.Select.DataProcesses.GetProcessById(processID);
                DataProcessRow processRow = new DataProcessRow()
                {
                    Id = processID,
                    Name = process?.Name,
                    ParentId = process?.ProcessorId,
                    ParentObjectType = SharedObjectTypeEnum.StringToType(process?.ProcessorType)
                };
                // A null database id is passed, so the flows are read without the current-database
                // argument.
                foreach (DataFlowRow flow in Commands.Select.DataFlows.GetFlowsByProcessId(processID, null).Select(ConvertObjectToRow))
                {
                    flow.Process = processRow;
                    // Each flow points back to the shared process row. A direction that cannot be
                    // read goes to the inflow list; for example, an unknown string ends up among
                    // the Inflow rows.
                    processRow.GetRows(FlowDirectionEnum.StringToType(flow.Direction) ?? FlowDirectionEnum.Direction.Inflow).Add(flow);
                }

                return ReadColumnFlows(new List<DataProcessRow> { processRow }, customFieldsSupport);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting column data flows:", owner);
                return null;
            }
        }

        /// <summary>
        /// The processes must already hold their InflowRows and OutflowRows; otherwise the
        /// InflowRow and OutflowRow of every column flow stay null.
        /// </summary>
        public List<DataLineageColumnsFlowRow> GetDataColumnsFlows(List<DataProcessRow> processes, CustomFieldsSupport customFieldsSupport = null, Form owner = null)
        {
            try
            {
                return ReadColumnFlows(processes, customFieldsSupport);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while getting column data flows:", owner);
                return null;
            }
        }

        /// <summary>
        /// Column flows of the processes, each joined to its process and to the process's object
        /// flows it runs between.
        /// </summary>
        private List<DataLineageColumnsFlowRow> ReadColumnFlows(List<DataProcessRow> processes, CustomFieldsSupport customFieldsSupport)
        {
            // Processes with the same Id collapse to the first one; for example, two rows with Id
            // 7 leave only the first for joining. An empty list returns an empty result without
            // running a query.
            Dictionary<int, DataProcessRow> processesById = processes
                .GroupBy(x => x.Id)
                .ToDictionary(x => x.Key, x => x.First());
            if (processesById.Count == 0)
                return new List<DataLineageColumnsFlowRow>();

            return Commands.Select.DataFlows.GetDataColumnsFlows(processesById.Keys.ToList())
                .Select(columnFlow =>
                {
                    // A null DataProcessId looks up key 0. If no process matches, ProcessRow and
                    // both flow rows end up null instead of raising an error.
                    processesById.TryGetValue(columnFlow.DataProcessId ?? 0, out DataProcessRow process);
                    return ConvertObjectToColumnRow(columnFlow, process, customFieldsSupport);
                })
                .ToList();
        }

        /// <summary>
        /// A null Source is sent as User, and the source and lineage source go as separate text
        /// arguments because ConvertColumnRowToItem does not set Source. The new id is written to
        /// both Id and DataColumnsFlowId.
        /// </summary>
        public int? InsertColumnRow(DataLineageColumnsFlowRow columnRow, Form owner = null)
        {
            try
            {
                int? id = Commands.Manipulation.DataFlows.InsertDataColumnFlow(ConvertColumnRowToItem(columnRow),
                    UserTypeEnum.TypeToString(columnRow.Source ?? UserTypeEnum.UserType.User), LineageSourceEnum.TypeToString(columnRow.LineageSource));
                if (id != null)
                {
                    columnRow.Id = id.Value;
                    columnRow.DataColumnsFlowId = id;
                }
                return id;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting the column data flow:", owner);
                return null;
            }
        }

        public void RestoreColumnRow(DataLineageColumnsFlowRow columnRow, Form owner = null)
        {
            try
            {
                // DataColumnsFlowId is used first, and Id only when it is null, the same rule
                // ConvertColumnRowToItem uses.
                Commands.Manipulation.DataFlows.RestoreDataColumnFlow(columnRow.DataColumnsFlowId ?? columnRow.Id);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while restoring the column data flow:", owner);
            }
        }

        /// <summary>
        /// The whole row is converted and sent, including text values and position fields.
        /// </summary>
        public bool UpdateDataColumnFlow(DataLineageColumnsFlowRow columnRow, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.UpdateDataColumnFlow(ConvertColumnRowToItem(columnRow));
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the column data flow:", owner);
                return false;
            }
        }

        /// <summary>
        /// Sends the same converted item as UpdateDataColumnFlow but through the import command.
        /// </summary>
        public bool UpdateDataColumnFlowForImport(DataLineageColumnsFlowRow columnRow, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.UpdateDataColumnFlowForImport(ConvertColumnRowToItem(columnRow));
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating the column data flow:", owner);
                return false;
            }
        }

        /// <summary>
        /// There is no try block here, so unlike the other writes a failure reaches the caller.
        /// </summary>
        public void DeleteDataColumnsFlows(List<int> dataColumnsFlowIDs)
        {
            Commands.Manipulation.DataFlows.DeleteDataColumnsFlows(dataColumnsFlowIDs);
        }

        /// <summary>
        /// Like DeleteDataColumnsFlows, this has no error handling.
        /// </summary>
        public void SoftDeleteDataColumnsFlows(List<int> dataColumnsFlowIDs)
        {
            Commands.Manipulation.DataFlows.SoftDeleteDataColumnsFlows(dataColumnsFlowIDs);
        }

        /// <summary>
        /// Each row goes through ConvertColumnRowToItem, so rows without a process or flow rows are
        /// sent with null ids.
        /// </summary>
        public bool BulkMergeColumnsDataFlows(List<DataLineageColumnsFlowRow> dataFlowRows, Form owner = null)
        {
            try
            {
                Commands.Manipulation.DataFlows.BulkMergeColumnsDataFlows(dataFlowRows.Select(ConvertColumnRowToItem).ToArray());
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while saving column data flows:", owner);
                return false;
            }
        }

        #endregion column flows

        #region helpers

        /// <summary>
        /// The object type is parsed once and reused to read the subtype, and an empty subtype
        /// stays null. Source prefers the flow's own Source over the object's. ShowSchema takes the
        /// override first, then ShowSchema, then true. SetCaption and UpdateIcon run only after
        /// every field has been filled.
        /// </summary>
        private static DataFlowRow ConvertObjectToRow(DataFlowObject flow)
        {
            SharedObjectTypeEnum.ObjectType? objectType = SharedObjectTypeEnum.StringToType(flow.ObjectType);
            DataFlowRow row = new DataFlowRow()
            {
                Id = flow.FlowId,
                ProcessId = flow.ProcessId,
                ProcessorId = flow.ProcessorId,
                ProcessName = flow.ProcessName,
                ObjectId = flow.ObjectId,
                Name = flow.ObjectName,
                Schema = flow.ObjectSchema,
                DatabaseId = flow.DatabaseId,
                DatabaseName = flow.DatabaseName,
                ObjectType = objectType,
                ObjectSubtype = string.IsNullOrEmpty(flow.ObjectSubtype) ? null : SharedObjectSubtypeEnum.StringToType(objectType, flow.ObjectSubtype),
                ObjectExternalId = flow.ObjectExternalId,
                Direction = flow.Direction,
                Source = UserTypeEnum.ObjectToType(flow.Source ?? flow.ObjectSource),
                LineageSource = LineageSourceEnum.StringToType(flow.LineageSource) ?? default,
                CreatedBy = flow.CreatedBy,
                ShowSchema = flow.ShowSchemaOverride ?? flow.ShowSchema ?? true,
                RowState = ManagingRowsEnum.ManagingRows.Unchanged
            };
            row.SetCaption();
            row.UpdateIcon();
            return row;
        }

        /// <summary>
        /// The process id follows the same fallback as Insert: ProcessId, then Process.Id, then 0.
        /// </summary>
        private static DataFlowObject ConvertRowToObject(DataFlowRow row)
        {
            return new DataFlowObject()
            {
                FlowId = row.Id,
                ProcessId = row.ProcessId ?? row.Process?.Id ?? 0,
                ObjectId = row.ObjectId,
                ObjectType = SharedObjectTypeEnum.TypeToString(row.ObjectType),
                Direction = row.Direction,
                Source = UserTypeEnum.TypeToString(row.Source),
                LineageSource = LineageSourceEnum.TypeToString(row.LineageSource)
            };
        }

        /// <summary>
        /// Both text value types are parsed case-insensitively. JSON is read only when the text is
        /// not empty, and the parsed type is passed along, which may be null. InflowRow and
        /// OutflowRow are looked up by id among the process's rows, and a null BlockEdit or
        /// IsDirect becomes false.
        /// </summary>
        private static DataLineageColumnsFlowRow ConvertObjectToColumnRow(DataColumnsFlowObject columnFlow, DataProcessRow process, CustomFieldsSupport customFieldsSupport)
        {
            FlowTextValueTypeEnum.FlowTextValueType? inflowTextValueType = ParseTextValueType(columnFlow.InflowTextValueType);
            FlowTextValueTypeEnum.FlowTextValueType? outflowTextValueType = ParseTextValueType(columnFlow.OutflowTextValueType);
            return new DataLineageColumnsFlowRow(customFieldsSupport)
            {
                Id = columnFlow.DataColumnsFlowId,
                DataColumnsFlowId = columnFlow.DataColumnsFlowId,
                ProcessRow = process,
                InflowRow = process?.InflowRows.FirstOrDefault(x => x.Id == columnFlow.InflowId),
                InflowColumnId = columnFlow.InflowColumnId,
                InflowColumnName = columnFlow.InflowColumnName,
                InflowColumnPath = columnFlow.InflowColumnPath,
                InflowColumnType = columnFlow.InflowColumnType,
                InflowTextValueType = inflowTextValueType,
                InflowTextValueObject = string.IsNullOrEmpty(columnFlow.InflowTextValue) ? null : TextValueObject.FromJson(columnFlow.InflowTextValue, inflowTextValueType),
                OutflowRow = process?.OutflowRows.FirstOrDefault(x => x.Id == columnFlow.OutflowId),
                OutflowColumnId = columnFlow.OutflowColumnId,
                OutflowColumnName = columnFlow.OutflowColumnName,
                OutflowColumnPath = columnFlow.OutflowColumnPath,
                OutflowColumnType = columnFlow.OutflowColumnType,
                OutflowTextValueType = outflowTextValueType,
                OutflowTextValueObject = string.IsNullOrEmpty(columnFlow.OutflowTextValue) ? null : TextValueObject.FromJson(columnFlow.OutflowTextValue, outflowTextValueType),
                Transformation = columnFlow.Transformation,
                Description = columnFlow.Description,
                BlockEdit = columnFlow.BlockEdit ?? false,
                IsDirect = columnFlow.IsDirect ?? false,
                LineFrom = columnFlow.LineFrom,
                LineTo = columnFlow.LineTo,
                CharFrom = columnFlow.CharFrom,
                CharTo = columnFlow.CharTo,
                IndexFrom = columnFlow.IndexFrom,
                IndexTo = columnFlow.IndexTo,
                Source = UserTypeEnum.ObjectToType(columnFlow.Source),
                LineageSource = LineageSourceEnum.StringToType(columnFlow.LineageSource) ?? default,
                RowState = ManagingRowsEnum.ManagingRows.Unchanged
            };
        }

        /// <summary>
        /// The id prefers DataColumnsFlowId over Id. The text value type comes from the value
        /// object when there is one, otherwise from the row's own type field, so a type can be
        /// stored with a null value. Source is not set here.
        /// </summary>
        private static DataColumnFlow ConvertColumnRowToItem(DataLineageColumnsFlowRow row)
        {
            return new DataColumnFlow()
            {
                DataColumnsFlowId = row.DataColumnsFlowId ?? row.Id,
                DataProcessId = row.ProcessRow?.Id,
                InflowId = row.InflowRow?.Id,
                InflowColumnId = row.InflowColumnId,
                InflowColumnType = row.InflowColumnType,
                InflowTextValueType = row.InflowTextValueObject?.TextValueType.ToString() ?? row.InflowTextValueType?.ToString(),
                InflowTextValue = row.InflowTextValueObject?.ToJson(),
                OutflowId = row.OutflowRow?.Id,
                OutflowColumnId = row.OutflowColumnId,
                OutflowColumnType = row.OutflowColumnType,
                OutflowTextValueType = row.OutflowTextValueObject?.TextValueType.ToString() ?? row.OutflowTextValueType?.ToString(),
                OutflowTextValue = row.OutflowTextValueObject?.ToJson(),
                Transformation = row.Transformation,
                Description = row.Description,
                LineFrom = row.LineFrom,
                LineTo = row.LineTo,
                CharFrom = row.CharFrom,
                CharTo = row.CharTo,
                IndexFrom = row.IndexFrom,
                IndexTo = row.IndexTo,
                IsDirect = row.IsDirect,
                BlockEdit = row.BlockEdit,
                LineageSource = LineageSourceEnum.TypeToString(row.LineageSource)
            };
        }

        /// <summary>
        /// Enum.TryParse ignores case. A null or unknown string returns null, while a numeric
        /// string parses even when no member has that value.
        /// </summary>
        private static FlowTextValueTypeEnum.FlowTextValueType? ParseTextValueType(string value)
        {
            return Enum.TryParse(value, true, out FlowTextValueTypeEnum.FlowTextValueType type) ? type : null;
        }

        #endregion helpers
    }
}
